/*
 * Wraps SQL Server stored procedures as async methods, each returning the rows its procedure
 * yields as a typed list. Every method follows the same sequence. It builds an Int output
 * parameter for the procedure's return status and builds the input parameters, turning nulls into
 * DBNull. It then runs an EXEC batch through _context.SqlQueryAsync and copies the status into the
 * caller's OutputParameter if one was passed. The methods share no state beyond _context, need no
 * call order, and build fresh SqlParameter objects on every call.
 */
using Microsoft.Data.SqlClient;
using Microsoft.EntityFrameworkCore;
using MELTAFEN.Models;
using System;
using System.Collections.Generic;
using System.Data;
using System.Threading;
using System.Threading.Tasks;

namespace MELTAFEN.Data
{
    public partial class RENLERIXContextProcedures : IRENLERIXContextProcedures
    {
        /// <summary>
        /// Runs usp_FetchSbravetec_CountryCode with a country name and an optional language id,
        /// returning usp_FetchSbravetec_CountryCodeResult rows. The method is virtual, so a
        /// subclass can replace it. returnValue is optional, and cancellationToken is passed
        /// straight through to the query.
        /// </summary>
        public virtual async Task<List<usp_FetchSbravetec_CountryCodeResult>> usp_FetchSbravetec_CountryCodeAsync(string CountryName, short? LanguageId, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            // Direction is Output rather than ReturnValue because the command is a text batch. The
            // procedure's RETURN status is assigned to @returnValue inside the EXEC statement,
            // whereas a ReturnValue-direction parameter would receive the batch's own status
            // instead.
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            // SqlClient matches parameters to placeholders by name, so the order of this array
            // does not bind them. The output parameter must still be in the array, or @returnValue
            // in the EXEC text would be undeclared.
            var sqlParameters = new []
            {
                new SqlParameter
                {
                    // Size 200 caps the NVarChar length sent, so longer names reach the procedure
                    // cut to 200 characters. A null name becomes DBNull because a parameter whose
                    // Value is a C# null counts as not supplied, and the call would then fail
                    // rather than pass SQL NULL.
                    ParameterName = "CountryName",
                    Size = 200,
                    Value = CountryName ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                new SqlParameter
                {
                    ParameterName = "LanguageId",
                    Value = LanguageId == null ? Convert.DBNull : (object)LanguageId,
                    SqlDbType = System.Data.SqlDbType.SmallInt,
                },
                parameterreturnValue,
            };
            // The batch passes @CountryName and @LanguageId positionally, so their order in this
            // text must follow the procedure's declared parameter order. Example: CountryName null
            // and LanguageId 1 send NULL and 1, and a RETURN 0 inside the procedure leaves
            // @returnValue at 0.
            var _ret = await _context.SqlQueryAsync<usp_FetchSbravetec_CountryCodeResult>("EXEC @returnValue = [dbo].[usp_FetchSbravetec_CountryCode] @CountryName, @LanguageId", sqlParameters, cancellationToken);

            // The status is read only after the awaited query has completed, because SQL Server
            // delivers output parameter values after the result rows. When the caller passed no
            // OutputParameter, the status is simply dropped.
            returnValue?.SetValue(parameterreturnValue.Value);

            // The rows are handed back exactly as SqlQueryAsync produced them, with no filtering
            // or reordering here.
            return _ret;
        }
        /// <summary>
        /// Runs usp_fetchSbraveTecHotelDetails for a city code with optional rating and hotel-name
        /// filters, returning usp_fetchSbraveTecHotelDetailsResult rows. Each of the three inputs
        /// may be null and is then sent as SQL NULL.
        /// </summary>
        public virtual async Task<List<usp_fetchSbraveTecHotelDetailsResult>> usp_fetchSbraveTecHotelDetailsAsync(string CityCode, string Rating, string SearchHotelName, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            // Same return-status parameter as in every method: Int, Output direction, filled in by
            // the EXEC assignment.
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
                    // Only CityCode has a fixed Size in this method. Rating and SearchHotelName
                    // set none, so SqlClient infers their length from each value. The sibling
                    // hotel-detail methods fix those two at 100 and 200 instead.
                    ParameterName = "CityCode",
                    Size = 100,
                    Value = CityCode ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                new SqlParameter
                {
                    ParameterName = "Rating",
                    Value = Rating ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                new SqlParameter
                {
                    ParameterName = "SearchHotelName",
                    Value = SearchHotelName ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                parameterreturnValue,
            };
            // Positional call: CityCode, Rating and SearchHotelName must stay in the procedure's
            // declared order within this text, or values land in the wrong procedure parameters.
            var _ret = await _context.SqlQueryAsync<usp_fetchSbraveTecHotelDetailsResult>("EXEC @returnValue = [dbo].[usp_fetchSbraveTecHotelDetails] @CityCode, @Rating, @SearchHotelName", sqlParameters, cancellationToken);

            // The status is copied only after the query has finished, and skipped when returnValue
            // is null.
            returnValue?.SetValue(parameterreturnValue.Value);

            return _ret;
        }
        /// <summary>
        /// Looks up hotel codes for one city through usp_fetchSbravetecHotelCode. CityCode is the
        /// only input, capped at 100 characters and sent as NULL when null.
        /// </summary>
        public virtual async Task<List<usp_fetchSbravetecHotelCodeResult>> usp_fetchSbravetecHotelCodeAsync(string CityCode, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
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
            // With a single input, positional passing cannot misorder arguments.
            var _ret = await _context.SqlQueryAsync<usp_fetchSbravetecHotelCodeResult>("EXEC @returnValue = [dbo].[usp_fetchSbravetecHotelCode] @CityCode", sqlParameters, cancellationToken);

            // The status becomes available only now that the awaited query has returned.
            returnValue?.SetValue(parameterreturnValue.Value);

            return _ret;
        }

        /// <summary>
        /// Fetches hotel details from usp_fetchTBOV2HotelDetails using city, rating and hotel-name
        /// filters. Any of the three may be null.
        /// </summary>
        public virtual async Task<List<usp_fetchTBOV2HotelDetailsResult>> usp_fetchTBOV2HotelDetailsAsync(string CityCode, string Rating, string SearchHotelName, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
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
                    // Sizes here are 100 for CityCode and Rating and 200 for SearchHotelName. For
                    // example, a 250-character hotel name would reach the procedure as its first
                    // 200 characters.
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
                    Size = 200,
                    Value = SearchHotelName ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                parameterreturnValue,
            };
            // Each argument is named here (@CityCode = @CityCode), so binding follows the
            // procedure's parameter names rather than their declared order, unlike the positional
            // batches above. Renaming a procedure parameter means changing the left-hand name in
            // this text.
            var _ret = await _context.SqlQueryAsync<usp_fetchTBOV2HotelDetailsResult>("EXEC @returnValue = [dbo].[usp_fetchTBOV2HotelDetails] @CityCode = @CityCode, @Rating = @Rating, @SearchHotelName = @SearchHotelName", sqlParameters, cancellationToken);

            // Copies the procedure's RETURN status after execution, when the caller asked for it.
            returnValue?.SetValue(parameterreturnValue.Value);

            return _ret;
        }
        /// <summary>
        /// Same inputs, sizes and named-argument call as the TBOV2 lookup, but against
        /// usp_fetchTravelPortHotelDetail and its own result type.
        /// </summary>
        public virtual async Task<List<usp_fetchTravelPortHotelDetailResult>>usp_fetchTravelPortHotelDetailAsync(string CityCode, string Rating, string SearchHotelName, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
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
                    Size = 200,
                    Value = SearchHotelName ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                parameterreturnValue,
            };
            // The left-hand names must match usp_fetchTravelPortHotelDetail's parameter names
            // exactly, while the right-hand names refer to the SqlParameter objects built above.
            var _ret = await _context.SqlQueryAsync<usp_fetchTravelPortHotelDetailResult>("EXEC @returnValue = [dbo].[usp_fetchTravelPortHotelDetail] @CityCode = @CityCode, @Rating = @Rating, @SearchHotelName = @SearchHotelName", sqlParameters, cancellationToken);

            returnValue?.SetValue(parameterreturnValue.Value);

            // Returns the materialized row list without further processing.
            return _ret;
        }
        /// <summary>
        /// Lists visa rate rows from Usp_FetchVisaRateMasterList, filtered by three optional
        /// integer ids. Any combination of them may be null.
        /// </summary>
        public virtual async Task<List<Usp_FetchVisaRateMasterListResult>>Usp_FetchVisaRateMasterListAsync(int? pVisaType, int? pSupplierId, int? pNationalityGroupID, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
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
                    // The (object) cast is needed because the conditional operator has no common
                    // type between DBNull and int?. With it, a value such as 5 is boxed as an int,
                    // and null maps to DBNull so the procedure sees SQL NULL.
                    ParameterName = "pVisaType",
                    Value = pVisaType == null ? Convert.DBNull : (object)pVisaType,
                    SqlDbType = System.Data.SqlDbType.Int,
                },
                new SqlParameter
                {
                    ParameterName = "pSupplierId",
                    Value = pSupplierId == null ? Convert.DBNull : (object)pSupplierId,
                    SqlDbType = System.Data.SqlDbType.Int,
                },
                new SqlParameter
                {
                    ParameterName = "pNationalityGroupID",
                    Value = pNationalityGroupID == null ? Convert.DBNull : (object)pNationalityGroupID,
                    SqlDbType = System.Data.SqlDbType.Int,
                },
                parameterreturnValue,
            };
            // Named-argument form, so the three ids bind by name even though all three share the
            // same Int type and could otherwise be swapped silently.
            var _ret = await _context.SqlQueryAsync<Usp_FetchVisaRateMasterListResult>("EXEC @returnValue = [dbo].[Usp_FetchVisaRateMasterList] @pVisaType = @pVisaType, @pSupplierId = @pSupplierId, @pNationalityGroupID = @pNationalityGroupID", sqlParameters, cancellationToken);

            // The status is read after the query completes, never before execution when the
            // parameter holds no value yet.
            returnValue?.SetValue(parameterreturnValue.Value);

            return _ret;
        }
        /// <summary>
        /// Fetches hotel codes from usp_fetchTravelGateXHotelCode for a city and an optional
        /// integer zone.
        /// </summary>
        public virtual async Task<List<usp_fetchTravelGateXHotelCodeResult>> usp_fetchTravelGateXHotelCodeAsync(string CityCode, int? ZoneCode, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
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
                    // CityCode is capped at 100 characters. ZoneCode below uses the same
                    // nullable-to-DBNull cast as the other optional numeric inputs.
                    ParameterName = "CityCode",
                    Size = 100,
                    Value = CityCode ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                new SqlParameter
                {
                    ParameterName = "ZoneCode",
                    Value = ZoneCode == null ? Convert.DBNull : (object)ZoneCode,
                    SqlDbType = System.Data.SqlDbType.Int,
                },
                parameterreturnValue,
            };
            // Positional call: CityCode must come before ZoneCode, matching the procedure's
            // declared order.
            var _ret = await _context.SqlQueryAsync<usp_fetchTravelGateXHotelCodeResult>("EXEC @returnValue = [dbo].[usp_fetchTravelGateXHotelCode] @CityCode, @ZoneCode", sqlParameters, cancellationToken);

            returnValue?.SetValue(parameterreturnValue.Value);

            return _ret;
        }
        /// <summary>
        /// Returns city data rows for one supplier through usp_FetchSupplierCityDataInfoBySupplier.
        /// Supplier is capped at 200 characters and sent as NULL when null.
        /// </summary>
        public virtual async Task<List<usp_FetchSupplierCityDataInfoBySupplierResult>> usp_FetchSupplierCityDataInfoBySupplierAsync(string Supplier, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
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
                    ParameterName = "Supplier",
                    Size = 200,
                    Value = Supplier ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                parameterreturnValue,
            };
            // A single positional argument, so the order cannot be wrong.
            var _ret = await _context.SqlQueryAsync<usp_FetchSupplierCityDataInfoBySupplierResult>("EXEC @returnValue = [dbo].[usp_FetchSupplierCityDataInfoBySupplier] @Supplier", sqlParameters, cancellationToken);

            returnValue?.SetValue(parameterreturnValue.Value);

            return _ret;
        }
        /// <summary>
        /// Country-code lookup against usp_FetchTripathon_CountryCode, with the same inputs, sizes
        /// and positional call as the Sbravetec version.
        /// </summary>
        public virtual async Task<List<usp_FetchTripathon_CountryCodeResult>> usp_FetchTripathon_CountryCodeAsync(string CountryName, short? LanguageId, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            // LanguageId is a short sent as SmallInt, so only values from -32768 to 32767 can be
            // passed. A null becomes SQL NULL.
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
                    Value = LanguageId == null ? Convert.DBNull : (object)LanguageId,
                    SqlDbType = System.Data.SqlDbType.SmallInt,
                },
                parameterreturnValue,
            };
            // CountryName must stay before LanguageId in this positional batch.
            var _ret = await _context.SqlQueryAsync<usp_FetchTripathon_CountryCodeResult>("EXEC @returnValue = [dbo].[usp_FetchTripathon_CountryCode] @CountryName, @LanguageId", sqlParameters, cancellationToken);

            returnValue?.SetValue(parameterreturnValue.Value);

            return _ret;
        }
        /// <summary>
        /// Hotel-code lookup for one city via usp_fetchTripathonHotelCode, built the same way as
        /// the other single-city code lookups.
        /// </summary>
        public virtual async Task<List<usp_fetchTripathonHotelCodeResult>> usp_fetchTripathonHotelCodeAsync(string CityCode, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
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
            // With only @CityCode passed, no ordering issue arises.
            var _ret = await _context.SqlQueryAsync<usp_fetchTripathonHotelCodeResult>("EXEC @returnValue = [dbo].[usp_fetchTripathonHotelCode] @CityCode", sqlParameters, cancellationToken);

            returnValue?.SetValue(parameterreturnValue.Value);

            return _ret;
        }
        /// <summary>
        /// Hotel-detail lookup via usp_fetchTripathonHotelDetails with city, rating and hotel-name
        /// filters, using sizes 100, 100 and 200.
        /// </summary>
        public virtual async Task<List<usp_fetchTripathonHotelDetailsResult>> usp_fetchTripathonHotelDetailsAsync(string CityCode, string Rating, string SearchHotelName, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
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
                    Size = 200,
                    Value = SearchHotelName ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                parameterreturnValue,
            };
            // Named arguments tie each value to the procedure parameter of the same name.
            var _ret = await _context.SqlQueryAsync<usp_fetchTripathonHotelDetailsResult>("EXEC @returnValue = [dbo].[usp_fetchTripathonHotelDetails] @CityCode = @CityCode, @Rating = @Rating, @SearchHotelName = @SearchHotelName", sqlParameters, cancellationToken);

            returnValue?.SetValue(parameterreturnValue.Value);

            return _ret;
        }
        /// <summary>
        /// Country-code lookup against usp_FetchWithinEarth_CountryCode, taking a country name of
        /// up to 200 characters and an optional SmallInt language id.
        /// </summary>
        public virtual async Task<List<usp_FetchWithinEarth_CountryCodeResult>> usp_FetchWithinEarth_CountryCodeAsync(string CountryName, short? LanguageId, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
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
                    Value = LanguageId == null ? Convert.DBNull : (object)LanguageId,
                    SqlDbType = System.Data.SqlDbType.SmallInt,
                },
                parameterreturnValue,
            };
            // Positional: name first, then language id.
            var _ret = await _context.SqlQueryAsync<usp_FetchWithinEarth_CountryCodeResult>("EXEC @returnValue = [dbo].[usp_FetchWithinEarth_CountryCode] @CountryName, @LanguageId", sqlParameters, cancellationToken);

            returnValue?.SetValue(parameterreturnValue.Value);

            return _ret;
        }
        /// <summary>
        /// Hotel-code lookup for one city via usp_fetchWithinEarthHotelCode.
        /// </summary>
        public virtual async Task<List<usp_fetchWithinEarthHotelCodeResult>> usp_fetchWithinEarthHotelCodeAsync(string CityCode, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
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
            // CityCode is passed positionally as the procedure's only argument.
            var _ret = await _context.SqlQueryAsync<usp_fetchWithinEarthHotelCodeResult>("EXEC @returnValue = [dbo].[usp_fetchWithinEarthHotelCode] @CityCode", sqlParameters, cancellationToken);

            returnValue?.SetValue(parameterreturnValue.Value);

            return _ret;
        }
        /// <summary>
        /// Hotel-detail lookup via usp_fetchWithinEarthHotelDetail that takes only city and rating,
        /// with no hotel-name filter, both capped at 100 characters.
        /// </summary>
        public virtual async Task<List<usp_fetchWithinEarthHotelDetailResult>> usp_fetchWithinEarthHotelDetailAsync(string CityCode, string Rating, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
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
                new SqlParameter
                {
                    ParameterName = "Rating",
                    Size = 100,
                    Value = Rating ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                parameterreturnValue,
            };
            // Positional call: CityCode before Rating, matching the procedure's declared order.
            var _ret = await _context.SqlQueryAsync<usp_fetchWithinEarthHotelDetailResult>("EXEC @returnValue = [dbo].[usp_fetchWithinEarthHotelDetail] @CityCode, @Rating", sqlParameters, cancellationToken);

            returnValue?.SetValue(parameterreturnValue.Value);

            // Returns the rows unchanged.
            return _ret;
        }
        /// <summary>
        /// Lists rows from Usp_GetAllVCCRequests for an optional current user id. A null id is sent
        /// as SQL NULL.
        /// </summary>
        public virtual async Task<List<Usp_GetAllVCCRequestsResult>> Usp_GetAllVCCRequestsAsync(int? CurrentUserId, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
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
                    // Same nullable-int handling as the other optional ids: a boxed int when
                    // present, DBNull when absent.
                    ParameterName = "CurrentUserId",
                    Value = CurrentUserId == null ? Convert.DBNull : (object)CurrentUserId,
                    SqlDbType = System.Data.SqlDbType.Int,
                },
                parameterreturnValue,
            };
            // Named-argument form. Holding the text in a local changes nothing about how the batch
            // runs.
            var sql = "EXEC @returnValue = [dbo].[Usp_GetAllVCCRequests] @CurrentUserId = @CurrentUserId";

            var _ret = await _context.SqlQueryAsync<Usp_GetAllVCCRequestsResult>(sql, sqlParameters, cancellationToken);

            // The output is copied after the awaited call, when its value has arrived from the
            // server.
            returnValue?.SetValue(parameterreturnValue.Value);
            return _ret;
        }
        /// <summary>
        /// Looks up country codes through usp_FetchWTSCountryCode using only a country name, with
        /// no language id.
        /// </summary>
        public virtual async Task<List<usp_FetchWTSCountryCodeResult>> usp_FetchWTSCountryCodeAsync(string CountryName, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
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
                    // Size 800 is larger than the 200 used by the other country-name inputs, so
                    // names up to 800 characters pass without being cut.
                    ParameterName = "CountryName",
                    Size = 800,
                    Value = CountryName ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                parameterreturnValue,
            };
            // A single positional argument, so the order cannot be wrong.
            var _ret = await _context.SqlQueryAsync<usp_FetchWTSCountryCodeResult>("EXEC @returnValue = [dbo].[usp_FetchWTSCountryCode] @CountryName", sqlParameters, cancellationToken);

            // The status reaches the caller only if an OutputParameter was supplied.
            returnValue?.SetValue(parameterreturnValue.Value);

            // Returns the typed rows from usp_FetchWTSCountryCode.
            return _ret;
        }
    }
}
