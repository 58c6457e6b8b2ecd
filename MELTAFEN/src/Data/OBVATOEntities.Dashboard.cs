/*
 * Exposes SQL Server stored procedures for dashboard counts, booking and quote breakdowns, a tour
 * export, a session lookup, agency data and price details as typed methods on the partial context
 * class. Each method builds SqlParameter objects, turning each null argument into DBNull, and adds
 * an output parameter that captures the procedure's RETURN value through the "EXEC @returnValue =
 * ..." form. It runs the statement through _context and passes that return code to the caller's
 * optional OutputParameter. The query methods read rows with SqlQuery as a *Result type and copy
 * them into the matching *_Result list with Mapster's Adapt, while spExportTourDataCSV uses
 * ExecuteSqlRaw and returns its integer. The methods share only _context, so each call stands
 * alone and needs no particular order.
 */
using Mapster;
using Microsoft.Data.SqlClient;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using MELTAFEN.Models;
using Microsoft.EntityFrameworkCore.Infrastructure;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
namespace MELTAFEN.Data
{
    public partial class STPEntities:RENLERIXContext 
    {
        /// <summary>
        /// Runs spDashboardTripcount for one user and day window and returns its rows. The
        /// procedure's integer return code goes to returnValue only when the caller supplies one.
        /// The method is virtual, so a derived class can replace it.
        /// </summary>
        public virtual List<spDashboardTripcount_Result> spDashboardTripcount(long? UserId, int? Noofdays, OutputParameter<int> returnValue = null, System.Threading.CancellationToken cancellationToken = default)
        {
            // The value the procedure RETURNs lands here because the EXEC text assigns it with
            // "@returnValue = ". ParameterName must stay equal to that placeholder, or the
            // statement has no way to bind it.
            var outputRetValParam = new SqlParameter { ParameterName = "returnValue", Direction = ParameterDirection.Output, SqlDbType = SqlDbType.Int};
            // Placeholders bind to these parameters by name. The EXEC text then hands the values
            // to the procedure by position, so its placeholder order must follow the procedure's
            // declared parameter order.
            var sqlParameters = new List<SqlParameter>
            {
                new SqlParameter
                {
                    // A null argument is sent as SQL NULL. For example, UserId 42 and Noofdays
                    // null give @UserId = 42 and @Noofdays = NULL. The cast to object gives both
                    // sides of ?? a common type.
                    ParameterName = "UserId",
                    Value = UserId ?? (object) DBNull.Value,
                    SqlDbType = SqlDbType.BigInt
                },
                new SqlParameter
                {
                    ParameterName = "Noofdays",
                    Value = Noofdays ?? (object) DBNull.Value,
                    SqlDbType = SqlDbType.Int
                },
                outputRetValParam
            };
            // Rows are materialized as spDashboardTripcountResult, whose columns must match what
            // the procedure selects.
            var _ret =  _context.SqlQuery<spDashboardTripcountResult>("EXEC @returnValue = [dbo].[spDashboardTripcount] @UserId, @Noofdays", sqlParameters.ToArray(), cancellationToken);
            // Mapster copies each row into a spDashboardTripcount_Result by matching member names.
            // An empty result set gives an empty list rather than null.
            var spResult  = _ret.Adapt<List<spDashboardTripcount_Result>>();
            // The output value is read after the query call, since before execution the parameter
            // holds nothing. The ?. skips this step when no OutputParameter was passed.
            returnValue?.SetValue(outputRetValParam.Value);
            return spResult;
        }
        /// <summary>
        /// Same flow as spDashboardTripcount, with a third argument, Filterbranchid, sent as
        /// BigInt. A null branch filter reaches the procedure as NULL, and the procedure decides
        /// what NULL means there.
        /// </summary>
        public virtual List<spDashbookingbychanel_Result> spDashbookingbychanel(long? UserId, int? Noofdays, long? Filterbranchid, OutputParameter<int> returnValue = null, System.Threading.CancellationToken cancellationToken = default)
        {
            // Receives the procedure's RETURN code through the "@returnValue =" part of the EXEC
            // text.
            var outputRetValParam = new SqlParameter { ParameterName = "returnValue", Direction = ParameterDirection.Output, SqlDbType = SqlDbType.Int};
            var sqlParameters = new List<SqlParameter>
            {
                new SqlParameter
                {
                    // UserId and Filterbranchid are BigInt to match long; Noofdays is Int to match
                    // int.
                    ParameterName = "UserId",
                    Value = UserId ?? (object) DBNull.Value,
                    SqlDbType = SqlDbType.BigInt
                },
                new SqlParameter
                {
                    ParameterName = "Noofdays",
                    Value = Noofdays ?? (object) DBNull.Value,
                    SqlDbType = SqlDbType.Int
                },
                new SqlParameter
                {
                    ParameterName = "Filterbranchid",
                    Value = Filterbranchid ?? (object) DBNull.Value,
                    SqlDbType = SqlDbType.BigInt
                },
                outputRetValParam
            };
            // Three positional placeholders follow the return-value assignment, in the order
            // UserId, Noofdays, Filterbranchid.
            var _ret =  _context.SqlQuery<spDashbookingbychanelResult>("EXEC @returnValue = [dbo].[spDashbookingbychanel] @UserId, @Noofdays, @Filterbranchid", sqlParameters.ToArray(), cancellationToken);
            // Maps spDashbookingbychanelResult rows into the public spDashbookingbychanel_Result
            // type.
            var spResult  = _ret.Adapt<List<spDashbookingbychanel_Result>>();
            // Runs only when the caller passed an OutputParameter.
            returnValue?.SetValue(outputRetValParam.Value);
            return spResult;
        }
        /// <summary>
        /// Returns spDashbookingbyservice rows for a user, day window and optional branch. The
        /// parameters are the same as spDashbookingbychanel, but the procedure and row types
        /// differ.
        /// </summary>
        public virtual List<spDashbookingbyservice_Result> spDashbookingbyservice(long? UserId, int? Noofdays, long? Filterbranchid, OutputParameter<int> returnValue = null, System.Threading.CancellationToken cancellationToken = default)
        {
            var outputRetValParam = new SqlParameter { ParameterName = "returnValue", Direction = ParameterDirection.Output, SqlDbType = SqlDbType.Int};
            var sqlParameters = new List<SqlParameter>
            {
                new SqlParameter
                {
                    ParameterName = "UserId",
                    Value = UserId ?? (object) DBNull.Value,
                    SqlDbType = SqlDbType.BigInt
                },
                new SqlParameter
                {
                    ParameterName = "Noofdays",
                    Value = Noofdays ?? (object) DBNull.Value,
                    SqlDbType = SqlDbType.Int
                },
                new SqlParameter
                {
                    ParameterName = "Filterbranchid",
                    Value = Filterbranchid ?? (object) DBNull.Value,
                    SqlDbType = SqlDbType.BigInt
                },
                outputRetValParam
            };
            // The placeholder order UserId, Noofdays, Filterbranchid must follow the procedure's
            // own parameter order.
            var _ret =  _context.SqlQuery<spDashbookingbyserviceResult>("EXEC @returnValue = [dbo].[spDashbookingbyservice] @UserId, @Noofdays, @Filterbranchid", sqlParameters.ToArray(), cancellationToken);
            // Converts the query rows into spDashbookingbyservice_Result by member name.
            var spResult  = _ret.Adapt<List<spDashbookingbyservice_Result>>();
            returnValue?.SetValue(outputRetValParam.Value);
            return spResult;
        }
        /// <summary>
        /// Returns spDashbookingbysupplier rows for a user, day window and optional branch, built
        /// the same way as the two preceding branch-filtered methods.
        /// </summary>
        public virtual List<spDashbookingbysupplier_Result> spDashbookingbysupplier(long? UserId, int? Noofdays, long? Filterbranchid, OutputParameter<int> returnValue = null, System.Threading.CancellationToken cancellationToken = default)
        {
            var outputRetValParam = new SqlParameter { ParameterName = "returnValue", Direction = ParameterDirection.Output, SqlDbType = SqlDbType.Int};
            var sqlParameters = new List<SqlParameter>
            {
                new SqlParameter
                {
                    ParameterName = "UserId",
                    Value = UserId ?? (object) DBNull.Value,
                    SqlDbType = SqlDbType.BigInt
                },
                new SqlParameter
                {
                    ParameterName = "Noofdays",
                    Value = Noofdays ?? (object) DBNull.Value,
                    SqlDbType = SqlDbType.Int
                },
                new SqlParameter
                {
                    ParameterName = "Filterbranchid",
                    Value = Filterbranchid ?? (object) DBNull.Value,
                    SqlDbType = SqlDbType.BigInt
                },
                outputRetValParam
            };
            // Runs the procedure with the same three positional arguments as the other
            // branch-filtered calls.
            var _ret =  _context.SqlQuery<spDashbookingbysupplierResult>("EXEC @returnValue = [dbo].[spDashbookingbysupplier] @UserId, @Noofdays, @Filterbranchid", sqlParameters.ToArray(), cancellationToken);
            // Copies each row into spDashbookingbysupplier_Result.
            var spResult  = _ret.Adapt<List<spDashbookingbysupplier_Result>>();
            returnValue?.SetValue(outputRetValParam.Value);
            return spResult;
        }
        /// <summary>
        /// Returns spDashquotebyservice rows for a user and day window. Like spDashboardTripcount,
        /// it takes no branch filter.
        /// </summary>
        public virtual List<spDashquotebyservice_Result> spDashquotebyservice(long? UserId, int? Noofdays, OutputParameter<int> returnValue = null, System.Threading.CancellationToken cancellationToken = default)
        {
            var outputRetValParam = new SqlParameter { ParameterName = "returnValue", Direction = ParameterDirection.Output, SqlDbType = SqlDbType.Int};
            var sqlParameters = new List<SqlParameter>
            {
                new SqlParameter
                {
                    ParameterName = "UserId",
                    Value = UserId ?? (object) DBNull.Value,
                    SqlDbType = SqlDbType.BigInt
                },
                new SqlParameter
                {
                    ParameterName = "Noofdays",
                    Value = Noofdays ?? (object) DBNull.Value,
                    SqlDbType = SqlDbType.Int
                },
                outputRetValParam
            };
            // Only two positional arguments follow the return-value assignment.
            var _ret =  _context.SqlQuery<spDashquotebyserviceResult>("EXEC @returnValue = [dbo].[spDashquotebyservice] @UserId, @Noofdays", sqlParameters.ToArray(), cancellationToken);
            // Maps to spDashquotebyservice_Result; an empty result gives an empty list.
            var spResult  = _ret.Adapt<List<spDashquotebyservice_Result>>();
            returnValue?.SetValue(outputRetValParam.Value);
            return spResult;
        }
        /// <summary>
        /// Returns spDashquotecount rows for a user and day window, with the same two-argument
        /// shape as spDashquotebyservice.
        /// </summary>
        public virtual List<spDashquotecount_Result> spDashquotecount(long? UserId, int? Noofdays, OutputParameter<int> returnValue = null, System.Threading.CancellationToken cancellationToken = default)
        {
            var outputRetValParam = new SqlParameter { ParameterName = "returnValue", Direction = ParameterDirection.Output, SqlDbType = SqlDbType.Int};
            var sqlParameters = new List<SqlParameter>
            {
                new SqlParameter
                {
                    ParameterName = "UserId",
                    Value = UserId ?? (object) DBNull.Value,
                    SqlDbType = SqlDbType.BigInt
                },
                new SqlParameter
                {
                    ParameterName = "Noofdays",
                    Value = Noofdays ?? (object) DBNull.Value,
                    SqlDbType = SqlDbType.Int
                },
                outputRetValParam
            };
            // Reads spDashquotecountResult rows; their columns must match the procedure's output.
            var _ret =  _context.SqlQuery<spDashquotecountResult>("EXEC @returnValue = [dbo].[spDashquotecount] @UserId, @Noofdays", sqlParameters.ToArray(), cancellationToken);
            // Copies the rows into spDashquotecount_Result.
            var spResult  = _ret.Adapt<List<spDashquotecount_Result>>();
            returnValue?.SetValue(outputRetValParam.Value);
            return spResult;
        }
        /// <summary>
        /// Runs spExportTourDataCSV without reading any rows back. The int returned is what EF
        /// Core's ExecuteSqlRaw reports, the count of rows affected, and not the procedure's RETURN
        /// code, which goes only to returnValue.
        /// </summary>
        public virtual int spExportTourDataCSV(string PackageName, int? TourType, int? DestinationID, int? CategoryID, OutputParameter<int> returnValue = null, System.Threading.CancellationToken cancellationToken = default)
        {
            // Same return-code capture as the query methods, added as the last element of the
            // object array.
            var outputRetValParam = new SqlParameter { ParameterName = "returnValue", Direction = ParameterDirection.Output, SqlDbType = SqlDbType.Int};
            // The parameters go straight into an object array for ExecuteSqlRaw, so no
            // intermediate list is built here.
            var procResult = _context.Database.ExecuteSqlRaw("EXEC @returnValue = [dbo].[spExportTourDataCSV] @PackageName, @TourType, @DestinationID, @CategoryID", new object[]
            {
                new SqlParameter
                {
                    // Size is counted in characters for NVarChar, so a PackageName longer than 510
                    // characters is cut to that length before it is sent.
                    ParameterName = "PackageName",
                    Size = 510,
                    Value = PackageName ?? (object) DBNull.Value,
                    SqlDbType = SqlDbType.NVarChar
                },
                new SqlParameter
                {
                    ParameterName = "TourType",
                    Value = TourType ?? (object) DBNull.Value,
                    SqlDbType = SqlDbType.Int
                },
                new SqlParameter
                {
                    ParameterName = "DestinationID",
                    Value = DestinationID ?? (object) DBNull.Value,
                    SqlDbType = SqlDbType.Int
                },
                new SqlParameter
                {
                    ParameterName = "CategoryID",
                    Value = CategoryID ?? (object) DBNull.Value,
                    SqlDbType = SqlDbType.Int
                },
                outputRetValParam
            });
            // Reads the return code after ExecuteSqlRaw has finished.
            returnValue?.SetValue(outputRetValParam.Value);
            return procResult;
        }
        /// <summary>
        /// Looks up rows from spFindSessionID using four string keys. Each null string is sent as
        /// NULL, and an empty string is sent as an empty string.
        /// </summary>
        public virtual List<spFindSessionID_Result> spFindSessionID(string Supplier, string Type, string PCC, string Signin, OutputParameter<int> returnValue = null, System.Threading.CancellationToken cancellationToken = default)
        {
            // Captures the procedure's integer RETURN value.
            var outputRetValParam = new SqlParameter { ParameterName = "returnValue", Direction = ParameterDirection.Output, SqlDbType = SqlDbType.Int};
            var sqlParameters = new List<SqlParameter>
            {
                new SqlParameter
                {
                    // The NVarChar sizes are 40, 100, 20 and 20 characters for Supplier, Type, PCC
                    // and Signin. Longer input is cut to those lengths, which can change which
                    // rows match.
                    ParameterName = "Supplier",
                    Size = 40,
                    Value = Supplier ?? (object) DBNull.Value,
                    SqlDbType = SqlDbType.NVarChar
                },
                new SqlParameter
                {
                    ParameterName = "Type",
                    Size = 100,
                    Value = Type ?? (object) DBNull.Value,
                    SqlDbType = SqlDbType.NVarChar
                },
                new SqlParameter
                {
                    ParameterName = "PCC",
                    Size = 20,
                    Value = PCC ?? (object) DBNull.Value,
                    SqlDbType = SqlDbType.NVarChar
                },
                new SqlParameter
                {
                    ParameterName = "Signin",
                    Size = 20,
                    Value = Signin ?? (object) DBNull.Value,
                    SqlDbType = SqlDbType.NVarChar
                },
                outputRetValParam
            };
            // The four placeholders follow the order Supplier, Type, PCC, Signin.
            var _ret =  _context.SqlQuery<spFindSessionIDResult>("EXEC @returnValue = [dbo].[spFindSessionID] @Supplier, @Type, @PCC, @Signin", sqlParameters.ToArray(), cancellationToken);
            // Copies the rows into spFindSessionID_Result.
            var spResult  = _ret.Adapt<List<spFindSessionID_Result>>();
            returnValue?.SetValue(outputRetValParam.Value);
            return spResult;
        }
        /// <summary>
        /// Runs spGetAgencyActiveSinceDate with no inputs and returns its rows.
        /// </summary>
        public virtual List<spGetAgencyActiveSinceDate_Result> spGetAgencyActiveSinceDate(OutputParameter<int> returnValue = null, System.Threading.CancellationToken cancellationToken = default)
        {
            var outputRetValParam = new SqlParameter { ParameterName = "returnValue", Direction = ParameterDirection.Output, SqlDbType = SqlDbType.Int};
            // The list holds only the output parameter, since the procedure takes no arguments.
            var sqlParameters = new List<SqlParameter>
            {
outputRetValParam            };
            // The EXEC text has no argument list after the procedure name.
            var _ret =  _context.SqlQuery<spGetAgencyActiveSinceDateResult>("EXEC @returnValue = [dbo].[spGetAgencyActiveSinceDate]", sqlParameters.ToArray(), cancellationToken);
            // Maps the rows to spGetAgencyActiveSinceDate_Result.
            var spResult  = _ret.Adapt<List<spGetAgencyActiveSinceDate_Result>>();
            returnValue?.SetValue(outputRetValParam.Value);
            return spResult;
        }
        /// <summary>
        /// Runs spGetAgencyPCC with no inputs and returns its rows.
        /// </summary>
        public virtual List<spGetAgencyPCC_Result> spGetAgencyPCC(OutputParameter<int> returnValue = null, System.Threading.CancellationToken cancellationToken = default)
        {
            var outputRetValParam = new SqlParameter { ParameterName = "returnValue", Direction = ParameterDirection.Output, SqlDbType = SqlDbType.Int};
            // Only the return-value parameter is bound.
            var sqlParameters = new List<SqlParameter>
            {
outputRetValParam            };
            var _ret =  _context.SqlQuery<spGetAgencyPCCResult>("EXEC @returnValue = [dbo].[spGetAgencyPCC]", sqlParameters.ToArray(), cancellationToken);
            // The return code is set before the rows are mapped. Mapping does not touch the output
            // parameter, so either order gives the same result.
            returnValue?.SetValue(outputRetValParam.Value);
            // Copies the rows into spGetAgencyPCC_Result.
            var spResult  = _ret.Adapt<List<spGetAgencyPCC_Result>>();
            return spResult;
        }
        /// <summary>
        /// Fetches price-detail rows for a duration, provider and traveller counts, plus a family
        /// flag. Every argument is nullable and passed through as NULL when absent.
        /// </summary>
        public virtual List<SpGetAIG_PriceDetails_Result> SpGetAIG_PriceDetails(int? Duration, string Provider, int? NumberOfAdult, int? NumberOfChildren, int? NumberOfSenior, bool? IsFamaly, OutputParameter<int> returnValue = null, System.Threading.CancellationToken cancellationToken = default)
        {
            // Holds the procedure's RETURN value once the statement runs.
            var outputRetValParam = new SqlParameter { ParameterName = "returnValue", Direction = ParameterDirection.Output, SqlDbType = SqlDbType.Int};
            var sqlParameters = new List<SqlParameter>
            {
                new SqlParameter
                {
                    // Provider is non-Unicode VarChar limited to 32, while the counts and Duration
                    // are Int. IsFamaly is Bit, so true sends 1, false sends 0 and null sends
                    // NULL.
                    ParameterName = "Duration",
                    Value = Duration ?? (object) DBNull.Value,
                    SqlDbType = SqlDbType.Int
                },
                new SqlParameter
                {
                    ParameterName = "Provider",
                    Size = 32,
                    Value = Provider ?? (object) DBNull.Value,
                    SqlDbType = SqlDbType.VarChar
                },
                new SqlParameter
                {
                    ParameterName = "NumberOfAdult",
                    Value = NumberOfAdult ?? (object) DBNull.Value,
                    SqlDbType = SqlDbType.Int
                },
                new SqlParameter
                {
                    ParameterName = "NumberOfChildren",
                    Value = NumberOfChildren ?? (object) DBNull.Value,
                    SqlDbType = SqlDbType.Int
                },
                new SqlParameter
                {
                    ParameterName = "NumberOfSenior",
                    Value = NumberOfSenior ?? (object) DBNull.Value,
                    SqlDbType = SqlDbType.Int
                },
                new SqlParameter
                {
                    ParameterName = "IsFamaly",
                    Value = IsFamaly ?? (object) DBNull.Value,
                    SqlDbType = SqlDbType.Bit
                },
                outputRetValParam
            };
            // Six positional placeholders follow the procedure's parameter order, Duration first
            // and IsFamaly last.
            var _ret =  _context.SqlQuery<SpGetAIG_PriceDetailsResult>("EXEC @returnValue = [dbo].[SpGetAIG_PriceDetails] @Duration, @Provider, @NumberOfAdult, @NumberOfChildren, @NumberOfSenior, @IsFamaly", sqlParameters.ToArray(), cancellationToken);
            // Maps the rows into SpGetAIG_PriceDetails_Result.
            var spResult  = _ret.Adapt<List<SpGetAIG_PriceDetails_Result>>();
            returnValue?.SetValue(outputRetValParam.Value);
            return spResult;
        }
        /// <summary>
        /// Runs spGetAirserviceRuleDataGrid with no inputs and returns its rows.
        /// </summary>
        public virtual List<spGetAirserviceRuleDataGrid_Result> spGetAirserviceRuleDataGrid(OutputParameter<int> returnValue = null, System.Threading.CancellationToken cancellationToken = default)
        {
            var outputRetValParam = new SqlParameter { ParameterName = "returnValue", Direction = ParameterDirection.Output, SqlDbType = SqlDbType.Int};
            // Only the return-value output parameter is passed.
            var sqlParameters = new List<SqlParameter>
            {
outputRetValParam            };
            // Executes the procedure by name with no arguments.
            var _ret =  _context.SqlQuery<spGetAirserviceRuleDataGridResult>("EXEC @returnValue = [dbo].[spGetAirserviceRuleDataGrid]", sqlParameters.ToArray(), cancellationToken);
            // Copies the rows into spGetAirserviceRuleDataGrid_Result; no rows gives an empty
            // list.
            var spResult  = _ret.Adapt<List<spGetAirserviceRuleDataGrid_Result>>();
            returnValue?.SetValue(outputRetValParam.Value);
            return spResult;
        }
    }
}
