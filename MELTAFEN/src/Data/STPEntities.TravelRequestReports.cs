/*
 * Runs six SQL Server stored procedures that report on travel requests grouped by corporate, by
 * booking reason or by department, and returns each result set as a list. Every method takes the
 * same path: it turns its nullable arguments into typed input parameters and adds an integer
 * output parameter for the procedure's return status. It then executes an EXEC statement through
 * _context.SqlQuery with the caller's cancellation token and maps the rows with Mapster's Adapt
 * into the public *_Result model list. The status is copied to the caller's OutputParameter only
 * after the query call has returned, and only when one was supplied. The methods share nothing but
 * _context, so none depends on another having run first.
 */
using System.Collections.Generic;
using System.Data;
using Microsoft.Data.SqlClient;
using Mapster;
using System.Threading;

namespace MELTAFEN.Data
{
  public partial class STPEntities : RENLERIXContext
  {
    /// <summary>
    /// Runs the corporate breakdown procedure with seven filters and no currency flag. Each null
    /// argument reaches the procedure as SQL NULL, so what a missing date or branch means is
    /// decided there, not here.
    /// </summary>
    public virtual List<MELTAFEN.Models.RPT_TravelRequest_Corporate_BreakDown_Result> RPT_TravelRequest_Corporate_BreakDown(System.DateTime? FromBookingDate, System.DateTime? ToBookingDate, int? Branch, string CorporateList, string Service, string FilterUserID, int? UserId, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
    {
      // The (object) cast gives DateTime? and DBNull a common type for ??, which would not compile
      // otherwise. SqlDbType.DateTime only holds dates from 1753-01-01 onward, so a value such as
      // DateTime.MinValue fails when the command is sent rather than when this parameter is built.
      var FromBookingDateParameter = new SqlParameter("FromBookingDate", FromBookingDate ?? (object)System.DBNull.Value) { 
        Direction = ParameterDirection.Input,
        SqlDbType = SqlDbType.DateTime
      };

      var ToBookingDateParameter = new SqlParameter("ToBookingDate", ToBookingDate ?? (object)System.DBNull.Value) { 
        Direction = ParameterDirection.Input,
        SqlDbType = SqlDbType.DateTime
      };

      // A null branch becomes SQL NULL; any int, such as 5, is sent unchanged as @Branch.
      var BranchParameter = new SqlParameter("Branch", Branch ?? (object)System.DBNull.Value) { 
        Direction = ParameterDirection.Input,
        SqlDbType = SqlDbType.Int
      };

      // Size -1 declares varchar(max), so a list of any length is sent without truncation. Unlike
      // the nvarchar parameters, it goes as non-Unicode text.
      var CorporateListParameter = new SqlParameter("CorporateList", CorporateList ?? (object)System.DBNull.Value) { 
        Direction = ParameterDirection.Input,
        SqlDbType = SqlDbType.VarChar,
        Size = -1
      };

      // Size 60 limits what is sent. A 75-character service string reaches the procedure as its
      // first 60 characters, and no error is raised here.
      var ServiceParameter = new SqlParameter("Service", Service ?? (object)System.DBNull.Value) { 
        Direction = ParameterDirection.Input,
        SqlDbType = SqlDbType.NVarChar,
        Size = 60
      };

      // Size -1 makes this nvarchar(max), so the filter is passed whole whatever its length.
      var FilterUserIDParameter = new SqlParameter("FilterUserID", FilterUserID ?? (object)System.DBNull.Value) { 
        Direction = ParameterDirection.Input,
        SqlDbType = SqlDbType.NVarChar,
        Size = -1
      };

      var UserIdParameter = new SqlParameter("UserId", UserId ?? (object)System.DBNull.Value) { 
        Direction = ParameterDirection.Input,
        SqlDbType = SqlDbType.Int
      };

      // This parameter carries no input. It is filled from the procedure's return status through
      // the "EXEC @returnValue =" assignment in the command text.
      var returnValueParameter = new SqlParameter("returnValue", SqlDbType.Int) { Direction = ParameterDirection.Output };
      // SqlClient binds these by name, and it accepts the names without the @ prefix used in the
      // command text, so their order in this array does not matter. The order that counts is the
      // positional argument list in the EXEC text, which must follow the procedure's declared
      // parameter order.
      var parameters = new SqlParameter[]
      {
        FromBookingDateParameter,
        ToBookingDateParameter,
        BranchParameter,
        CorporateListParameter,
        ServiceParameter,
        FilterUserIDParameter,
        UserIdParameter,
        returnValueParameter
      };
      // Arguments in the EXEC text are positional. Swapping @FromBookingDate and @ToBookingDate
      // there would silently reverse the date range the procedure receives, with no error. Rows
      // come back as the ...BreakDownResult type, and the token is handed on to the query call.
      var results = _context.SqlQuery<Models.RPT_TravelRequest_Corporate_BreakDownResult>("EXEC @returnValue = [dbo].[RPT_TravelRequest_Corporate_BreakDown] @FromBookingDate, @ToBookingDate, @Branch, @CorporateList, @Service, @FilterUserID, @UserId", parameters, cancellationToken);
      // Adapt copies each row into the public _Result type by matching member names. With
      // Mapster's default settings, a column renamed in only one of the two model types is left at
      // its default instead of raising an error.
      List<MELTAFEN.Models.RPT_TravelRequest_Corporate_BreakDown_Result> recordSet = results.Adapt<List<MELTAFEN.Models.RPT_TravelRequest_Corporate_BreakDown_Result>>();
      // Read only after the query call has returned, because the server sets the output value as
      // part of running the command. When the caller passes no OutputParameter, the status is
      // discarded.
      returnValue?.SetValue(returnValueParameter.Value);
      return recordSet;
    }

    /// <summary>
    /// Same filters and flow as the breakdown method, plus a nullable Currency flag sent as a bit.
    /// The procedure receives eight positional arguments instead of seven.
    /// </summary>
    public virtual List<MELTAFEN.Models.RPT_TravelRequest_Corporate_Detail_Result> RPT_TravelRequest_Corporate_Detail(System.DateTime? FromBookingDate, System.DateTime? ToBookingDate, int? Branch, string CorporateList, string Service, string FilterUserID, int? UserId, bool? Currency, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
    {
      var FromBookingDateParameter = new SqlParameter("FromBookingDate", FromBookingDate ?? (object)System.DBNull.Value) { 
        Direction = ParameterDirection.Input,
        SqlDbType = SqlDbType.DateTime
      };

      var ToBookingDateParameter = new SqlParameter("ToBookingDate", ToBookingDate ?? (object)System.DBNull.Value) { 
        Direction = ParameterDirection.Input,
        SqlDbType = SqlDbType.DateTime
      };

      var BranchParameter = new SqlParameter("Branch", Branch ?? (object)System.DBNull.Value) { 
        Direction = ParameterDirection.Input,
        SqlDbType = SqlDbType.Int
      };

      var CorporateListParameter = new SqlParameter("CorporateList", CorporateList ?? (object)System.DBNull.Value) { 
        Direction = ParameterDirection.Input,
        SqlDbType = SqlDbType.VarChar,
        Size = -1
      };

      var ServiceParameter = new SqlParameter("Service", Service ?? (object)System.DBNull.Value) { 
        Direction = ParameterDirection.Input,
        SqlDbType = SqlDbType.NVarChar,
        Size = 60
      };

      var FilterUserIDParameter = new SqlParameter("FilterUserID", FilterUserID ?? (object)System.DBNull.Value) { 
        Direction = ParameterDirection.Input,
        SqlDbType = SqlDbType.NVarChar,
        Size = -1
      };

      var UserIdParameter = new SqlParameter("UserId", UserId ?? (object)System.DBNull.Value) { 
        Direction = ParameterDirection.Input,
        SqlDbType = SqlDbType.Int
      };

      // Currency maps true to 1, false to 0 and null to SQL NULL. Only the Detail procedure and
      // the two Summary procedures take this flag.
      var CurrencyParameter = new SqlParameter("Currency", Currency ?? (object)System.DBNull.Value) { 
        Direction = ParameterDirection.Input,
        SqlDbType = SqlDbType.Bit
      };

      var returnValueParameter = new SqlParameter("returnValue", SqlDbType.Int) { Direction = ParameterDirection.Output };
      // Currency sits just before returnValue, matching its eighth place in the EXEC text. For
      // binding, though, only the names count.
      var parameters = new SqlParameter[]
      {
        FromBookingDateParameter,
        ToBookingDateParameter,
        BranchParameter,
        CorporateListParameter,
        ServiceParameter,
        FilterUserIDParameter,
        UserIdParameter,
        CurrencyParameter,
        returnValueParameter
      };
      // @Currency must remain the last positional argument here, because the procedure is called
      // without parameter names.
      var results = _context.SqlQuery<Models.RPT_TravelRequest_Corporate_DetailResult>("EXEC @returnValue = [dbo].[RPT_TravelRequest_Corporate_Detail] @FromBookingDate, @ToBookingDate, @Branch, @CorporateList, @Service, @FilterUserID, @UserId, @Currency", parameters, cancellationToken);
      // The query type ...DetailResult and the returned type ..._Detail_Result are separate
      // classes, so a column added to the procedure must be added to both before it shows up in
      // the returned list.
      List<MELTAFEN.Models.RPT_TravelRequest_Corporate_Detail_Result> recordSet = results.Adapt<List<MELTAFEN.Models.RPT_TravelRequest_Corporate_Detail_Result>>();
      // Uses the same status handling as the other methods: it is set only after SqlQuery
      // completes, and it is skipped when returnValue is null.
      returnValue?.SetValue(returnValueParameter.Value);
      return recordSet;
    }

    /// <summary>
    /// Runs the corporate summary procedure with the same eight filters as the Detail method,
    /// including Currency. Only the procedure name and the row types differ.
    /// </summary>
    public virtual List<MELTAFEN.Models.RPT_TravelRequest_Corporate_Summary_Result> RPT_TravelRequest_Corporate_Summary(System.DateTime? FromBookingDate, System.DateTime? ToBookingDate, int? Branch, string CorporateList, string Service, string FilterUserID, int? UserId, bool? Currency, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
    {
      var FromBookingDateParameter = new SqlParameter("FromBookingDate", FromBookingDate ?? (object)System.DBNull.Value) { 
        Direction = ParameterDirection.Input,
        SqlDbType = SqlDbType.DateTime
      };

      var ToBookingDateParameter = new SqlParameter("ToBookingDate", ToBookingDate ?? (object)System.DBNull.Value) { 
        Direction = ParameterDirection.Input,
        SqlDbType = SqlDbType.DateTime
      };

      var BranchParameter = new SqlParameter("Branch", Branch ?? (object)System.DBNull.Value) { 
        Direction = ParameterDirection.Input,
        SqlDbType = SqlDbType.Int
      };

      var CorporateListParameter = new SqlParameter("CorporateList", CorporateList ?? (object)System.DBNull.Value) { 
        Direction = ParameterDirection.Input,
        SqlDbType = SqlDbType.VarChar,
        Size = -1
      };

      var ServiceParameter = new SqlParameter("Service", Service ?? (object)System.DBNull.Value) { 
        Direction = ParameterDirection.Input,
        SqlDbType = SqlDbType.NVarChar,
        Size = 60
      };

      var FilterUserIDParameter = new SqlParameter("FilterUserID", FilterUserID ?? (object)System.DBNull.Value) { 
        Direction = ParameterDirection.Input,
        SqlDbType = SqlDbType.NVarChar,
        Size = -1
      };

      var UserIdParameter = new SqlParameter("UserId", UserId ?? (object)System.DBNull.Value) { 
        Direction = ParameterDirection.Input,
        SqlDbType = SqlDbType.Int
      };

      // Passing null for Currency sends NULL rather than false, so the procedure can tell an
      // omitted flag from an explicit false.
      var CurrencyParameter = new SqlParameter("Currency", Currency ?? (object)System.DBNull.Value) { 
        Direction = ParameterDirection.Input,
        SqlDbType = SqlDbType.Bit
      };

      var returnValueParameter = new SqlParameter("returnValue", SqlDbType.Int) { Direction = ParameterDirection.Output };
      var parameters = new SqlParameter[]
      {
        FromBookingDateParameter,
        ToBookingDateParameter,
        BranchParameter,
        CorporateListParameter,
        ServiceParameter,
        FilterUserIDParameter,
        UserIdParameter,
        CurrencyParameter,
        returnValueParameter
      };
      // The argument order matches the Detail call exactly. A change to the summary procedure's
      // parameter list has to be mirrored in this text by hand.
      var results = _context.SqlQuery<Models.RPT_TravelRequest_Corporate_SummaryResult>("EXEC @returnValue = [dbo].[RPT_TravelRequest_Corporate_Summary] @FromBookingDate, @ToBookingDate, @Branch, @CorporateList, @Service, @FilterUserID, @UserId, @Currency", parameters, cancellationToken);
      // If the procedure returns no rows, this mapping yields an empty list to return.
      List<MELTAFEN.Models.RPT_TravelRequest_Corporate_Summary_Result> recordSet = results.Adapt<List<MELTAFEN.Models.RPT_TravelRequest_Corporate_Summary_Result>>();
      returnValue?.SetValue(returnValueParameter.Value);
      return recordSet;
    }


    /// <summary>
    /// Runs the booking-reason breakdown procedure. Like the corporate breakdown, it takes no
    /// Currency flag and so sends seven positional arguments.
    /// </summary>
    public virtual List<MELTAFEN.Models.RPT_TravelRequest_CorporateBookingReason_BreakDown_Result> RPT_TravelRequest_CorporateBookingReason_BreakDown(System.DateTime? FromBookingDate, System.DateTime? ToBookingDate, int? Branch, string CorporateList, string Service, string FilterUserID, int? UserId, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
    {
      var FromBookingDateParameter = new SqlParameter("FromBookingDate", FromBookingDate ?? (object)System.DBNull.Value) { 
        Direction = ParameterDirection.Input,
        SqlDbType = SqlDbType.DateTime
      };

      var ToBookingDateParameter = new SqlParameter("ToBookingDate", ToBookingDate ?? (object)System.DBNull.Value) { 
        Direction = ParameterDirection.Input,
        SqlDbType = SqlDbType.DateTime
      };

      var BranchParameter = new SqlParameter("Branch", Branch ?? (object)System.DBNull.Value) { 
        Direction = ParameterDirection.Input,
        SqlDbType = SqlDbType.Int
      };

      // The corporate list is sent as varchar(max) here as well, so it is not truncated;
      // characters outside the database code page may not survive the non-Unicode conversion.
      var CorporateListParameter = new SqlParameter("CorporateList", CorporateList ?? (object)System.DBNull.Value) { 
        Direction = ParameterDirection.Input,
        SqlDbType = SqlDbType.VarChar,
        Size = -1
      };

      var ServiceParameter = new SqlParameter("Service", Service ?? (object)System.DBNull.Value) { 
        Direction = ParameterDirection.Input,
        SqlDbType = SqlDbType.NVarChar,
        Size = 60
      };

      var FilterUserIDParameter = new SqlParameter("FilterUserID", FilterUserID ?? (object)System.DBNull.Value) { 
        Direction = ParameterDirection.Input,
        SqlDbType = SqlDbType.NVarChar,
        Size = -1
      };

      var UserIdParameter = new SqlParameter("UserId", UserId ?? (object)System.DBNull.Value) { 
        Direction = ParameterDirection.Input,
        SqlDbType = SqlDbType.Int
      };

      var returnValueParameter = new SqlParameter("returnValue", SqlDbType.Int) { Direction = ParameterDirection.Output };
      var parameters = new SqlParameter[]
      {
        FromBookingDateParameter,
        ToBookingDateParameter,
        BranchParameter,
        CorporateListParameter,
        ServiceParameter,
        FilterUserIDParameter,
        UserIdParameter,
        returnValueParameter
      };
      // The command names the procedure with the [dbo] schema. The rows map through
      // ...CorporateBookingReason_BreakDownResult before Adapt converts them.
      var results = _context.SqlQuery<Models.RPT_TravelRequest_CorporateBookingReason_BreakDownResult>("EXEC @returnValue = [dbo].[RPT_TravelRequest_CorporateBookingReason_BreakDown] @FromBookingDate, @ToBookingDate, @Branch, @CorporateList, @Service, @FilterUserID, @UserId", parameters, cancellationToken);
      List<MELTAFEN.Models.RPT_TravelRequest_CorporateBookingReason_BreakDown_Result> recordSet = results.Adapt<List<MELTAFEN.Models.RPT_TravelRequest_CorporateBookingReason_BreakDown_Result>>();
      // The status arrives through the output parameter, separately from the rows, so a caller
      // that needs it must pass an OutputParameter.
      returnValue?.SetValue(returnValueParameter.Value);
      return recordSet;
    }

    /// <summary>
    /// Runs the booking-reason summary procedure with the Currency flag, sending the same eight
    /// arguments in the same order as the corporate Detail and Summary calls.
    /// </summary>
    public virtual List<MELTAFEN.Models.RPT_TravelRequest_CorporateBookingReason_Summary_Result> RPT_TravelRequest_CorporateBookingReason_Summary(System.DateTime? FromBookingDate, System.DateTime? ToBookingDate, int? Branch, string CorporateList, string Service, string FilterUserID, int? UserId, bool? Currency, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
    {
      var FromBookingDateParameter = new SqlParameter("FromBookingDate", FromBookingDate ?? (object)System.DBNull.Value) { 
        Direction = ParameterDirection.Input,
        SqlDbType = SqlDbType.DateTime
      };

      var ToBookingDateParameter = new SqlParameter("ToBookingDate", ToBookingDate ?? (object)System.DBNull.Value) { 
        Direction = ParameterDirection.Input,
        SqlDbType = SqlDbType.DateTime
      };

      var BranchParameter = new SqlParameter("Branch", Branch ?? (object)System.DBNull.Value) { 
        Direction = ParameterDirection.Input,
        SqlDbType = SqlDbType.Int
      };

      var CorporateListParameter = new SqlParameter("CorporateList", CorporateList ?? (object)System.DBNull.Value) { 
        Direction = ParameterDirection.Input,
        SqlDbType = SqlDbType.VarChar,
        Size = -1
      };

      var ServiceParameter = new SqlParameter("Service", Service ?? (object)System.DBNull.Value) { 
        Direction = ParameterDirection.Input,
        SqlDbType = SqlDbType.NVarChar,
        Size = 60
      };

      var FilterUserIDParameter = new SqlParameter("FilterUserID", FilterUserID ?? (object)System.DBNull.Value) { 
        Direction = ParameterDirection.Input,
        SqlDbType = SqlDbType.NVarChar,
        Size = -1
      };

      var UserIdParameter = new SqlParameter("UserId", UserId ?? (object)System.DBNull.Value) { 
        Direction = ParameterDirection.Input,
        SqlDbType = SqlDbType.Int
      };

      // The flag is typed as Bit, so the procedure receives 1, 0 or NULL and never a string or
      // integer form.
      var CurrencyParameter = new SqlParameter("Currency", Currency ?? (object)System.DBNull.Value) { 
        Direction = ParameterDirection.Input,
        SqlDbType = SqlDbType.Bit
      };

      var returnValueParameter = new SqlParameter("returnValue", SqlDbType.Int) { Direction = ParameterDirection.Output };
      var parameters = new SqlParameter[]
      {
        FromBookingDateParameter,
        ToBookingDateParameter,
        BranchParameter,
        CorporateListParameter,
        ServiceParameter,
        FilterUserIDParameter,
        UserIdParameter,
        CurrencyParameter,
        returnValueParameter
      };
      // The eight positional arguments follow the fixed order shared by every currency-aware call
      // in this class. Inserting a new argument in the middle would shift every later value into
      // the wrong procedure parameter.
      var results = _context.SqlQuery<Models.RPT_TravelRequest_CorporateBookingReason_SummaryResult>("EXEC @returnValue = [dbo].[RPT_TravelRequest_CorporateBookingReason_Summary] @FromBookingDate, @ToBookingDate, @Branch, @CorporateList, @Service, @FilterUserID, @UserId, @Currency", parameters, cancellationToken);
      // This mapping is the only transformation applied to the rows. Filtering and aggregation are
      // left entirely to the procedure.
      List<MELTAFEN.Models.RPT_TravelRequest_CorporateBookingReason_Summary_Result> recordSet = results.Adapt<List<MELTAFEN.Models.RPT_TravelRequest_CorporateBookingReason_Summary_Result>>();
      returnValue?.SetValue(returnValueParameter.Value);
      return recordSet;
    }


    /// <summary>
    /// Runs the department breakdown procedure. It takes the same seven filters as the other
    /// breakdown methods and no Currency flag.
    /// </summary>
    public virtual List<MELTAFEN.Models.RPT_TravelRequest_CorporateDepartment_BreakDown_Result> RPT_TravelRequest_CorporateDepartment_BreakDown(System.DateTime? FromBookingDate, System.DateTime? ToBookingDate, int? Branch, string CorporateList, string Service, string FilterUserID, int? UserId, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
    {
      var FromBookingDateParameter = new SqlParameter("FromBookingDate", FromBookingDate ?? (object)System.DBNull.Value) { 
        Direction = ParameterDirection.Input,
        SqlDbType = SqlDbType.DateTime
      };

      var ToBookingDateParameter = new SqlParameter("ToBookingDate", ToBookingDate ?? (object)System.DBNull.Value) { 
        Direction = ParameterDirection.Input,
        SqlDbType = SqlDbType.DateTime
      };

      var BranchParameter = new SqlParameter("Branch", Branch ?? (object)System.DBNull.Value) { 
        Direction = ParameterDirection.Input,
        SqlDbType = SqlDbType.Int
      };

      var CorporateListParameter = new SqlParameter("CorporateList", CorporateList ?? (object)System.DBNull.Value) { 
        Direction = ParameterDirection.Input,
        SqlDbType = SqlDbType.VarChar,
        Size = -1
      };

      var ServiceParameter = new SqlParameter("Service", Service ?? (object)System.DBNull.Value) { 
        Direction = ParameterDirection.Input,
        SqlDbType = SqlDbType.NVarChar,
        Size = 60
      };

      // The user filter string is sent as nvarchar(max) with no length limit, separately from the
      // UserId integer below; both go to the procedure unchanged.
      var FilterUserIDParameter = new SqlParameter("FilterUserID", FilterUserID ?? (object)System.DBNull.Value) { 
        Direction = ParameterDirection.Input,
        SqlDbType = SqlDbType.NVarChar,
        Size = -1
      };

      var UserIdParameter = new SqlParameter("UserId", UserId ?? (object)System.DBNull.Value) { 
        Direction = ParameterDirection.Input,
        SqlDbType = SqlDbType.Int
      };

      var returnValueParameter = new SqlParameter("returnValue", SqlDbType.Int) { Direction = ParameterDirection.Output };
      var parameters = new SqlParameter[]
      {
        FromBookingDateParameter,
        ToBookingDateParameter,
        BranchParameter,
        CorporateListParameter,
        ServiceParameter,
        FilterUserIDParameter,
        UserIdParameter,
        returnValueParameter
      };
      // The department procedure receives arguments in the same seven-position order as the other
      // breakdown calls, and the cancellation token is passed through unchanged.
      var results = _context.SqlQuery<Models.RPT_TravelRequest_CorporateDepartment_BreakDownResult>("EXEC @returnValue = [dbo].[RPT_TravelRequest_CorporateDepartment_BreakDown] @FromBookingDate, @ToBookingDate, @Branch, @CorporateList, @Service, @FilterUserID, @UserId", parameters, cancellationToken);
      List<MELTAFEN.Models.RPT_TravelRequest_CorporateDepartment_BreakDown_Result> recordSet = results.Adapt<List<MELTAFEN.Models.RPT_TravelRequest_CorporateDepartment_BreakDown_Result>>();
      // Setting the status after mapping has no effect on the rows. It only needs to happen after
      // the query call, which is where the output value becomes available.
      returnValue?.SetValue(returnValueParameter.Value);
      // Returns the mapped list itself. The caller owns it, and nothing in this class keeps a
      // reference to it.
      return recordSet;
    }
  }
}
