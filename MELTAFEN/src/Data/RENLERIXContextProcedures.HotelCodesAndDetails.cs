/*
 * Runs SQL Server stored procedures as async methods and returns the rows of each procedure's
 * result set as a list of a matching result type. Each method follows the same sequence. It builds
 * an Int output parameter for the procedure's RETURN status, builds typed input parameters with
 * null turned into database NULL, and runs an EXEC statement through _context.SqlQueryAsync. It
 * then copies the captured status into the caller's optional OutputParameter<int>. The
 * SqlParameter objects are created fresh on every call, so calls share only the _context field.
 * The order of names in a positional EXEC string must match the procedure's declared parameter
 * order, while the order inside the C# array does not affect binding.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Microsoft.Data.SqlClient;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Storage;
using System.Threading;
using System.Threading.Tasks;
using MELTAFEN.Models;

namespace MELTAFEN.Data
{
    public partial class RENLERIXContextProcedures : IRENLERIXContextProcedures
    {
        /// <summary>
        /// Runs one procedure with a single supplier filter and returns the list that SqlQueryAsync
        /// produces. returnValue may be left null when the caller does not need the status, and
        /// cancellationToken is passed straight to the query. The method is virtual, so a derived
        /// class can replace the call.
        /// </summary>
        public virtual async Task<List<usp_FetchHotelCityDataBySupplierResult>> usp_FetchHotelCityDataBySupplierAsync(string Supplier, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            // Receives the integer the procedure sends with RETURN, because the SQL text assigns
            // it with EXEC @returnValue = .... It uses Output rather than ReturnValue direction
            // because it is bound as an ordinary variable inside command text, not as the return
            // slot of a stored-procedure command.
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };
            // The whole array goes to SqlQueryAsync at once. SqlClient matches parameters by name,
            // so placing the output parameter last has no effect on binding.
            var sqlParameters = new []
            {
                new SqlParameter
                {
                    // Size 200 caps the NVarChar value sent at 200 characters, so a longer
                    // supplier string reaches the procedure truncated. A null supplier becomes
                    // DBNull, so the procedure receives SQL NULL instead of SqlClient treating the
                    // parameter as not supplied.
                    ParameterName = "Supplier",
                    Size = 200,
                    Value = Supplier ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                parameterreturnValue,
            };
            // @Supplier is positional, so it fills the procedure's first declared parameter
            // whatever that parameter is called.
            var _ = await _context.SqlQueryAsync<usp_FetchHotelCityDataBySupplierResult>("EXEC @returnValue = [dbo].[usp_FetchHotelCityDataBySupplier] @Supplier", sqlParameters, cancellationToken);

            // Read only after the await, since SqlClient fills output parameters once the
            // command's results have been read. When the caller passed no OutputParameter, the
            // status is discarded.
            returnValue?.SetValue(parameterreturnValue.Value);

            // The list is returned as produced, with no filtering or reshaping here.
            return _;
        }

        /// <summary>
        /// Same pattern as usp_FetchHotelCityDataBySupplierAsync, but with three NVarChar filters:
        /// city name, hotel name and supplier. Any of them may be null, and how a NULL filter
        /// narrows the rows is decided inside the procedure.
        /// </summary>
        public virtual async Task<List<usp_FetchHotelNameResult>> usp_FetchHotelNameAsync(string CityName, string HotelName, string Supplier, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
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
                    // Each of the three strings is capped at 200 characters, and null becomes SQL
                    // NULL. The array lists them in the same order as the EXEC text, but only the
                    // EXEC text decides which procedure argument each value fills.
                    ParameterName = "CityName",
                    Size = 200,
                    Value = CityName ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                new SqlParameter
                {
                    ParameterName = "HotelName",
                    Size = 200,
                    Value = HotelName ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                new SqlParameter
                {
                    ParameterName = "Supplier",
                    Size = 200,
                    Value = Supplier ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                parameterreturnValue,
            };
            // The arguments are positional, so @CityName, @HotelName and @Supplier fill the
            // procedure's first, second and third parameters. If the procedure's declaration were
            // reordered, values would land in the wrong parameters without any error.
            var _ = await _context.SqlQueryAsync<usp_FetchHotelNameResult>("EXEC @returnValue = [dbo].[usp_FetchHotelName] @CityName,@HotelName,@Supplier", sqlParameters, cancellationToken);

            // Captures the RETURN status the same way as the other methods, after the result list
            // is complete.
            returnValue?.SetValue(parameterreturnValue.Value);

            return _;
        }

        /// <summary>
        /// Takes a country name and an optional language id and returns one procedure's rows.
        /// returnValue and cancellationToken behave as in the other methods.
        /// </summary>
        public virtual async Task<List<usp_FetchHotelRack_CountryCodeResult>> usp_FetchHotelRack_CountryCodeAsync(string CountryName, short? LanguageId, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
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
                    // CountryName is NVarChar capped at 200 characters. LanguageId, which follows,
                    // is a nullable short sent as SmallInt with no Size, because a fixed-length
                    // type needs none. For example, LanguageId 1 is sent as smallint 1 and null is
                    // sent as NULL.
                    ParameterName = "CountryName",
                    Size = 200,
                    Value = CountryName ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                new SqlParameter
                {
                    ParameterName = "LanguageId",
                    Value = LanguageId ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.SmallInt,
                },
                parameterreturnValue,
            };
            // Positional binding: @CountryName fills the procedure's first declared parameter and
            // @LanguageId the second.
            var _ = await _context.SqlQueryAsync<usp_FetchHotelRack_CountryCodeResult>("EXEC @returnValue = [dbo].[usp_FetchHotelRack_CountryCode] @CountryName, @LanguageId", sqlParameters, cancellationToken);

            returnValue?.SetValue(parameterreturnValue.Value);

            return _;
        }

        /// <summary>
        /// Single-filter lookup keyed by a city code. It has the same shape as the supplier query
        /// at the top, with a shorter length cap.
        /// </summary>
        public virtual async Task<List<usp_fetchHotelRackHotelCodeResult>> usp_fetchHotelRackHotelCodeAsync(string CityCode, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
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
                    // City codes are capped at 100 characters rather than 200. A 120-character
                    // code would reach the procedure as only its first 100 characters.
                    ParameterName = "CityCode",
                    Size = 100,
                    Value = CityCode ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                parameterreturnValue,
            };
            // Positional call with one argument; the procedure's status lands in @returnValue.
            var _ = await _context.SqlQueryAsync<usp_fetchHotelRackHotelCodeResult>("EXEC @returnValue = [dbo].[usp_fetchHotelRackHotelCode] @CityCode", sqlParameters, cancellationToken);

            returnValue?.SetValue(parameterreturnValue.Value);

            return _;
        }

        /// <summary>
        /// Details query with three optional filters: a city code, a rating and a hotel-name search
        /// text, all sent as NVarChar.
        /// </summary>
        public virtual async Task<List<usp_fetchHotelRackHotelDetailsResult>> usp_fetchHotelRackHotelDetailsAsync(string CityCode, string Rating, string SearchHotelName, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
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
                    // CityCode and Rating are capped at 100 characters and SearchHotelName at 200.
                    // Rating travels as text, not as a number, so the caller's format reaches the
                    // procedure unchanged.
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
            // Positional arguments, so the procedure must declare its city code, rating and
            // search-text parameters in exactly this order.
            var _ = await _context.SqlQueryAsync<usp_fetchHotelRackHotelDetailsResult>("EXEC @returnValue = [dbo].[usp_fetchHotelRackHotelDetails] @CityCode, @Rating, @SearchHotelName", sqlParameters, cancellationToken);

            returnValue?.SetValue(parameterreturnValue.Value);

            return _;
        }

        /// <summary>
        /// Country lookup with the same inputs, types and length caps as
        /// usp_FetchHotelRack_CountryCodeAsync, run against a different procedure and result type.
        /// </summary>
        public virtual async Task<List<usp_FetchIbyta_CountryCodeResult>> usp_FetchIbyta_CountryCodeAsync(string CountryName, short? LanguageId, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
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
                    // A null country name or language id is sent as SQL NULL rather than left out,
                    // so the EXEC text can always name both variables.
                    ParameterName = "CountryName",
                    Size = 200,
                    Value = CountryName ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                new SqlParameter
                {
                    ParameterName = "LanguageId",
                    Value = LanguageId ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.SmallInt,
                },
                parameterreturnValue,
            };
            // Positional call: the country name fills the first declared parameter and the
            // language id the second.
            var _ = await _context.SqlQueryAsync<usp_FetchIbyta_CountryCodeResult>("EXEC @returnValue = [dbo].[usp_FetchIbyta_CountryCode] @CountryName, @LanguageId", sqlParameters, cancellationToken);

            returnValue?.SetValue(parameterreturnValue.Value);

            return _;
        }

        /// <summary>
        /// Three-filter details query following the same sequence as
        /// usp_fetchHotelRackHotelDetailsAsync, with its own procedure and result type.
        /// </summary>
        public virtual async Task<List<usp_fetchIbytaHotelDetailsResult>> usp_fetchIbytaHotelDetailsAsync(string CityCode, string Rating, string SearchHotelName, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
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
                    // Same caps as the other three-filter details methods: 100 characters for city
                    // code and rating, 200 for the search text.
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
            // Positional arguments; their order must follow the procedure's declaration.
            var _ = await _context.SqlQueryAsync<usp_fetchIbytaHotelDetailsResult>("EXEC @returnValue = [dbo].[usp_fetchIbytaHotelDetails] @CityCode, @Rating, @SearchHotelName", sqlParameters, cancellationToken);

            returnValue?.SetValue(parameterreturnValue.Value);

            return _;
        }

        /// <summary>
        /// Country lookup whose EXEC text binds arguments by name instead of by position.
        /// </summary>
        public virtual async Task<List<usp_FetchLemonde_CountryCodeResult>> usp_FetchLemonde_CountryCodeAsync(string CountryName, short? LanguageId, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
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
                    Value = LanguageId ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.SmallInt,
                },
                parameterreturnValue,
            };
            // Named arguments of the form @CountryName = @CountryName bind to the procedure's
            // parameter names. The call therefore still works if the procedure reorders its
            // parameters, but fails if either name changes.
            var _ = await _context.SqlQueryAsync<usp_FetchLemonde_CountryCodeResult>("EXEC @returnValue = [dbo].[usp_FetchLemonde_CountryCode] @CountryName = @CountryName, @LanguageId = @LanguageId", sqlParameters, cancellationToken);

            returnValue?.SetValue(parameterreturnValue.Value);

            return _;
        }

        /// <summary>
        /// Three-filter details query with the same inputs and length caps as the earlier details
        /// methods.
        /// </summary>
        public virtual async Task<List<usp_fetchLemondeHotelDetailsResult>> usp_fetchLemondeHotelDetailsAsync(string CityCode, string Rating, string SearchHotelName, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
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
            // Named arguments again. The left-hand names must match the procedure's parameters,
            // and the right-hand names must match the ParameterName values in the array.
            var _ = await _context.SqlQueryAsync<usp_fetchLemondeHotelDetailsResult>("EXEC @returnValue = [dbo].[usp_fetchLemondeHotelDetails] @CityCode = @CityCode, @Rating = @Rating, @SearchHotelName = @SearchHotelName", sqlParameters, cancellationToken);

            returnValue?.SetValue(parameterreturnValue.Value);

            return _;
        }

        /// <summary>
        /// Single city-code lookup with a 100-character cap, following the same sequence as
        /// usp_fetchHotelRackHotelCodeAsync.
        /// </summary>
        public virtual async Task<List<usp_fetchITripHotelCodeResult>> usp_fetchITripHotelCodeAsync(string CityCode, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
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
            // Positional call with one argument; the status is captured in @returnValue.
            var _ = await _context.SqlQueryAsync<usp_fetchITripHotelCodeResult>("EXEC @returnValue = [dbo].[usp_fetchITripHotelCode] @CityCode", sqlParameters, cancellationToken);

            returnValue?.SetValue(parameterreturnValue.Value);

            return _;
        }

        /// <summary>
        /// Passes two nullable integer ids and a booking-type string, and returns the rows the
        /// procedure produces for that combination.
        /// </summary>
        public virtual async Task<List<Usp_FetchOrderNumberResult>> Usp_FetchOrderNumberAsync(int? CorprateId, int? SubAgencyId, string BookingType, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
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
                    // Both ids are nullable ints sent as Int, and null becomes SQL NULL rather
                    // than an omitted parameter. BookingType is sent as VarChar(15), which is
                    // non-Unicode, so characters outside the database code page may not survive
                    // and anything past 15 characters is cut off.
                    ParameterName = "CorprateId",
                    Value = CorprateId ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.Int,
                },
                new SqlParameter
                {
                    ParameterName = "SubAgencyId",
                    Value = SubAgencyId ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.Int,
                },
                new SqlParameter
                {
                    ParameterName = "BookingType",
                    Size = 15,
                    Value = BookingType ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.VarChar,
                },
                parameterreturnValue,
            };
            // Positional order is CorprateId, SubAgencyId, BookingType, so the procedure must
            // declare its parameters in that order.
            var _ = await _context.SqlQueryAsync<Usp_FetchOrderNumberResult>("EXEC @returnValue = [dbo].[Usp_FetchOrderNumber] @CorprateId, @SubAgencyId, @BookingType", sqlParameters, cancellationToken);

            // Stores the RETURN status for the caller after the rows have been read.
            returnValue?.SetValue(parameterreturnValue.Value);

            return _;
        }

        /// <summary>
        /// Single city-code lookup with the same parameter shape as the other hotel-code methods.
        /// </summary>
        public virtual async Task<List<usp_fetchRateHawkHotelCodeResult>> usp_fetchRateHawkHotelCodeAsync(string CityCode, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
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
            var _ = await _context.SqlQueryAsync<usp_fetchRateHawkHotelCodeResult>("EXEC @returnValue = [dbo].[usp_fetchRateHawkHotelCode] @CityCode", sqlParameters, cancellationToken);

            returnValue?.SetValue(parameterreturnValue.Value);

            return _;
        }

        /// <summary>
        /// The only details method with a fourth filter, HotelCategory. Every filter is an optional
        /// NVarChar string.
        /// </summary>
        public virtual async Task<List<usp_fetchRateHawkHotelDetailsResult>> usp_fetchRateHawkHotelDetailsAsync(string CityCode, string Rating, string SearchHotelName, string HotelCategory, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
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
                    // All four strings are capped at 100 characters, including SearchHotelName,
                    // which is 200 in the other details methods. A 150-character search text here
                    // keeps only its first 100 characters.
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
                new SqlParameter
                {
                    ParameterName = "HotelCategory",
                    Size = 100,
                    Value = HotelCategory ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                parameterreturnValue,
            };
            // Four positional arguments with no spaces between them; the procedure must declare
            // them in this order.
            var _ = await _context.SqlQueryAsync<usp_fetchRateHawkHotelDetailsResult>("EXEC @returnValue = [dbo].[usp_fetchRateHawkHotelDetails] @CityCode,@Rating,@SearchHotelName,@HotelCategory", sqlParameters, cancellationToken);

            returnValue?.SetValue(parameterreturnValue.Value);

            return _;
        }

        /// <summary>
        /// Country lookup with named binding, matching the other named-argument country query in
        /// inputs and caps.
        /// </summary>
        public virtual async Task<List<usp_FetchRateTiger_CountryCodeResult>> usp_FetchRateTiger_CountryCodeAsync(string CountryName, short? LanguageId, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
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
                    // CountryName is capped at 200 characters and LanguageId is sent as SmallInt;
                    // both turn null into SQL NULL.
                    ParameterName = "CountryName",
                    Size = 200,
                    Value = CountryName ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                new SqlParameter
                {
                    ParameterName = "LanguageId",
                    Value = LanguageId ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.SmallInt,
                },
                parameterreturnValue,
            };
            // Named arguments, so only the procedure's parameter names matter, not their
            // declaration order.
            var _ = await _context.SqlQueryAsync<usp_FetchRateTiger_CountryCodeResult>("EXEC @returnValue = [dbo].[usp_FetchRateTiger_CountryCode] @CountryName = @CountryName, @LanguageId = @LanguageId", sqlParameters, cancellationToken);

            returnValue?.SetValue(parameterreturnValue.Value);

            return _;
        }

        /// <summary>
        /// Three-filter details query with the same caps as the other three-filter details methods.
        /// </summary>
        public virtual async Task<List<usp_fetchRateTigerHotelDetailsResult>> usp_fetchRateTigerHotelDetailsAsync(string CityCode, string Rating, string SearchHotelName, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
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
            // Named binding for all three filters, so each value reaches the parameter with the
            // same name.
            var _ = await _context.SqlQueryAsync<usp_fetchRateTigerHotelDetailsResult>("EXEC @returnValue = [dbo].[usp_fetchRateTigerHotelDetails] @CityCode = @CityCode, @Rating = @Rating, @SearchHotelName = @SearchHotelName", sqlParameters, cancellationToken);

            returnValue?.SetValue(parameterreturnValue.Value);

            return _;
        }

        /// <summary>
        /// Hotel-code lookup filtered by both a city code and a zone code, either of which may be
        /// null.
        /// </summary>
        public virtual async Task<List<usp_fetchRestelHotelCodeResult>> usp_fetchRestelHotelCodeAsync(string CityCode, string ZoneCode, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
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
                    // City code and zone code are each capped at 100 NVarChar characters.
                    ParameterName = "CityCode",
                    Size = 100,
                    Value = CityCode ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                new SqlParameter
                {
                    ParameterName = "ZoneCode",
                    Size = 100,
                    Value = ZoneCode ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                parameterreturnValue,
            };
            // Positional call: the city code fills the first declared parameter and the zone code
            // the second.
            var _ = await _context.SqlQueryAsync<usp_fetchRestelHotelCodeResult>("EXEC @returnValue = [dbo].[usp_fetchRestelHotelCode] @CityCode, @ZoneCode", sqlParameters, cancellationToken);

            // Copies the procedure's RETURN status into the optional output holder after the rows
            // are read.
            returnValue?.SetValue(parameterreturnValue.Value);

            // Returns the materialised list unchanged.
            return _;
        }
    }
}
