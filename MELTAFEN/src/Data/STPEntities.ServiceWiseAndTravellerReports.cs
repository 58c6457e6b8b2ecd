/*
 * Runs five reporting stored procedures through the context's database connection. Each wrapper
 * turns its nullable C# arguments into typed SQL parameters and adds an output parameter that
 * captures the procedure's RETURN status. RPT_ServiceWise and RPT_TAC run the procedure as a
 * command and return only the count reported by ExecuteSqlRaw. The other three read a result set
 * through SqlQuery into an intermediate row type and convert it with Mapster into the public
 * result type. Every wrapper copies the return status into the caller's optional OutputParameter
 * only after the procedure call has finished.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Microsoft.EntityFrameworkCore;
using MELTAFEN.Models;
using Mapster;
using Microsoft.Data.SqlClient;
using System.Data;

namespace MELTAFEN.Data;

public partial class STPEntities : RENLERIXContext
{
    /// <summary>
    /// Executes [dbo].[RPT_ServiceWise] without reading rows. The int returned is what
    /// ExecuteSqlRaw reports for the command, not the procedure's RETURN value, which reaches the
    /// caller only through returnValue when one is passed.
    /// </summary>
    public virtual int RPT_ServiceWise(DateTime? FromBookingDate, DateTime? ToBookingDate, int? Branch, string CorporateList, string SubAgencyList, string Service, string Type, string FilterUserID, int? UserId, bool? Currency, bool? IsSummary, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
    {
        // Output-direction Int parameter bound to @returnValue in the EXEC text, so SQL Server
        // stores the procedure's RETURN status in it. It must stay in the parameter array, or the
        // EXEC text would reference an undeclared variable.
        SqlParameter returnValueParam = new SqlParameter { ParameterName = "returnValue", Direction = System.Data.ParameterDirection.Output, SqlDbType = System.Data.SqlDbType.Int };

        // Each argument is passed as value-or-DBNull with an explicit SqlDbType. The cast to
        // object lets ?? mix the boxed value with DBNull, and DBNull is used because SqlClient
        // treats a parameter whose Value is null as not supplied. For example, Branch = null
        // becomes SQL NULL, while Branch = 5 is sent as int 5.
        var parameters = new[]
        {
            new SqlParameter { ParameterName = "FromBookingDate", Value = FromBookingDate ?? (object)System.DBNull.Value, SqlDbType = System.Data.SqlDbType.DateTime },
            new SqlParameter { ParameterName = "ToBookingDate", Value = ToBookingDate ?? (object)System.DBNull.Value, SqlDbType = System.Data.SqlDbType.DateTime },
            new SqlParameter { ParameterName = "Branch", Value = Branch ?? (object)System.DBNull.Value, SqlDbType = System.Data.SqlDbType.Int },
            new SqlParameter { ParameterName = "CorporateList", Value = CorporateList ?? (object)System.DBNull.Value, SqlDbType = System.Data.SqlDbType.NVarChar, Size = -1 },
            new SqlParameter { ParameterName = "SubAgencyList", Value = SubAgencyList ?? (object)System.DBNull.Value, SqlDbType = System.Data.SqlDbType.NVarChar, Size = -1 },
            new SqlParameter { ParameterName = "Service", Value = Service ?? (object)System.DBNull.Value, SqlDbType = System.Data.SqlDbType.NVarChar, Size = 60 },
            new SqlParameter { ParameterName = "Type", Value = Type ?? (object)System.DBNull.Value, SqlDbType = System.Data.SqlDbType.NVarChar, Size = 60 },
            new SqlParameter { ParameterName = "FilterUserID", Value = FilterUserID ?? (object)System.DBNull.Value, SqlDbType = System.Data.SqlDbType.NVarChar, Size = -1 },
            new SqlParameter { ParameterName = "UserId", Value = UserId ?? (object)System.DBNull.Value, SqlDbType = System.Data.SqlDbType.Int },
            new SqlParameter { ParameterName = "Currency", Value = Currency ?? (object)System.DBNull.Value, SqlDbType = System.Data.SqlDbType.Bit },
            new SqlParameter { ParameterName = "IsSummary", Value = IsSummary ?? (object)System.DBNull.Value, SqlDbType = System.Data.SqlDbType.Bit },
            returnValueParam
        };

        // The EXEC text passes parameters by position, so the placeholder order here must match
        // the order the stored procedure declares. The names only bind each placeholder to an
        // entry of the array, whose own order does not matter.
        var _ = _context.Database.ExecuteSqlRaw("EXEC @returnValue = [dbo].[RPT_ServiceWise] @FromBookingDate, @ToBookingDate, @Branch, @CorporateList, @SubAgencyList, @Service, @Type, @FilterUserID, @UserId, @Currency, @IsSummary", parameters);

        // Output values exist only after the command has run, which is why the copy follows
        // ExecuteSqlRaw. When returnValue is null, the status is simply discarded.
        returnValue?.SetValue(returnValueParam.Value);
        return _;
    }

    /// <summary>
    /// Takes the same inputs as RPT_ServiceWise minus IsSummary. Reads the procedure's rows through
    /// SqlQuery as RPT_ServiceWiseMonthlySummary_BreakDownResult and returns them mapped to
    /// RPT_ServiceWiseMonthlySummary_BreakDown_Result.
    /// </summary>
    public virtual List<RPT_ServiceWiseMonthlySummary_BreakDown_Result> RPT_ServiceWiseMonthlySummary_BreakDown(DateTime? FromBookingDate, DateTime? ToBookingDate, int? Branch, string CorporateList, string SubAgencyList, string Service, string Type, string FilterUserID, int? UserId, bool? Currency, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
    {
        // A fresh output parameter is created on every call, because a SqlParameter instance is
        // tied to the command it is added to.
        SqlParameter returnValueParam = new SqlParameter { ParameterName = "returnValue", Direction = System.Data.ParameterDirection.Output, SqlDbType = System.Data.SqlDbType.Int };

        var parameters = new[]
        {
            new SqlParameter { ParameterName = "FromBookingDate", Value = FromBookingDate ?? (object)System.DBNull.Value, SqlDbType = System.Data.SqlDbType.DateTime },
            new SqlParameter { ParameterName = "ToBookingDate", Value = ToBookingDate ?? (object)System.DBNull.Value, SqlDbType = System.Data.SqlDbType.DateTime },
            new SqlParameter { ParameterName = "Branch", Value = Branch ?? (object)System.DBNull.Value, SqlDbType = System.Data.SqlDbType.Int },
            new SqlParameter { ParameterName = "CorporateList", Value = CorporateList ?? (object)System.DBNull.Value, SqlDbType = System.Data.SqlDbType.VarChar, Size = -1 },
            new SqlParameter { ParameterName = "SubAgencyList", Value = SubAgencyList ?? (object)System.DBNull.Value, SqlDbType = System.Data.SqlDbType.VarChar, Size = -1 },
            new SqlParameter { ParameterName = "Service", Value = Service ?? (object)System.DBNull.Value, SqlDbType = System.Data.SqlDbType.NVarChar, Size = 60 },
            new SqlParameter { ParameterName = "Type", Value = Type ?? (object)System.DBNull.Value, SqlDbType = System.Data.SqlDbType.NVarChar, Size = 60 },
            new SqlParameter { ParameterName = "FilterUserID", Value = FilterUserID ?? (object)System.DBNull.Value, SqlDbType = System.Data.SqlDbType.NVarChar, Size = -1 },
            new SqlParameter { ParameterName = "UserId", Value = UserId ?? (object)System.DBNull.Value, SqlDbType = System.Data.SqlDbType.Int },
            new SqlParameter { ParameterName = "Currency", Value = Currency ?? (object)System.DBNull.Value, SqlDbType = System.Data.SqlDbType.Bit },
            returnValueParam
        };
        // SqlQuery receives the same array, including the output parameter, so the RETURN status
        // lands in returnValueParam once the rows have been read. The cancellation token is passed
        // along to it.
        var totalList = _context.SqlQuery<RPT_ServiceWiseMonthlySummary_BreakDownResult>("EXEC @returnValue = [dbo].[RPT_ServiceWiseMonthlySummary_BreakDown] @FromBookingDate, @ToBookingDate, @Branch, @CorporateList, @SubAgencyList, @Service, @Type, @FilterUserID, @UserId, @Currency", parameters, cancellationToken);
        List<RPT_ServiceWiseMonthlySummary_BreakDown_Result> dd = new List<RPT_ServiceWiseMonthlySummary_BreakDown_Result>();
        // Mapster's Adapt builds a new list of the public result type, copying members whose names
        // match between the two row types. Members without a counterpart keep their default
        // values.
        dd = totalList.Adapt<List<RPT_ServiceWiseMonthlySummary_BreakDown_Result>>();
        // SqlClient fills output parameters only once the result set has been fully read. For that
        // reason the status is copied after Adapt has enumerated all rows.
        returnValue?.SetValue(returnValueParam.Value);
        return dd;
    }

    /// <summary>
    /// Executes [dbo].[RPT_TAC] with the same eleven inputs and parameter types as RPT_ServiceWise.
    /// Returns the ExecuteSqlRaw count and reports the RETURN status through returnValue.
    /// </summary>
    public virtual int RPT_TAC(DateTime? FromBookingDate, DateTime? ToBookingDate, int? Branch, string CorporateList, string SubAgencyList, string Service, string Type, string FilterUserID, int? UserId, bool? Currency, bool? IsSummary, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
    {
        // This is a separate output parameter from the one in RPT_ServiceWise, so each call
        // reports only its own procedure's status.
        SqlParameter returnValueParam = new SqlParameter { ParameterName = "returnValue", Direction = System.Data.ParameterDirection.Output, SqlDbType = System.Data.SqlDbType.Int };

        var parameters = new[]
        {
            new SqlParameter { ParameterName = "FromBookingDate", Value = FromBookingDate ?? (object)System.DBNull.Value, SqlDbType = System.Data.SqlDbType.DateTime },
            new SqlParameter { ParameterName = "ToBookingDate", Value = ToBookingDate ?? (object)System.DBNull.Value, SqlDbType = System.Data.SqlDbType.DateTime },
            new SqlParameter { ParameterName = "Branch", Value = Branch ?? (object)System.DBNull.Value, SqlDbType = System.Data.SqlDbType.Int },
            new SqlParameter { ParameterName = "CorporateList", Value = CorporateList ?? (object)System.DBNull.Value, SqlDbType = System.Data.SqlDbType.NVarChar, Size = -1 },
            new SqlParameter { ParameterName = "SubAgencyList", Value = SubAgencyList ?? (object)System.DBNull.Value, SqlDbType = System.Data.SqlDbType.NVarChar, Size = -1 },
            new SqlParameter { ParameterName = "Service", Value = Service ?? (object)System.DBNull.Value, SqlDbType = System.Data.SqlDbType.NVarChar, Size = 60 },
            new SqlParameter { ParameterName = "Type", Value = Type ?? (object)System.DBNull.Value, SqlDbType = System.Data.SqlDbType.NVarChar, Size = 60 },
            new SqlParameter { ParameterName = "FilterUserID", Value = FilterUserID ?? (object)System.DBNull.Value, SqlDbType = System.Data.SqlDbType.NVarChar, Size = -1 },
            new SqlParameter { ParameterName = "UserId", Value = UserId ?? (object)System.DBNull.Value, SqlDbType = System.Data.SqlDbType.Int },
            new SqlParameter { ParameterName = "Currency", Value = Currency ?? (object)System.DBNull.Value, SqlDbType = System.Data.SqlDbType.Bit },
            new SqlParameter { ParameterName = "IsSummary", Value = IsSummary ?? (object)System.DBNull.Value, SqlDbType = System.Data.SqlDbType.Bit },
            returnValueParam
        };

        // The EXEC is positional again: reordering the placeholders could hand values to the wrong
        // procedure parameters.
        var _ = _context.Database.ExecuteSqlRaw("EXEC @returnValue = [dbo].[RPT_TAC] @FromBookingDate, @ToBookingDate, @Branch, @CorporateList, @SubAgencyList, @Service, @Type, @FilterUserID, @UserId, @Currency, @IsSummary", parameters);

        // Copied after execution, for the same reason as in RPT_ServiceWise.
        returnValue?.SetValue(returnValueParam.Value);
        return _;
    }

    /// <summary>
    /// Reads [dbo].[RPT_Traveller_BreakDown] rows using the ten breakdown inputs, without
    /// IsSummary, and returns them as RPT_Traveller_BreakDown_Result after mapping.
    /// </summary>
    public virtual List<RPT_Traveller_BreakDown_Result> RPT_Traveller_BreakDown(DateTime? FromBookingDate, DateTime? ToBookingDate, int? Branch, string CorporateList, string SubAgencyList, string Service, string Type, string FilterUserID, int? UserId, bool? Currency, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
    {
        // Unset until the procedure has run and its rows have been consumed.
        SqlParameter returnValueParam = new SqlParameter { ParameterName = "returnValue", Direction = System.Data.ParameterDirection.Output, SqlDbType = System.Data.SqlDbType.Int };

        var parameters = new[]
        {
            new SqlParameter { ParameterName = "FromBookingDate", Value = FromBookingDate ?? (object)System.DBNull.Value, SqlDbType = System.Data.SqlDbType.DateTime },
            new SqlParameter { ParameterName = "ToBookingDate", Value = ToBookingDate ?? (object)System.DBNull.Value, SqlDbType = System.Data.SqlDbType.DateTime },
            new SqlParameter { ParameterName = "Branch", Value = Branch ?? (object)System.DBNull.Value, SqlDbType = System.Data.SqlDbType.Int },
            new SqlParameter { ParameterName = "CorporateList", Value = CorporateList ?? (object)System.DBNull.Value, SqlDbType = System.Data.SqlDbType.VarChar, Size = -1 },
            new SqlParameter { ParameterName = "SubAgencyList", Value = SubAgencyList ?? (object)System.DBNull.Value, SqlDbType = System.Data.SqlDbType.VarChar, Size = -1 },
            new SqlParameter { ParameterName = "Service", Value = Service ?? (object)System.DBNull.Value, SqlDbType = System.Data.SqlDbType.NVarChar, Size = 60 },
            new SqlParameter { ParameterName = "Type", Value = Type ?? (object)System.DBNull.Value, SqlDbType = System.Data.SqlDbType.NVarChar, Size = 60 },
            new SqlParameter { ParameterName = "FilterUserID", Value = FilterUserID ?? (object)System.DBNull.Value, SqlDbType = System.Data.SqlDbType.NVarChar, Size = -1 },
            new SqlParameter { ParameterName = "UserId", Value = UserId ?? (object)System.DBNull.Value, SqlDbType = System.Data.SqlDbType.Int },
            new SqlParameter { ParameterName = "Currency", Value = Currency ?? (object)System.DBNull.Value, SqlDbType = System.Data.SqlDbType.Bit },
            returnValueParam
        };
        // Rows arrive as RPT_Traveller_BreakDownResult, the shape SqlQuery materializes. The
        // shared array lets the RETURN status flow back into returnValueParam.
        var totalList = _context.SqlQuery<RPT_Traveller_BreakDownResult>("EXEC @returnValue = [dbo].[RPT_Traveller_BreakDown] @FromBookingDate, @ToBookingDate, @Branch, @CorporateList, @SubAgencyList, @Service, @Type, @FilterUserID, @UserId, @Currency", parameters, cancellationToken);
        List<RPT_Traveller_BreakDown_Result> dd = new List<RPT_Traveller_BreakDown_Result>();
        // Converts the intermediate rows by member name into the public result type. The list
        // created on the line above is replaced here.
        dd = totalList.Adapt<List<RPT_Traveller_BreakDown_Result>>();
        // Placed after mapping so the rows have been read and the output value is available.
        returnValue?.SetValue(returnValueParam.Value);
        return dd;
    }

    /// <summary>
    /// Reads [dbo].[RPT_TravelMgt_Hotel_Summary] with the same ten inputs and parameter types as
    /// the traveller breakdown. Returns the rows mapped to RPT_TravelMgt_Hotel_Summary_Result.
    /// </summary>
    public virtual List<RPT_TravelMgt_Hotel_Summary_Result> RPT_TravelMgt_Hotel_Summary(DateTime? FromBookingDate, DateTime? ToBookingDate, int? Branch, string CorporateList, string SubAgencyList, string Service, string Type, string FilterUserID, int? UserId, bool? Currency, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
    {
        // Receives the hotel summary procedure's RETURN status.
        SqlParameter returnValueParam = new SqlParameter { ParameterName = "returnValue", Direction = System.Data.ParameterDirection.Output, SqlDbType = System.Data.SqlDbType.Int };

        var parameters = new[]
        {
            new SqlParameter { ParameterName = "FromBookingDate", Value = FromBookingDate ?? (object)System.DBNull.Value, SqlDbType = System.Data.SqlDbType.DateTime },
            new SqlParameter { ParameterName = "ToBookingDate", Value = ToBookingDate ?? (object)System.DBNull.Value, SqlDbType = System.Data.SqlDbType.DateTime },
            new SqlParameter { ParameterName = "Branch", Value = Branch ?? (object)System.DBNull.Value, SqlDbType = System.Data.SqlDbType.Int },
            new SqlParameter { ParameterName = "CorporateList", Value = CorporateList ?? (object)System.DBNull.Value, SqlDbType = System.Data.SqlDbType.VarChar, Size = -1 },
            new SqlParameter { ParameterName = "SubAgencyList", Value = SubAgencyList ?? (object)System.DBNull.Value, SqlDbType = System.Data.SqlDbType.VarChar, Size = -1 },
            new SqlParameter { ParameterName = "Service", Value = Service ?? (object)System.DBNull.Value, SqlDbType = System.Data.SqlDbType.NVarChar, Size = 60 },
            new SqlParameter { ParameterName = "Type", Value = Type ?? (object)System.DBNull.Value, SqlDbType = System.Data.SqlDbType.NVarChar, Size = 60 },
            new SqlParameter { ParameterName = "FilterUserID", Value = FilterUserID ?? (object)System.DBNull.Value, SqlDbType = System.Data.SqlDbType.NVarChar, Size = -1 },
            new SqlParameter { ParameterName = "UserId", Value = UserId ?? (object)System.DBNull.Value, SqlDbType = System.Data.SqlDbType.Int },
            new SqlParameter { ParameterName = "Currency", Value = Currency ?? (object)System.DBNull.Value, SqlDbType = System.Data.SqlDbType.Bit },
            returnValueParam
        };
        // The placeholder order must follow the procedure's declared parameter order. The rows
        // come back as RPT_TravelMgt_Hotel_SummaryResult before conversion.
        var totalList = _context.SqlQuery<RPT_TravelMgt_Hotel_SummaryResult>("EXEC @returnValue = [dbo].[RPT_TravelMgt_Hotel_Summary] @FromBookingDate, @ToBookingDate, @Branch, @CorporateList, @SubAgencyList, @Service, @Type, @FilterUserID, @UserId, @Currency", parameters, cancellationToken);
        List<RPT_TravelMgt_Hotel_Summary_Result> dd = new List<RPT_TravelMgt_Hotel_Summary_Result>();
        // Mapster copies same-named members into the public summary type and produces a new list.
        dd = totalList.Adapt<List<RPT_TravelMgt_Hotel_Summary_Result>>();
        // Read only after the rows have been enumerated by Adapt, when SqlClient has filled the
        // output parameter.
        returnValue?.SetValue(returnValueParam.Value);
        return dd;
    }
}
