/*
 * Wraps a set of SQL Server stored procedures, each behind one async method that builds
 * SqlParameter objects, runs an EXEC statement through _context.SqlQueryAsync and returns the rows
 * as a typed result list. Every method follows the same sequence: declare an output parameter for
 * the procedure's return status, build the inputs with nulls turned into DBNull, run the query,
 * then copy the status into the caller's OutputParameter if one was passed. None of the methods
 * writes to any field, and none depends on another having run first. Most take a name plus an
 * optional language id; the rest take a single code, or a visa type and nationality, or three
 * hotel search filters.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Threading.Tasks;
using Microsoft.Data.SqlClient;
using MELTAFEN.Data;
using MELTAFEN.Models;
using STPSessionHelper;


namespace MELTAFEN.Data
{
    public partial class RENLERIXContextProcedures : IRENLERIXContextProcedures
    {
        /// <summary>
        /// Runs usp_Fetch_Multireisen_CountryCode and returns its rows as a list, which is empty
        /// when the procedure returns no rows. The procedure's integer return code is copied into
        /// returnValue only when the caller passes one.
        /// </summary>
        public virtual async Task<List<usp_Fetch_Multireisen_CountryCodeResult>> usp_Fetch_Multireisen_CountryCodeAsync(string CountryName, short? LanguageId, OutputParameter<int> returnValue = null, System.Threading.CancellationToken cancellationToken = default)
        {
            // The return code travels as an output parameter named in the EXEC text as
            // @returnValue; both names must match or binding fails.
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            // A null CountryName is replaced with Convert.DBNull because SqlClient does not send a
            // parameter whose Value is null, which would leave @CountryName in the EXEC text with
            // nothing bound to it. DBNull sends an explicit SQL NULL instead. For LanguageId, a
            // value of 2 is sent as smallint 2, and null becomes SQL NULL. An explicit NULL also
            // overrides any default the procedure declares for that argument.
            var sqlParameters = new []
            {
                new SqlParameter
                {
                    // Size 200 matches an nvarchar(200) argument; a longer country name is
                    // truncated on the client side before it is sent.
                    ParameterName = "CountryName",
                    Size = 200,
                    Value = CountryName ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                new SqlParameter
                {
                    ParameterName = "LanguageId",
                    Value = LanguageId.HasValue ? LanguageId : Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.SmallInt,
                },
                parameterreturnValue,
            };
            // The parameter array order must follow the positional order of @CountryName and
            // @LanguageId in the EXEC text, since the procedure binds them by position.
            var _ret = await _context.SqlQueryAsync<usp_Fetch_Multireisen_CountryCodeResult>("EXEC @returnValue = [dbo].[usp_Fetch_Multireisen_CountryCode] @CountryName, @LanguageId", sqlParameters, cancellationToken);

            // The return code is read only after the query has finished and its results are
            // materialised, because SQL Server sets output values once the whole result stream has
            // been consumed; reading it earlier would give null.
            returnValue?.SetValue(parameterreturnValue.Value);

            // The list comes straight from SqlQueryAsync. Nothing here filters, sorts or removes
            // duplicates, so the row order is whatever the procedure produces.
            return _ret;
        }

        /// <summary>
        /// Same shape as the Multireisen lookup: country name and optional language id in, rows
        /// out, return code optional.
        /// </summary>
        public virtual async Task<List<usp_Fetch_RatesPro_CountryCodeResult>> usp_Fetch_RatesPro_CountryCodeAsync(string CountryName, short? LanguageId, OutputParameter<int> returnValue = null, System.Threading.CancellationToken cancellationToken = default)
        {
            // A new output parameter is built on every call, so two calls never share a
            // SqlParameter instance or a return value.
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            // These inputs are built the same way as in the Multireisen lookup: a null name or
            // language id turns into SQL NULL, not an omitted argument.
            var sqlParameters = new []
            {
                new SqlParameter
                {
                    ParameterName = "CountryName",
                    Size = 200,
                    Value = CountryName ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                new SqlParameter
                {
                    ParameterName = "LanguageId",
                    Value = LanguageId.HasValue ? LanguageId : Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.SmallInt,
                },
                parameterreturnValue,
            };
            // The result type is specific to this procedure. Its properties must match the column
            // names and types the procedure returns, or the rows cannot be mapped.
            var _ret = await _context.SqlQueryAsync<usp_Fetch_RatesPro_CountryCodeResult>("EXEC @returnValue = [dbo].[usp_Fetch_RatesPro_CountryCode] @CountryName, @LanguageId", sqlParameters, cancellationToken);

            // The `?.` means a caller who passes no OutputParameter still gets the rows; the
            // return status is then simply discarded.
            returnValue?.SetValue(parameterreturnValue.Value);

            return _ret;
        }

        /// <summary>
        /// Same shape as the Multireisen lookup, against usp_Fetch_Restel_CountryCode.
        /// </summary>
        public virtual async Task<List<usp_Fetch_Restel_CountryCodeResult>> usp_Fetch_Restel_CountryCodeAsync(string CountryName, short? LanguageId, OutputParameter<int> returnValue = null, System.Threading.CancellationToken cancellationToken = default)
        {
            // The `EXEC @returnValue = ...` form captures the procedure's RETURN status. A
            // procedure that ends without an explicit RETURN value reports 0.
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            var sqlParameters = new []
            {
                new SqlParameter
                {
                    ParameterName = "CountryName",
                    Size = 200,
                    Value = CountryName ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                new SqlParameter
                {
                    ParameterName = "LanguageId",
                    Value = LanguageId.HasValue ? LanguageId : Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.SmallInt,
                },
                parameterreturnValue,
            };
            // The cancellation token is passed through unchanged, so cancelling it stops the
            // query, and the caller then gets no list.
            var _ret = await _context.SqlQueryAsync<usp_Fetch_Restel_CountryCodeResult>("EXEC @returnValue = [dbo].[usp_Fetch_Restel_CountryCode] @CountryName, @LanguageId", sqlParameters, cancellationToken);

            returnValue?.SetValue(parameterreturnValue.Value);

            return _ret;
        }

        /// <summary>
        /// Same shape as the Multireisen lookup, against usp_Fetch_RezLive_CountryCode.
        /// </summary>
        public virtual async Task<List<usp_Fetch_RezLive_CountryCodeResult>> usp_Fetch_RezLive_CountryCodeAsync(string CountryName, short? LanguageId, OutputParameter<int> returnValue = null, System.Threading.CancellationToken cancellationToken = default)
        {
            // The output parameter is declared as Int because a T-SQL RETURN status is always an
            // integer.
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            var sqlParameters = new []
            {
                new SqlParameter
                {
                    ParameterName = "CountryName",
                    Size = 200,
                    Value = CountryName ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                new SqlParameter
                {
                    ParameterName = "LanguageId",
                    Value = LanguageId.HasValue ? LanguageId : Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.SmallInt,
                },
                parameterreturnValue,
            };
            // The procedure name and the result type both sit only inside this method. Changing
            // one without the other breaks the column mapping for this supplier's country rows.
            var _ret = await _context.SqlQueryAsync<usp_Fetch_RezLive_CountryCodeResult>("EXEC @returnValue = [dbo].[usp_Fetch_RezLive_CountryCode] @CountryName, @LanguageId", sqlParameters, cancellationToken);

            returnValue?.SetValue(parameterreturnValue.Value);

            return _ret;
        }

        /// <summary>
        /// Same shape as the Multireisen lookup, against usp_Fetch_Sabre_CountryCode.
        /// </summary>
        public virtual async Task<List<usp_Fetch_Sabre_CountryCodeResult>> usp_Fetch_Sabre_CountryCodeAsync(string CountryName, short? LanguageId, OutputParameter<int> returnValue = null, System.Threading.CancellationToken cancellationToken = default)
        {
            // Because this output parameter is local, concurrent calls on separate contexts cannot
            // see each other's return codes.
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            var sqlParameters = new []
            {
                new SqlParameter
                {
                    ParameterName = "CountryName",
                    Size = 200,
                    Value = CountryName ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                new SqlParameter
                {
                    ParameterName = "LanguageId",
                    Value = LanguageId.HasValue ? LanguageId : Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.SmallInt,
                },
                parameterreturnValue,
            };
            // The name and language id go in positionally, in the order the parameter array lists
            // them.
            var _ret = await _context.SqlQueryAsync<usp_Fetch_Sabre_CountryCodeResult>("EXEC @returnValue = [dbo].[usp_Fetch_Sabre_CountryCode] @CountryName, @LanguageId", sqlParameters, cancellationToken);

            returnValue?.SetValue(parameterreturnValue.Value);

            return _ret;
        }

        /// <summary>
        /// Looks up city rows by city name and an optional language id, with the same null handling
        /// as the country lookups. The rows are mapped into usp_Fetch_STPHotel_CityCodeResult, not
        /// a type named after usp_Fetch_OBVATOHotel_CityCode, so that type's properties must match
        /// the columns this procedure returns.
        /// </summary>
        public virtual async Task<List<usp_Fetch_STPHotel_CityCodeResult>> usp_Fetch_OBVATOHotel_CityCodeAsync(string CityName, short? LanguageId, OutputParameter<int> returnValue = null, System.Threading.CancellationToken cancellationToken = default)
        {
            // Return status handling matches the country lookups: an int output parameter read
            // after the query.
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            // The only input that differs from the country lookups is CityName, also capped at
            // nvarchar(200). A null becomes SQL NULL, as with CountryName.
            var sqlParameters = new []
            {
                new SqlParameter
                {
                    ParameterName = "CityName",
                    Size = 200,
                    Value = CityName ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                new SqlParameter
                {
                    ParameterName = "LanguageId",
                    Value = LanguageId.HasValue ? LanguageId : Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.SmallInt,
                },
                parameterreturnValue,
            };
            // Because the call is positional, @CityName must be the procedure's first parameter
            // and @LanguageId its second.
            var _ret = await _context.SqlQueryAsync<usp_Fetch_STPHotel_CityCodeResult>("EXEC @returnValue = [dbo].[usp_Fetch_OBVATOHotel_CityCode] @CityName, @LanguageId", sqlParameters, cancellationToken);

            returnValue?.SetValue(parameterreturnValue.Value);

            return _ret;
        }

        /// <summary>
        /// Same shape as the Multireisen lookup, against usp_Fetch_TBO_CountryCode.
        /// </summary>
        public virtual async Task<List<usp_Fetch_TBO_CountryCodeResult>> usp_Fetch_TBO_CountryCodeAsync(string CountryName, short? LanguageId, OutputParameter<int> returnValue = null, System.Threading.CancellationToken cancellationToken = default)
        {
            // Like every other method here, this one shares no SqlParameter with any other call.
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            var sqlParameters = new []
            {
                new SqlParameter
                {
                    ParameterName = "CountryName",
                    Size = 200,
                    Value = CountryName ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                new SqlParameter
                {
                    ParameterName = "LanguageId",
                    Value = LanguageId.HasValue ? LanguageId : Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.SmallInt,
                },
                parameterreturnValue,
            };
            // For example, CountryName "India" with LanguageId null runs the procedure with
            // ('India', NULL), and the matching rows come back as usp_Fetch_TBO_CountryCodeResult
            // objects.
            var _ret = await _context.SqlQueryAsync<usp_Fetch_TBO_CountryCodeResult>("EXEC @returnValue = [dbo].[usp_Fetch_TBO_CountryCode] @CountryName, @LanguageId", sqlParameters, cancellationToken);

            returnValue?.SetValue(parameterreturnValue.Value);

            return _ret;
        }

        /// <summary>
        /// Same shape as the Multireisen lookup, against usp_Fetch_TeamAmerica_CountryCode.
        /// </summary>
        public virtual async Task<List<usp_Fetch_TeamAmerica_CountryCodeResult>> usp_Fetch_TeamAmerica_CountryCodeAsync(string CountryName, short? LanguageId, OutputParameter<int> returnValue = null, System.Threading.CancellationToken cancellationToken = default)
        {
            // The output parameter must remain in the array even though it is not an argument of
            // the procedure. The EXEC text assigns to @returnValue, and that variable has to be
            // bound for the statement to run.
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            var sqlParameters = new []
            {
                new SqlParameter
                {
                    ParameterName = "CountryName",
                    Size = 200,
                    Value = CountryName ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                new SqlParameter
                {
                    ParameterName = "LanguageId",
                    Value = LanguageId.HasValue ? LanguageId : Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.SmallInt,
                },
                parameterreturnValue,
            };
            // An empty list means the procedure returned no rows. It is not an error, and the
            // return status is still copied if requested.
            var _ret = await _context.SqlQueryAsync<usp_Fetch_TeamAmerica_CountryCodeResult>("EXEC @returnValue = [dbo].[usp_Fetch_TeamAmerica_CountryCode] @CountryName, @LanguageId", sqlParameters, cancellationToken);

            returnValue?.SetValue(parameterreturnValue.Value);

            return _ret;
        }

        /// <summary>
        /// Fetches static data for one product code; it takes no language id.
        /// </summary>
        public virtual async Task<List<usp_Fetch_TeamAmerica_StaticDataResult>> usp_Fetch_TeamAmerica_StaticDataAsync(string ProductCode, OutputParameter<int> returnValue = null, System.Threading.CancellationToken cancellationToken = default)
        {
            // The single-argument methods from here on keep the same return-status pattern; only
            // the inputs change.
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            // There is no language parameter, so the array holds just ProductCode and the output
            // parameter. A null ProductCode is sent as SQL NULL.
            var sqlParameters = new []
            {
                new SqlParameter
                {
                    // Size -1 declares nvarchar(max), so ProductCode is sent without client-side
                    // truncation.
                    ParameterName = "ProductCode",
                    Size = -1,
                    Value = ProductCode ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                parameterreturnValue,
            };
            // ProductCode is the only positional argument, so it binds to the procedure's first
            // parameter.
            var _ret = await _context.SqlQueryAsync<usp_Fetch_TeamAmerica_StaticDataResult>("EXEC @returnValue = [dbo].[usp_Fetch_TeamAmerica_StaticData] @ProductCode", sqlParameters, cancellationToken);

            returnValue?.SetValue(parameterreturnValue.Value);

            return _ret;
        }

        /// <summary>
        /// Returns hotel ids for a city code; the code is sent as nvarchar(100), so longer input is
        /// truncated.
        /// </summary>
        public virtual async Task<List<usp_Fetch_TrustYou_HotelIdResult>> usp_Fetch_TrustYou_HotelIdAsync(string IataCityCode, OutputParameter<int> returnValue = null, System.Threading.CancellationToken cancellationToken = default)
        {
            // The return-status parameter is built the same way as in every other method.
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            // IataCityCode is capped at 100 characters. For example, a three-letter city code
            // passes through unchanged, and a null is sent as SQL NULL.
            var sqlParameters = new []
            {
                new SqlParameter
                {
                    ParameterName = "IataCityCode",
                    Size = 100,
                    Value = IataCityCode ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                parameterreturnValue,
            };
            // The rows are mapped to usp_Fetch_TrustYou_HotelIdResult, whose properties must line
            // up with the procedure's output columns.
            var _ret = await _context.SqlQueryAsync<usp_Fetch_TrustYou_HotelIdResult>("EXEC @returnValue = [dbo].[usp_Fetch_TrustYou_HotelId] @IataCityCode", sqlParameters, cancellationToken);

            returnValue?.SetValue(parameterreturnValue.Value);

            return _ret;
        }

        /// <summary>
        /// Same shape as the Multireisen lookup, against usp_Fetch_Yalago_CountryCode.
        /// </summary>
        public virtual async Task<List<usp_Fetch_Yalago_CountryCodeResult>> usp_Fetch_Yalago_CountryCodeAsync(string CountryName, short? LanguageId, OutputParameter<int> returnValue = null, System.Threading.CancellationToken cancellationToken = default)
        {
            // Same handling as the other country lookups. A short name such as "Spain" fits well
            // inside the 200-character cap.
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            var sqlParameters = new []
            {
                new SqlParameter
                {
                    ParameterName = "CountryName",
                    Size = 200,
                    Value = CountryName ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                new SqlParameter
                {
                    ParameterName = "LanguageId",
                    Value = LanguageId.HasValue ? LanguageId : Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.SmallInt,
                },
                parameterreturnValue,
            };
            // The EXEC text names usp_Fetch_Yalago_CountryCode directly, so a rename in the
            // database needs a matching change here.
            var _ret = await _context.SqlQueryAsync<usp_Fetch_Yalago_CountryCodeResult>("EXEC @returnValue = [dbo].[usp_Fetch_Yalago_CountryCode] @CountryName, @LanguageId", sqlParameters, cancellationToken);

            returnValue?.SetValue(parameterreturnValue.Value);

            return _ret;
        }

        /// <summary>
        /// Same shape as the Multireisen lookup, against usp_FetchBondai_CountryCode; the procedure
        /// name has no underscore after Fetch and must be kept exactly as written.
        /// </summary>
        public virtual async Task<List<usp_FetchBondai_CountryCodeResult>> usp_FetchBondai_CountryCodeAsync(string CountryName, short? LanguageId, OutputParameter<int> returnValue = null, System.Threading.CancellationToken cancellationToken = default)
        {
            // The return status follows the same pattern as the other methods, despite this
            // method's different naming.
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            var sqlParameters = new []
            {
                new SqlParameter
                {
                    ParameterName = "CountryName",
                    Size = 200,
                    Value = CountryName ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                new SqlParameter
                {
                    ParameterName = "LanguageId",
                    Value = LanguageId.HasValue ? LanguageId : Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.SmallInt,
                },
                parameterreturnValue,
            };
            // The two arguments bind positionally, in array order: name first, then language id.
            var _ret = await _context.SqlQueryAsync<usp_FetchBondai_CountryCodeResult>("EXEC @returnValue = [dbo].[usp_FetchBondai_CountryCode] @CountryName, @LanguageId", sqlParameters, cancellationToken);

            returnValue?.SetValue(parameterreturnValue.Value);

            return _ret;
        }

        /// <summary>
        /// Returns hotel codes for a city code sent as nvarchar(100); a null code reaches the
        /// procedure as SQL NULL.
        /// </summary>
        public virtual async Task<List<usp_fetchDidaTravelHotelCodeResult>> usp_fetchDidaTravelHotelCodeAsync(string CityCode, OutputParameter<int> returnValue = null, System.Threading.CancellationToken cancellationToken = default)
        {
            // The method takes a single city code with no language id. The output parameter stays
            // in the array so that @returnValue is bound.
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            var sqlParameters = new []
            {
                new SqlParameter
                {
                    ParameterName = "CityCode",
                    Size = 100,
                    Value = CityCode ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                parameterreturnValue,
            };
            // The procedure name starts with a lower-case "fetch", and it is used exactly as
            // written in the EXEC text.
            var _ret = await _context.SqlQueryAsync<usp_fetchDidaTravelHotelCodeResult>("EXEC @returnValue = [dbo].[usp_fetchDidaTravelHotelCode] @CityCode", sqlParameters, cancellationToken);

            returnValue?.SetValue(parameterreturnValue.Value);

            return _ret;
        }

        /// <summary>
        /// Returns the visa rates for a visa type and nationality; either filter may be null.
        /// </summary>
        public virtual async Task<List<usp_FetchApplicableVisaRatesResult>> usp_FetchApplicableVisaRatesAsync(int? VisaTypeId, string NationalityCode, OutputParameter<int> returnValue = null, System.Threading.CancellationToken cancellationToken = default)
        {
            // The return status is captured just as in the positional calls; only the argument
            // binding differs in this method.
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            // VisaTypeId null is sent as SQL NULL; a value such as 5 is sent as int 5.
            // NationalityCode is VarChar, not NVarChar, with Size 2, so at most two characters are
            // sent. A two-letter code such as "AE" passes intact, and a longer string is cut to
            // its first two characters.
            var sqlParameters = new []
            {
                new SqlParameter
                {
                    // The nullable int is boxed to a plain int when it has a value, and is
                    // replaced with DBNull when it does not.
                    ParameterName = "VisaTypeId",
                    Value = VisaTypeId.HasValue ? VisaTypeId : Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.Int,
                },
                new SqlParameter
                {
                    ParameterName = "NationalityCode",
                    Size = 2,
                    Value = NationalityCode ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.VarChar,
                },
                parameterreturnValue,
            };
            // Unlike the other calls here, arguments are bound by name, so the procedure's own
            // parameter names must stay VisaTypeId and NationalityCode; positional calls elsewhere
            // instead depend on the procedure's parameter order matching the array order.
            var _ret = await _context.SqlQueryAsync<usp_FetchApplicableVisaRatesResult>("EXEC @returnValue = [dbo].[usp_FetchApplicableVisaRates] @VisaTypeId = @VisaTypeId, @NationalityCode = @NationalityCode", sqlParameters, cancellationToken);

            // The status is copied only after the awaited query has returned its list, matching
            // the other methods.
            returnValue?.SetValue(parameterreturnValue.Value);

            return _ret;
        }

        /// <summary>
        /// Searches hotel details by city, rating and a hotel-name fragment; each is nvarchar(100),
        /// and any of them may be null and is then passed as SQL NULL.
        /// </summary>
        public virtual async Task<List<usp_fetch24x7HotelDetailsResult>> usp_fetch24x7HotelDetailsAsync(string CityCode, string Rating, string SearchHotelName, OutputParameter<int> returnValue = null, System.Threading.CancellationToken cancellationToken = default)
        {
            // There are three nvarchar(100) filters here, each passed as SQL NULL when null. How a
            // NULL filter affects the search is decided inside the procedure.
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            // Each filter is sent as at most 100 characters. For example, SearchHotelName "Grand"
            // is passed as-is, and null becomes SQL NULL, not an empty string.
            var sqlParameters = new []
            {
                new SqlParameter
                {
                    // Rating is a string, not a number, so its format is whatever the procedure
                    // compares against.
                    ParameterName = "CityCode",
                    Size = 100,
                    Value = CityCode ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                new SqlParameter
                {
                    ParameterName = "Rating",
                    Size = 100,
                    Value = Rating ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                new SqlParameter
                {
                    ParameterName = "SearchHotelName",
                    Size = 100,
                    Value = SearchHotelName ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                parameterreturnValue,
            };
            // Three positional arguments: the array must keep CityCode, Rating, SearchHotelName in
            // this order to line up with the procedure.
            var _ret = await _context.SqlQueryAsync<usp_fetch24x7HotelDetailsResult>("EXEC @returnValue = [dbo].[usp_fetch24x7HotelDetails] @CityCode, @Rating, @SearchHotelName", sqlParameters, cancellationToken);

            // As in the other methods, returnValue is filled only after the rows have been read.
            returnValue?.SetValue(parameterreturnValue.Value);

            // The caller receives the hotel rows exactly as the procedure returned them, with no
            // further filtering by rating or name here.
            return _ret;
        }
    }
}
