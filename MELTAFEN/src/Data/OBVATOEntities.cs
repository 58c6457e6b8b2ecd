/*
 * Wraps six SQL Server stored procedures as methods on the STPEntities context: four reports that
 * return rows and two calls that return a rows-affected count. Every method takes the same steps.
 * It builds an output parameter for the procedure's return status and one input parameter per
 * argument, turning null into DBNull. It then runs an EXEC statement through _context and copies
 * the status into the optional OutputParameter. Row-returning methods pass the text and the
 * caller's cancellation token to _context.SqlQuery and map the raw row type onto a MELTAFEN.Models
 * type with Mapster, while the other two call Database.ExecuteSqlRaw. Each call creates its own
 * SqlParameter objects, so only _context is shared between calls.
 */
using Mapster;
using Microsoft.Data.SqlClient;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq.Expressions;
using System.Threading;
using MELTAFEN.Models;

namespace MELTAFEN.Data
{
    public partial class STPEntities : RENLERIXContext
    {
        /// <summary>
        /// Runs RPT_TripType_BreakDown and returns its rows as model objects. The parameters are
        /// built fresh on every call because a SqlParameter can belong to only one command's
        /// parameter collection at a time, so reusing instances across calls would throw.
        /// </summary>
        public virtual List<RPT_TripType_BreakDown_Result> RPT_TripType_BreakDown(Nullable<DateTime> FromBookingDate, Nullable<DateTime> ToBookingDate, Nullable<int> Branch, string CorporateList, string SubAgencyList, string Service, string Type, string FilterUserID, Nullable<int> UserId, Nullable<bool> Currency, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
        {
            // Receives the integer from the "EXEC @returnValue = ..." form, which is the value of
            // the procedure's RETURN statement, not a column of the result set. It is an ordinary
            // Output parameter because the EXEC text assigns to it by name.
            var returnValueParameter = new SqlParameter()
            {
                ParameterName = "returnValue",
                Direction = ParameterDirection.Output,
                SqlDbType = SqlDbType.Int
            };
            // SqlClient binds these by ParameterName, so their order in the array does not matter.
            // What matters is the order of the @names in the EXEC text, which are passed
            // positionally and must follow the procedure's own declaration order. The output
            // parameter has to be in the same array or @returnValue in the text is undeclared.
            var parameterreturn = new SqlParameter[]
            {
                new SqlParameter()
                {
                    // A SqlParameter whose Value is C# null counts as not supplied, so the
                    // procedure would fall back to its default or fail. Convert.DBNull sends an
                    // explicit SQL NULL instead, and a non-null Nullable<DateTime> boxes to a
                    // plain DateTime. Size -1 on the list strings means varchar(max), while
                    // Service and Type are nvarchar(60), so SqlClient cuts longer input to 60
                    // characters.
                    ParameterName = "FromBookingDate",
                     Value = FromBookingDate==null ? Convert.DBNull: FromBookingDate ,
                    SqlDbType = SqlDbType.DateTime
                },
                new SqlParameter()
                {
                    ParameterName = "ToBookingDate",
                     Value = ToBookingDate==null ? Convert.DBNull: ToBookingDate ,
                    SqlDbType = SqlDbType.DateTime
                },
                new SqlParameter()
                {
                    ParameterName = "Branch",
                     Value = Branch==null ? Convert.DBNull: Branch ,
                    SqlDbType = SqlDbType.Int
                },
                new SqlParameter()
                {
                    ParameterName = "CorporateList",
                     Size = -1,
                     Value = CorporateList ==null ? Convert.DBNull: CorporateList ,
                    SqlDbType = SqlDbType.VarChar
                },
                new SqlParameter()
                {
                    ParameterName = "SubAgencyList",
                     Size = -1,
                     Value = SubAgencyList ==null ? Convert.DBNull: SubAgencyList ,
                    SqlDbType = SqlDbType.VarChar
                },
                new SqlParameter()
                {
                    ParameterName = "Service",
                     Size = 60,
                     Value = Service ==null ? Convert.DBNull: Service ,
                    SqlDbType = SqlDbType.NVarChar
                },
                new SqlParameter()
                {
                    ParameterName = "Type",
                     Size = 60,
                     Value = Type ==null ? Convert.DBNull: Type ,
                    SqlDbType = SqlDbType.NVarChar
                },
                new SqlParameter()
                {
                    ParameterName = "FilterUserID",
                     Size = -1,
                     Value = FilterUserID ==null ? Convert.DBNull: FilterUserID ,
                    SqlDbType = SqlDbType.NVarChar
                },
                new SqlParameter()
                {
                    ParameterName = "UserId",
                     Value = UserId==null ? Convert.DBNull: UserId ,
                    SqlDbType = SqlDbType.Int
                },
                new SqlParameter()
                {
                    ParameterName = "Currency",
                     Value = Currency==null ? Convert.DBNull: Currency ,
                    SqlDbType = SqlDbType.Bit
                },
                returnValueParameter
            };
            // The raw rows come back as RPT_TripType_BreakDownResult, which is a different type
            // from the one this method returns. The token is handed to SqlQuery so a long report
            // can be cancelled.
            var sqlResults =
                _context.SqlQuery<RPT_TripType_BreakDownResult>(
                    "EXEC @returnValue = [dbo].[RPT_TripType_BreakDown] @FromBookingDate, @ToBookingDate, @Branch, @CorporateList, @SubAgencyList, @Service, @Type, @FilterUserID, @UserId, @Currency",
                    parameterreturn, cancellationToken);


            var result = new List<RPT_TripType_BreakDown_Result>();
            // Mapster copies members by matching names. With default settings, a member that
            // exists only on the returned model keeps its default value rather than raising an
            // error. If the procedure returns no rows, the list is empty.
            result = sqlResults.Adapt<List<MELTAFEN.Models.RPT_TripType_BreakDown_Result>>();
            // This runs after the rows have been read and mapped. SqlClient fills output parameter
            // values only once a command's results have been consumed, so reading earlier could
            // yield null. When the caller passed no OutputParameter, the status is simply
            // discarded.
            returnValue?.SetValue(returnValueParameter.Value);
            return result;
        }

        /// <summary>
        /// Takes the breakdown report's arguments plus IsSummary and UserGroup, but runs the
        /// procedure as a command. Any rows the procedure selects are not returned; the caller gets
        /// only the ExecuteSqlRaw count and, optionally, the return status. Here CorporateList and
        /// SubAgencyList go as nvarchar(max) while UserGroup goes as varchar(max).
        /// </summary>
        public virtual int RPT_UserGroup(Nullable<DateTime> FromBookingDate, Nullable<DateTime> ToBookingDate, Nullable<int> Branch, string CorporateList, string SubAgencyList, string Service, string Type, string FilterUserID, Nullable<int> UserId, Nullable<bool> Currency, Nullable<bool> IsSummary, string UserGroup, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
        {
            // Holds the procedure's RETURN value once ExecuteSqlRaw completes.
            var returnValueParameter = new SqlParameter()
            {
                ParameterName = "returnValue",
                Direction = ParameterDirection.Output,
                SqlDbType = SqlDbType.Int
            };
            // Twelve inputs plus the output. In the EXEC text IsSummary and UserGroup come last,
            // after the same ten arguments the breakdown report sends, and that order must match
            // the procedure's declaration.
            var parameterreturn = new SqlParameter[]
            {
                new SqlParameter()
                {
                    // Currency and IsSummary further down are sent as bit, so true becomes 1 and
                    // false becomes 0. A null bool sends NULL, not 0, which the procedure may
                    // treat differently from false.
                    ParameterName = "FromBookingDate",
                     Value = FromBookingDate==null ? Convert.DBNull: FromBookingDate ,
                    SqlDbType = SqlDbType.DateTime
                },
                new SqlParameter()
                {
                    ParameterName = "ToBookingDate",
                     Value = ToBookingDate==null ? Convert.DBNull: ToBookingDate ,
                    SqlDbType = SqlDbType.DateTime
                },
                new SqlParameter()
                {
                    ParameterName = "Branch",
                     Value = Branch==null ? Convert.DBNull: Branch ,
                    SqlDbType = SqlDbType.Int
                },
                new SqlParameter()
                {
                    ParameterName = "CorporateList",
                     Size = -1,
                     Value = CorporateList ==null ? Convert.DBNull: CorporateList ,
                    SqlDbType = SqlDbType.NVarChar
                },
                new SqlParameter()
                {
                    ParameterName = "SubAgencyList",
                     Size = -1,
                     Value = SubAgencyList ==null ? Convert.DBNull: SubAgencyList ,
                    SqlDbType = SqlDbType.NVarChar
                },
                new SqlParameter()
                {
                    ParameterName = "Service",
                     Size = 60,
                     Value = Service ==null ? Convert.DBNull: Service ,
                    SqlDbType = SqlDbType.NVarChar
                },
                new SqlParameter()
                {
                    ParameterName = "Type",
                     Size = 60,
                     Value = Type ==null ? Convert.DBNull: Type ,
                    SqlDbType = SqlDbType.NVarChar
                },
                new SqlParameter()
                {
                    ParameterName = "FilterUserID",
                     Size = -1,
                     Value = FilterUserID ==null ? Convert.DBNull: FilterUserID ,
                    SqlDbType = SqlDbType.NVarChar
                },
                new SqlParameter()
                {
                    ParameterName = "UserId",
                     Value = UserId==null ? Convert.DBNull: UserId ,
                    SqlDbType = SqlDbType.Int
                },
                new SqlParameter()
                {
                    ParameterName = "Currency",
                     Value = Currency==null ? Convert.DBNull: Currency ,
                    SqlDbType = SqlDbType.Bit
                },
                new SqlParameter()
                {
                    ParameterName = "IsSummary",
                     Value = IsSummary==null ? Convert.DBNull: IsSummary ,
                    SqlDbType = SqlDbType.Bit
                },
                new SqlParameter()
                {
                    ParameterName = "UserGroup",
                     Size = -1,
                     Value = UserGroup ==null ? Convert.DBNull: UserGroup ,
                    SqlDbType = SqlDbType.VarChar
                },
                returnValueParameter
            };
            // ExecuteSqlRaw returns the rows-affected count reported by SQL Server, which is -1
            // when the procedure sets NOCOUNT ON. It is not the procedure's return status; that
            // travels separately through @returnValue.
            var sqlResult = _context.Database.ExecuteSqlRaw("EXEC @returnValue = [dbo].[RPT_UserGroup] @FromBookingDate, @ToBookingDate, @Branch, @CorporateList, @SubAgencyList, @Service, @Type, @FilterUserID, @UserId, @Currency, @IsSummary, @UserGroup", parameterreturn);

                        // ExecuteSqlRaw has completed by this point, so the output parameter
                        // already holds the status.
                        returnValue?.SetValue(returnValueParameter.Value);
            // Callers receive the rows-affected count, not the report data.
            return sqlResult;
        }

        /// <summary>
        /// Same steps as the breakdown report, with a different filter set: a user id, a booking
        /// date range and five list strings, each sent as varchar(max). The two summary methods
        /// below take exactly these arguments in the same order and differ only in the procedure
        /// they run and the row types.
        /// </summary>
        public virtual List<RptQuatationDetailReport_Result> RptQuatationDetailReport(Nullable<int> Userid, Nullable<DateTime> FromBookingDate, Nullable<DateTime> ToBookingDate, string SubAgencyList, string CorporateList, string CorporateTravellerList, string Status, string UserList, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
        {
            // Receives the procedure's RETURN value, read only after the rows are mapped.
            var returnValueParameter = new SqlParameter()
            {
                ParameterName = "returnValue",
                Direction = ParameterDirection.Output,
                SqlDbType = SqlDbType.Int
            };
            // Userid comes first here, unlike the breakdown report where UserId follows the
            // filters. The EXEC text below keeps that order.
            var parameterreturn = new SqlParameter[]
            {
                new SqlParameter()
                {
                    // A null Userid is sent as SQL NULL, leaving the procedure to decide how to
                    // treat an absent user.
                    ParameterName = "Userid",
                     Value = Userid==null ? Convert.DBNull: Userid ,
                    SqlDbType = SqlDbType.Int
                },
                new SqlParameter()
                {
                    ParameterName = "FromBookingDate",
                     Value = FromBookingDate==null ? Convert.DBNull: FromBookingDate ,
                    SqlDbType = SqlDbType.DateTime
                },
                new SqlParameter()
                {
                    ParameterName = "ToBookingDate",
                     Value = ToBookingDate==null ? Convert.DBNull: ToBookingDate ,
                    SqlDbType = SqlDbType.DateTime
                },
                new SqlParameter()
                {
                    ParameterName = "SubAgencyList",
                     Size = -1,
                     Value = SubAgencyList ==null ? Convert.DBNull: SubAgencyList ,
                    SqlDbType = SqlDbType.VarChar
                },
                new SqlParameter()
                {
                    ParameterName = "CorporateList",
                     Size = -1,
                     Value = CorporateList ==null ? Convert.DBNull: CorporateList ,
                    SqlDbType = SqlDbType.VarChar
                },
                new SqlParameter()
                {
                    ParameterName = "CorporateTravellerList",
                     Size = -1,
                     Value = CorporateTravellerList ==null ? Convert.DBNull: CorporateTravellerList ,
                    SqlDbType = SqlDbType.VarChar
                },
                new SqlParameter()
                {
                    ParameterName = "Status",
                     Size = -1,
                     Value = Status ==null ? Convert.DBNull: Status ,
                    SqlDbType = SqlDbType.VarChar
                },
                new SqlParameter()
                {
                    ParameterName = "UserList",
                     Size = -1,
                     Value = UserList ==null ? Convert.DBNull: UserList ,
                    SqlDbType = SqlDbType.VarChar
                },
                returnValueParameter
            };
            // RptQuatationDetailReportResult is the raw row type that SqlQuery fills. The list
            // returned to the caller holds RptQuatationDetailReport_Result copies.
            var sqlResults =
                _context.SqlQuery<RptQuatationDetailReportResult>(
                    "EXEC @returnValue = [dbo].[RptQuatationDetailReport] @Userid, @FromBookingDate, @ToBookingDate, @SubAgencyList, @CorporateList, @CorporateTravellerList, @Status, @UserList",
                    parameterreturn, cancellationToken);


            var result = new List<RptQuatationDetailReport_Result>();
            // Produces a new list by name-based member mapping, so each row of the raw type
            // becomes one model object in the same order.
            result = sqlResults.Adapt<List<MELTAFEN.Models.RptQuatationDetailReport_Result>>();
            // Must stay after the mapping step so the output parameter has been filled.
            returnValue?.SetValue(returnValueParameter.Value);
            return result;
        }

        /// <summary>
        /// Runs RptQuatationSummarybyCustomer with the same eight inputs as the detail report, in
        /// the same positional order, returning the customer summary rows as model objects.
        /// </summary>
        public virtual List<RptQuatationSummarybyCustomer_Result> RptQuatationSummarybyCustomer(Nullable<int> Userid, Nullable<DateTime> FromBookingDate, Nullable<DateTime> ToBookingDate, string SubAgencyList, string CorporateList, string CorporateTravellerList, string Status, string UserList, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
        {
            // Receives the procedure's RETURN value for the optional OutputParameter.
            var returnValueParameter = new SqlParameter()
            {
                ParameterName = "returnValue",
                Direction = ParameterDirection.Output,
                SqlDbType = SqlDbType.Int
            };
            // Identical to the detail report's parameter set; if the procedure's signature
            // changes, both this array and the EXEC text below must change together.
            var parameterreturn = new SqlParameter[]
            {
                new SqlParameter()
                {
                    // Null becomes SQL NULL, as in every input here.
                    ParameterName = "Userid",
                     Value = Userid==null ? Convert.DBNull: Userid ,
                    SqlDbType = SqlDbType.Int
                },
                new SqlParameter()
                {
                    ParameterName = "FromBookingDate",
                     Value = FromBookingDate==null ? Convert.DBNull: FromBookingDate ,
                    SqlDbType = SqlDbType.DateTime
                },
                new SqlParameter()
                {
                    ParameterName = "ToBookingDate",
                     Value = ToBookingDate==null ? Convert.DBNull: ToBookingDate ,
                    SqlDbType = SqlDbType.DateTime
                },
                new SqlParameter()
                {
                    ParameterName = "SubAgencyList",
                     Size = -1,
                     Value = SubAgencyList ==null ? Convert.DBNull: SubAgencyList ,
                    SqlDbType = SqlDbType.VarChar
                },
                new SqlParameter()
                {
                    ParameterName = "CorporateList",
                     Size = -1,
                     Value = CorporateList ==null ? Convert.DBNull: CorporateList ,
                    SqlDbType = SqlDbType.VarChar
                },
                new SqlParameter()
                {
                    ParameterName = "CorporateTravellerList",
                     Size = -1,
                     Value = CorporateTravellerList ==null ? Convert.DBNull: CorporateTravellerList ,
                    SqlDbType = SqlDbType.VarChar
                },
                new SqlParameter()
                {
                    ParameterName = "Status",
                     Size = -1,
                     Value = Status ==null ? Convert.DBNull: Status ,
                    SqlDbType = SqlDbType.VarChar
                },
                new SqlParameter()
                {
                    ParameterName = "UserList",
                     Size = -1,
                     Value = UserList ==null ? Convert.DBNull: UserList ,
                    SqlDbType = SqlDbType.VarChar
                },
                returnValueParameter
            };
            // The raw type RptQuatationSummarybyCustomerResult is separate from the returned model
            // type.
            var sqlResults =
                _context.SqlQuery<RptQuatationSummarybyCustomerResult>(
                    "EXEC @returnValue = [dbo].[RptQuatationSummarybyCustomer] @Userid, @FromBookingDate, @ToBookingDate, @SubAgencyList, @CorporateList, @CorporateTravellerList, @Status, @UserList",
                    parameterreturn, cancellationToken);


            var result = new List<RptQuatationSummarybyCustomer_Result>();
            // Maps the raw rows by member name onto RptQuatationSummarybyCustomer_Result, one
            // model per row.
            result = sqlResults.Adapt<List<MELTAFEN.Models.RptQuatationSummarybyCustomer_Result>>();
            // Read after mapping so the returned status is available.
            returnValue?.SetValue(returnValueParameter.Value);
            return result;
        }

        /// <summary>
        /// Runs RptQuatationSummarybyUser with the same eight inputs and order as the detail and
        /// customer summary reports, returning per-user summary rows.
        /// </summary>
        public virtual List<RptQuatationSummarybyUser_Result> RptQuatationSummarybyUser(Nullable<int> Userid, Nullable<DateTime> FromBookingDate, Nullable<DateTime> ToBookingDate, string SubAgencyList, string CorporateList, string CorporateTravellerList, string Status, string UserList, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
        {
            // Receives the procedure's RETURN value for the optional OutputParameter.
            var returnValueParameter = new SqlParameter()
            {
                ParameterName = "returnValue",
                Direction = ParameterDirection.Output,
                SqlDbType = SqlDbType.Int
            };
            // Same parameter set as the two previous reports; the EXEC text below depends on this
            // name list staying in sync.
            var parameterreturn = new SqlParameter[]
            {
                new SqlParameter()
                {
                    // Null becomes SQL NULL, as in every input here.
                    ParameterName = "Userid",
                     Value = Userid==null ? Convert.DBNull: Userid ,
                    SqlDbType = SqlDbType.Int
                },
                new SqlParameter()
                {
                    ParameterName = "FromBookingDate",
                     Value = FromBookingDate==null ? Convert.DBNull: FromBookingDate ,
                    SqlDbType = SqlDbType.DateTime
                },
                new SqlParameter()
                {
                    ParameterName = "ToBookingDate",
                     Value = ToBookingDate==null ? Convert.DBNull: ToBookingDate ,
                    SqlDbType = SqlDbType.DateTime
                },
                new SqlParameter()
                {
                    ParameterName = "SubAgencyList",
                     Size = -1,
                     Value = SubAgencyList ==null ? Convert.DBNull: SubAgencyList ,
                    SqlDbType = SqlDbType.VarChar
                },
                new SqlParameter()
                {
                    ParameterName = "CorporateList",
                     Size = -1,
                     Value = CorporateList ==null ? Convert.DBNull: CorporateList ,
                    SqlDbType = SqlDbType.VarChar
                },
                new SqlParameter()
                {
                    ParameterName = "CorporateTravellerList",
                     Size = -1,
                     Value = CorporateTravellerList ==null ? Convert.DBNull: CorporateTravellerList ,
                    SqlDbType = SqlDbType.VarChar
                },
                new SqlParameter()
                {
                    ParameterName = "Status",
                     Size = -1,
                     Value = Status ==null ? Convert.DBNull: Status ,
                    SqlDbType = SqlDbType.VarChar
                },
                new SqlParameter()
                {
                    ParameterName = "UserList",
                     Size = -1,
                     Value = UserList ==null ? Convert.DBNull: UserList ,
                    SqlDbType = SqlDbType.VarChar
                },
                returnValueParameter
            };
            // The raw rows come back as RptQuatationSummarybyUserResult before being mapped.
            var sqlResults =
                _context.SqlQuery<RptQuatationSummarybyUserResult>(
                    "EXEC @returnValue = [dbo].[RptQuatationSummarybyUser] @Userid, @FromBookingDate, @ToBookingDate, @SubAgencyList, @CorporateList, @CorporateTravellerList, @Status, @UserList",
                    parameterreturn, cancellationToken);


            var result = new List<RptQuatationSummarybyUser_Result>();
            // Maps by member name onto RptQuatationSummarybyUser_Result, one model per raw row.
            result = sqlResults.Adapt<List<MELTAFEN.Models.RptQuatationSummarybyUser_Result>>();
            // Read after mapping so the returned status is available.
            returnValue?.SetValue(returnValueParameter.Value);
            return result;
        }

        /// <summary>
        /// Runs sp_AlterColumn_Auz with two string arguments and returns the ExecuteSqlRaw
        /// rows-affected count, not any rows. The return status is available through the optional
        /// OutputParameter.
        /// </summary>
        public virtual int sp_AlterColumn_Auz(string DB1, string Value, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
        {
            // Holds the procedure's RETURN value once ExecuteSqlRaw completes.
            var returnValueParameter = new SqlParameter()
            {
                ParameterName = "returnValue",
                Direction = ParameterDirection.Output,
                SqlDbType = SqlDbType.Int
            };
            // Both inputs are varchar(200), so SqlClient sends at most 200 characters of each, and
            // null becomes SQL NULL.
            var parameterreturn = new SqlParameter[]
            {
                new SqlParameter()
                {
                    // DB1 is passed first and Value second, matching the positional order in the
                    // EXEC text.
                    ParameterName = "DB1",
                     Size = 200,
                     Value = DB1 ==null ? Convert.DBNull: DB1 ,
                    SqlDbType = SqlDbType.VarChar
                },
                new SqlParameter()
                {
                    ParameterName = "Value",
                     Size = 200,
                     Value = Value ==null ? Convert.DBNull: Value ,
                    SqlDbType = SqlDbType.VarChar
                },
                returnValueParameter
            };
            // Runs synchronously, and the count is -1 if the procedure sets NOCOUNT ON.
            var sqlResult = _context.Database.ExecuteSqlRaw("EXEC @returnValue = [dbo].[sp_AlterColumn_Auz] @DB1, @Value", parameterreturn);

                        // ExecuteSqlRaw has finished here, so the output parameter already holds
                        // the status.
                        returnValue?.SetValue(returnValueParameter.Value);
            // Returns the rows-affected count rather than the procedure's RETURN value.
            return sqlResult;
        }

    }
}
