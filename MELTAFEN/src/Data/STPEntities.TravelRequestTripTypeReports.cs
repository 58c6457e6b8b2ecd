/*
 * Runs five travel-request report stored procedures on SQL Server and returns each result set as a
 * list of result objects. Every method takes the same path: nullable arguments become
 * SqlParameters, with null sent as SQL NULL; an EXEC statement stores the procedure's return code
 * in an output parameter; DbContextExtensions.SqlQuery runs that statement on _context and reads
 * rows into a raw row type; Mapster's Adapt copies those rows into the public result type; and the
 * return code is passed back through the optional OutputParameter. The three Summary methods also
 * send a Currency bit, and the two BreakDown methods do not. The methods share only _context, so
 * they can be called in any order.
 */
using System;
using System.Collections.Generic;
using Microsoft.Data.SqlClient;
using Microsoft.EntityFrameworkCore;
using MELTAFEN.Models;
using System.Data;
using System.Threading;
using Mapster;
using Microsoft.Extensions.Configuration;

namespace MELTAFEN.Data;

public partial class STPEntities : RENLERIXContext
{
    /// <summary>
    /// Returns corporate department summary rows filtered by booking-date window, branch, corporate
    /// list, service and user. A null filter reaches the procedure as NULL, so the procedure
    /// decides what a missing filter means. A caller that needs the integer return code passes an
    /// OutputParameter&lt;int&gt;, which is set after the rows have been read.
    /// </summary>
    public virtual List<RPT_TravelRequest_CorporateDepartment_Summary_Result> RPT_TravelRequest_CorporateDepartment_Summary(DateTime? FromBookingDate, DateTime? ToBookingDate, int? Branch, string CorporateList, string Service, string FilterUserID, int? UserId, bool? Currency, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
    {

        // Output-only parameter that receives the procedure's RETURN value through the
        // "@returnValue =" assignment in the EXEC text. It carries no input value.
        var returnValueParam = new SqlParameter
        {
            ParameterName = "returnValue",
            Direction = ParameterDirection.Output,
            SqlDbType = SqlDbType.Int
        };

        // Each ParameterName must match an @name in the EXEC text. The procedure gets the values
        // by position in that text, so the order of the @names there, not the order of this array,
        // must follow the procedure's parameter list. CorporateList is sent as varchar(max) and
        // FilterUserID as nvarchar(max), because Size -1 means no length limit. Service is limited
        // to 60 characters, so SqlClient cuts a longer string to 60 before sending it.
        var sqlParameters = new[] {
                new SqlParameter
                {
                    // DateTime values are sent as SQL datetime, which starts in the year 1753. An
                    // earlier value such as DateTime.MinValue makes the call throw instead of
                    // reaching the procedure.
                    ParameterName = "FromBookingDate",
                    Value = FromBookingDate ?? Convert.DBNull,
                    SqlDbType = SqlDbType.DateTime
                },
                new SqlParameter
                {
                    ParameterName = "ToBookingDate",
                    Value = ToBookingDate ?? Convert.DBNull,
                    SqlDbType = SqlDbType.DateTime
                },
                new SqlParameter
                {
                    ParameterName = "Branch",
                    Value = Branch ?? Convert.DBNull,
                    SqlDbType = SqlDbType.Int
                },
                new SqlParameter
                {
                    ParameterName = "CorporateList",
                    Size = -1,
                    Value = CorporateList ?? Convert.DBNull,
                    SqlDbType = SqlDbType.VarChar
                },
                new SqlParameter
                {
                    ParameterName = "Service",
                    Size = 60,
                    Value = Service ?? Convert.DBNull,
                    SqlDbType = SqlDbType.NVarChar
                },
                new SqlParameter
                {
                    ParameterName = "FilterUserID",
                    Size = -1,
                    Value = FilterUserID ?? Convert.DBNull,
                    SqlDbType = SqlDbType.NVarChar
                },
                new SqlParameter
                {
                    ParameterName = "UserId",
                    Value = UserId ?? Convert.DBNull,
                    SqlDbType = SqlDbType.Int
                },
                new SqlParameter
                {
                    ParameterName = "Currency",
                    Value = Currency ?? Convert.DBNull,
                    SqlDbType = SqlDbType.Bit
                },
                returnValueParam
            };
        // The procedure gets eight inputs, ending with @Currency. The cancellation token is handed
        // to SqlQuery, so cancelling it stops the query run on _context.
        var rawEntity = DbContextExtensions.SqlQuery<RPT_TravelRequest_CorporateDepartment_SummaryResult>(_context, "EXEC @returnValue = [dbo].[RPT_TravelRequest_CorporateDepartment_Summary] @FromBookingDate, @ToBookingDate, @Branch, @CorporateList, @Service, @FilterUserID, @UserId, @Currency", sqlParameters, cancellationToken);
        var result = new List<RPT_TravelRequest_CorporateDepartment_Summary_Result>();
        // Adapt builds a new list of the public result type by matching member names with the raw
        // SummaryResult type. A raw member that has no same-named member on the result type is not
        // copied.
        result = rawEntity.Adapt<List<RPT_TravelRequest_CorporateDepartment_Summary_Result>>();
        // The return code is read only after SqlQuery has returned, because the output parameter
        // has no value until the command has run. When no OutputParameter is passed, the
        // null-conditional call does nothing and the code is discarded.
        returnValue?.SetValue(returnValueParam.Value);
        return result;
    }
    /// <summary>
    /// Per-traveller breakdown, using the same flow as the department summary but with seven inputs
    /// and no Currency flag.
    /// </summary>
    public virtual List<RPT_TravelRequest_CorporateTraveller_BreakDown_Result> RPT_TravelRequest_CorporateTraveller_BreakDown(DateTime? FromBookingDate, DateTime? ToBookingDate, int? Branch, string CorporateList, string Service, string FilterUserID, int? UserId, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
    {
        // A new output parameter is created on each call, so repeated or parallel calls each read
        // their own return code.
        var returnValueParam = new SqlParameter
        {
            ParameterName = "returnValue",
            Direction = ParameterDirection.Output,
            SqlDbType = SqlDbType.Int
        };

        // This is the same seven-input list as the trip-type breakdown, in the same order. Adding
        // Currency here would also require adding @Currency to the EXEC text, because the text is
        // what binds values to the procedure.
        var sqlParameters = new[]
        {
                new SqlParameter
                {
                    // A null date goes out as DBNull.Value, so an open-ended range is expressed by
                    // passing null rather than a sentinel date.
                    ParameterName = "FromBookingDate",
                    Value = FromBookingDate ?? Convert.DBNull,
                    SqlDbType = SqlDbType.DateTime
                },
                new SqlParameter
                {
                    ParameterName = "ToBookingDate",
                    Value = ToBookingDate ?? Convert.DBNull,
                    SqlDbType = SqlDbType.DateTime
                },
                new SqlParameter
                {
                    ParameterName = "Branch",
                    Value = Branch ?? Convert.DBNull,
                    SqlDbType = SqlDbType.Int
                },
                new SqlParameter
                {
                    ParameterName = "CorporateList",
                    Size = -1,
                    Value = CorporateList ?? Convert.DBNull,
                    SqlDbType = SqlDbType.VarChar
                },
                new SqlParameter
                {
                    ParameterName = "Service",
                    Size = 60,
                    Value = Service ?? Convert.DBNull,
                    SqlDbType = SqlDbType.NVarChar
                },
                new SqlParameter
                {
                    ParameterName = "FilterUserID",
                    Size = -1,
                    Value = FilterUserID ?? Convert.DBNull,
                    SqlDbType = SqlDbType.NVarChar
                },
                new SqlParameter
                {
                    ParameterName = "UserId",
                    Value = UserId ?? Convert.DBNull,
                    SqlDbType = SqlDbType.Int
                },
                returnValueParam
            };
        // The EXEC text ends at @UserId and must stay in step with the seven-entry array above. An
        // @name in the text with no matching parameter in the array makes the execution fail.
        var rawEntity = DbContextExtensions.SqlQuery<RPT_TravelRequest_CorporateTraveller_BreakDownResult>(_context, "EXEC @returnValue = [dbo].[RPT_TravelRequest_CorporateTraveller_BreakDown] @FromBookingDate, @ToBookingDate, @Branch, @CorporateList, @Service, @FilterUserID, @UserId", sqlParameters, cancellationToken);

        var result = new List<RPT_TravelRequest_CorporateTraveller_BreakDown_Result>();
        // The raw BreakDownResult rows are copied by member name into the public breakdown result
        // type.
        result = rawEntity.Adapt<List<RPT_TravelRequest_CorporateTraveller_BreakDown_Result>>();

        // This runs after the rows are read, so the procedure's return code is available even when
        // it returned no rows.
        returnValue?.SetValue(returnValueParam.Value);

        // The mapped list is returned and the raw list is not kept.
        return result;
    }
    /// <summary>
    /// Per-traveller summary that takes the same eight inputs as the department summary. Currency
    /// is sent as a bit: true sends 1, false sends 0 and null sends NULL.
    /// </summary>
    public virtual List<RPT_TravelRequest_CorporateTraveller_Summary_Result> RPT_TravelRequest_CorporateTraveller_Summary(DateTime? FromBookingDate, DateTime? ToBookingDate, int? Branch, string CorporateList, string Service, string FilterUserID, int? UserId, bool? Currency, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
    {

        var returnValueParam = new SqlParameter
        {
            ParameterName = "returnValue",
            Direction = ParameterDirection.Output,
            SqlDbType = SqlDbType.Int
        };

        var sqlParameters = new[] {
                new SqlParameter
                {
                    // The date, branch and text parameters match the other four methods exactly. A
                    // change to one filter's type or size here should be repeated in the others so
                    // every report receives the same values.
                    ParameterName = "FromBookingDate",
                    Value = FromBookingDate ?? Convert.DBNull,
                    SqlDbType = SqlDbType.DateTime
                },
                new SqlParameter
                {
                    ParameterName = "ToBookingDate",
                    Value = ToBookingDate ?? Convert.DBNull,
                    SqlDbType = SqlDbType.DateTime
                },
                new SqlParameter
                {
                    ParameterName = "Branch",
                    Value = Branch ?? Convert.DBNull,
                    SqlDbType = SqlDbType.Int
                },
                new SqlParameter
                {
                    ParameterName = "CorporateList",
                    Size = -1,
                    Value = CorporateList ?? Convert.DBNull,
                    SqlDbType = SqlDbType.VarChar
                },
                new SqlParameter
                {
                    ParameterName = "Service",
                    Size = 60,
                    Value = Service ?? Convert.DBNull,
                    SqlDbType = SqlDbType.NVarChar
                },
                new SqlParameter
                {
                    ParameterName = "FilterUserID",
                    Size = -1,
                    Value = FilterUserID ?? Convert.DBNull,
                    SqlDbType = SqlDbType.NVarChar
                },
                new SqlParameter
                {
                    ParameterName = "UserId",
                    Value = UserId ?? Convert.DBNull,
                    SqlDbType = SqlDbType.Int
                },
                new SqlParameter
                {
                    ParameterName = "Currency",
                    Value = Currency ?? Convert.DBNull,
                    SqlDbType = SqlDbType.Bit
                },
                returnValueParam
            };
        // The EXEC text lists eight inputs, including @Currency, to match the Currency entry in
        // the array above.
        var rawEntity = DbContextExtensions.SqlQuery<RPT_TravelRequest_CorporateTraveller_SummaryResult>(_context, "EXEC @returnValue = [dbo].[RPT_TravelRequest_CorporateTraveller_Summary] @FromBookingDate, @ToBookingDate, @Branch, @CorporateList, @Service, @FilterUserID, @UserId, @Currency", sqlParameters, cancellationToken);
        var result = new List<RPT_TravelRequest_CorporateTraveller_Summary_Result>();
        // Rows are copied from the raw SummaryResult type into the public traveller summary type
        // by member name.
        result = rawEntity.Adapt<List<RPT_TravelRequest_CorporateTraveller_Summary_Result>>();
        // The return code is read after the query and only when the caller supplied an
        // OutputParameter.
        returnValue?.SetValue(returnValueParam.Value);
        return result;
    }
    /// <summary>
    /// Per-trip-type breakdown with seven inputs. Its parameter list and flow match the traveller
    /// breakdown; only the procedure name and the row types differ.
    /// </summary>
    public virtual List<RPT_TravelRequest_CorporateTripType_BreakDown_Result> RPT_TravelRequest_CorporateTripType_BreakDown(DateTime? FromBookingDate, DateTime? ToBookingDate, int? Branch, string CorporateList, string Service, string FilterUserID, int? UserId, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
    {
        // A new output parameter is created on each call, and its value is read only after the
        // query has run.
        var returnValueParam = new SqlParameter
        {
            ParameterName = "returnValue",
            Direction = ParameterDirection.Output,
            SqlDbType = SqlDbType.Int
        };

        // There is no Currency entry here. Branch and UserId are sent as int, so null sends NULL
        // rather than zero.
        var sqlParameters = new[] {
                new SqlParameter
                {
                    // SQL datetime stores time to about a three-hundredth of a second, so a
                    // DateTime with finer ticks is rounded when it is sent.
                    ParameterName = "FromBookingDate",
                    Value = FromBookingDate ?? Convert.DBNull,
                    SqlDbType = SqlDbType.DateTime
                },
                new SqlParameter
                {
                    ParameterName = "ToBookingDate",
                    Value = ToBookingDate ?? Convert.DBNull,
                    SqlDbType = SqlDbType.DateTime
                },
                new SqlParameter
                {
                    ParameterName = "Branch",
                    Value = Branch ?? Convert.DBNull,
                    SqlDbType = SqlDbType.Int
                },
                new SqlParameter
                {
                    ParameterName = "CorporateList",
                    Size = -1,
                    Value = CorporateList ?? Convert.DBNull,
                    SqlDbType = SqlDbType.VarChar
                },
                new SqlParameter
                {
                    ParameterName = "Service",
                    Size = 60,
                    Value = Service ?? Convert.DBNull,
                    SqlDbType = SqlDbType.NVarChar
                },
                new SqlParameter
                {
                    ParameterName = "FilterUserID",
                    Size = -1,
                    Value = FilterUserID ?? Convert.DBNull,
                    SqlDbType = SqlDbType.NVarChar
                },
                new SqlParameter
                {
                    ParameterName = "UserId",
                    Value = UserId ?? Convert.DBNull,
                    SqlDbType = SqlDbType.Int
                },
                returnValueParam
            };
        // The seven @names in this text must stay in the order the trip-type breakdown procedure
        // declares its parameters.
        var rawEntity = DbContextExtensions.SqlQuery<RPT_TravelRequest_CorporateTripType_BreakDownResult>(_context, "EXEC @returnValue = [dbo].[RPT_TravelRequest_CorporateTripType_BreakDown] @FromBookingDate, @ToBookingDate, @Branch, @CorporateList, @Service, @FilterUserID, @UserId", sqlParameters, cancellationToken);
        var result = new List<RPT_TravelRequest_CorporateTripType_BreakDown_Result>();
        // Adapt maps each raw BreakDownResult row to a new public result object by matching member
        // names.
        result = rawEntity.Adapt<List<RPT_TravelRequest_CorporateTripType_BreakDown_Result>>();

        // This is skipped when returnValue is null. Otherwise it stores whatever integer the
        // procedure returned.
        returnValue?.SetValue(returnValueParam.Value);

        return result;
    }
    /// <summary>
    /// Per-trip-type summary with the same eight inputs as the other two summaries, including the
    /// Currency bit.
    /// </summary>
    public virtual List<RPT_TravelRequest_CorporateTripType_Summary_Result> RPT_TravelRequest_CorporateTripType_Summary(DateTime? FromBookingDate, DateTime? ToBookingDate, int? Branch, string CorporateList, string Service, string FilterUserID, int? UserId, bool? Currency, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
    {

        // This output parameter is listed last in the array below. It is referenced only as the
        // assignment target in the EXEC text, not as a positional argument.
        var returnValueParam = new SqlParameter
        {
            ParameterName = "returnValue",
            Direction = ParameterDirection.Output,
            SqlDbType = SqlDbType.Int
        };

        // The entries and their order are the same as in the other two summary methods; only the
        // EXEC text below differs.
        var sqlParameters = new[] {
                new SqlParameter
                {
                    // Null FromBookingDate and ToBookingDate values are sent as NULL, so how an
                    // open date range is handled is left to the procedure.
                    ParameterName = "FromBookingDate",
                    Value = FromBookingDate ?? Convert.DBNull,
                    SqlDbType = SqlDbType.DateTime
                },
                new SqlParameter
                {
                    ParameterName = "ToBookingDate",
                    Value = ToBookingDate ?? Convert.DBNull,
                    SqlDbType = SqlDbType.DateTime
                },
                new SqlParameter
                {
                    ParameterName = "Branch",
                    Value = Branch ?? Convert.DBNull,
                    SqlDbType = SqlDbType.Int
                },
                new SqlParameter
                {
                    ParameterName = "CorporateList",
                    Size = -1,
                    Value = CorporateList ?? Convert.DBNull,
                    SqlDbType = SqlDbType.VarChar
                },
                new SqlParameter
                {
                    ParameterName = "Service",
                    Size = 60,
                    Value = Service ?? Convert.DBNull,
                    SqlDbType = SqlDbType.NVarChar
                },
                new SqlParameter
                {
                    ParameterName = "FilterUserID",
                    Size = -1,
                    Value = FilterUserID ?? Convert.DBNull,
                    SqlDbType = SqlDbType.NVarChar
                },
                new SqlParameter
                {
                    ParameterName = "UserId",
                    Value = UserId ?? Convert.DBNull,
                    SqlDbType = SqlDbType.Int
                },
                new SqlParameter
                {
                    ParameterName = "Currency",
                    Value = Currency ?? Convert.DBNull,
                    SqlDbType = SqlDbType.Bit
                },
                returnValueParam
            };
        // The raw rows come back as the TripType SummaryResult type. The procedure's columns must
        // map onto that type for SqlQuery to fill it.
        var rawEntity = DbContextExtensions.SqlQuery<RPT_TravelRequest_CorporateTripType_SummaryResult>(_context, "EXEC @returnValue = [dbo].[RPT_TravelRequest_CorporateTripType_Summary] @FromBookingDate, @ToBookingDate, @Branch, @CorporateList, @Service, @FilterUserID, @UserId, @Currency", sqlParameters, cancellationToken);
        var result = new List<RPT_TravelRequest_CorporateTripType_Summary_Result>();
        // The raw rows are copied by member name into the public trip-type summary result list.
        result = rawEntity.Adapt<List<RPT_TravelRequest_CorporateTripType_Summary_Result>>();
        // The return code is passed back only after the rows are in hand, which is the same order
        // every method in this class uses.
        returnValue?.SetValue(returnValueParam.Value);
        // The mapped list is returned to the caller.
        return result;
    }
}
