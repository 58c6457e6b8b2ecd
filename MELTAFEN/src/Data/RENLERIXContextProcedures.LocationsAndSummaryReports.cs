/*
 * Exposes SQL Server stored procedures as async methods on a partial context class, all following
 * the same steps. Each method builds a fresh SqlParameter array that holds its typed inputs and
 * one output parameter, with null arguments sent as SQL NULL. It runs an EXEC statement through
 * _context, waits for it, and then copies the procedure's integer return code into the caller's
 * optional OutputParameter<int>. Every method except the ticket update reads result rows into a
 * typed list through SqlQueryAsync, and the ticket update returns ExecuteSqlRawAsync's integer
 * instead. Calls share no state beyond _context, so each call is independent of the others.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Data.SqlClient;
using Microsoft.EntityFrameworkCore;
using MELTAFEN.Models;

#nullable disable

namespace MELTAFEN.Data
{
    public partial class RENLERIXContextProcedures : IRENLERIXContextProcedures
    {
        /// <summary>
        /// Runs the location search procedure and returns its rows as a list. If the caller passes
        /// a returnValue holder, it also receives the procedure's return code.
        /// </summary>
        public virtual async Task<List<Usp_Hotel_SearchLocation_ListResult>> Usp_Hotel_SearchLocation_ListAsync(string LocationName, short? LanguageId, bool? LocalDataBase, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            // The "EXEC @returnValue = ..." form puts the procedure's RETURN status into this Int
            // output parameter. It is the same object that goes into the array below, which is why
            // it can be read after the call.
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };
            // Parameters bind by name, so their order in this array does not matter. The order of
            // the @names in the EXEC text does matter, because EXEC passes them by position and
            // must follow the procedure's own parameter order.
            var sqlParameters = new[]
            {

                new SqlParameter
                {
                    // NVarChar with Size 100 limits how much of the string is sent. A null string
                    // becomes DBNull, but an empty string goes through as an empty string, not as
                    // NULL. The nullable short and bool below follow the same rule: HasValue sends
                    // the value, otherwise SQL NULL is sent.
                    ParameterName = "LocationName",
                    Size = 100,
                    Value = LocationName ?? (object)DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.NVarChar
                },

                new SqlParameter
                {
                    ParameterName = "LanguageId",
                    Value = LanguageId.HasValue ? LanguageId.Value : (object)DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.SmallInt
                },

                new SqlParameter
                {
                    ParameterName = "LocalDataBase",
                    Value = LocalDataBase.HasValue ? LocalDataBase.Value : (object)DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.Bit
                },
                 parameterreturnValue
            };
            // The result is awaited before the output parameter is read, because output values are
            // filled in only once the command has completed.
            var _ = await _context.SqlQueryAsync<Usp_Hotel_SearchLocation_ListResult>("EXEC @returnValue = [dbo].[Usp_Hotel_SearchLocation_List] @LocationName, @LanguageId, @LocalDataBase", sqlParameters, cancellationToken);

            // The null-conditional call lets callers who do not need the return code pass nothing.
            // The raw parameter value is handed to SetValue unchanged.
            returnValue?.SetValue(parameterreturnValue.Value);

            // The caller gets the list from SqlQueryAsync directly, with no filtering or copying
            // here.
            return _;
        }

        /// <summary>
        /// Passes a single address string to the blocked-address procedure and returns its result
        /// rows. The procedure's return code is offered through the optional holder.
        /// </summary>
        public virtual async Task<List<Usp_IsIpAddress_BlockedResult>> Usp_IsIpAddress_BlockedAsync(string IPAddress, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            // Output parameter for the procedure's return status. It is built the same way as in
            // every other method in this class.
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };
            // The array holds one input and the output parameter, matching the two @names in the
            // EXEC text.
            var sqlParameters = new[]
            {

                new SqlParameter
                {
                    // Addresses longer than 100 characters are cut to that size when sent. A null
                    // address goes to the procedure as NULL.
                    ParameterName = "IPAddress",
                    Size = 100,
                    Value = IPAddress ?? (object)DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.NVarChar
                },
                 parameterreturnValue
            };
            // The single input is named and passed by position after the return-value assignment.
            var _ = await _context.SqlQueryAsync<Usp_IsIpAddress_BlockedResult>("EXEC @returnValue = [dbo].[Usp_IsIpAddress_Blocked] @IPAddress", sqlParameters, cancellationToken);

            // The return code is copied only after the query has finished and only if a holder was
            // supplied.
            returnValue?.SetValue(parameterreturnValue.Value);

            // Returns the materialised rows.
            return _;
        }

        /// <summary>
        /// Same address check as above, but narrowed by two more string inputs, Type and Id, which
        /// are passed through exactly as given.
        /// </summary>
        public virtual async Task<List<Usp_IsIpAddress_Blocked_ByUserResult>> Usp_IsIpAddress_Blocked_ByUserAsync(string IPAddress, string Type, string Id, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            // Captures the integer RETURN status of the procedure.
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };
            // The three inputs are declared in the same order as the EXEC arguments. That order is
            // not required here, but it makes the two easy to compare.
            var sqlParameters = new[]
            {

                new SqlParameter
                {
                    // Each string has its own size: the address allows 100, Type 40 and Id 10
                    // characters. For example, an 11-character Id would be cut to its first 10
                    // characters. Null for any of them is sent as SQL NULL.
                    ParameterName = "IPAddress",
                    Size = 100,
                    Value = IPAddress ?? (object)DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.NVarChar
                },

                new SqlParameter
                {
                    ParameterName = "Type",
                    Size = 40,
                    Value = Type ?? (object)DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.NVarChar
                },

                new SqlParameter
                {
                    ParameterName = "Id",
                    Size = 10,
                    Value = Id ?? (object)DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.NVarChar
                },
                 parameterreturnValue
            };
            // Argument order in this text must stay IPAddress, Type, Id to match the procedure's
            // positional parameters.
            var _ = await _context.SqlQueryAsync<Usp_IsIpAddress_Blocked_ByUserResult>("EXEC @returnValue = [dbo].[Usp_IsIpAddress_Blocked_ByUser] @IPAddress, @Type, @Id", sqlParameters, cancellationToken);

            // Skipped when no holder is given.
            returnValue?.SetValue(parameterreturnValue.Value);

            // Returns the rows read from the procedure.
            return _;
        }

        /// <summary>
        /// Looks up location message details by name and language, returning the result rows.
        /// </summary>
        public virtual async Task<List<Usp_LocationList_MessageDetailResult>> Usp_LocationList_MessageDetailAsync(string LocationName, short? LanguageId, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            // Receives the procedure's return status after execution.
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };
            // Uses the same name and language pair as the location search, without the
            // local-database flag.
            var sqlParameters = new[]
            {

                new SqlParameter
                {
                    // A null name and a LanguageId without a value are both sent as SQL NULL
                    // rather than being left out.
                    ParameterName = "LocationName",
                    Size = 100,
                    Value = LocationName ?? (object)DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.NVarChar
                },

                new SqlParameter
                {
                    ParameterName = "LanguageId",
                    Value = LanguageId.HasValue ? LanguageId.Value : (object)DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.SmallInt
                },
                 parameterreturnValue
            };
            // Both arguments are passed by position in the order name, language.
            var _ = await _context.SqlQueryAsync<Usp_LocationList_MessageDetailResult>("EXEC @returnValue = [dbo].[Usp_LocationList_MessageDetail] @LocationName, @LanguageId", sqlParameters, cancellationToken);

            // The return code is available here because the awaited query has finished.
            returnValue?.SetValue(parameterreturnValue.Value);

            // Returns the list unchanged.
            return _;
        }

        /// <summary>
        /// Runs the city destination procedure for one location name and returns its rows.
        /// </summary>
        public virtual async Task<List<Usp_ManageDestination_CityResult>> Usp_ManageDestination_CityAsync(string LocationName, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            // Int output parameter bound to the procedure's RETURN value.
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };
            // One input plus the output parameter.
            var sqlParameters = new[]
            {

                new SqlParameter
                {
                    // Limited to 100 characters like the other location-name parameters; null is
                    // sent as NULL.
                    ParameterName = "LocationName",
                    Size = 100,
                    Value = LocationName ?? (object)DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.NVarChar
                },
                 parameterreturnValue
            };
            // A single positional argument after the return assignment.
            var _ = await _context.SqlQueryAsync<Usp_ManageDestination_CityResult>("EXEC @returnValue = [dbo].[Usp_ManageDestination_City] @LocationName", sqlParameters, cancellationToken);

            // Copies the status only if requested.
            returnValue?.SetValue(parameterreturnValue.Value);

            // Returns the result rows.
            return _;
        }

        /// <summary>
        /// Sends a whole DataTable to the procedure in one call and returns the rows it produces.
        /// The caller must build the table's columns to match the server-side table type.
        /// </summary>
        public virtual async Task<List<Usp_AlmenixRouteSupplierLocationResult>> Usp_AlmenixRouteSupplierLocationAsync(DataTable AlmenixSupplier, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            // Captures the procedure's RETURN status.
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };
            // Holds the table-valued parameter and the output parameter.
            var sqlParameters = new[]
            {

                new SqlParameter
                {
                    // The table is sent as a table-valued parameter of type
                    // [dbo].[Supplier_Almenix]. Its columns must match that type's columns in order
                    // and in compatible types, or the call fails on the server. A null table is
                    // sent as NULL.
                    ParameterName = "AlmenixSupplier",
                    Value = AlmenixSupplier ?? (object)DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.Structured,
                    TypeName = "[dbo].[Supplier_Almenix]"
                },
                 parameterreturnValue
            };
            // The table is passed as one positional argument, like any scalar.
            var _ = await _context.SqlQueryAsync<Usp_AlmenixRouteSupplierLocationResult>("EXEC @returnValue = [dbo].[Usp_AlmenixRouteSupplierLocation] @AlmenixSupplier", sqlParameters, cancellationToken);

            // Read after execution so the output value is filled in.
            returnValue?.SetValue(parameterreturnValue.Value);

            // Returns the procedure's rows.
            return _;
        }

        /// <summary>
        /// Runs a procedure that takes no inputs and returns its rows. The only parameter is the
        /// return-code output.
        /// </summary>
        public virtual async Task<List<Usp_Schedule_Daily_BookingsResult>> Usp_Schedule_Daily_BookingsAsync(OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            // Still needed even with no inputs, because the EXEC text assigns into @returnValue.
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };
            // The array contains just the output parameter, matching the single @name in the EXEC
            // text.
            var sqlParameters = new[]
            {
                 parameterreturnValue
            };
            // No arguments follow the procedure name.
            var _ = await _context.SqlQueryAsync<Usp_Schedule_Daily_BookingsResult>("EXEC @returnValue = [dbo].[Usp_Schedule_Daily_Bookings]", sqlParameters, cancellationToken);

            // Passes back the return code if a holder was supplied.
            returnValue?.SetValue(parameterreturnValue.Value);

            // Returns the rows.
            return _;
        }

        /// <summary>
        /// Passes a route string and an airline string to the procedure and returns its result
        /// rows.
        /// </summary>
        public virtual async Task<List<USP_SetTravelFusionLocationDetailResult>> USP_SetTravelFusionLocationDetailAsync(string CityRoutes, string Airline, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            // Output parameter for the RETURN status.
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };
            // Two inputs in EXEC order, followed by the output parameter.
            var sqlParameters = new[]
            {

                new SqlParameter
                {
                    // Size -1 declares nvarchar(max), so the route string is not cut to a fixed
                    // length. Airline, below, is limited to 100 characters.
                    ParameterName = "CityRoutes",
                    Size = -1,
                    Value = CityRoutes ?? (object)DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.NVarChar
                },

                new SqlParameter
                {
                    ParameterName = "Airline",
                    Size = 100,
                    Value = Airline ?? (object)DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.NVarChar
                },
                 parameterreturnValue
            };
            // Arguments are positional: CityRoutes first, then Airline.
            var _ = await _context.SqlQueryAsync<USP_SetTravelFusionLocationDetailResult>("EXEC @returnValue = [dbo].[USP_SetTravelFusionLocationDetail] @CityRoutes, @Airline", sqlParameters, cancellationToken);

            // Copied only after the await completes.
            returnValue?.SetValue(parameterreturnValue.Value);

            // Returns the rows.
            return _;
        }

        /// <summary>
        /// Runs the summary report procedure with two optional flags and returns its rows.
        /// </summary>
        public virtual async Task<List<Usp_Summary_ReportResult>> Usp_Summary_ReportAsync(bool? Show_Corporate, bool? Show_SubAgency, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            // Receives the report procedure's return code.
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };
            // Two Bit inputs and the output parameter.
            var sqlParameters = new[]
            {

                new SqlParameter
                {
                    // The nullable flags keep three distinct states: true sends 1, false sends 0,
                    // and no value sends NULL.
                    ParameterName = "Show_Corporate",
                    Value = Show_Corporate.HasValue ? Show_Corporate.Value : (object)DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.Bit
                },

                new SqlParameter
                {
                    ParameterName = "Show_SubAgency",
                    Value = Show_SubAgency.HasValue ? Show_SubAgency.Value : (object)DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.Bit
                },
                 parameterreturnValue
            };
            // The flag order in the EXEC text is Show_Corporate, then Show_SubAgency.
            var _ = await _context.SqlQueryAsync<Usp_Summary_ReportResult>("EXEC @returnValue = [dbo].[Usp_Summary_Report] @Show_Corporate, @Show_SubAgency", sqlParameters, cancellationToken);

            // Return code handed back if requested.
            returnValue?.SetValue(parameterreturnValue.Value);

            // Returns the report rows.
            return _;
        }

        /// <summary>
        /// Searches tour packages by location name and language, returning the result rows.
        /// </summary>
        public virtual async Task<List<Usp_Tour_SearchPackageResult>> Usp_Tour_SearchPackageAsync(string LocationName, short? LanguageId, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            // Captures the procedure's RETURN status.
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };
            // Same name and language pair as the location lookups above.
            var sqlParameters = new[]
            {

                new SqlParameter
                {
                    // Name limited to 100 characters. Null values are sent as NULL.
                    ParameterName = "LocationName",
                    Size = 100,
                    Value = LocationName ?? (object)DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.NVarChar
                },

                new SqlParameter
                {
                    ParameterName = "LanguageId",
                    Value = LanguageId.HasValue ? LanguageId.Value : (object)DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.SmallInt
                },
                 parameterreturnValue
            };
            // Positional order is name, then language.
            var _ = await _context.SqlQueryAsync<Usp_Tour_SearchPackageResult>("EXEC @returnValue = [dbo].[Usp_Tour_SearchPackage] @LocationName, @LanguageId", sqlParameters, cancellationToken);

            // Set only when a holder is passed.
            returnValue?.SetValue(parameterreturnValue.Value);

            // Returns the rows.
            return _;
        }

        /// <summary>
        /// Lists travellers filtered by name, user type name and language, returning the rows.
        /// </summary>
        public virtual async Task<List<Usp_Travellers_ListResult>> Usp_Travellers_ListAsync(string TravellerName, string UserTypeName, short? LanguageId, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            // Output parameter for the return code.
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };
            // Three inputs in EXEC order, then the output parameter.
            var sqlParameters = new[]
            {

                new SqlParameter
                {
                    // TravellerName is limited to 100 characters, while UserTypeName below uses
                    // Size -1 (nvarchar(max)) and so has no fixed length limit.
                    ParameterName = "TravellerName",
                    Size = 100,
                    Value = TravellerName ?? (object)DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.NVarChar
                },

                new SqlParameter
                {
                    ParameterName = "UserTypeName",
                    Size = -1,
                    Value = UserTypeName ?? (object)DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.NVarChar
                },

                new SqlParameter
                {
                    ParameterName = "LanguageId",
                    Value = LanguageId.HasValue ? LanguageId.Value : (object)DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.SmallInt
                },
                 parameterreturnValue
            };
            // Argument order must stay TravellerName, UserTypeName, LanguageId.
            var _ = await _context.SqlQueryAsync<Usp_Travellers_ListResult>("EXEC @returnValue = [dbo].[Usp_Travellers_List] @TravellerName, @UserTypeName, @LanguageId", sqlParameters, cancellationToken);

            // Copies the return status after completion.
            returnValue?.SetValue(parameterreturnValue.Value);

            // Returns the rows.
            return _;
        }

        /// <summary>
        /// Unlike the other methods, this one reads no rows and returns the integer from
        /// ExecuteSqlRawAsync, which is the affected-row count the server reports. That count can
        /// be -1 when the procedure suppresses row counts. The procedure's own RETURN status still
        /// comes back only through returnValue.
        /// </summary>
        public virtual async Task<int> usp_TripPlanner_TicketUpdateAsync(long? OrderNo, string Service, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            // The return status is kept separate from the row count that the method returns.
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };
            // A BigInt order number and a short non-Unicode string.
            var sqlParameters = new[]
            {

                new SqlParameter
                {
                    // OrderNo without a value is sent as NULL. Service is VarChar (non-Unicode)
                    // with size 20, so characters outside the database's code page may not
                    // survive.
                    ParameterName = "OrderNo",
                    Value = OrderNo.HasValue ? OrderNo.Value : (object)DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.BigInt
                },

                new SqlParameter
                {
                    ParameterName = "Service",
                    Size = 20,
                    Value = Service ?? (object)DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.VarChar
                },
                 parameterreturnValue
            };
            // ExecuteSqlRawAsync runs the command through the context's database connection
            // without materialising any result rows.
            var _ = await _context.Database.ExecuteSqlRawAsync("EXEC @returnValue = [dbo].[usp_TripPlanner_TicketUpdate] @OrderNo, @Service", sqlParameters, cancellationToken);

            // The output value is ready because the command has finished.
            returnValue?.SetValue(parameterreturnValue.Value);

            // This is the affected-row count, not the procedure's return code.
            return _;
        }

        /// <summary>
        /// Sends a hotel list string to the procedure and returns its result rows.
        /// </summary>
        public virtual async Task<List<usp_UpdateExpediaHotelCodeIsActiveResult>> usp_UpdateExpediaHotelCodeIsActiveAsync(string HotelList, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            // Captures the procedure's RETURN status.
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };
            // One input and the output parameter.
            var sqlParameters = new[]
            {

                new SqlParameter
                {
                    // Size -1 means nvarchar(max), so a long list is sent whole. A null list is
                    // sent as NULL.
                    ParameterName = "HotelList",
                    Size = -1,
                    Value = HotelList ?? (object)DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.NVarChar
                },
                 parameterreturnValue
            };
            // Single positional argument.
            var _ = await _context.SqlQueryAsync<usp_UpdateExpediaHotelCodeIsActiveResult>("EXEC @returnValue = [dbo].[usp_UpdateExpediaHotelCodeIsActive] @HotelList", sqlParameters, cancellationToken);

            // Copied only if requested.
            returnValue?.SetValue(parameterreturnValue.Value);

            // Returns the rows.
            return _;
        }

        /// <summary>
        /// Same two-flag shape as the summary report, run against the usage summary procedure.
        /// </summary>
        public virtual async Task<List<Usp_WS_Usage_Summary_ReportResult>> Usp_WS_Usage_Summary_ReportAsync(bool? Show_Corporate, bool? Show_SubAgency, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            // Output parameter for the return code.
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };
            // Two Bit flags and the output parameter.
            var sqlParameters = new[]
            {

                new SqlParameter
                {
                    // True, false and no value map to 1, 0 and NULL respectively.
                    ParameterName = "Show_Corporate",
                    Value = Show_Corporate.HasValue ? Show_Corporate.Value : (object)DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.Bit
                },

                new SqlParameter
                {
                    ParameterName = "Show_SubAgency",
                    Value = Show_SubAgency.HasValue ? Show_SubAgency.Value : (object)DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.Bit
                },
                 parameterreturnValue
            };
            // The flags are passed in the order Show_Corporate, Show_SubAgency.
            var _ = await _context.SqlQueryAsync<Usp_WS_Usage_Summary_ReportResult>("EXEC @returnValue = [dbo].[Usp_WS_Usage_Summary_Report] @Show_Corporate, @Show_SubAgency", sqlParameters, cancellationToken);

            // Return code handed back if requested.
            returnValue?.SetValue(parameterreturnValue.Value);

            // Returns the report rows.
            return _;
        }

        /// <summary>
        /// Looks up balance rows by an integer id, its type string and a wallet id. Any of the
        /// three may be left empty and is then sent as NULL.
        /// </summary>
        public virtual async Task<List<UspGetBalanceResult>> UspGetBalanceAsync(int? id, string idType, int? walletid, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            // Receives the procedure's RETURN status.
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };
            // Three inputs in EXEC order, followed by the output parameter.
            var sqlParameters = new[]
            {

                new SqlParameter
                {
                    // The id and wallet id are sent as Int values, or as NULL when they have no
                    // value. idType is limited to 100 characters.
                    ParameterName = "id",
                    Value = id.HasValue ? id.Value : (object)DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.Int
                },

                new SqlParameter
                {
                    ParameterName = "idType",
                    Size = 100,
                    Value = idType ?? (object)DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.NVarChar
                },

                new SqlParameter
                {
                    ParameterName = "walletid",
                    Value = walletid.HasValue ? walletid.Value : (object)DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.Int
                },
                 parameterreturnValue
            };
            // Arguments are positional: id, idType, walletid.
            var _ = await _context.SqlQueryAsync<UspGetBalanceResult>("EXEC @returnValue = [dbo].[UspGetBalance] @id, @idType, @walletid", sqlParameters, cancellationToken);

            // Copied after the await, only when a holder is given.
            returnValue?.SetValue(parameterreturnValue.Value);

            // Returns the balance rows.
            return _;
        }
    }
}
