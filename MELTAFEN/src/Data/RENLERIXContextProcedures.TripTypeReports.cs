/*
 * Runs six reporting stored procedures on SQL Server through the shared _context, each wrapped as
 * an async method of this partial class. Each method follows the same path: it builds an Int
 * output parameter to catch the procedure's return code, and one typed SqlParameter per argument
 * with C# null sent as DBNull. It then runs a single EXEC statement through
 * _context.SqlQueryAsync, which maps the rows to the method's result model. Finally it copies the
 * return code into the caller's OutputParameter, if one was given. The methods hold no state
 * beyond _context, and none needs another to run first.
 */
using System;
using System.Collections.Generic;
using Microsoft.Data.SqlClient;
using System.Data;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Internal;
using Microsoft.EntityFrameworkCore.Infrastructure;
using MELTAFEN;
using MELTAFEN.Models;

namespace MELTAFEN.Data
{
    public partial class RENLERIXContextProcedures : IRENLERIXContextProcedures
    {
        /// <summary>
        /// Runs RPT_TravelRequest_CorporateTraveller_Summary with eight filter arguments and
        /// returns its rows as RPT_TravelRequest_CorporateTraveller_SummaryResult. Every argument
        /// may be null. Each null reaches the procedure as SQL NULL, so how an open filter is
        /// treated depends on the procedure's own logic.
        /// </summary>
        public virtual async Task<List<RPT_TravelRequest_CorporateTraveller_SummaryResult>> RPT_TravelRequest_CorporateTraveller_SummaryAsync(DateTime? FromBookingDate, DateTime? ToBookingDate, int? Branch, string CorporateList, string Service, string FilterUserID, int? UserId, bool? Currency, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            // The output parameter needs no Value or Size because it only receives the Int that
            // the EXEC statement assigns. It is also placed at the end of parms, so it travels
            // with the inputs in a single call.
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            // Substituting DBNull for null keeps each parameter in the command. SqlClient omits a
            // parameter whose Value is null, and the procedure would then report it as not
            // supplied. Size -1 sends the string as varchar(max) or nvarchar(max). Size 60 caps
            // Service at 60 characters when it is sent.
            var parms = new SqlParameter[]
            {
                new SqlParameter { ParameterName = "FromBookingDate", Value = FromBookingDate ?? (object)DBNull.Value, SqlDbType = System.Data.SqlDbType.DateTime},
                new SqlParameter { ParameterName = "ToBookingDate", Value = ToBookingDate ?? (object)DBNull.Value, SqlDbType = System.Data.SqlDbType.DateTime},
                new SqlParameter { ParameterName = "Branch", Value = Branch ?? (object)DBNull.Value, SqlDbType = System.Data.SqlDbType.Int},
                new SqlParameter { ParameterName = "CorporateList", Size = -1, Value = CorporateList ?? (object)DBNull.Value, SqlDbType = System.Data.SqlDbType.VarChar},
                new SqlParameter { ParameterName = "Service", Size = 60, Value = Service ?? (object)DBNull.Value, SqlDbType = System.Data.SqlDbType.NVarChar},
                new SqlParameter { ParameterName = "FilterUserID", Size = -1, Value = FilterUserID ?? (object)DBNull.Value, SqlDbType = System.Data.SqlDbType.NVarChar},
                new SqlParameter { ParameterName = "UserId", Value = UserId ?? (object)DBNull.Value, SqlDbType = System.Data.SqlDbType.Int},
                new SqlParameter { ParameterName = "Currency", Value = Currency ?? (object)DBNull.Value, SqlDbType = System.Data.SqlDbType.Bit},
                parameterreturnValue
            };
            // The placeholders in the EXEC text are passed to the procedure positionally. So their
            // order, not the order of parms, must match the procedure's declared parameter order.
            // SqlParameter names only bind the array entries to the placeholders. The query is
            // awaited into a list before the return code is read.
            var _ = await _context.SqlQueryAsync<MELTAFEN.Models.RPT_TravelRequest_CorporateTraveller_SummaryResult>("EXEC @returnValue = [dbo].[RPT_TravelRequest_CorporateTraveller_Summary] @FromBookingDate, @ToBookingDate, @Branch, @CorporateList, @Service, @FilterUserID, @UserId, @Currency", parms, cancellationToken);

            // The return code is read only after the query has finished. The null-conditional call
            // lets callers that pass no OutputParameter skip it.
            returnValue?.SetValue(parameterreturnValue.Value);

            return _;
        }

        /// <summary>
        /// Runs RPT_TravelRequest_CorporateTripType_BreakDown and returns
        /// RPT_TravelRequest_CorporateTripType_BreakDownResult rows. It takes the same filters as
        /// the traveller summary but has no Currency argument, so seven inputs are sent.
        /// </summary>
        public virtual async Task<List<RPT_TravelRequest_CorporateTripType_BreakDownResult>> RPT_TravelRequest_CorporateTripType_BreakDownAsync(DateTime? FromBookingDate, DateTime? ToBookingDate, int? Branch, string CorporateList, string Service, string FilterUserID, int? UserId, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            // Receives the procedure's Int return code, assigned by the EXEC statement below.
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            // Same typing as the other methods: CorporateList goes as varchar(max), FilterUserID
            // as nvarchar(max), and Service is capped at 60 characters. Any null argument becomes
            // SQL NULL.
            var parms = new SqlParameter[]
            {
                new SqlParameter { ParameterName = "FromBookingDate", Value = FromBookingDate ?? (object)DBNull.Value, SqlDbType = System.Data.SqlDbType.DateTime},
                new SqlParameter { ParameterName = "ToBookingDate", Value = ToBookingDate ?? (object)DBNull.Value, SqlDbType = System.Data.SqlDbType.DateTime},
                new SqlParameter { ParameterName = "Branch", Value = Branch ?? (object)DBNull.Value, SqlDbType = System.Data.SqlDbType.Int},
                new SqlParameter { ParameterName = "CorporateList", Size = -1, Value = CorporateList ?? (object)DBNull.Value, SqlDbType = System.Data.SqlDbType.VarChar},
                new SqlParameter { ParameterName = "Service", Size = 60, Value = Service ?? (object)DBNull.Value, SqlDbType = System.Data.SqlDbType.NVarChar},
                new SqlParameter { ParameterName = "FilterUserID", Size = -1, Value = FilterUserID ?? (object)DBNull.Value, SqlDbType = System.Data.SqlDbType.NVarChar},
                new SqlParameter { ParameterName = "UserId", Value = UserId ?? (object)DBNull.Value, SqlDbType = System.Data.SqlDbType.Int},
                parameterreturnValue
            };
            // Seven input placeholders follow the return-code assignment. Adding a parameter to
            // the procedure means adding it both to parms and, in the right position, to this
            // text.
            var _ = await _context.SqlQueryAsync<MELTAFEN.Models.RPT_TravelRequest_CorporateTripType_BreakDownResult>("EXEC @returnValue = [dbo].[RPT_TravelRequest_CorporateTripType_BreakDown] @FromBookingDate, @ToBookingDate, @Branch, @CorporateList, @Service, @FilterUserID, @UserId", parms, cancellationToken);
       
            // Copies the return code out only after the rows have been fetched. It is skipped when
            // returnValue is null.
            returnValue?.SetValue(parameterreturnValue.Value);

            return _;
        }

        /// <summary>
        /// Runs RPT_TravelRequest_CorporateTripType_Summary. Its signature and parameter set match
        /// the traveller summary, including the Currency bit, but it targets a different procedure
        /// and result model.
        /// </summary>
        public virtual async Task<List<RPT_TravelRequest_CorporateTripType_SummaryResult>> RPT_TravelRequest_CorporateTripType_SummaryAsync(DateTime? FromBookingDate, DateTime? ToBookingDate, int? Branch, string CorporateList, string Service, string FilterUserID, int? UserId, bool? Currency, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            // Output slot for the Int the procedure returns.
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            // Eight inputs plus the return-code slot. A null Currency is sent as SQL NULL rather
            // than false, so the procedure sees three possible states for that flag.
            var parms = new SqlParameter[]
            {
                new SqlParameter { ParameterName = "FromBookingDate", Value = FromBookingDate ?? (object)DBNull.Value, SqlDbType = System.Data.SqlDbType.DateTime},
                new SqlParameter { ParameterName = "ToBookingDate", Value = ToBookingDate ?? (object)DBNull.Value, SqlDbType = System.Data.SqlDbType.DateTime},
                new SqlParameter { ParameterName = "Branch", Value = Branch ?? (object)DBNull.Value, SqlDbType = System.Data.SqlDbType.Int},
                new SqlParameter { ParameterName = "CorporateList", Size = -1, Value = CorporateList ?? (object)DBNull.Value, SqlDbType = System.Data.SqlDbType.VarChar},
                new SqlParameter { ParameterName = "Service", Size = 60, Value = Service ?? (object)DBNull.Value, SqlDbType = System.Data.SqlDbType.NVarChar},
                new SqlParameter { ParameterName = "FilterUserID", Size = -1, Value = FilterUserID ?? (object)DBNull.Value, SqlDbType = System.Data.SqlDbType.NVarChar},
                new SqlParameter { ParameterName = "UserId", Value = UserId ?? (object)DBNull.Value, SqlDbType = System.Data.SqlDbType.Int},
                new SqlParameter { ParameterName = "Currency", Value = Currency ?? (object)DBNull.Value, SqlDbType = System.Data.SqlDbType.Bit},
                parameterreturnValue
            };
            // Currency is the last positional argument here, matching its place at the end of the
            // parameter list above.
            var _ = await _context.SqlQueryAsync<MELTAFEN.Models.RPT_TravelRequest_CorporateTripType_SummaryResult>("EXEC @returnValue = [dbo].[RPT_TravelRequest_CorporateTripType_Summary] @FromBookingDate, @ToBookingDate, @Branch, @CorporateList, @Service, @FilterUserID, @UserId, @Currency", parms, cancellationToken);
   
            // Filled after the awaited query completes. A caller passing no OutputParameter simply
            // does not get the code.
            returnValue?.SetValue(parameterreturnValue.Value);

            return _;
        }

        /// <summary>
        /// Runs RPT_TripType_BreakDown and returns RPT_TripType_BreakDownResult rows. Compared with
        /// the corporate reports, it adds a SubAgencyList string and a Type string to the filters.
        /// </summary>
        public virtual async Task<List<RPT_TripType_BreakDownResult>> RPT_TripType_BreakDownAsync(DateTime? FromBookingDate, DateTime? ToBookingDate, int? Branch, string CorporateList, string SubAgencyList, string Service, string Type, string FilterUserID, int? UserId, bool? Currency, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            // Int output slot for the EXEC return value.
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            // SubAgencyList is sent as varchar(max) like CorporateList. Type is nvarchar capped at
            // 60 characters like Service, so longer values are cut to 60 when sent.
            var parms = new SqlParameter[]
            {
                new SqlParameter { ParameterName = "FromBookingDate", Value = FromBookingDate ?? (object)DBNull.Value, SqlDbType = System.Data.SqlDbType.DateTime},
                new SqlParameter { ParameterName = "ToBookingDate", Value = ToBookingDate ?? (object)DBNull.Value, SqlDbType = System.Data.SqlDbType.DateTime},
                new SqlParameter { ParameterName = "Branch", Value = Branch ?? (object)DBNull.Value, SqlDbType = System.Data.SqlDbType.Int},
                new SqlParameter { ParameterName = "CorporateList", Size = -1, Value = CorporateList ?? (object)DBNull.Value, SqlDbType = System.Data.SqlDbType.VarChar},
                new SqlParameter { ParameterName = "SubAgencyList", Size = -1, Value = SubAgencyList ?? (object)DBNull.Value, SqlDbType = System.Data.SqlDbType.VarChar},
                new SqlParameter { ParameterName = "Service", Size = 60, Value = Service ?? (object)DBNull.Value, SqlDbType = System.Data.SqlDbType.NVarChar},
                new SqlParameter { ParameterName = "Type", Size = 60, Value = Type ?? (object)DBNull.Value, SqlDbType = System.Data.SqlDbType.NVarChar},
                new SqlParameter { ParameterName = "FilterUserID", Size = -1, Value = FilterUserID ?? (object)DBNull.Value, SqlDbType = System.Data.SqlDbType.NVarChar},
                new SqlParameter { ParameterName = "UserId", Value = UserId ?? (object)DBNull.Value, SqlDbType = System.Data.SqlDbType.Int},
                new SqlParameter { ParameterName = "Currency", Value = Currency ?? (object)DBNull.Value, SqlDbType = System.Data.SqlDbType.Bit},
                parameterreturnValue
            };
            // Ten input placeholders follow the return-code assignment. SubAgencyList sits right
            // after CorporateList, and Type right after Service, so the order must follow the
            // procedure's declared parameter list.
            var _ = await _context.SqlQueryAsync<MELTAFEN.Models.RPT_TripType_BreakDownResult>("EXEC @returnValue = [dbo].[RPT_TripType_BreakDown] @FromBookingDate, @ToBookingDate, @Branch, @CorporateList, @SubAgencyList, @Service, @Type, @FilterUserID, @UserId, @Currency", parms, cancellationToken);
  
            // Set only once the result list exists. It is skipped when no OutputParameter was
            // passed.
            returnValue?.SetValue(parameterreturnValue.Value);

            return _;
        }

        /// <summary>
        /// Runs RPT_UserGroup with twelve filter arguments and returns RPT_UserGroupResult rows.
        /// IsSummary is a nullable bit sent as-is, and UserGroup is a free-length string. Any of
        /// them may be null and will arrive as SQL NULL.
        /// </summary>
        public virtual async Task<List<RPT_UserGroupResult>> RPT_UserGroupAsync(DateTime? FromBookingDate, DateTime? ToBookingDate, int? Branch, string CorporateList, string SubAgencyList, string Service, string Type, string FilterUserID, int? UserId, bool? Currency, bool? IsSummary, string UserGroup, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            // Output slot for the procedure's Int return code.
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            // Unlike the other methods, CorporateList and SubAgencyList go here as nvarchar(max),
            // while UserGroup goes as varchar(max). Keep these types in line with the procedure's
            // declared parameters when editing.
            var parms = new SqlParameter[]
            {
                new SqlParameter { ParameterName = "FromBookingDate", Value = FromBookingDate ?? (object)DBNull.Value, SqlDbType = System.Data.SqlDbType.DateTime},
                new SqlParameter { ParameterName = "ToBookingDate", Value = ToBookingDate ?? (object)DBNull.Value, SqlDbType = System.Data.SqlDbType.DateTime},
                new SqlParameter { ParameterName = "Branch", Value = Branch ?? (object)DBNull.Value, SqlDbType = System.Data.SqlDbType.Int},
                new SqlParameter { ParameterName = "CorporateList", Size = -1, Value = CorporateList ?? (object)DBNull.Value, SqlDbType = System.Data.SqlDbType.NVarChar},
                new SqlParameter { ParameterName = "SubAgencyList", Size = -1, Value = SubAgencyList ?? (object)DBNull.Value, SqlDbType = System.Data.SqlDbType.NVarChar},
                new SqlParameter { ParameterName = "Service", Size = 60, Value = Service ?? (object)DBNull.Value, SqlDbType = System.Data.SqlDbType.NVarChar},
                new SqlParameter { ParameterName = "Type", Size = 60, Value = Type ?? (object)DBNull.Value, SqlDbType = System.Data.SqlDbType.NVarChar},
                new SqlParameter { ParameterName = "FilterUserID", Size = -1, Value = FilterUserID ?? (object)DBNull.Value, SqlDbType = System.Data.SqlDbType.NVarChar},
                new SqlParameter { ParameterName = "UserId", Value = UserId ?? (object)DBNull.Value, SqlDbType = System.Data.SqlDbType.Int},
                new SqlParameter { ParameterName = "Currency", Value = Currency ?? (object)DBNull.Value, SqlDbType = System.Data.SqlDbType.Bit},
                new SqlParameter { ParameterName = "IsSummary", Value = IsSummary ?? (object)DBNull.Value, SqlDbType = System.Data.SqlDbType.Bit},
                new SqlParameter { ParameterName = "UserGroup", Size = -1, Value = UserGroup ?? (object)DBNull.Value, SqlDbType = System.Data.SqlDbType.VarChar},
                parameterreturnValue
            };
            // Twelve positional placeholders; IsSummary and UserGroup come last, after Currency.
            var _ = await _context.SqlQueryAsync<MELTAFEN.Models.RPT_UserGroupResult>("EXEC @returnValue = [dbo].[RPT_UserGroup] @FromBookingDate, @ToBookingDate, @Branch, @CorporateList, @SubAgencyList, @Service, @Type, @FilterUserID, @UserId, @Currency, @IsSummary, @UserGroup", parms, cancellationToken);

            // Copied after the query completes, and only when the caller supplied an
            // OutputParameter.
            returnValue?.SetValue(parameterreturnValue.Value);

            // Returns the list produced by SqlQueryAsync unchanged.
            return _;
        }

        /// <summary>
        /// Runs RptQuatationDetailReport and returns RptQuatationDetailReportResult rows. This is
        /// the only method here whose user id comes first rather than after the list filters. It
        /// also takes CorporateTravellerList, Status and UserList strings, and has no Branch,
        /// Service or Currency arguments.
        /// </summary>
        public virtual async Task<List<RptQuatationDetailReportResult>> RptQuatationDetailReportAsync(int? Userid, DateTime? FromBookingDate, DateTime? ToBookingDate, string SubAgencyList, string CorporateList, string CorporateTravellerList, string Status, string UserList, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            // Receives the Int return code from the EXEC statement.
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            // Every string filter here is varchar(max), including Status. The parameter is named
            // Userid, so the placeholder below must use that exact spelling.
            var parms = new SqlParameter[]
            {
                new SqlParameter { ParameterName = "Userid", Value = Userid ?? (object)DBNull.Value, SqlDbType = System.Data.SqlDbType.Int},
                new SqlParameter { ParameterName = "FromBookingDate", Value = FromBookingDate ?? (object)DBNull.Value, SqlDbType = System.Data.SqlDbType.DateTime},
                new SqlParameter { ParameterName = "ToBookingDate", Value = ToBookingDate ?? (object)DBNull.Value, SqlDbType = System.Data.SqlDbType.DateTime},
                new SqlParameter { ParameterName = "SubAgencyList", Size = -1, Value = SubAgencyList ?? (object)DBNull.Value, SqlDbType = System.Data.SqlDbType.VarChar},
                new SqlParameter { ParameterName = "CorporateList", Size = -1, Value = CorporateList ?? (object)DBNull.Value, SqlDbType = System.Data.SqlDbType.VarChar},
                new SqlParameter { ParameterName = "CorporateTravellerList", Size = -1, Value = CorporateTravellerList ?? (object)DBNull.Value, SqlDbType = System.Data.SqlDbType.VarChar},
                new SqlParameter { ParameterName = "Status", Size = -1, Value = Status ?? (object)DBNull.Value, SqlDbType = System.Data.SqlDbType.VarChar},
                new SqlParameter { ParameterName = "UserList", Size = -1, Value = UserList ?? (object)DBNull.Value, SqlDbType = System.Data.SqlDbType.VarChar},
                parameterreturnValue
            };
            // Userid leads the positional list, followed by the dates and then the five list
            // filters, in the same order as parms.
            var _ = await _context.SqlQueryAsync<MELTAFEN.Models.RptQuatationDetailReportResult>("EXEC @returnValue = [dbo].[RptQuatationDetailReport] @Userid, @FromBookingDate, @ToBookingDate, @SubAgencyList, @CorporateList, @CorporateTravellerList, @Status, @UserList", parms, cancellationToken);

            // Read only after the rows are fetched, and only when returnValue is non-null.
            returnValue?.SetValue(parameterreturnValue.Value);

            return _;
        }
    }
}
