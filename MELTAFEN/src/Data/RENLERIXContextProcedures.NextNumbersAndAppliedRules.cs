/*
 * Runs a set of SQL Server stored procedures as async calls and returns their rows as lists of
 * typed result objects. Every method follows the same sequence: build an output parameter for the
 * procedure's integer return status, bind each argument with null mapped to DBNull, run one EXEC
 * statement through _context.SqlQueryAsync, then copy the status into the caller's optional
 * OutputParameter. Each call creates new SqlParameter objects, so no parameter state carries over
 * between calls. The first six methods pass arguments by position (one passes none), and the last
 * three bind them by name.
 */
using System;
using System.Data;
using Microsoft.Data.SqlClient;
using System.Threading;
using System.Threading.Tasks;
using System.Collections.Generic;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Storage;
using MELTAFEN.Models;


namespace MELTAFEN.Data
{
    public partial class RENLERIXContextProcedures: IRENLERIXContextProcedures
    {
        /// <summary>
        /// Returns the rows from Usp_GenerateNextLOPNO for one CorprateID. The procedure's RETURN
        /// status goes to returnValue when one is supplied. A null CorprateID is sent as SQL NULL,
        /// not left out.
        /// </summary>
        public virtual async Task<List<Usp_GenerateNextLOPNOResult>> Usp_GenerateNextLOPNOAsync(int? CorprateID, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            // Declared as Output rather than ReturnValue because the EXEC text assigns the status
            // to a variable named @returnValue. Only the EXEC form can fill it.
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };
    
            // The status parameter is in the array but not in the procedure's own argument list.
            // Only the "@returnValue =" prefix in the command text uses it.
            var sqlParameters = new []
            {
                new SqlParameter
                {
                    // The "?? Convert.DBNull" matters: a SqlParameter whose Value is null is not
                    // sent at all, so the procedure would fail or fall back to its default. DBNull
                    // sends an explicit NULL instead.
                    ParameterName = "CorprateID",
                    Value = CorprateID ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.Int,
                },
                parameterreturnValue,
            };
            // @CorprateID is passed by position, so it binds to the procedure's first parameter
            // whatever that parameter is named. The cancellation token flows through to the query.
            var _ = await _context.SqlQueryAsync<Usp_GenerateNextLOPNOResult>("EXEC @returnValue = [dbo].[Usp_GenerateNextLOPNO] @CorprateID", sqlParameters, cancellationToken);

            // Read only after the awaited query, because ADO.NET fills output parameters once the
            // result rows have been read. When the caller passed no OutputParameter, the "?."
            // skips this step and the status is dropped.
            returnValue?.SetValue(parameterreturnValue.Value);
                        // The list from SqlQueryAsync goes back to the caller unchanged.
                        return _;
        }

        /// <summary>
        /// Sends the Supplier and Country strings to usp_FetchUnMappedCityBySupplierAndCountry and
        /// returns its rows. Either string may be null and is then sent as SQL NULL.
        /// </summary>
        public virtual async Task<List<usp_FetchUnMappedCityBySupplierAndCountryResult>> usp_FetchUnMappedCityBySupplierAndCountryAsync(string Supplier, string Country, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            // Same status-capturing output parameter as the other methods, built new for this
            // call.
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };
    
            // Both arguments are NVarChar, so non-ASCII text in Supplier or Country goes through
            // as Unicode.
            var sqlParameters = new []
            {
                new SqlParameter
                {
                    // Size -1 marks the parameter as NVARCHAR(MAX), so long strings are not cut
                    // short on the way in.
                    ParameterName = "Supplier",
                    Size = -1,
                    Value = Supplier ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                new SqlParameter
                {
                    ParameterName = "Country",
                    Size = -1,
                    Value = Country ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                parameterreturnValue,
            };
            // Positional binding: Supplier must stay before Country here to match the procedure's
            // parameter order. Swapping them in the text would swap the values on the server.
            var _ = await _context.SqlQueryAsync<usp_FetchUnMappedCityBySupplierAndCountryResult>("EXEC @returnValue = [dbo].[usp_FetchUnMappedCityBySupplierAndCountry] @Supplier, @Country", sqlParameters, cancellationToken);

            // The status reaches the caller only if the caller passed an OutputParameter.
            returnValue?.SetValue(parameterreturnValue.Value);
                        // The rows are returned as the list came back from the query.
                        return _;
        }

        /// <summary>
        /// Calls Usp_GenerateNextMasterPNRNo with no inputs at all. The only parameter is the
        /// return-status output.
        /// </summary>
        public virtual async Task<List<Usp_GenerateNextMasterPNRNoResult>> Usp_GenerateNextMasterPNRNoAsync(OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            // Like the other methods, the status is bound as an Output variable, not a
            // ReturnValue.
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };
    
            // The array still has to hold the output parameter, or @returnValue in the command
            // text would be undeclared.
            var sqlParameters = new []
            {
                parameterreturnValue,
            };
            // No input values go into the call, so every call sends the same command text.
            var _ = await _context.SqlQueryAsync<Usp_GenerateNextMasterPNRNoResult>("EXEC @returnValue = [dbo].[Usp_GenerateNextMasterPNRNo]", sqlParameters, cancellationToken);

            // Copies the status to the caller once the rows have been read.
            returnValue?.SetValue(parameterreturnValue.Value);
                        // Returns the fetched rows as they came back.
                        return _;
        }

        /// <summary>
        /// Queries Usp_GetActiveCouponCode with six optional filters. Any argument left null is
        /// sent as SQL NULL, not dropped.
        /// </summary>
        public virtual async Task<List<Usp_GetActiveCouponCodeResult>> Usp_GetActiveCouponCodeAsync(string ApplyToType, int? ApplyToId, string ServiceType, int? BrandID, bool? Visible, string TypeCall, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            // Output parameter that receives the procedure's integer RETURN value.
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };
    
            // The fixed Size values cap how many characters are sent. For example, a 12-character
            // ApplyToType sent with Size 10 reaches the server as its first 10 characters.
            var sqlParameters = new []
            {
                new SqlParameter
                {
                    // VarChar is a non-Unicode type, unlike the NVarChar TypeCall parameter
                    // further down this array.
                    ParameterName = "ApplyToType",
                    Size = 10,
                    Value = ApplyToType ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.VarChar,
                },
                new SqlParameter
                {
                    ParameterName = "ApplyToId",
                    Value = ApplyToId ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.Int,
                },
                new SqlParameter
                {
                    ParameterName = "ServiceType",
                    Size = 50,
                    Value = ServiceType ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.VarChar,
                },
                new SqlParameter
                {
                    ParameterName = "BrandID",
                    Value = BrandID ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.Int,
                },
                new SqlParameter
                {
                    ParameterName = "Visible",
                    Value = Visible ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.Bit,
                },
                new SqlParameter
                {
                    ParameterName = "TypeCall",
                    Size = 100,
                    Value = TypeCall ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                parameterreturnValue,
            };
            // Six arguments bound by position: their order in this text must match the procedure's
            // declared order. The array order does not matter, because binding is by name.
            var _ = await _context.SqlQueryAsync<Usp_GetActiveCouponCodeResult>("EXEC @returnValue = [dbo].[Usp_GetActiveCouponCode] @ApplyToType, @ApplyToId, @ServiceType, @BrandID, @Visible, @TypeCall", sqlParameters, cancellationToken);

            // The status is passed on only when the caller supplied an OutputParameter.
            returnValue?.SetValue(parameterreturnValue.Value);
                        // Returns the rows for the chosen filters.
                        return _;
        }

        /// <summary>
        /// Runs Usp_GetAllCRRequests for a user and an optional booking-date range. Each null bound
        /// is sent as NULL.
        /// </summary>
        public virtual async Task<List<Usp_GetAllCRRequestsResult>> Usp_GetAllCRRequestsAsync(int? CurrentUserId, DateTime? FromBookingDate, DateTime? ToBookingDate, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            // Receives the procedure's return status after execution.
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };
    
            // Both dates are typed DateTime, so a value earlier than SQL datetime's lower bound,
            // such as DateTime.MinValue, causes an overflow error before the query runs.
            var sqlParameters = new []
            {
                new SqlParameter
                {
                    // A null CurrentUserId becomes SQL NULL. What NULL means is up to the
                    // procedure.
                    ParameterName = "CurrentUserId",
                    Value = CurrentUserId ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.Int,
                },
                new SqlParameter
                {
                    ParameterName = "FromBookingDate",
                    Value = FromBookingDate ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.DateTime,
                },
                new SqlParameter
                {
                    ParameterName = "ToBookingDate",
                    Value = ToBookingDate ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.DateTime,
                },
                parameterreturnValue,
            };
            // Positional EXEC: the order of user, from-date and to-date must match the procedure's
            // parameter order.
            var _ = await _context.SqlQueryAsync<Usp_GetAllCRRequestsResult>("EXEC @returnValue = [dbo].[Usp_GetAllCRRequests] @CurrentUserId, @FromBookingDate, @ToBookingDate", sqlParameters, cancellationToken);

            // Output values are only filled after the rows are read, which is why this comes after
            // the await.
            returnValue?.SetValue(parameterreturnValue.Value);
                        // Returns the list from the query.
                        return _;
        }

        /// <summary>
        /// Runs Usp_GetAppliedAirserviceRule with nine optional arguments and returns its rows.
        /// </summary>
        public virtual async Task<List<Usp_GetAppliedAirserviceRuleResult>> Usp_GetAppliedAirserviceRuleAsync(string ApplyToType, int? ApplyToId, string Airline, string DestinationCityCode, string SourceCityCode, int? TripType, string JourneyType, DateTime? IssueDate, DateTime? Traveldate, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            // The status output parameter is kept in a local so it can be read after execution.
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };
    
            // The string sizes differ by parameter: 20 for ApplyToType, 10 for Airline, 200 for
            // SourceCityCode, and -1 (VARCHAR(MAX)) for DestinationCityCode and JourneyType.
            var sqlParameters = new []
            {
                new SqlParameter
                {
                    // Longer ApplyToType values are cut to 20 characters when sent.
                    ParameterName = "ApplyToType",
                    Size = 20,
                    Value = ApplyToType ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.VarChar,
                },
                new SqlParameter
                {
                    ParameterName = "ApplyToId",
                    Value = ApplyToId ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.Int,
                },
                new SqlParameter
                {
                    ParameterName = "Airline",
                    Size = 10,
                    Value = Airline ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.VarChar,
                },
                new SqlParameter
                {
                    ParameterName = "DestinationCityCode",
                    Size = -1,
                    Value = DestinationCityCode ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.VarChar,
                },
                new SqlParameter
                {
                    ParameterName = "SourceCityCode",
                    Size = 200,
                    Value = SourceCityCode ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.VarChar,
                },
                new SqlParameter
                {
                    ParameterName = "TripType",
                    Value = TripType ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.Int,
                },
                new SqlParameter
                {
                    ParameterName = "JourneyType",
                    Size = -1,
                    Value = JourneyType ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.VarChar,
                },
                new SqlParameter
                {
                    ParameterName = "IssueDate",
                    Value = IssueDate ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.DateTime,
                },
                new SqlParameter
                {
                    ParameterName = "Traveldate",
                    Value = Traveldate ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.DateTime,
                },
                parameterreturnValue,
            };
            // All nine arguments are positional. Adding a parameter to the procedure anywhere but
            // the end would shift every later value onto the wrong parameter.
            var _ = await _context.SqlQueryAsync<Usp_GetAppliedAirserviceRuleResult>("EXEC @returnValue = [dbo].[Usp_GetAppliedAirserviceRule] @ApplyToType, @ApplyToId, @Airline, @DestinationCityCode, @SourceCityCode, @TripType, @JourneyType, @IssueDate, @Traveldate", sqlParameters, cancellationToken);

            // Passes the return status on to the caller's OutputParameter, if one was given.
            returnValue?.SetValue(parameterreturnValue.Value);
                        // Returns the rows the procedure produced.
                        return _;
        }

        /// <summary>
        /// Runs Usp_GetAppliedDealcode with ten optional arguments. IsSECDeal goes in as a bit, so
        /// true is sent as 1, false as 0 and null as NULL.
        /// </summary>
        public virtual async Task<List<Usp_GetAppliedDealcodeResult>> Usp_GetAppliedDealcodeAsync(string ApplyToType, int? ApplyToId, string Airline, string Segment, string SegmentIndicator, int? TripType, DateTime? IssueDate, DateTime? Traveldate, int? BranchId, bool? IsSECDeal, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            // Output parameter for the procedure's return status.
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };
    
            // Airline and Segment are VARCHAR(MAX), while ApplyToType and SegmentIndicator are
            // capped at 10 characters.
            var sqlParameters = new []
            {
                new SqlParameter
                {
                    // A null ApplyToType is sent as NULL, not left out.
                    ParameterName = "ApplyToType",
                    Size = 10,
                    Value = ApplyToType ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.VarChar,
                },
                new SqlParameter
                {
                    ParameterName = "ApplyToId",
                    Value = ApplyToId ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.Int,
                },
                new SqlParameter
                {
                    ParameterName = "Airline",
                    Size = -1,
                    Value = Airline ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.VarChar,
                },
                new SqlParameter
                {
                    ParameterName = "Segment",
                    Size = -1,
                    Value = Segment ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.VarChar,
                },
                new SqlParameter
                {
                    ParameterName = "SegmentIndicator",
                    Size = 10,
                    Value = SegmentIndicator ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.VarChar,
                },
                new SqlParameter
                {
                    ParameterName = "TripType",
                    Value = TripType ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.Int,
                },
                new SqlParameter
                {
                    ParameterName = "IssueDate",
                    Value = IssueDate ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.DateTime,
                },
                new SqlParameter
                {
                    ParameterName = "Traveldate",
                    Value = Traveldate ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.DateTime,
                },
                new SqlParameter
                {
                    ParameterName = "BranchId",
                    Value = BranchId ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.Int,
                },
                new SqlParameter
                {
                    ParameterName = "IsSECDeal",
                    Value = IsSECDeal ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.Bit,
                },
                parameterreturnValue,
            };
            // Arguments are bound by name ("@Airline = @Airline"), so their order no longer has to
            // match the procedure. Each left-hand name must still exist on the procedure.
            var _ = await _context.SqlQueryAsync<Usp_GetAppliedDealcodeResult>("EXEC @returnValue = [dbo].[Usp_GetAppliedDealcode] @ApplyToType = @ApplyToType, @ApplyToId = @ApplyToId, @Airline = @Airline, @Segment = @Segment, @SegmentIndicator = @SegmentIndicator, @TripType = @TripType, @IssueDate = @IssueDate, @Traveldate = @Traveldate, @BranchId = @BranchId, @IsSECDeal = @IsSECDeal", sqlParameters, cancellationToken);

            // The status is filled only after execution has completed.
            returnValue?.SetValue(parameterreturnValue.Value);
                        // Returns the matching rows as a list.
                        return _;
        }

        /// <summary>
        /// Runs Usp_GetAppliedMultiCredentials with optional scope, segment and date arguments, and
        /// returns its rows.
        /// </summary>
        public virtual async Task<List<Usp_GetAppliedMultiCredentialsResult>> Usp_GetAppliedMultiCredentialsAsync(string ApplyToType, int? ApplyToId, string Segment, string SegmentIndicator, DateTime? IssueDate, DateTime? TravelDate, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            // Holds the RETURN status produced by the EXEC statement.
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };
    
            // Date parameters use SqlDbType.DateTime, so dates outside SQL datetime's range fail
            // before the procedure runs.
            var sqlParameters = new []
            {
                new SqlParameter
                {
                    // ApplyToType is capped at 10 characters. A longer value is sent truncated.
                    ParameterName = "ApplyToType",
                    Size = 10,
                    Value = ApplyToType ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.VarChar,
                },
                new SqlParameter
                {
                    ParameterName = "ApplyToId",
                    Value = ApplyToId ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.Int,
                },
                new SqlParameter
                {
                    ParameterName = "Segment",
                    Size = -1,
                    Value = Segment ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.VarChar,
                },
                new SqlParameter
                {
                    ParameterName = "SegmentIndicator",
                    Size = 10,
                    Value = SegmentIndicator ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.VarChar,
                },
                new SqlParameter
                {
                    ParameterName = "IssueDate",
                    Value = IssueDate ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.DateTime,
                },
                new SqlParameter
                {
                    ParameterName = "TravelDate",
                    Value = TravelDate ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.DateTime,
                },
                parameterreturnValue,
            };
            // Named binding, so reordering the procedure's parameters does not break this call.
            // Renaming them would.
            var _ = await _context.SqlQueryAsync<Usp_GetAppliedMultiCredentialsResult>("EXEC @returnValue = [dbo].[Usp_GetAppliedMultiCredentials] @ApplyToType = @ApplyToType, @ApplyToId = @ApplyToId, @Segment = @Segment, @SegmentIndicator = @SegmentIndicator, @IssueDate = @IssueDate, @TravelDate = @TravelDate", sqlParameters, cancellationToken);

            // Copies the status to the caller when an OutputParameter was passed.
            returnValue?.SetValue(parameterreturnValue.Value);
                        // Returns the rows returned by the procedure.
                        return _;
        }

        /// <summary>
        /// Runs Usp_GetAppliedPackageserviceRule with an ApplyTo kind, an AppliedToList string, a
        /// passenger count and two dates.
        /// </summary>
        public virtual async Task<List<Usp_GetAppliedPackageserviceRuleResult>> Usp_GetAppliedPackageserviceRuleAsync(string ApplyTo, string AppliedToList, int? PaxCount, DateTime? IssueDate, DateTime? Traveldate, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            // Output parameter that captures the procedure's integer return.
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };
    
            // AppliedToList is VARCHAR(MAX), so its length is not capped here. ApplyTo is capped
            // at 20 characters.
            var sqlParameters = new []
            {
                new SqlParameter
                {
                    // A null ApplyTo becomes SQL NULL, so the procedure still receives the
                    // parameter.
                    ParameterName = "ApplyTo",
                    Size = 20,
                    Value = ApplyTo ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.VarChar,
                },
                new SqlParameter
                {
                    ParameterName = "AppliedToList",
                    Size = -1,
                    Value = AppliedToList ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.VarChar,
                },
                new SqlParameter
                {
                    ParameterName = "PaxCount",
                    Value = PaxCount ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.Int,
                },
                new SqlParameter
                {
                    ParameterName = "IssueDate",
                    Value = IssueDate ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.DateTime,
                },
                new SqlParameter
                {
                    ParameterName = "Traveldate",
                    Value = Traveldate ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.DateTime,
                },
                parameterreturnValue,
            };
            // Named binding, as in the two methods above, so array order and procedure order can
            // differ.
            var _ = await _context.SqlQueryAsync<Usp_GetAppliedPackageserviceRuleResult>("EXEC @returnValue = [dbo].[Usp_GetAppliedPackageserviceRule] @ApplyTo = @ApplyTo, @AppliedToList = @AppliedToList, @PaxCount = @PaxCount, @IssueDate = @IssueDate, @Traveldate = @Traveldate", sqlParameters, cancellationToken);

            // The status is read after the query, when ADO.NET has filled it.
            returnValue?.SetValue(parameterreturnValue.Value);
                        // Returns the procedure's rows to the caller.
                        return _;
        }
    }
}
