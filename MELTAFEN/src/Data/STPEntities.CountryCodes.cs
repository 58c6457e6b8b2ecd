/*
 * Wraps a set of SQL Server stored procedures as typed methods on the STPEntities context. Each
 * method builds a SqlParameter array and runs "EXEC @returnValue = [dbo].[procedure] ..." through
 * _context.SqlQuery, which reads the rows into a type ending in "Result". Mapster's Adapt then
 * copies those rows into a new list of the matching "_Result" type, and that list is returned. The
 * procedure's integer return code comes back through an output parameter and reaches the caller
 * only when an OutputParameter<int> is passed. The methods share nothing but _context, so they can
 * be called in any order.
 */
using MELTAFEN.Models;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading;
using Microsoft.EntityFrameworkCore;
using Microsoft.Data.SqlClient;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.Extensions.Configuration;
using Mapster;

namespace MELTAFEN.Data
{
    public partial class STPEntities : RENLERIXContext
    {
        /// <summary>
        /// Runs USP_FatchQutationMasterGridData, which takes no inputs, so the only parameter sent
        /// is the one that captures the procedure's return code.
        /// </summary>
        public virtual List<USP_FatchQutationMasterGridData_Result> USP_FatchQutationMasterGridData(OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            // The name "returnValue" must match the @returnValue placeholder in the EXEC text.
            // Output direction lets the server write the procedure's RETURN status into it, and
            // Int matches the integer that RETURN produces.
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

    // The array must hold every @-variable the EXEC text uses. A placeholder with no matching
    // entry here makes SQL Server reject the batch for an undeclared scalar variable.
    var sqlParameters = new[]
            {
                parameterreturnValue,
            };

            // "EXEC @returnValue =" assigns the procedure's status to the output parameter, while
            // the rows it selects are read as USP_FatchQutationMasterGridDataResult. The
            // cancellation token is passed on so the caller can abandon the query.
            var temp = _context.SqlQuery<MELTAFEN.Models.USP_FatchQutationMasterGridDataResult>("EXEC @returnValue = [dbo].[USP_FatchQutationMasterGridData]", sqlParameters, cancellationToken);
            var result = new List<MELTAFEN.Models.USP_FatchQutationMasterGridData_Result>();
            // Adapt builds a new list of the _Result type and copies each row's members by
            // matching names. A column whose member has no counterpart on the _Result type does
            // not reach the caller.
            result = temp.Adapt<List<MELTAFEN.Models.USP_FatchQutationMasterGridData_Result>>();

            // This runs after the rows have been mapped. The null-conditional skips it when no
            // OutputParameter was passed, and the return code is then discarded.
            returnValue?.SetValue(parameterreturnValue.Value);
            return result;
        }
        /// <summary>
        /// Fetches rows from usp_Fetch_24x7_CountryCode, filtered by CountryName and LanguageId.
        /// Either argument may be null, and then SQL NULL is sent; what NULL means is up to the
        /// procedure.
        /// </summary>
        public virtual List<usp_Fetch_24x7_CountryCode_Result> usp_Fetch_24x7_CountryCode(string CountryName, short? LanguageId, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            // A new parameter is built on every call. A SqlParameter can sit in only one parameter
            // collection at a time, and each execution overwrites its Value, so it must not be
            // cached and shared between calls.
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

    // Binding is by name, not position: each ParameterName is matched to the @-placeholder with
    // the same name in the EXEC text. Renaming one side without the other breaks the call.
    var sqlParameters = new[]
            {
                new SqlParameter
                {
                    // Size 200 sends the value as nvarchar(200), and a longer string is cut to its
                    // first 200 characters before the procedure sees it. For example, a
                    // 250-character name arrives as its first 200 characters.
                    ParameterName = "CountryName",
                    Size = 200,
                    Value = CountryName == null ? DBNull.Value : CountryName,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                new SqlParameter
                {
                    ParameterName = "LanguageId",
                    Value = LanguageId == null ? DBNull.Value : (object) LanguageId,
                    SqlDbType = System.Data.SqlDbType.SmallInt,
                },
                parameterreturnValue,
            };

            // Here the query result is materialised with ToList before mapping, so every row is
            // read at this point and Adapt works on an in-memory list.
            var temp = _context.SqlQuery<MELTAFEN.Models.usp_Fetch_24x7_CountryCodeResult>("EXEC @returnValue = [dbo].[usp_Fetch_24x7_CountryCode] @CountryName, @LanguageId", sqlParameters, cancellationToken).ToList();
            var result = new List<MELTAFEN.Models.usp_Fetch_24x7_CountryCode_Result>();
            // The empty list created on the line above is replaced; callers receive the list that
            // Adapt returns.
            result = temp.Adapt<List<MELTAFEN.Models.usp_Fetch_24x7_CountryCode_Result>>();

            // ADO.NET fills output parameters only after all result rows have been read. Reading
            // the value after ToList and Adapt is therefore what makes the return code available
            // here.
            returnValue?.SetValue(parameterreturnValue.Value);
            return result;
        }
        /// <summary>
        /// Same shape as the 24x7 lookup but calls usp_Fetch_Booking_CountryCode. It hands the
        /// SqlQuery result straight to Adapt, which enumerates it while building the list.
        /// </summary>
        public virtual List<usp_Fetch_Booking_CountryCode_Result> usp_Fetch_Booking_CountryCode(string CountryName, short? LanguageId, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            // Return-code parameter for usp_Fetch_Booking_CountryCode; it receives the procedure's
            // RETURN status once execution completes.
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

    // Two inputs plus the return-code parameter, matching the two placeholders @CountryName and
    // @LanguageId and the @returnValue target in the EXEC text.
    var sqlParameters = new[]
            {
                new SqlParameter
                {
                    // A null CountryName becomes DBNull.Value because a SqlParameter whose Value
                    // is null counts as not supplied. Sending DBNull passes an explicit SQL NULL
                    // to @CountryName instead.
                    ParameterName = "CountryName",
                    Size = 200,
                    Value = CountryName == null ? DBNull.Value : CountryName,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                new SqlParameter
                {
                    ParameterName = "LanguageId",
                    Value = LanguageId == null ? DBNull.Value : (object) LanguageId,
                    SqlDbType = System.Data.SqlDbType.SmallInt,
                },
                parameterreturnValue,
            };

            // Rows are read as usp_Fetch_Booking_CountryCodeResult, and no ToList is applied
            // before mapping.
            var temp = _context.SqlQuery<MELTAFEN.Models.usp_Fetch_Booking_CountryCodeResult>("EXEC @returnValue = [dbo].[usp_Fetch_Booking_CountryCode] @CountryName, @LanguageId", sqlParameters, cancellationToken);
            var result = new List<MELTAFEN.Models.usp_Fetch_Booking_CountryCode_Result>();
            result = temp.Adapt<List<MELTAFEN.Models.usp_Fetch_Booking_CountryCode_Result>>();

            returnValue?.SetValue(parameterreturnValue.Value);
            return result;
        }
        /// <summary>
        /// Queries usp_Fetch_DWT_CountryCode with the same two optional filters and returns the
        /// mapped rows.
        /// </summary>
        public virtual List<usp_Fetch_DWT_CountryCode_Result> usp_Fetch_DWT_CountryCode(string CountryName, short? LanguageId, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

    // LanguageId is cast to object so both branches of the conditional yield object. A value such
    // as 3 is sent as smallint 3, and null becomes SQL NULL; any short value fits the smallint
    // range.
    var sqlParameters = new[]
            {
                new SqlParameter
                {
                    ParameterName = "CountryName",
                    Size = 200,
                    Value = CountryName == null ? DBNull.Value : CountryName,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                new SqlParameter
                {
                    ParameterName = "LanguageId",
                    Value = LanguageId == null ? DBNull.Value : (object) LanguageId,
                    SqlDbType = System.Data.SqlDbType.SmallInt,
                },
                parameterreturnValue,
            };

            // The SQL text is a fixed string, and the caller's values travel only through the
            // parameter array, never spliced into the command text.
            var temp = _context.SqlQuery<MELTAFEN.Models.usp_Fetch_DWT_CountryCodeResult>("EXEC @returnValue = [dbo].[usp_Fetch_DWT_CountryCode] @CountryName, @LanguageId", sqlParameters, cancellationToken);
            var result = new List<MELTAFEN.Models.usp_Fetch_DWT_CountryCode_Result>();
            result = temp.Adapt<List<MELTAFEN.Models.usp_Fetch_DWT_CountryCode_Result>>();

            // The return code is handed over only if the caller supplied a holder for it.
            returnValue?.SetValue(parameterreturnValue.Value);
            return result;
        }
        /// <summary>
        /// Runs usp_Fetch_GTA_CountryCode with the optional country name and language id filters.
        /// </summary>
        public virtual List<usp_Fetch_GTA_CountryCode_Result> usp_Fetch_GTA_CountryCode(string CountryName, short? LanguageId, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

    var sqlParameters = new[]
            {
                new SqlParameter
                {
                    // Same 200-character cap and null-to-DBNull rule as the other country name
                    // parameters.
                    ParameterName = "CountryName",
                    Size = 200,
                    Value = CountryName == null ? DBNull.Value : CountryName,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                new SqlParameter
                {
                    ParameterName = "LanguageId",
                    Value = LanguageId == null ? DBNull.Value : (object) LanguageId,
                    SqlDbType = System.Data.SqlDbType.SmallInt,
                },
                parameterreturnValue,
            };

            // Results are read as usp_Fetch_GTA_CountryCodeResult before being adapted to the
            // _Result list.
            var temp = _context.SqlQuery<MELTAFEN.Models.usp_Fetch_GTA_CountryCodeResult>("EXEC @returnValue = [dbo].[usp_Fetch_GTA_CountryCode] @CountryName, @LanguageId", sqlParameters, cancellationToken);
            var result = new List<MELTAFEN.Models.usp_Fetch_GTA_CountryCode_Result>();
            result = temp.Adapt<List<MELTAFEN.Models.usp_Fetch_GTA_CountryCode_Result>>();

            returnValue?.SetValue(parameterreturnValue.Value);
            return result;
        }
        /// <summary>
        /// Runs usp_Fetch_HooJooZat_CountryCode with the same two optional filters as the other
        /// country lookups.
        /// </summary>
        public virtual List<usp_Fetch_HooJooZat_CountryCode_Result> usp_Fetch_HooJooZat_CountryCode(string CountryName, short? LanguageId, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

    var sqlParameters = new[]
            {
                new SqlParameter
                {
                    // A name over 200 characters is truncated rather than rejected, so an overlong
                    // filter still runs against a shortened value.
                    ParameterName = "CountryName",
                    Size = 200,
                    Value = CountryName == null ? DBNull.Value : CountryName,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                new SqlParameter
                {
                    ParameterName = "LanguageId",
                    Value = LanguageId == null ? DBNull.Value : (object) LanguageId,
                    SqlDbType = System.Data.SqlDbType.SmallInt,
                },
                parameterreturnValue,
            };

            // The command text lists @CountryName before @LanguageId. With named binding, that
            // order only has to agree with the procedure's own parameter order, because EXEC
            // passes these values positionally.
            var temp = _context.SqlQuery<MELTAFEN.Models.usp_Fetch_HooJooZat_CountryCodeResult>("EXEC @returnValue = [dbo].[usp_Fetch_HooJooZat_CountryCode] @CountryName, @LanguageId", sqlParameters, cancellationToken);
            var result = new List<MELTAFEN.Models.usp_Fetch_HooJooZat_CountryCode_Result>();
            result = temp.Adapt<List<MELTAFEN.Models.usp_Fetch_HooJooZat_CountryCode_Result>>();

            returnValue?.SetValue(parameterreturnValue.Value);
            return result;
        }
        /// <summary>
        /// Looks up rows by city name only, through usp_Fetch_IataByCityName; there is no language
        /// filter.
        /// </summary>
        public virtual List<usp_Fetch_IataByCityName_Result> usp_Fetch_IataByCityName(string CityName, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

    var sqlParameters = new[]
            {
                new SqlParameter
                {
                    // Size -1 maps the parameter to nvarchar(max), so unlike the 200-character
                    // filters in the other methods, a long city name is sent in full.
                    ParameterName = "CityName",
                    Size = -1,
                    Value = CityName == null ? DBNull.Value : CityName,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                parameterreturnValue,
            };

            // A single input placeholder, @CityName, plus the return-code target.
            var temp = _context.SqlQuery<MELTAFEN.Models.usp_Fetch_IataByCityNameResult>("EXEC @returnValue = [dbo].[usp_Fetch_IataByCityName] @CityName", sqlParameters, cancellationToken);
            var result = new List<MELTAFEN.Models.usp_Fetch_IataByCityName_Result>();
            // Mapped with Adapt like the other results; members are matched by name between the
            // two row types.
            result = temp.Adapt<List<MELTAFEN.Models.usp_Fetch_IataByCityName_Result>>();

            returnValue?.SetValue(parameterreturnValue.Value);
            return result;
        }
        /// <summary>
        /// Runs usp_Fetch_Irix_CountryCode with the optional country name and language id filters.
        /// </summary>
        public virtual List<usp_Fetch_Irix_CountryCode_Result> usp_Fetch_Irix_CountryCode(string CountryName, short? LanguageId, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

    var sqlParameters = new[]
            {
                new SqlParameter
                {
                    // The country name parameter uses the same 200-character cap and DBNull
                    // substitution as the other lookups.
                    ParameterName = "CountryName",
                    Size = 200,
                    Value = CountryName == null ? DBNull.Value : CountryName,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                new SqlParameter
                {
                    ParameterName = "LanguageId",
                    Value = LanguageId == null ? DBNull.Value : (object) LanguageId,
                    SqlDbType = System.Data.SqlDbType.SmallInt,
                },
                parameterreturnValue,
            };

            // Executes usp_Fetch_Irix_CountryCode; the rows are read as
            // usp_Fetch_Irix_CountryCodeResult.
            var temp = _context.SqlQuery<MELTAFEN.Models.usp_Fetch_Irix_CountryCodeResult>("EXEC @returnValue = [dbo].[usp_Fetch_Irix_CountryCode] @CountryName, @LanguageId", sqlParameters, cancellationToken);
            var result = new List<MELTAFEN.Models.usp_Fetch_Irix_CountryCode_Result>();
            result = temp.Adapt<List<MELTAFEN.Models.usp_Fetch_Irix_CountryCode_Result>>();

            returnValue?.SetValue(parameterreturnValue.Value);
            return result;
        }
        /// <summary>
        /// Runs usp_Fetch_Multireisen_CountryCode with the same two optional filters.
        /// </summary>
        public virtual List<usp_Fetch_Multireisen_CountryCode_Result> usp_Fetch_Multireisen_CountryCode(string CountryName, short? LanguageId, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

    var sqlParameters = new[]
            {
                new SqlParameter
                {
                    ParameterName = "CountryName",
                    Size = 200,
                    Value = CountryName == null ? DBNull.Value : CountryName,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                new SqlParameter
                {
                    ParameterName = "LanguageId",
                    Value = LanguageId == null ? DBNull.Value : (object) LanguageId,
                    SqlDbType = System.Data.SqlDbType.SmallInt,
                },
                parameterreturnValue,
            };

            // Executes usp_Fetch_Multireisen_CountryCode with the caller's cancellation token.
            // Cancelling stops the query, and then nothing is returned or written to returnValue.
            var temp = _context.SqlQuery<MELTAFEN.Models.usp_Fetch_Multireisen_CountryCodeResult>("EXEC @returnValue = [dbo].[usp_Fetch_Multireisen_CountryCode] @CountryName, @LanguageId", sqlParameters, cancellationToken);
            var result = new List<MELTAFEN.Models.usp_Fetch_Multireisen_CountryCode_Result>();
            result = temp.Adapt<List<MELTAFEN.Models.usp_Fetch_Multireisen_CountryCode_Result>>();

            returnValue?.SetValue(parameterreturnValue.Value);
            return result;
        }
        /// <summary>
        /// Runs usp_Fetch_RatesPro_CountryCode with the optional country name and language id
        /// filters.
        /// </summary>
        public virtual List<usp_Fetch_RatesPro_CountryCode_Result> usp_Fetch_RatesPro_CountryCode(string CountryName, short? LanguageId, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

    var sqlParameters = new[]
            {
                new SqlParameter
                {
                    ParameterName = "CountryName",
                    Size = 200,
                    Value = CountryName == null ? DBNull.Value : CountryName,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                new SqlParameter
                {
                    ParameterName = "LanguageId",
                    Value = LanguageId == null ? DBNull.Value : (object) LanguageId,
                    SqlDbType = System.Data.SqlDbType.SmallInt,
                },
                parameterreturnValue,
            };

            // Executes usp_Fetch_RatesPro_CountryCode; its rows are read as
            // usp_Fetch_RatesPro_CountryCodeResult.
            var temp = _context.SqlQuery<MELTAFEN.Models.usp_Fetch_RatesPro_CountryCodeResult>("EXEC @returnValue = [dbo].[usp_Fetch_RatesPro_CountryCode] @CountryName, @LanguageId", sqlParameters, cancellationToken);
            var result = new List<MELTAFEN.Models.usp_Fetch_RatesPro_CountryCode_Result>();
            result = temp.Adapt<List<MELTAFEN.Models.usp_Fetch_RatesPro_CountryCode_Result>>();

            // The output value is read from the SqlParameter itself, so it is only meaningful
            // after the query above has run.
            returnValue?.SetValue(parameterreturnValue.Value);
            return result;
        }
        /// <summary>
        /// Runs usp_Fetch_Restel_CountryCode with the same two optional filters.
        /// </summary>
        public virtual List<usp_Fetch_Restel_CountryCode_Result> usp_Fetch_Restel_CountryCode(string CountryName, short? LanguageId, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

    var sqlParameters = new[]
            {
                new SqlParameter
                {
                    ParameterName = "CountryName",
                    Size = 200,
                    Value = CountryName == null ? DBNull.Value : CountryName,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                new SqlParameter
                {
                    ParameterName = "LanguageId",
                    Value = LanguageId == null ? DBNull.Value : (object) LanguageId,
                    SqlDbType = System.Data.SqlDbType.SmallInt,
                },
                parameterreturnValue,
            };

            // Executes usp_Fetch_Restel_CountryCode; the rows go to Adapt without being
            // materialised first.
            var temp = _context.SqlQuery<MELTAFEN.Models.usp_Fetch_Restel_CountryCodeResult>("EXEC @returnValue = [dbo].[usp_Fetch_Restel_CountryCode] @CountryName, @LanguageId", sqlParameters, cancellationToken);
            var result = new List<MELTAFEN.Models.usp_Fetch_Restel_CountryCode_Result>();
            result = temp.Adapt<List<MELTAFEN.Models.usp_Fetch_Restel_CountryCode_Result>>();

            returnValue?.SetValue(parameterreturnValue.Value);
            return result;
        }
        /// <summary>
        /// Runs usp_Fetch_Sabre_CountryCode with the optional country name and language id filters.
        /// </summary>
        public virtual List<usp_Fetch_Sabre_CountryCode_Result> usp_Fetch_Sabre_CountryCode(string CountryName, short? LanguageId, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

    var sqlParameters = new[]
            {
                new SqlParameter
                {
                    ParameterName = "CountryName",
                    Size = 200,
                    Value = CountryName == null ? DBNull.Value : CountryName,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                new SqlParameter
                {
                    ParameterName = "LanguageId",
                    Value = LanguageId == null ? DBNull.Value : (object) LanguageId,
                    SqlDbType = System.Data.SqlDbType.SmallInt,
                },
                parameterreturnValue,
            };

            // Executes usp_Fetch_Sabre_CountryCode; rows are read as
            // usp_Fetch_Sabre_CountryCodeResult.
            var temp = _context.SqlQuery<MELTAFEN.Models.usp_Fetch_Sabre_CountryCodeResult>("EXEC @returnValue = [dbo].[usp_Fetch_Sabre_CountryCode] @CountryName, @LanguageId", sqlParameters, cancellationToken);
            var result = new List<MELTAFEN.Models.usp_Fetch_Sabre_CountryCode_Result>();
            result = temp.Adapt<List<MELTAFEN.Models.usp_Fetch_Sabre_CountryCode_Result>>();

            returnValue?.SetValue(parameterreturnValue.Value);
            return result;
        }
        public virtual List<usp_Fetch_STPHotel_CityCode_Result> usp_Fetch_STPHotel_CityCode(string CityName, short? LanguageId, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

    var sqlParameters = new[]
            {
                new SqlParameter
                {
                    // The city name is capped at 200 characters here, whereas
                    // usp_Fetch_IataByCityName sends its city name unbounded.
                    ParameterName = "CityName",
                    Size = 200,
                    Value = CityName == null ? DBNull.Value : CityName,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                new SqlParameter
                {
                    ParameterName = "LanguageId",
                    Value = LanguageId == null ? DBNull.Value : (object) LanguageId,
                    SqlDbType = System.Data.SqlDbType.SmallInt,
                },
                parameterreturnValue,
            };

            // The placeholder is @CityName, so renaming this parameter to match the country
            // methods would leave the EXEC text without a declared variable.
            var temp = _context.SqlQuery<MELTAFEN.Models.usp_Fetch_STPHotel_CityCodeResult>("EXEC @returnValue = [dbo].[usp_Fetch_STPHotel_CityCode] @CityName, @LanguageId", sqlParameters, cancellationToken);
            var result = new List<MELTAFEN.Models.usp_Fetch_STPHotel_CityCode_Result>();
            result = temp.Adapt<List<MELTAFEN.Models.usp_Fetch_STPHotel_CityCode_Result>>();

            // The return code from usp_Fetch_STPHotel_CityCode is handed to the caller only when
            // an OutputParameter was supplied.
            returnValue?.SetValue(parameterreturnValue.Value);
            return result;
        }
    }
}
