/*
 * Runs a set of SQL Server stored procedures through the shared _context and returns their result
 * rows as typed lists, with one async method per procedure. Each method takes the same path: it
 * builds an Int output parameter to capture the procedure's RETURN code, wraps each argument in a
 * typed SqlParameter with null mapped to DBNull, runs one EXEC statement through
 * _context.SqlQueryAsync, and then passes the return code to the optional returnValue holder. The
 * methods touch no state beyond _context. Each call is a single independent round trip, so they
 * can be called in any order.
 */
using Microsoft.Data.SqlClient;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata;
using MELTAFEN.Models;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Threading;
using System.Threading.Tasks;

namespace MELTAFEN.Data
{
    public partial class RENLERIXContextProcedures : IRENLERIXContextProcedures
    {
        /// <summary>
        /// Looks up location rows for a place name in a given language by running
        /// usp_GetHotelCityCountryCode. The result list comes straight from SqlQueryAsync, and the
        /// procedure's RETURN code goes to returnValue only when the caller supplies one.
        /// </summary>
        public virtual async Task<List<usp_GetHotelCityCountryCodeResult>> usp_GetHotelCityCountryCodeAsync(string LocationName, short? LanguageId, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            // The "EXEC @returnValue = ..." form needs an output parameter to receive the
            // procedure's integer RETURN code. It is kept in its own variable so its Value can be
            // read after the query, once SqlClient has filled it.
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            // SqlClient binds these by ParameterName, not by array position, so the order here
            // does not have to match the SQL text. Only the names must match the @ placeholders.
            var sqlParameters = new []
            {
                new SqlParameter
                {
                    // Only a null string is sent as DBNull; an empty string is sent as an empty
                    // NVarChar, not NULL. With Size 200, SqlClient sends at most 200 characters of
                    // a longer name.
                    ParameterName = "LocationName",
                    Size = 200,
                    Value =
                    LocationName == null ? DBNull.Value : LocationName,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                new SqlParameter
                {
                    ParameterName = "LanguageId",
                    Value = (object)LanguageId ?? DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.SmallInt,
                },
                parameterreturnValue,
            };
            // The arguments follow the procedure name by position, so their order in this text
            // must match the order in which the procedure declares its parameters. Swapping
            // @LocationName and @LanguageId here would feed each value into the wrong parameter.
            var _ = await _context.SqlQueryAsync<usp_GetHotelCityCountryCodeResult>("EXEC @returnValue = [dbo].[usp_GetHotelCityCountryCode] @LocationName, @LanguageId", sqlParameters, cancellationToken);

            // This runs after the await because output parameter values are set only once the
            // result rows have been read. If the caller passed no holder, the null-conditional
            // call skips it and the return code is dropped.
            returnValue?.SetValue(parameterreturnValue.Value);

            return _;
        }
        /// <summary>
        /// Runs USP_GetPendingPaymentTransaction with no inputs and returns its rows. The only
        /// parameter is the RETURN-code output, so nothing the caller passes can change which rows
        /// come back.
        /// </summary>
        public virtual async Task<List<USP_GetPendingPaymentTransactionResult>> USP_GetPendingPaymentTransactionAsync(OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            // The array holds just the output parameter, because the EXEC text below has no input
            // placeholders.
            var sqlParameters = new []
            {
                parameterreturnValue,
            };
            // The statement passes no arguments, so the procedure runs with its own defaults for
            // any parameters it declares.
            var _ = await _context.SqlQueryAsync<USP_GetPendingPaymentTransactionResult>("EXEC @returnValue = [dbo].[USP_GetPendingPaymentTransaction]", sqlParameters, cancellationToken);

            // The return code is forwarded only when the caller asked for it with a non-null
            // holder.
            returnValue?.SetValue(parameterreturnValue.Value);

            return _;
        }
        /// <summary>
        /// Runs usp_GetProfileSyncUserDetail with no inputs and returns its rows. It has the same
        /// shape as the pending-payment method: a lone output parameter, one query, and an optional
        /// hand-off of the return code.
        /// </summary>
        public virtual async Task<List<usp_GetProfileSyncUserDetailResult>> usp_GetProfileSyncUserDetailAsync(OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            var sqlParameters = new []
            {
                parameterreturnValue,
            };
            // This statement has no inputs either, so the rows depend only on database state at
            // the time of the call.
            var _ = await _context.SqlQueryAsync<usp_GetProfileSyncUserDetailResult>("EXEC @returnValue = [dbo].[usp_GetProfileSyncUserDetail]", sqlParameters, cancellationToken);

            returnValue?.SetValue(parameterreturnValue.Value);

            return _;
        }
        /// <summary>
        /// Gets destination rows for a departure airport code in a given language from
        /// Usp_GetTopDestination_List. Both inputs are nullable, and a missing value reaches the
        /// procedure as SQL NULL.
        /// </summary>
        public virtual async Task<List<Usp_GetTopDestination_ListResult>> Usp_GetTopDestination_ListAsync(string FromAirportCode, short? LanguageId, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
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
                    // Size 20 limits the code sent to 20 characters. A null code becomes DBNull,
                    // while an empty string is sent as it is.
                    ParameterName = "FromAirportCode",
                    Size = 20,
                    Value =
                    FromAirportCode == null ? DBNull.Value : FromAirportCode,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                new SqlParameter
                {
                    ParameterName = "LanguageId",
                    Value = (object)LanguageId ?? DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.SmallInt,
                },
                parameterreturnValue,
            };
            // The order is positional here as well: @FromAirportCode then @LanguageId, which must
            // follow the procedure's declared order.
            var _ = await _context.SqlQueryAsync<Usp_GetTopDestination_ListResult>("EXEC @returnValue = [dbo].[Usp_GetTopDestination_List] @FromAirportCode, @LanguageId", sqlParameters, cancellationToken);

            // The return code is read only after the awaited query, when SqlClient has populated
            // the output parameter.
            returnValue?.SetValue(parameterreturnValue.Value);

            return _;
        }
        /// <summary>
        /// Runs Usp_GetHotelFreecancellation with no arguments and returns its rows, along with the
        /// optional RETURN code.
        /// </summary>
        public virtual async Task<List<Usp_GetHotelFreecancellationResult>> Usp_GetHotelFreecancellationAsync(OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            var sqlParameters = new []
            {
                parameterreturnValue,
            };
            // No input placeholders follow the procedure name, so only @returnValue has to appear
            // in sqlParameters.
            var _ = await _context.SqlQueryAsync<Usp_GetHotelFreecancellationResult>("EXEC @returnValue = [dbo].[Usp_GetHotelFreecancellation]", sqlParameters, cancellationToken);

            returnValue?.SetValue(parameterreturnValue.Value);

            return _;
        }
        /// <summary>
        /// Fetches rows for a date window from USP_GetVisaOverstayReminder. Either bound may be
        /// null and is then sent as SQL NULL. The procedure decides what an open bound means.
        /// </summary>
        public virtual async Task<List<USP_GetVisaOverstayReminderResult>> USP_GetVisaOverstayReminderAsync(DateTime? FromDate, DateTime? ToDate, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            // Same RETURN-code capture as in the other methods; it stays separate from the inputs
            // so its Value can be read back later.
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
                    // SqlDbType.Date carries only the calendar date, so any time of day on
                    // FromDate or ToDate is dropped before it reaches the procedure. Casting the
                    // nullable to object gives null when it has no value, and the ?? then
                    // substitutes DBNull.
                    ParameterName = "FromDate",
                    Value = (object)FromDate ?? DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.Date,
                },
                new SqlParameter
                {
                    ParameterName = "ToDate",
                    Value = (object)ToDate ?? DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.Date,
                },
                parameterreturnValue,
            };
            // Unlike the other methods, this statement passes arguments by name (@FromDate =
            // @FromDate). Their order in the text therefore does not have to match the procedure's
            // parameter order, but each left-hand name must exist in the procedure.
            var _ = await _context.SqlQueryAsync<USP_GetVisaOverstayReminderResult>("EXEC @returnValue = [dbo].[USP_GetVisaOverstayReminder] @FromDate = @FromDate, @ToDate = @ToDate", sqlParameters, cancellationToken);

            // The return code becomes available only after the awaited call, so it is copied here
            // rather than before the query.
            returnValue?.SetValue(parameterreturnValue.Value);

            return _;
        }
        /// <summary>
        /// Gets travel-policy check rows for a corporate context by running
        /// usp_GetTravelPolicyCheckList_ByCorporate with four integer IDs and two strings. Any ID
        /// left null is sent as SQL NULL rather than zero, so null and 0 can behave differently in
        /// the procedure.
        /// </summary>
        public virtual async Task<List<usp_GetTravelPolicyCheckList_ByCorporateResult>> usp_GetTravelPolicyCheckList_ByCorporateAsync(int? CorporateId, int? SubAgencyId, int? UserId, int? SearchId, string Service, string RestrictedSupplierList, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            // Output parameter for the procedure's RETURN code, shared with the EXEC text below as
            // @returnValue.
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
                    // The four integer IDs use the same boxing pattern: (object)CorporateId is
                    // null for a null int?, so ?? swaps in DBNull. A value of 0 is sent as 0.
                    ParameterName = "CorporateId",
                    Value = (object)CorporateId ?? DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.Int,
                },
                new SqlParameter
                {
                    ParameterName = "SubAgencyId",
                    Value = (object)SubAgencyId ?? DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.Int,
                },
                new SqlParameter
                {
                    ParameterName = "UserId",
                    Value = (object)UserId ?? DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.Int,
                },
                new SqlParameter
                {
                    ParameterName = "SearchId",
                    Value = (object)SearchId ?? DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.Int,
                },
                new SqlParameter
                {
                    ParameterName = "Service",
                    Size = 20,
                    Value =
                    Service == null ? DBNull.Value : Service,
                    SqlDbType = System.Data.SqlDbType.VarChar,
                },
                new SqlParameter
                {
                    ParameterName = "RestrictedSupplierList",
                    Size = -1,
                    Value =
                    RestrictedSupplierList == null ? DBNull.Value : RestrictedSupplierList,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                parameterreturnValue,
            };
            // These six arguments are positional, so the text order CorporateId, SubAgencyId,
            // UserId, SearchId, Service, RestrictedSupplierList must match the procedure's
            // declaration. RestrictedSupplierList uses Size -1, which maps to NVARCHAR(MAX), so a
            // long list is not cut short, while Service is capped at 20 VarChar characters.
            var _ = await _context.SqlQueryAsync<usp_GetTravelPolicyCheckList_ByCorporateResult>("EXEC @returnValue = [dbo].[usp_GetTravelPolicyCheckList_ByCorporate] @CorporateId, @SubAgencyId, @UserId, @SearchId, @Service, @RestrictedSupplierList", sqlParameters, cancellationToken);

            // The return code is copied out only when a holder was given.
            returnValue?.SetValue(parameterreturnValue.Value);

            return _;
        }
        /// <summary>
        /// Runs Usp_GetVisaDetails with twenty filter arguments and returns the matching rows.
        /// Every date-like argument (ApplyFromDate, ApplyToDate, ApplyDate, DOB, DateOfArrival,
        /// DateOfDeparture) is taken as a string and sent as NVarChar, so any date format is left
        /// to the procedure to interpret.
        /// </summary>
        public virtual async Task<List<Usp_GetVisaDetailsResult>> Usp_GetVisaDetailsAsync(string ApplyFromDate, string ApplyToDate, int? VisaServiceId, string ApplyDate, int? NoOfPersonApplying, string ApplyForDays, string PrincipleApplicant, string PassportNumber, string Phone, string Email, string Status, string DOB, string Gender, string DateOfArrival, string DateOfDeparture, string Address, string Home_PhoneNumber, string Work_PhoneNumber, string Profession, string MaritalStatus, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            // This output parameter receives the procedure's RETURN code through the @returnValue
            // target in the EXEC text.
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            // Each string argument has its own Size cap, from 20 for the date strings up to 400
            // for ApplyForDays. Address uses -1, which means NVARCHAR(MAX). Longer values are cut
            // to the cap when sent. Each null maps to DBNull, and each empty string is sent as an
            // empty value.
            var sqlParameters = new []
            {
                new SqlParameter
                {
                    // A date held as a string is sent as NVarChar with Size 20. A value longer
                    // than 20 characters loses its tail before the procedure sees it.
                    ParameterName = "ApplyFromDate",
                    Size = 20,
                    Value =
                    ApplyFromDate == null ? DBNull.Value : ApplyFromDate,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                new SqlParameter
                {
                    ParameterName = "ApplyToDate",
                    Size = 20,
                    Value =
                    ApplyToDate == null ? DBNull.Value : ApplyToDate,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                new SqlParameter
                {
                    ParameterName = "VisaServiceId",
                    Value = (object)VisaServiceId ?? DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.Int,
                },
                new SqlParameter
                {
                    ParameterName = "ApplyDate",
                    Size = 20,
                    Value =
                    ApplyDate == null ? DBNull.Value : ApplyDate,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                new SqlParameter
                {
                    ParameterName = "NoOfPersonApplying",
                    Value = (object)NoOfPersonApplying ?? DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.Int,
                },
                new SqlParameter
                {
                    ParameterName = "ApplyForDays",
                    Size = 400,
                    Value =
                    ApplyForDays == null ? DBNull.Value : ApplyForDays,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                new SqlParameter
                {
                    ParameterName = "PrincipleApplicant",
                    Size = 200,
                    Value =
                    PrincipleApplicant == null ? DBNull.Value : PrincipleApplicant,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                new SqlParameter
                {
                    ParameterName = "PassportNumber",
                    Size = 60,
                    Value =
                    PassportNumber == null ? DBNull.Value : PassportNumber,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                new SqlParameter
                {
                    ParameterName = "Phone",
                    Size = 70,
                    Value =
                    Phone == null ? DBNull.Value : Phone,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                new SqlParameter
                {
                    ParameterName = "Email",
                    Size = 100,
                    Value =
                    Email == null ? DBNull.Value : Email,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                new SqlParameter
                {
                    ParameterName = "Status",
                    Size = 100,
                    Value =
                    Status == null ? DBNull.Value : Status,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                new SqlParameter
                {
                    ParameterName = "DOB",
                    Size = 20,
                    Value =
                    DOB == null ? DBNull.Value : DOB,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                new SqlParameter
                {
                    ParameterName = "Gender",
                    Size = 20,
                    Value =
                    Gender == null ? DBNull.Value : Gender,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                new SqlParameter
                {
                    ParameterName = "DateOfArrival",
                    Size = 20,
                    Value =
                    DateOfArrival == null ? DBNull.Value : DateOfArrival,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                new SqlParameter
                {
                    ParameterName = "DateOfDeparture",
                    Size = 20,
                    Value =
                    DateOfDeparture == null ? DBNull.Value : DateOfDeparture,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                new SqlParameter
                {
                    ParameterName = "Address",
                    Size = -1,
                    Value =
                    Address == null ? DBNull.Value : Address,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                new SqlParameter
                {
                    ParameterName = "Home_PhoneNumber",
                    Size = 80,
                    Value =
                    Home_PhoneNumber == null ? DBNull.Value : Home_PhoneNumber,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                new SqlParameter
                {
                    ParameterName = "Work_PhoneNumber",
                    Size = 40,
                    Value =
                    Work_PhoneNumber == null ? DBNull.Value : Work_PhoneNumber,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                new SqlParameter
                {
                    ParameterName = "Profession",
                    Size = 100,
                    Value =
                    Profession == null ? DBNull.Value : Profession,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                new SqlParameter
                {
                    ParameterName = "MaritalStatus",
                    Size = 20,
                    Value =
                    MaritalStatus == null ? DBNull.Value : MaritalStatus,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                parameterreturnValue,
            };
            // All twenty arguments are positional, so inserting, removing or reordering one here
            // shifts every later value into the wrong procedure parameter. Any change must keep
            // this list in the procedure's declared order and keep a matching named SqlParameter
            // in the array.
            var _ = await _context.SqlQueryAsync<Usp_GetVisaDetailsResult>("EXEC @returnValue = [dbo].[Usp_GetVisaDetails] @ApplyFromDate, @ApplyToDate, @VisaServiceId, @ApplyDate, @NoOfPersonApplying, @ApplyForDays, @PrincipleApplicant, @PassportNumber, @Phone, @Email, @Status, @DOB, @Gender, @DateOfArrival, @DateOfDeparture, @Address, @Home_PhoneNumber, @Work_PhoneNumber, @Profession, @MaritalStatus", sqlParameters, cancellationToken);

            // Copied after the await, because output values are filled only once the rows have
            // been read.
            returnValue?.SetValue(parameterreturnValue.Value);

            return _;
        }
        /// <summary>
        /// Returns the rows that Usp_GiataHotelByCityId produces for a single city ID. A null
        /// CityId is sent as SQL NULL rather than being rejected here.
        /// </summary>
        public virtual async Task<List<Usp_GiataHotelByCityIdResult>> Usp_GiataHotelByCityIdAsync(int? CityId, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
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
                    // The same boxing pattern as elsewhere turns a missing int? into DBNull, while
                    // 0 is still sent as 0.
                    ParameterName = "CityId",
                    Value = (object)CityId ?? DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.Int,
                },
                parameterreturnValue,
            };
            // A single positional argument follows the procedure name, together with the
            // @returnValue target for the RETURN code.
            var _ = await _context.SqlQueryAsync<Usp_GiataHotelByCityIdResult>("EXEC @returnValue = [dbo].[Usp_GiataHotelByCityId] @CityId", sqlParameters, cancellationToken);

            // The caller gets the return code only when it passes a holder.
            returnValue?.SetValue(parameterreturnValue.Value);

            return _;
        }
        /// <summary>
        /// Runs Usp_Hotel_CheckSearchRules for a location string and language and returns its rows.
        /// LanguageId here is an int sent as SqlDbType.Int, while the location-search methods take
        /// a short sent as SmallInt, so the two kinds of callers pass different CLR types.
        /// </summary>
        public virtual async Task<List<Usp_Hotel_CheckSearchRulesResult>> Usp_Hotel_CheckSearchRulesAsync(string Location, int? LanguageId, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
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
                    // Location may be up to 400 characters; longer text is cut to 400 when sent,
                    // and null becomes DBNull.
                    ParameterName = "Location",
                    Size = 400,
                    Value =
                    Location == null ? DBNull.Value : Location,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                new SqlParameter
                {
                    ParameterName = "LanguageId",
                    Value = (object)LanguageId ?? DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.Int,
                },
                parameterreturnValue,
            };
            // The arguments are positional: @Location, then @LanguageId, which must match the
            // order the procedure declares.
            var _ = await _context.SqlQueryAsync<Usp_Hotel_CheckSearchRulesResult>("EXEC @returnValue = [dbo].[Usp_Hotel_CheckSearchRules] @Location, @LanguageId", sqlParameters, cancellationToken);

            // The return code is read after the query has completed.
            returnValue?.SetValue(parameterreturnValue.Value);

            return _;
        }
        /// <summary>
        /// Runs Usp_Hotel_SearchLocation for a name in a given language and returns the matching
        /// location rows. Its parameters are the same as usp_GetHotelCityCountryCode's except that
        /// LocationName is capped at 100 characters instead of 200.
        /// </summary>
        public virtual async Task<List<Usp_Hotel_SearchLocationResult>> Usp_Hotel_SearchLocationAsync(string LocationName, short? LanguageId, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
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
                    // With Size 100, a name longer than 100 characters is cut before the procedure
                    // matches it. A null name is sent as SQL NULL, and an empty string as an empty
                    // value.
                    ParameterName = "LocationName",
                    Size = 100,
                    Value =
                    LocationName == null ? DBNull.Value : LocationName,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                new SqlParameter
                {
                    ParameterName = "LanguageId",
                    Value = (object)LanguageId ?? DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.SmallInt,
                },
                parameterreturnValue,
            };
            // The text passes @LocationName then @LanguageId positionally, in the procedure's
            // declared order.
            var _ = await _context.SqlQueryAsync<Usp_Hotel_SearchLocationResult>("EXEC @returnValue = [dbo].[Usp_Hotel_SearchLocation] @LocationName, @LanguageId", sqlParameters, cancellationToken);

            // The return code is handed back only when the caller supplied a holder.
            returnValue?.SetValue(parameterreturnValue.Value);

            return _;
        }
        /// <summary>
        /// Runs Usp_Hotel_SearchLocation_FromIataCode with the same two arguments and the same
        /// sizes as Usp_Hotel_SearchLocation. It differs only in the procedure it runs and the row
        /// type it returns.
        /// </summary>
        public virtual async Task<List<Usp_Hotel_SearchLocation_FromIataCodeResult>> Usp_Hotel_SearchLocation_FromIataCodeAsync(string LocationName, short? LanguageId, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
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
                    // The input is capped at 100 characters and null maps to DBNull, the same as
                    // in the sibling search method.
                    ParameterName = "LocationName",
                    Size = 100,
                    Value =
                    LocationName == null ? DBNull.Value : LocationName,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                new SqlParameter
                {
                    ParameterName = "LanguageId",
                    Value = (object)LanguageId ?? DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.SmallInt,
                },
                parameterreturnValue,
            };
            // The same positional order as the sibling method: @LocationName then @LanguageId.
            var _ = await _context.SqlQueryAsync<Usp_Hotel_SearchLocation_FromIataCodeResult>("EXEC @returnValue = [dbo].[Usp_Hotel_SearchLocation_FromIataCode] @LocationName, @LanguageId", sqlParameters, cancellationToken);

            // The return code is copied after the await, once the result rows have been read.
            returnValue?.SetValue(parameterreturnValue.Value);

            return _;
        }
    }
}
