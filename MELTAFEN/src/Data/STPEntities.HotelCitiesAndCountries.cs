/*
 * Runs a set of SQL Server stored procedures that look up hotel countries, cities, city codes and
 * hotel codes, with one public method per procedure. Each method builds its SqlParameter objects,
 * sends an EXEC statement that also stores the procedure's RETURN status in an output parameter,
 * and passes that status back through the optional OutputParameter argument. Procedures that
 * return rows go through _context.SqlQuery, and Mapster maps the raw rows into the matching
 * *_Result list. usp_Fetch_TeamAmerica_CountryCode instead goes through ExecuteSqlRaw and returns
 * an integer count. These methods touch no shared state other than _context, so they can be called
 * in any order.
 */
using MELTAFEN.Models;
using System.Data;
using Microsoft.Data.SqlClient;
using Microsoft.EntityFrameworkCore;
using Mapster;

namespace MELTAFEN.Data
{
    public partial class STPEntities: RENLERIXContext
    {
        /// <summary>
        /// Returns the country-code rows for CountryName, optionally narrowed by a smallint
        /// LanguageId, as a list of usp_Fetch_TBO_CountryCode_Result. The procedure's RETURN status
        /// is copied into returnValue when the caller passes one.
        /// </summary>
        public virtual List<usp_Fetch_TBO_CountryCode_Result> usp_Fetch_TBO_CountryCode(string CountryName, Int16? LanguageId, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default) {
            // Output-only int parameter with no Value set. The "EXEC @returnValue = ..." form
            // writes the procedure's integer RETURN status into it, and the driver fills Value
            // after the call.
            var returnValueParam = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = ParameterDirection.Output,
                SqlDbType = SqlDbType.Int
            };

            // A null name is sent as DBNull.Value so the procedure gets SQL NULL. A SqlParameter
            // whose Value is plain null counts as not supplied, and SQL Server then rejects the
            // call if the parameter has no default. Size 200 caps what is sent, so a 250-character
            // name reaches the server as its first 200 characters.
            var _CountryName =
                new SqlParameter
                {
                    ParameterName = "CountryName",
                    Size = 200,
                    Value = CountryName ?? Convert.DBNull,
                    SqlDbType = SqlDbType.NVarChar
                };
            // Int16 maps to SmallInt, so LanguageId 1 is sent as smallint 1. When HasValue is
            // true, the boxed short is passed.
            var _LanguageId =
                new SqlParameter
                {
                    ParameterName = "LanguageId",
                    Value =
                    // Check if LanguageId.Value has value
                    // This is needed for optional (nullable) parameter, if null return "Convert.DbNull" else return value
                    LanguageId.HasValue ? LanguageId : Convert.DBNull,
                    SqlDbType = SqlDbType.SmallInt
                };

            // SqlClient binds these by ParameterName, so their order in this array does not
            // matter. Each name must match a placeholder in the EXEC text below.
            SqlParameter[] toExec =
            {
                _CountryName,
                _LanguageId,
                returnValueParam
            };

            // The procedure's arguments are positional in this EXEC text. @CountryName and
            // @LanguageId must stay in the procedure's own parameter order, or the values land in
            // the wrong arguments.
            var result = _context.SqlQuery<usp_Fetch_TBO_CountryCodeResult>(@"EXEC @returnValue = [dbo].[usp_Fetch_TBO_CountryCode] @CountryName, @LanguageId", toExec, cancellationToken);
            // Adapt enumerates the query and copies each row into a new
            // usp_Fetch_TBO_CountryCode_Result by matching member names. No rows gives an empty
            // list, not null.
            List<usp_Fetch_TBO_CountryCode_Result> list = new(); var _result = result.Adapt<List<usp_Fetch_TBO_CountryCode_Result>>();


            // Read only after Adapt has consumed the rows, because the output value is filled once
            // the result set has been read. When the caller passed no OutputParameter, this does
            // nothing.
            returnValue?.SetValue(returnValueParam.Value);
            return _result;
        }

        /// <summary>
        /// Same inputs as the TBO lookup, but it is run as a non-query. The int returned is the
        /// affected-rows count reported by the server, not any row data. The RETURN status still
        /// comes back only through returnValue.
        /// </summary>
        public virtual int usp_Fetch_TeamAmerica_CountryCode(string CountryName, Int16? LanguageId, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default) {
            var returnValueParam = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = ParameterDirection.Output,
                SqlDbType = SqlDbType.Int
            };

            // Null becomes SQL NULL. Names longer than 200 characters are cut to 200 before
            // sending.
            var _CountryName =
                new SqlParameter
                {
                    ParameterName = "CountryName",
                    Size = 200,
                    Value = CountryName ?? Convert.DBNull,
                    SqlDbType = SqlDbType.NVarChar
                };
            // A null LanguageId is sent as SQL NULL. Otherwise its short value goes as SmallInt.
            var _LanguageId =
                new SqlParameter
                {
                    ParameterName = "LanguageId",
                    Value =
                    // Check if LanguageId.Value has value
                    // This is needed for optional (nullable) parameter, if null return "Convert.DbNull" else return value
                    LanguageId.HasValue ? LanguageId : Convert.DBNull,
                    SqlDbType = SqlDbType.SmallInt
                };

            // Binding is by name, as in the other methods.
            SqlParameter[] toExec =
            {
                _CountryName,
                _LanguageId,
                returnValueParam
            };

            // ExecuteSqlRaw runs the batch synchronously through the Database facade and returns
            // the rows-affected total. Any SELECT output from the procedure is discarded.
            var _result = _context.Database.ExecuteSqlRaw(@"EXEC @returnValue = [dbo].[usp_Fetch_TeamAmerica_CountryCode] @CountryName, @LanguageId",
                toExec
            );


            // By now the call has finished and the output value is available. It is passed on only
            // when a holder was supplied.
            returnValue?.SetValue(returnValueParam.Value);
            return _result;
        }

        /// <summary>
        /// Loads the static-data rows for one ProductCode and maps them to
        /// usp_Fetch_TeamAmerica_StaticData_Result. It follows the same EXEC, map, then status
        /// sequence as the other list methods.
        /// </summary>
        public virtual List<usp_Fetch_TeamAmerica_StaticData_Result> usp_Fetch_TeamAmerica_StaticData(string ProductCode, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default) {
            var returnValueParam = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = ParameterDirection.Output,
                SqlDbType = SqlDbType.Int
            };

            // Size -1 declares the parameter as nvarchar(max). Unlike the 100, 200 and 800 caps
            // elsewhere, no product code is cut short.
            var _ProductCode =
                new SqlParameter
                {
                    ParameterName = "ProductCode",
                    Size = -1,
                    Value = ProductCode ?? Convert.DBNull,
                    SqlDbType = SqlDbType.NVarChar
                };

            // Only the single input and the status output are needed here.
            SqlParameter[] toExec =
            {
                _ProductCode,
                returnValueParam
            };

            // Single positional argument after the status assignment.
            var result = _context.SqlQuery<usp_Fetch_TeamAmerica_StaticDataResult>(@"EXEC @returnValue = [dbo].[usp_Fetch_TeamAmerica_StaticData] @ProductCode", toExec, cancellationToken);
            // Mapping walks the query result directly. An empty result maps to an empty list.
            List<usp_Fetch_TeamAmerica_StaticData_Result> list = new(); var _result = result.Adapt<List<usp_Fetch_TeamAmerica_StaticData_Result>>();


            // Set after mapping so the status reflects the completed call.
            returnValue?.SetValue(returnValueParam.Value);
            return _result;
        }

        /// <summary>
        /// Looks up hotel-id rows for an IATA city code and returns them as
        /// usp_Fetch_TrustYou_HotelId_Result. A null code is forwarded to the procedure as SQL
        /// NULL.
        /// </summary>
        public virtual List<usp_Fetch_TrustYou_HotelId_Result> usp_Fetch_TrustYou_HotelId(string IataCityCode, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default) {
            var returnValueParam = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = ParameterDirection.Output,
                SqlDbType = SqlDbType.Int
            };

            // Code strings longer than 100 characters are cut to 100 before being sent.
            var _IataCityCode =
                new SqlParameter
                {
                    ParameterName = "IataCityCode",
                    Size = 100,
                    Value = IataCityCode ?? Convert.DBNull,
                    SqlDbType = SqlDbType.NVarChar
                };

            SqlParameter[] toExec =
            {
                _IataCityCode,
                returnValueParam
            };

            // The EXEC text carries the one input placeholder, and the status is still captured
            // through @returnValue.
            var result = _context.SqlQuery<usp_Fetch_TrustYou_HotelIdResult>(@"EXEC @returnValue = [dbo].[usp_Fetch_TrustYou_HotelId] @IataCityCode", toExec, cancellationToken);
            // Adapt builds a fresh result list from the queried rows, matching members by name.
            List<usp_Fetch_TrustYou_HotelId_Result> list = new(); var _result = result.Adapt<List<usp_Fetch_TrustYou_HotelId_Result>>();


            returnValue?.SetValue(returnValueParam.Value);
            return _result;
        }

        /// <summary>
        /// Same parameter shape and flow as the TBO country lookup: name plus optional smallint
        /// language. It runs a different procedure and maps to a different result type.
        /// </summary>
        public virtual List<usp_Fetch_Yalago_CountryCode_Result> usp_Fetch_Yalago_CountryCode(string CountryName, Int16? LanguageId, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default) {
            var returnValueParam = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = ParameterDirection.Output,
                SqlDbType = SqlDbType.Int
            };

            // Null name becomes SQL NULL, and the text is capped at 200 characters.
            var _CountryName =
                new SqlParameter
                {
                    ParameterName = "CountryName",
                    Size = 200,
                    Value = CountryName ?? Convert.DBNull,
                    SqlDbType = SqlDbType.NVarChar
                };
            // Nullable smallint language filter. A missing value is sent as SQL NULL.
            var _LanguageId =
                new SqlParameter
                {
                    ParameterName = "LanguageId",
                    Value =
                    // Check if LanguageId.Value has value
                    // This is needed for optional (nullable) parameter, if null return "Convert.DbNull" else return value
                    LanguageId.HasValue ? LanguageId : Convert.DBNull,
                    SqlDbType = SqlDbType.SmallInt
                };

            SqlParameter[] toExec =
            {
                _CountryName,
                _LanguageId,
                returnValueParam
            };

            // Argument order here must match the procedure's declaration: CountryName first, then
            // LanguageId.
            var result = _context.SqlQuery<usp_Fetch_Yalago_CountryCodeResult>(@"EXEC @returnValue = [dbo].[usp_Fetch_Yalago_CountryCode] @CountryName, @LanguageId", toExec, cancellationToken);
            // Maps each returned row into usp_Fetch_Yalago_CountryCode_Result.
            List<usp_Fetch_Yalago_CountryCode_Result> list = new(); var _result = result.Adapt<List<usp_Fetch_Yalago_CountryCode_Result>>();


            returnValue?.SetValue(returnValueParam.Value);
            return _result;
        }

        /// <summary>
        /// Looks up country-code rows by a city name, not a country name, and returns
        /// usp_FetchDOTWCountryCode_Result items.
        /// </summary>
        public virtual List<usp_FetchDOTWCountryCode_Result> usp_FetchDOTWCountryCode(string CityName, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default) {
            var returnValueParam = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = ParameterDirection.Output,
                SqlDbType = SqlDbType.Int
            };

            // This name allows up to 800 characters, four times the 200 used for the country-name
            // lookups.
            var _CityName =
                new SqlParameter
                {
                    ParameterName = "CityName",
                    Size = 800,
                    Value = CityName ?? Convert.DBNull,
                    SqlDbType = SqlDbType.NVarChar
                };

            SqlParameter[] toExec =
            {
                _CityName,
                returnValueParam
            };

            // One positional argument, with the status captured as in the rest of the file.
            var result = _context.SqlQuery<usp_FetchDOTWCountryCodeResult>(@"EXEC @returnValue = [dbo].[usp_FetchDOTWCountryCode] @CityName", toExec, cancellationToken);
            List<usp_FetchDOTWCountryCode_Result> list = new(); var _result = result.Adapt<List<usp_FetchDOTWCountryCode_Result>>();


            returnValue?.SetValue(returnValueParam.Value);
            return _result;
        }

        /// <summary>
        /// Fetches country rows filtered by CountryId and CountryName. Both are strings here, and
        /// either may be null, which is sent to the procedure as SQL NULL.
        /// </summary>
        public virtual List<usp_FetchHotelAllCountry_Result> usp_FetchHotelAllCountry(string CountryId, string CountryName, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default) {
            var returnValueParam = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = ParameterDirection.Output,
                SqlDbType = SqlDbType.Int
            };

            // CountryId is text, not int, and is capped at 800 characters. It is sent as SQL NULL
            // when absent.
            var _CountryId =
                new SqlParameter
                {
                    ParameterName = "CountryId",
                    Size = 800,
                    Value = CountryId ?? Convert.DBNull,
                    SqlDbType = SqlDbType.NVarChar
                };
            // Second filter, with the same 800-character cap and null handling as CountryId.
            var _CountryName =
                new SqlParameter
                {
                    ParameterName = "CountryName",
                    Size = 800,
                    Value = CountryName ?? Convert.DBNull,
                    SqlDbType = SqlDbType.NVarChar
                };

            // Both inputs are bound by name, followed by the status output.
            SqlParameter[] toExec =
            {
                _CountryId,
                _CountryName,
                returnValueParam
            };

            // ToList reads every row into memory before mapping, so the reader is fully consumed
            // by the time Adapt runs.
            var result = _context.SqlQuery<usp_FetchHotelAllCountryResult>(@"EXEC @returnValue = [dbo].[usp_FetchHotelAllCountry] @CountryId, @CountryName", toExec, cancellationToken).ToList();
            // Adapt maps the already-materialised list. Zero rows yields an empty list.
            List<usp_FetchHotelAllCountry_Result> list = new(); var _result = result.Adapt<List<usp_FetchHotelAllCountry_Result>>();


            // The list was materialised on the line above, so the RETURN status is already
            // available here.
            returnValue?.SetValue(returnValueParam.Value);
            return _result;
        }

        /// <summary>
        /// Returns hotel-code rows for a city code, optionally narrowed by an int zone code.
        /// </summary>
        public virtual List<usp_fetchHotelBedsHotelCode_Result> usp_fetchHotelBedsHotelCode(string CityCode, int? ZoneCode, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default) {
            var returnValueParam = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = ParameterDirection.Output,
                SqlDbType = SqlDbType.Int
            };

            // City code is capped at 100 characters, and null is sent as SQL NULL.
            var _CityCode =
                new SqlParameter
                {
                    ParameterName = "CityCode",
                    Size = 100,
                    Value = CityCode ?? Convert.DBNull,
                    SqlDbType = SqlDbType.NVarChar
                };
            // ZoneCode is an int? sent as SqlDbType.Int, so zone 5 goes as int 5 and null goes as
            // SQL NULL.
            var _ZoneCode =
                new SqlParameter
                {
                    ParameterName = "ZoneCode",
                    Value =
                    // Check if ZoneCode.Value has value
                    // This is needed for optional (nullable) parameter, if null return "Convert.DbNull" else return value
                    ZoneCode.HasValue ? ZoneCode : Convert.DBNull,
                    SqlDbType = SqlDbType.Int
                };

            SqlParameter[] toExec =
            {
                _CityCode,
                _ZoneCode,
                returnValueParam
            };

            // CityCode comes first and ZoneCode second, as the procedure declares them.
            var result = _context.SqlQuery<usp_fetchHotelBedsHotelCodeResult>(@"EXEC @returnValue = [dbo].[usp_fetchHotelBedsHotelCode] @CityCode, @ZoneCode", toExec, cancellationToken);
            // Rows are mapped to usp_fetchHotelBedsHotelCode_Result by member name.
            List<usp_fetchHotelBedsHotelCode_Result> list = new(); var _result = result.Adapt<List<usp_fetchHotelBedsHotelCode_Result>>();


            returnValue?.SetValue(returnValueParam.Value);
            return _result;
        }

        /// <summary>
        /// Finds city rows by name, with an optional language. Unlike the Int16 language filters
        /// elsewhere, LanguageId here is an int? and is sent as Int.
        /// </summary>
        public virtual List<usp_FetchHotelCity_Result> usp_FetchHotelCity(string CityName, int? LanguageId, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default) {
            var returnValueParam = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = ParameterDirection.Output,
                SqlDbType = SqlDbType.Int
            };

            // City names longer than 200 characters are cut to 200 before sending.
            var _CityName =
                new SqlParameter
                {
                    ParameterName = "CityName",
                    Size = 200,
                    Value = CityName ?? Convert.DBNull,
                    SqlDbType = SqlDbType.NVarChar
                };
            // Sent as a full int. A null value is passed as SQL NULL.
            var _LanguageId =
                new SqlParameter
                {
                    ParameterName = "LanguageId",
                    Value =
                    // Check if LanguageId.Value has value
                    // This is needed for optional (nullable) parameter, if null return "Convert.DbNull" else return value
                    LanguageId.HasValue ? LanguageId : Convert.DBNull,
                    SqlDbType = SqlDbType.Int
                };

            SqlParameter[] toExec =
            {
                _CityName,
                _LanguageId,
                returnValueParam
            };

            // Materialised with ToList before mapping, so the output parameter is populated
            // afterwards.
            var result = _context.SqlQuery<usp_FetchHotelCityResult>(@"EXEC @returnValue = [dbo].[usp_FetchHotelCity] @CityName, @LanguageId", toExec, cancellationToken).ToList();
            // Each row becomes a usp_FetchHotelCity_Result.
            List<usp_FetchHotelCity_Result> list = new(); var _result = result.Adapt<List<usp_FetchHotelCity_Result>>();


            returnValue?.SetValue(returnValueParam.Value);
            return _result;
        }

        /// <summary>
        /// Lists the cities belonging to one numeric CountryId. A null id is passed through as SQL
        /// NULL, and the procedure decides what that returns.
        /// </summary>
        public virtual List<usp_FetchHotelCityByCountryId_Result> usp_FetchHotelCityByCountryId(int? CountryId, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default) {
            var returnValueParam = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = ParameterDirection.Output,
                SqlDbType = SqlDbType.Int
            };

            // Integer country id, unlike the string CountryId taken by usp_FetchHotelAllCountry.
            var _CountryId =
                new SqlParameter
                {
                    ParameterName = "CountryId",
                    Value =
                    // Check if CountryId.Value has value
                    // This is needed for optional (nullable) parameter, if null return "Convert.DbNull" else return value
                    CountryId.HasValue ? CountryId : Convert.DBNull,
                    SqlDbType = SqlDbType.Int
                };

            SqlParameter[] toExec =
            {
                _CountryId,
                returnValueParam
            };

            // Rows are read fully into a list before mapping.
            var result = _context.SqlQuery<usp_FetchHotelCityByCountryIdResult>(@"EXEC @returnValue = [dbo].[usp_FetchHotelCityByCountryId] @CountryId", toExec, cancellationToken).ToList();
            // Empty results come back as an empty list.
            List<usp_FetchHotelCityByCountryId_Result> list = new(); var _result = result.Adapt<List<usp_FetchHotelCityByCountryId_Result>>();


            returnValue?.SetValue(returnValueParam.Value);
            return _result;
        }

        /// <summary>
        /// City rows for a country given by name, with an optional smallint language.
        /// </summary>
        public virtual List<usp_FetchHotelCityByCountryName_Result> usp_FetchHotelCityByCountryName(string CountryName, Int16? LanguageId, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default) {
            var returnValueParam = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = ParameterDirection.Output,
                SqlDbType = SqlDbType.Int
            };

            // Country names are capped at 200 characters, and null is sent as SQL NULL.
            var _CountryName =
                new SqlParameter
                {
                    ParameterName = "CountryName",
                    Size = 200,
                    Value = CountryName ?? Convert.DBNull,
                    SqlDbType = SqlDbType.NVarChar
                };
            // Smallint language filter, sent as SQL NULL when absent.
            var _LanguageId =
                new SqlParameter
                {
                    ParameterName = "LanguageId",
                    Value =
                    // Check if LanguageId.Value has value
                    // This is needed for optional (nullable) parameter, if null return "Convert.DbNull" else return value
                    LanguageId.HasValue ? LanguageId : Convert.DBNull,
                    SqlDbType = SqlDbType.SmallInt
                };

            SqlParameter[] toExec =
            {
                _CountryName,
                _LanguageId,
                returnValueParam
            };

            // CountryName first, LanguageId second, matching the procedure.
            var result = _context.SqlQuery<usp_FetchHotelCityByCountryNameResult>(@"EXEC @returnValue = [dbo].[usp_FetchHotelCityByCountryName] @CountryName, @LanguageId", toExec, cancellationToken).ToList();
            // Maps the buffered rows to usp_FetchHotelCityByCountryName_Result.
            List<usp_FetchHotelCityByCountryName_Result> list = new(); var _result = result.Adapt<List<usp_FetchHotelCityByCountryName_Result>>();


            returnValue?.SetValue(returnValueParam.Value);
            return _result;
        }

        /// <summary>
        /// Looks up a city by CityId passed as text up to 800 characters. The usp_FetchHotelCodes
        /// method below takes CityId as an int? instead.
        /// </summary>
        public virtual List<usp_FetchHotelCityById_Result> usp_FetchHotelCityById(string CityId, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default) {
            var returnValueParam = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = ParameterDirection.Output,
                SqlDbType = SqlDbType.Int
            };

            // Sent as nvarchar(800). Null becomes SQL NULL.
            var _CityId =
                new SqlParameter
                {
                    ParameterName = "CityId",
                    Size = 800,
                    Value = CityId ?? Convert.DBNull,
                    SqlDbType = SqlDbType.NVarChar
                };

            SqlParameter[] toExec =
            {
                _CityId,
                returnValueParam
            };

            // Rows are buffered with ToList before mapping.
            var result = _context.SqlQuery<usp_FetchHotelCityByIdResult>(@"EXEC @returnValue = [dbo].[usp_FetchHotelCityById] @CityId", toExec, cancellationToken).ToList();
            // Each buffered row is copied into a usp_FetchHotelCityById_Result.
            List<usp_FetchHotelCityById_Result> list = new(); var _result = result.Adapt<List<usp_FetchHotelCityById_Result>>();


            returnValue?.SetValue(returnValueParam.Value);
            return _result;
        }

        /// <summary>
        /// Returns the hotel-code rows for a numeric CityId, with the status copied into
        /// returnValue.
        /// </summary>
        public virtual List<usp_FetchHotelCodes_Result> usp_FetchHotelCodes(int? CityId, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default) {
            var returnValueParam = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = ParameterDirection.Output,
                SqlDbType = SqlDbType.Int
            };

            // Integer city id, sent as Int. Null becomes SQL NULL.
            var _CityId =
                new SqlParameter
                {
                    ParameterName = "CityId",
                    Value =
                    // Check if CityId.Value has value
                    // This is needed for optional (nullable) parameter, if null return "Convert.DbNull" else return value
                    CityId.HasValue ? CityId : Convert.DBNull,
                    SqlDbType = SqlDbType.Int
                };

            SqlParameter[] toExec =
            {
                _CityId,
                returnValueParam
            };

            // Single positional argument, and the rows are buffered before mapping.
            var result = _context.SqlQuery<usp_FetchHotelCodesResult>(@"EXEC @returnValue = [dbo].[usp_FetchHotelCodes] @CityId", toExec, cancellationToken).ToList();
            // Maps to usp_FetchHotelCodes_Result by member name.
            List<usp_FetchHotelCodes_Result> list = new(); var _result = result.Adapt<List<usp_FetchHotelCodes_Result>>();


            returnValue?.SetValue(returnValueParam.Value);
            return _result;
        }

        /// <summary>
        /// Lists hotel countries filtered only by an optional smallint LanguageId.
        /// </summary>
        public virtual List<usp_FetchHotelCountry_Result> usp_FetchHotelCountry(Int16? LanguageId, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default) {
            var returnValueParam = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = ParameterDirection.Output,
                SqlDbType = SqlDbType.Int
            };

            // The only input. When LanguageId is null, the procedure receives SQL NULL.
            var _LanguageId =
                new SqlParameter
                {
                    ParameterName = "LanguageId",
                    Value =
                    // Check if LanguageId.Value has value
                    // This is needed for optional (nullable) parameter, if null return "Convert.DbNull" else return value
                    LanguageId.HasValue ? LanguageId : Convert.DBNull,
                    SqlDbType = SqlDbType.SmallInt
                };

            SqlParameter[] toExec =
            {
                _LanguageId,
                returnValueParam
            };

            // No ToList here, so the rows are read only when Adapt enumerates them on the next
            // line.
            var result = _context.SqlQuery<usp_FetchHotelCountryResult>(@"EXEC @returnValue = [dbo].[usp_FetchHotelCountry] @LanguageId", toExec, cancellationToken);
            // Enumerating and mapping happen together. An empty result yields an empty list.
            List<usp_FetchHotelCountry_Result> list = new(); var _result = result.Adapt<List<usp_FetchHotelCountry_Result>>();


            // Read after the rows have been consumed, so the RETURN status is present.
            returnValue?.SetValue(returnValueParam.Value);
            return _result;
        }
    }
}
