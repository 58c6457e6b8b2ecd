/*
 * Wraps SQL Server stored procedures as async methods on the partial procedures class, one method
 * per procedure. Each method builds a fresh SqlParameter array, sends every null argument as a
 * database NULL, adds an Int output parameter that the EXEC text fills with the procedure's RETURN
 * value, and awaits the call with the caller's cancellation token. Procedures that return rows go
 * through _context.SqlQueryAsync, typed to a result model, and the method hands back its list.
 * spGetAppLock and spGetApplyDetailById go through Database.ExecuteSqlRawAsync and hand back its
 * affected-row count. After the await, the return code is copied into the optional OutputParameter
 * if the caller passed one.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Threading;
using System.Threading.Tasks;
using global::System.Data;
using global::System.Data.Common;

using global::Microsoft.Data.SqlClient;

using global::Microsoft.EntityFrameworkCore;

using global::Mapster;

using STPSessionHelper;

namespace MELTAFEN.Data
{
    public partial class RENLERIXContextProcedures : IRENLERIXContextProcedures
    {
        /// <summary>
        /// Runs spFindSessionID with four string filters and returns the rows as
        /// spFindSessionIDResult. A null argument is sent as SQL NULL rather than left out, so the
        /// procedure always receives all four parameters.
        /// </summary>
        public virtual async Task<List<MELTAFEN.Models.spFindSessionIDResult>> spFindSessionIDAsync(string Supplier, string Type, string PCC, string Signin, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            // The return-code parameter is declared Output so the server can write into it. Its
            // name must match the @returnValue placeholder in the EXEC text, or the procedure's
            // RETURN value is never captured.
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            // Parameters are created anew on every call because a SqlParameter can belong to only
            // one command's parameter collection at a time. Sharing instances across calls would
            // fail on the second use.
            SqlParameter[] _sqlParameters = new SqlParameter[]
            {
                new SqlParameter
                {
                    // For NVarChar, Size counts characters, so Supplier is declared as up to 40
                    // characters. A longer input string is cut to that length before it is sent.
                    ParameterName = "Supplier",
                    Size = 40,
                    Value = Supplier ?? Convert.DBNull,
                    SqlDbType =  System.Data.SqlDbType.NVarChar,
                },

                new SqlParameter
                {
                    ParameterName = "Type",
                    Size = 100,
                    Value =  Type ?? Convert.DBNull,
                    SqlDbType =  System.Data.SqlDbType.NVarChar,
                },

                new SqlParameter
                {
                    ParameterName = "PCC",
                    Size = 20,
                    Value =  PCC ?? Convert.DBNull,
                    SqlDbType =  System.Data.SqlDbType.NVarChar,
                },

                new SqlParameter
                {
                    ParameterName = "Signin",
                    Size = 20,
                    Value =  Signin ?? Convert.DBNull,
                    SqlDbType =  System.Data.SqlDbType.NVarChar,
                },
                parameterreturnValue,
            };



            // The placeholders are positional, so their order in this text must follow the
            // procedure's own parameter order. The array order does not matter, because SqlClient
            // binds each placeholder to a parameter by name.
            var _ = await _context.SqlQueryAsync<MELTAFEN.Models.spFindSessionIDResult>("EXEC @returnValue = [dbo].[spFindSessionID] @Supplier, @Type, @PCC, @Signin", _sqlParameters, cancellationToken);

            // Output parameter values are filled in only after the command's results have been
            // read, so this copy has to come after the awaited query. When no OutputParameter is
            // passed, the return code is simply dropped.
            returnValue?.SetValue(parameterreturnValue.Value);

            // The list is returned exactly as SqlQueryAsync produced it, with no filtering or
            // mapping here.
            return _;
        }

        /// <summary>
        /// Takes no inputs. The EXEC text passes no arguments and only captures the return code
        /// alongside the rows.
        /// </summary>
        public virtual async Task<List<MELTAFEN.Models.spGetAgencyActiveSinceDateResult>> spGetAgencyActiveSinceDateAsync(OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            // An array is still built even though the procedure has no inputs, because the output
            // parameter must be passed for @returnValue to bind.
            SqlParameter[] _sqlParameters = new SqlParameter[]
            {
                parameterreturnValue,
            };



            // The query is awaited before the return code is read, for the same reason as in
            // spFindSessionIDAsync.
            var _ = await _context.SqlQueryAsync<MELTAFEN.Models.spGetAgencyActiveSinceDateResult>("EXEC @returnValue = [dbo].[spGetAgencyActiveSinceDate]", _sqlParameters, cancellationToken);

            returnValue?.SetValue(parameterreturnValue.Value);

            return _;
        }

        /// <summary>
        /// Follows the same no-input pattern as spGetAgencyActiveSinceDateAsync and differs only in
        /// the procedure and result type.
        /// </summary>
        public virtual async Task<List<MELTAFEN.Models.spGetAgencyPCCResult>> spGetAgencyPCCAsync(OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            SqlParameter[] _sqlParameters = new SqlParameter[]
            {
                parameterreturnValue,
            };



            // The result type must match the columns the procedure selects, since the rows are
            // mapped into spGetAgencyPCCResult.
            var _ = await _context.SqlQueryAsync<MELTAFEN.Models.spGetAgencyPCCResult>("EXEC @returnValue = [dbo].[spGetAgencyPCC]", _sqlParameters, cancellationToken);

            returnValue?.SetValue(parameterreturnValue.Value);

            return _;
        }

        /// <summary>
        /// A price lookup that takes a duration, a provider, counts of adults, children and
        /// seniors, and a family flag. Any value left null reaches the procedure as SQL NULL, so
        /// the procedure decides how a missing count is treated.
        /// </summary>
        public virtual async Task<List<MELTAFEN.Models.SpGetAIG_PriceDetailsResult>> SpGetAIG_PriceDetailsAsync(int? Duration, string Provider, int? NumberOfAdult, int? NumberOfChildren, int? NumberOfSenior, bool? IsFamaly, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            // Only Provider carries a Size; the Int and Bit parameters have fixed widths. Provider
            // is VarChar rather than NVarChar, so it is sent as non-Unicode text limited to 32
            // characters.
            SqlParameter[] _sqlParameters = new SqlParameter[]
            {
                new SqlParameter
                {
                    // The nullable int becomes either its value or DBNull. A Duration of 0 is
                    // therefore sent as 0, not as NULL.
                    ParameterName = "Duration",
                    Value = Duration ?? Convert.DBNull,
                    SqlDbType =  System.Data.SqlDbType.Int,
                },

                new SqlParameter
                {
                    ParameterName = "Provider",
                    Size = 32,
                    Value =  Provider ?? Convert.DBNull,
                    SqlDbType =  System.Data.SqlDbType.VarChar,
                },

                new SqlParameter
                {
                    ParameterName = "NumberOfAdult",
                    Value = NumberOfAdult ?? Convert.DBNull,
                    SqlDbType =  System.Data.SqlDbType.Int,
                },

                new SqlParameter
                {
                    ParameterName = "NumberOfChildren",
                    Value = NumberOfChildren ?? Convert.DBNull,
                    SqlDbType =  System.Data.SqlDbType.Int,
                },

                new SqlParameter
                {
                    ParameterName = "NumberOfSenior",
                    Value = NumberOfSenior ?? Convert.DBNull,
                    SqlDbType =  System.Data.SqlDbType.Int,
                },

                new SqlParameter
                {
                    ParameterName = "IsFamaly",
                    Value = IsFamaly ?? Convert.DBNull,
                    SqlDbType =  System.Data.SqlDbType.Bit,
                },
                parameterreturnValue,
            };



            // Six positional placeholders in the procedure's declared order. Swapping two counts
            // in this text would pass, say, children as adults without any error.
            var _ = await _context.SqlQueryAsync<MELTAFEN.Models.SpGetAIG_PriceDetailsResult>("EXEC @returnValue = [dbo].[SpGetAIG_PriceDetails] @Duration, @Provider, @NumberOfAdult, @NumberOfChildren, @NumberOfSenior, @IsFamaly", _sqlParameters, cancellationToken);

            // Runs only after the awaited query, so the return code reflects the finished
            // procedure.
            returnValue?.SetValue(parameterreturnValue.Value);

            return _;
        }

        /// <summary>
        /// Another no-input procedure. Its rows are mapped to spGetAirserviceRuleDataGridResult and
        /// returned together with the optional return code.
        /// </summary>
        public virtual async Task<List<MELTAFEN.Models.spGetAirserviceRuleDataGridResult>> spGetAirserviceRuleDataGridAsync(OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            SqlParameter[] _sqlParameters = new SqlParameter[]
            {
                parameterreturnValue,
            };



            // The EXEC text names no arguments; only the output binding for the return code is
            // present.
            var _ = await _context.SqlQueryAsync<MELTAFEN.Models.spGetAirserviceRuleDataGridResult>("EXEC @returnValue = [dbo].[spGetAirserviceRuleDataGrid]", _sqlParameters, cancellationToken);

            returnValue?.SetValue(parameterreturnValue.Value);

            return _;
        }

        /// <summary>
        /// Fetches rows for a package over a date range. Each of the three filters may be null and
        /// is then passed as SQL NULL.
        /// </summary>
        public virtual async Task<List<MELTAFEN.Models.spGetAllDateByCms_Package_InOutMasterResult>> spGetAllDateByCms_Package_InOutMasterAsync(int? PackageId, DateTime? FromDate, DateTime? ToDate, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            // FromDate and ToDate use SqlDbType.Date, so a DateTime carrying a time of day reaches
            // the procedure with only its date part. The range bounds therefore compare as whole
            // days.
            SqlParameter[] _sqlParameters = new SqlParameter[]
            {
                new SqlParameter
                {
                    ParameterName = "PackageId",
                    Value = PackageId ?? Convert.DBNull,
                    SqlDbType =  System.Data.SqlDbType.Int,
                },

                new SqlParameter
                {
                    ParameterName = "FromDate",
                    Value = FromDate ?? Convert.DBNull,
                    SqlDbType =  System.Data.SqlDbType.Date,
                },

                new SqlParameter
                {
                    ParameterName = "ToDate",
                    Value = ToDate ?? Convert.DBNull,
                    SqlDbType =  System.Data.SqlDbType.Date,
                },
                parameterreturnValue,
            };



            // Three positional placeholders in the order PackageId, FromDate, ToDate, which must
            // match the procedure's declaration.
            var _ = await _context.SqlQueryAsync<MELTAFEN.Models.spGetAllDateByCms_Package_InOutMasterResult>("EXEC @returnValue = [dbo].[spGetAllDateByCms_Package_InOutMaster] @PackageId, @FromDate, @ToDate", _sqlParameters, cancellationToken);

            returnValue?.SetValue(parameterreturnValue.Value);

            return _;
        }

        /// <summary>
        /// Runs spGetAppLock through ExecuteSqlRawAsync, so any rows the procedure selects are
        /// discarded. The task result is the affected-row count reported by the server, which is -1
        /// when the procedure suppresses counts. The procedure's own status is available only
        /// through returnValue.
        /// </summary>
        public virtual async Task<int> spGetAppLockAsync(string p_Resource, string p_LockMode, string p_LockOwner, int? p_LockTimeout, string p_DbPrincipal, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            // p_Resource is allowed 510 characters, while the other three strings are each
            // declared as 64. Longer values are cut to those lengths before sending.
            SqlParameter[] _sqlParameters = new SqlParameter[]
            {
                new SqlParameter
                {
                    ParameterName = "p_Resource",
                    Size = 510,
                    Value =  p_Resource ?? Convert.DBNull,
                    SqlDbType =  System.Data.SqlDbType.NVarChar,
                },

                new SqlParameter
                {
                    ParameterName = "p_LockMode",
                    Size = 64,
                    Value =  p_LockMode ?? Convert.DBNull,
                    SqlDbType =  System.Data.SqlDbType.NVarChar,
                },

                new SqlParameter
                {
                    ParameterName = "p_LockOwner",
                    Size = 64,
                    Value =  p_LockOwner ?? Convert.DBNull,
                    SqlDbType =  System.Data.SqlDbType.NVarChar,
                },

                new SqlParameter
                {
                    ParameterName = "p_LockTimeout",
                    Value = p_LockTimeout ?? Convert.DBNull,
                    SqlDbType =  System.Data.SqlDbType.Int,
                },

                new SqlParameter
                {
                    ParameterName = "p_DbPrincipal",
                    Size = 64,
                    Value =  p_DbPrincipal ?? Convert.DBNull,
                    SqlDbType =  System.Data.SqlDbType.NVarChar,
                },
                parameterreturnValue,
            };


            // ExecuteSqlRawAsync takes the same parameter array, so the output binding works here
            // as it does with SqlQueryAsync.
            var _ = await _context.Database.ExecuteSqlRawAsync("EXEC @returnValue = [dbo].[spGetAppLock] @p_Resource, @p_LockMode, @p_LockOwner, @p_LockTimeout, @p_DbPrincipal", _sqlParameters, cancellationToken);

            // A caller that needs the procedure's status must pass an OutputParameter, because the
            // int this method returns is the row count, not that status.
            returnValue?.SetValue(parameterreturnValue.Value);

            return _;
        }

        /// <summary>
        /// Runs spGetApplyDetailById with a mode and an id string. Like spGetAppLockAsync, it
        /// returns a row count rather than rows.
        /// </summary>
        public virtual async Task<int> spGetApplyDetailByIdAsync(int? Mode, string ApplyToId, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            // ApplyToId uses Size -1, which SqlClient sends as varchar(max), so no declared length
            // cuts the string.
            SqlParameter[] _sqlParameters = new SqlParameter[]
            {
                new SqlParameter
                {
                    ParameterName = "Mode",
                    Value = Mode ?? Convert.DBNull,
                    SqlDbType =  System.Data.SqlDbType.Int,
                },

                new SqlParameter
                {
                    ParameterName = "ApplyToId",
                    Size = -1,
                    Value =  ApplyToId ?? Convert.DBNull,
                    SqlDbType =  System.Data.SqlDbType.VarChar,
                },
                parameterreturnValue,
            };


            // Two positional arguments, Mode then ApplyToId, in the procedure's declared order.
            var _ = await _context.Database.ExecuteSqlRawAsync("EXEC @returnValue = [dbo].[spGetApplyDetailById] @Mode, @ApplyToId", _sqlParameters, cancellationToken);

            returnValue?.SetValue(parameterreturnValue.Value);

            return _;
        }

        /// <summary>
        /// A booking search with fifteen optional filters: status, several date ranges, package
        /// details, destination, category and a PNR number. Each null filter reaches the procedure
        /// as SQL NULL.
        /// </summary>
        public virtual async Task<List<MELTAFEN.Models.spGetBookingsResult>> spGetBookingsAsync(long? UserId, string Status, DateTime? FromBookingDate, DateTime? ToBookingDate, DateTime? VisaFromDate, DateTime? VisaToDate, DateTime? TravelBookFromDate, DateTime? TravelBookToDate, string PackageName, string TourType, int? DestinationID, int? CategoryID, DateTime? RefundableFromDate, DateTime? RefundableToDate, long? MasterPNRNo, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            // The date filters use DateTime rather than Date, so the time of day is kept. SQL
            // datetime stores it rounded to increments of .000, .003 or .007 seconds.
            SqlParameter[] _sqlParameters = new SqlParameter[]
            {
                new SqlParameter
                {
                    // UserId and MasterPNRNo are BigInt to match their long arguments, so no value
                    // is narrowed on the way.
                    ParameterName = "UserId",
                    Value = UserId ?? Convert.DBNull,
                    SqlDbType =  System.Data.SqlDbType.BigInt,
                },

                new SqlParameter
                {
                    ParameterName = "Status",
                    Size = 100,
                    Value =  Status ?? Convert.DBNull,
                    SqlDbType =  System.Data.SqlDbType.NVarChar,
                },

                new SqlParameter
                {
                    ParameterName = "FromBookingDate",
                    Value = FromBookingDate ?? Convert.DBNull,
                    SqlDbType =  System.Data.SqlDbType.DateTime,
                },

                new SqlParameter
                {
                    ParameterName = "ToBookingDate",
                    Value = ToBookingDate ?? Convert.DBNull,
                    SqlDbType =  System.Data.SqlDbType.DateTime,
                },

                new SqlParameter
                {
                    ParameterName = "VisaFromDate",
                    Value = VisaFromDate ?? Convert.DBNull,
                    SqlDbType =  System.Data.SqlDbType.DateTime,
                },

                new SqlParameter
                {
                    ParameterName = "VisaToDate",
                    Value = VisaToDate ?? Convert.DBNull,
                    SqlDbType =  System.Data.SqlDbType.DateTime,
                },

                new SqlParameter
                {
                    ParameterName = "TravelBookFromDate",
                    Value = TravelBookFromDate ?? Convert.DBNull,
                    SqlDbType =  System.Data.SqlDbType.DateTime,
                },

                new SqlParameter
                {
                    ParameterName = "TravelBookToDate",
                    Value = TravelBookToDate ?? Convert.DBNull,
                    SqlDbType =  System.Data.SqlDbType.DateTime,
                },

                new SqlParameter
                {
                    ParameterName = "PackageName",
                    Size = 510,
                    Value =  PackageName ?? Convert.DBNull,
                    SqlDbType =  System.Data.SqlDbType.NVarChar,
                },

                new SqlParameter
                {
                    ParameterName = "TourType",
                    Size = 510,
                    Value =  TourType ?? Convert.DBNull,
                    SqlDbType =  System.Data.SqlDbType.NVarChar,
                },

                new SqlParameter
                {
                    ParameterName = "DestinationID",
                    Value = DestinationID ?? Convert.DBNull,
                    SqlDbType =  System.Data.SqlDbType.Int,
                },

                new SqlParameter
                {
                    ParameterName = "CategoryID",
                    Value = CategoryID ?? Convert.DBNull,
                    SqlDbType =  System.Data.SqlDbType.Int,
                },

                new SqlParameter
                {
                    ParameterName = "RefundableFromDate",
                    Value = RefundableFromDate ?? Convert.DBNull,
                    SqlDbType =  System.Data.SqlDbType.DateTime,
                },

                new SqlParameter
                {
                    ParameterName = "RefundableToDate",
                    Value = RefundableToDate ?? Convert.DBNull,
                    SqlDbType =  System.Data.SqlDbType.DateTime,
                },

                new SqlParameter
                {
                    ParameterName = "MasterPNRNo",
                    Value = MasterPNRNo ?? Convert.DBNull,
                    SqlDbType =  System.Data.SqlDbType.BigInt,
                },
                parameterreturnValue,
            };



            // Unlike the other calls, each argument is written as @Name = @Name. Binding is
            // therefore by the procedure's parameter names, and the order of the fifteen pairs
            // does not need to match its declaration.
            var _ = await _context.SqlQueryAsync<MELTAFEN.Models.spGetBookingsResult>("EXEC @returnValue = [dbo].[spGetBookings] @UserId = @UserId, @Status = @Status, @FromBookingDate = @FromBookingDate, @ToBookingDate = @ToBookingDate, @VisaFromDate = @VisaFromDate, @VisaToDate = @VisaToDate, @TravelBookFromDate = @TravelBookFromDate, @TravelBookToDate = @TravelBookToDate, @PackageName = @PackageName, @TourType = @TourType, @DestinationID = @DestinationID, @CategoryID = @CategoryID, @RefundableFromDate = @RefundableFromDate, @RefundableToDate = @RefundableToDate, @MasterPNRNo = @MasterPNRNo", _sqlParameters, cancellationToken);

            // Copies the return code after the rows have been read, once the query completes.
            returnValue?.SetValue(parameterreturnValue.Value);

            return _;
        }

        /// <summary>
        /// Takaful price lookup by duration, adult count, family flag and a country code. Null
        /// inputs are sent as SQL NULL.
        /// </summary>
        public virtual async Task<List<MELTAFEN.Models.SpGetIxdalinTakaful_PriceDetailsResult>> SpGetIxdalinTakaful_PriceDetailsAsync(int? Duration, int? NumberOfAdult, bool? IsFamily, string CountryCode, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            // CountryCode is VarChar with Size 2, so a longer string is cut before sending; for
            // example, "ABC" reaches the procedure as "AB".
            SqlParameter[] _sqlParameters = new SqlParameter[]
            {
                new SqlParameter
                {
                    ParameterName = "Duration",
                    Value = Duration ?? Convert.DBNull,
                    SqlDbType =  System.Data.SqlDbType.Int,
                },

                new SqlParameter
                {
                    ParameterName = "NumberOfAdult",
                    Value = NumberOfAdult ?? Convert.DBNull,
                    SqlDbType =  System.Data.SqlDbType.Int,
                },

                new SqlParameter
                {
                    ParameterName = "IsFamily",
                    Value = IsFamily ?? Convert.DBNull,
                    SqlDbType =  System.Data.SqlDbType.Bit,
                },

                new SqlParameter
                {
                    ParameterName = "CountryCode",
                    Size = 2,
                    Value =  CountryCode ?? Convert.DBNull,
                    SqlDbType =  System.Data.SqlDbType.VarChar,
                },
                parameterreturnValue,
            };



            // Four positional placeholders, whose order must follow the procedure's declaration.
            var _ = await _context.SqlQueryAsync<MELTAFEN.Models.SpGetIxdalinTakaful_PriceDetailsResult>("EXEC @returnValue = [dbo].[SpGetIxdalinTakaful_PriceDetails] @Duration, @NumberOfAdult, @IsFamily, @CountryCode", _sqlParameters, cancellationToken);

            // Filled only when the caller passes an OutputParameter, and only after the query
            // finishes.
            returnValue?.SetValue(parameterreturnValue.Value);

            // Returns the mapped rows; the return code travels separately through returnValue.
            return _;
        }

    }
}
