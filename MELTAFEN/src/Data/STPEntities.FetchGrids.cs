/*
 * Wraps SQL Server stored procedures as typed methods on the STPEntities context, one method per
 * procedure. Each method takes the same path: it creates an output SqlParameter for the
 * procedure's RETURN status, builds one input SqlParameter per argument with nulls turned into
 * database NULL, and runs an EXEC statement that names every parameter. Procedures that return
 * rows run through _context.SqlQuery, and Mapster copies the rows into the public *_Result list.
 * aspnet_WebEvent_LogEvent runs through ExecuteSqlRaw instead and returns that call's integer. The
 * status goes back to the caller only when an OutputParameter is passed.
 */
using Mapster;
using Microsoft.Data.SqlClient;
using Microsoft.EntityFrameworkCore;
using MELTAFEN.Models;
using System.Data;

namespace MELTAFEN.Data;

public partial class STPEntities : RENLERIXContext
{
    /// <summary>
    /// Runs aspnet_UsersInRoles_RemoveUsersFromRoles and returns its rows as a list.
    /// ApplicationName is declared non-nullable, but a null is still sent as NULL by the ?? below.
    /// The cancellation token reaches only the query call.
    /// </summary>
    public virtual List<aspnet_UsersInRoles_RemoveUsersFromRoles_Result> aspnet_UsersInRoles_RemoveUsersFromRoles(string ApplicationName, string? UserNames, string? RoleNames, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
    {
        // Receives the procedure's RETURN status through the "EXEC @returnValue = ..." form in the
        // command text, so its name must match that placeholder. It is kept in its own variable so
        // that its Value can be read once the procedure has run.
        SqlParameter parameterreturnValue = new SqlParameter
        {
            ParameterName = "returnValue",
            Direction = System.Data.ParameterDirection.Output,
            SqlDbType = System.Data.SqlDbType.Int,
        };

        // Every name must match an @placeholder in the EXEC text. A placeholder with no parameter
        // here makes SQL Server reject the statement because the variable is not declared.
        var sqlParameters = new[]
        {
            new SqlParameter
            {
                // A SqlParameter whose Value is null is not sent at all, so the procedure would
                // report a missing argument. Convert.DBNull sends an explicit SQL NULL instead.
                // Size caps the text sent at 512 characters here and at 8000 for the two name
                // lists.
                ParameterName = "ApplicationName",
                Size = 512,
                Value = ApplicationName ?? Convert.DBNull,
                SqlDbType = System.Data.SqlDbType.NVarChar,
            },
            new SqlParameter
            {
                ParameterName = "UserNames",
                Size = 8000,
                Value = UserNames ?? Convert.DBNull,
                SqlDbType = System.Data.SqlDbType.NVarChar,
            },
            new SqlParameter
            {
                ParameterName = "RoleNames",
                Size = 8000,
                Value = RoleNames ?? Convert.DBNull,
                SqlDbType = System.Data.SqlDbType.NVarChar,
            },
            parameterreturnValue,
        };
        // EXEC passes the placeholders to the procedure by position, so their order in this string
        // must follow the procedure's declared parameter order. The order of the array does not
        // matter here. The rows come back typed as the ...Result class, which differs from the
        // public return type.
        var _Result = _context.SqlQuery<aspnet_UsersInRoles_RemoveUsersFromRolesResult>("EXEC @returnValue = [dbo].[aspnet_UsersInRoles_RemoveUsersFromRoles] @ApplicationName, @UserNames, @RoleNames", sqlParameters, cancellationToken);

        // Adapt builds a new list and copies each row into the public _Result type by matching
        // member names. An empty result set gives an empty list.
        var _ReturnValue = _Result.Adapt<List<aspnet_UsersInRoles_RemoveUsersFromRoles_Result>>();
        // The status is read only after the rows have been consumed, because SQL Server sends
        // output and return values after the result rows. When no OutputParameter was passed, the
        // ?. skips the call and the status is dropped.
        returnValue?.SetValue(parameterreturnValue.Value);

        return _ReturnValue;

    }
    /// <summary>
    /// Runs aspnet_WebEvent_LogEvent with fifteen event fields through ExecuteSqlRaw, so no rows
    /// are read. The int this method returns is the ExecuteSqlRaw result, not the procedure's
    /// status, which comes back only through returnValue.
    /// </summary>
    public virtual int aspnet_WebEvent_LogEvent(string? EventId, DateTime? EventTimeUtc, DateTime? EventTime, string EventType, decimal? EventSequence, decimal? EventOccurrence, int? EventCode, int? EventDetailCode, string? Message, string? ApplicationPath, string? ApplicationVirtualPath, string? MachineName, string? RequestUrl, string? ExceptionType, string Details, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
    {

        // This is the same status parameter as in the other methods. It is placed in the array
        // after the fifteen event fields.
        SqlParameter parameterreturnValue = new SqlParameter
        {
            ParameterName = "returnValue",
            Direction = System.Data.ParameterDirection.Output,
            SqlDbType = System.Data.SqlDbType.Int,
        };

        // Nullable value arguments use a conditional that casts Value to object, because DateTime,
        // decimal or int and DBNull have no common type otherwise. For example, EventCode = 5
        // sends 5 and EventCode = null sends NULL. EventSequence and EventOccurrence set Precision
        // 19 but no Scale, so the scale stays at the SqlParameter default.
        var sqlParameters = new[]
        {
            new SqlParameter
            {
                // EventId is sent as fixed-length Char with Size 32, the only Char parameter here.
                // Details further down uses NText with no Size, so its length is not capped on
                // this side.
                ParameterName = "EventId",
                Size = 32,
                Value = EventId ?? Convert.DBNull,
                SqlDbType = System.Data.SqlDbType.Char,
            },
            new SqlParameter
            {
                ParameterName = "EventTimeUtc",
                Value = EventTimeUtc is not null ? (object)EventTimeUtc.Value : Convert.DBNull,
                SqlDbType = System.Data.SqlDbType.DateTime,
            },
            new SqlParameter
            {
                ParameterName = "EventTime",
                Value = EventTime is not null ? (object)EventTime.Value : Convert.DBNull,
                SqlDbType = System.Data.SqlDbType.DateTime,
            },
            new SqlParameter
            {
                ParameterName = "EventType",
                Size = 512,
                Value = EventType ?? Convert.DBNull,
                SqlDbType = System.Data.SqlDbType.NVarChar,
            },
            new SqlParameter
            {
                ParameterName = "EventSequence",
                Precision = 19,
                Value = EventSequence is not null ? (object)EventSequence.Value : Convert.DBNull,
                SqlDbType = System.Data.SqlDbType.Decimal,
            },
            new SqlParameter
            {
                ParameterName = "EventOccurrence",
                Precision = 19,
                Value = EventOccurrence is not null ? (object)EventOccurrence.Value : Convert.DBNull,
                SqlDbType = System.Data.SqlDbType.Decimal,
            },
            new SqlParameter
            {
                ParameterName = "EventCode",
                Value = EventCode is not null ? (object)EventCode.Value : Convert.DBNull,
                SqlDbType = System.Data.SqlDbType.Int,
            },
            new SqlParameter
            {
                ParameterName = "EventDetailCode",
                Value = EventDetailCode is not null ? (object)EventDetailCode.Value : Convert.DBNull,
                SqlDbType = System.Data.SqlDbType.Int,
            },
            new SqlParameter
            {
                ParameterName = "Message",
                Size = 2048,
                Value = Message ?? Convert.DBNull,
                SqlDbType = System.Data.SqlDbType.NVarChar,
            },
            new SqlParameter
            {
                ParameterName = "ApplicationPath",
                Size = 512,
                Value = ApplicationPath ?? Convert.DBNull,
                SqlDbType = System.Data.SqlDbType.NVarChar,
            },
            new SqlParameter
            {
                ParameterName = "ApplicationVirtualPath",
                Size = 512,
                Value = ApplicationVirtualPath ?? Convert.DBNull,
                SqlDbType = System.Data.SqlDbType.NVarChar,
            },
            new SqlParameter
            {
                ParameterName = "MachineName",
                Size = 512,
                Value = MachineName ?? Convert.DBNull,
                SqlDbType = System.Data.SqlDbType.NVarChar,
            },
            new SqlParameter
            {
                ParameterName = "RequestUrl",
                Size = 2048,
                Value = RequestUrl ?? Convert.DBNull,
                SqlDbType = System.Data.SqlDbType.NVarChar,
            },
            new SqlParameter
            {
                ParameterName = "ExceptionType",
                Size = 512,
                Value = ExceptionType ?? Convert.DBNull,
                SqlDbType = System.Data.SqlDbType.NVarChar,
            },
            new SqlParameter
            {
                ParameterName = "Details",
                Value = Details ?? Convert.DBNull,
                SqlDbType = System.Data.SqlDbType.NText,
            },
            parameterreturnValue,
        };
        // ExecuteSqlRaw returns the number of rows SQL Server reports as affected, which is -1
        // when the procedure runs with NOCOUNT on. Unlike the query methods, this call receives no
        // cancellation token.
        var _ReturnValue = _context.Database.ExecuteSqlRaw("EXEC @returnValue = [dbo].[aspnet_WebEvent_LogEvent] @EventId, @EventTimeUtc, @EventTime, @EventType, @EventSequence, @EventOccurrence, @EventCode, @EventDetailCode, @Message, @ApplicationPath, @ApplicationVirtualPath, @MachineName, @RequestUrl, @ExceptionType, @Details", sqlParameters);
        // The output parameter is filled only once the command completes, so the status is read
        // after execution. A caller who needs the procedure's own result must pass returnValue.
        returnValue?.SetValue(parameterreturnValue.Value);

        return _ReturnValue;
    }
    /// <summary>
    /// Runs IxdalinTakefullFetchPolicy for one BookingId and returns its rows mapped to
    /// IxdalinTakefullFetchPolicy_Result. A null BookingId is sent as NULL, and the procedure
    /// decides what that means.
    /// </summary>
    public virtual List<IxdalinTakefullFetchPolicy_Result> IxdalinTakefullFetchPolicy(int? BookingId, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
    {
        SqlParameter parameterreturnValue = new SqlParameter
        {
            ParameterName = "returnValue",
            Direction = System.Data.ParameterDirection.Output,
            SqlDbType = System.Data.SqlDbType.Int,
        };

        var sqlParameters = new[]
        {
            new SqlParameter
            {
                // BookingId = 42 sends the int 42, and null sends DBNull. The (object) cast lets
                // both outcomes share one conditional expression.
                ParameterName = "BookingId",
                Value = BookingId is not null ? (object)BookingId.Value : Convert.DBNull,
                SqlDbType = System.Data.SqlDbType.Int,
            },
            parameterreturnValue,
        };
        // The single placeholder plus the @returnValue assignment must stay in step with the two
        // entries in the array.
        var _Result = _context.SqlQuery<IxdalinTakefullFetchPolicyResult>("EXEC @returnValue = [dbo].[IxdalinTakefullFetchPolicy] @BookingId", sqlParameters, cancellationToken);

        var _ReturnValue = _Result.Adapt<List<IxdalinTakefullFetchPolicy_Result>>();
        // Read after Adapt has consumed the rows. Reading it earlier could give a missing value.
        returnValue?.SetValue(parameterreturnValue.Value);

        return _ReturnValue;
    }
    /// <summary>
    /// Runs CTI_To_CRM_LogEntry with five nullable strings and a nullable int, and returns the rows
    /// it selects. Every argument may be null and is then sent as SQL NULL.
    /// </summary>
    public virtual List<CTI_To_CRM_LogEntry_Result> CTI_To_CRM_LogEntry(string? CTI_Id, string? Caller_Id, string? Status, string? ExtNo, string? To_ExtNo, int? AttendBy, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
    {
        SqlParameter parameterreturnValue = new SqlParameter
        {
            ParameterName = "returnValue",
            Direction = System.Data.ParameterDirection.Output,
            SqlDbType = System.Data.SqlDbType.Int,
        };

        var sqlParameters = new[]
        {
            new SqlParameter
            {
                // Sizes differ by field: CTI_Id, ExtNo and To_ExtNo are capped at 20 characters,
                // and Caller_Id and Status at 40. Characters beyond Size are not sent.
                ParameterName = "CTI_Id",
                Size = 20,
                Value = CTI_Id ?? Convert.DBNull,
                SqlDbType = System.Data.SqlDbType.NVarChar,
            },
            new SqlParameter
            {
                ParameterName = "Caller_Id",
                Size = 40,
                Value = Caller_Id ?? Convert.DBNull,
                SqlDbType = System.Data.SqlDbType.NVarChar,
            },
            new SqlParameter
            {
                ParameterName = "Status",
                Size = 40,
                Value = Status ?? Convert.DBNull,
                SqlDbType = System.Data.SqlDbType.NVarChar,
            },
            new SqlParameter
            {
                ParameterName = "ExtNo",
                Size = 20,
                Value = ExtNo ?? Convert.DBNull,
                SqlDbType = System.Data.SqlDbType.NVarChar,
            },
            new SqlParameter
            {
                ParameterName = "To_ExtNo",
                Size = 20,
                Value = To_ExtNo ?? Convert.DBNull,
                SqlDbType = System.Data.SqlDbType.NVarChar,
            },
            new SqlParameter
            {
                ParameterName = "AttendBy",
                Value = AttendBy is not null ? (object)AttendBy.Value : Convert.DBNull,
                SqlDbType = System.Data.SqlDbType.Int,
            },
            parameterreturnValue,
        };
        // The six placeholders must follow the procedure's parameter order, because EXEC binds
        // them positionally. The status comes back through the @returnValue assignment, not
        // through this argument list.
        var _Result = _context.SqlQuery<CTI_To_CRM_LogEntryResult>("EXEC @returnValue = [dbo].[CTI_To_CRM_LogEntry] @CTI_Id, @Caller_Id, @Status, @ExtNo, @To_ExtNo, @AttendBy", sqlParameters, cancellationToken);

        var _ReturnValue = _Result.Adapt<List<CTI_To_CRM_LogEntry_Result>>();
        // The status is copied only when the caller supplied an OutputParameter.
        returnValue?.SetValue(parameterreturnValue.Value);

        return _ReturnValue;
    }
    /// <summary>
    /// Runs FetchHotelMasterGrid filtered by one nullable SubagencyID. The three hotel grid methods
    /// below follow exactly the same steps with their own procedure and row types.
    /// </summary>
    public virtual List<FetchHotelMasterGrid_Result> FetchHotelMasterGrid(int? SubagencyID, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
    {
        SqlParameter parameterreturnValue = new SqlParameter
        {
            ParameterName = "returnValue",
            Direction = System.Data.ParameterDirection.Output,
            SqlDbType = System.Data.SqlDbType.Int,
        };

        var sqlParameters = new[]
        {
            new SqlParameter
            {
                // A null SubagencyID is sent as SQL NULL rather than left out. The procedure
                // decides whether NULL means no filter.
                ParameterName = "SubagencyID",
                Value = SubagencyID is not null ? (object)SubagencyID.Value : Convert.DBNull,
                SqlDbType = System.Data.SqlDbType.Int,
            },
            parameterreturnValue,
        };
        var _Result = _context.SqlQuery<FetchHotelMasterGridResult>("EXEC @returnValue = [dbo].[FetchHotelMasterGrid] @SubagencyID", sqlParameters, cancellationToken);

        // Converts the query rows to FetchHotelMasterGrid_Result. Member names that exist on only
        // one side are not copied.
        var _ReturnValue = _Result.Adapt<List<FetchHotelMasterGrid_Result>>();
        returnValue?.SetValue(parameterreturnValue.Value);

        return _ReturnValue;
    }
    /// <summary>
    /// Same single-argument pattern as FetchHotelMasterGrid, here for the
    /// FetchHotelRoomContractGrid procedure.
    /// </summary>
    public virtual List<FetchHotelRoomContractGrid_Result> FetchHotelRoomContractGrid(int? SubagencyID, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
    {
        SqlParameter parameterreturnValue = new SqlParameter
        {
            ParameterName = "returnValue",
            Direction = System.Data.ParameterDirection.Output,
            SqlDbType = System.Data.SqlDbType.Int,
        };

        var sqlParameters = new[]
        {
            new SqlParameter
            {
                ParameterName = "SubagencyID",
                Value = SubagencyID is not null ? (object)SubagencyID.Value : Convert.DBNull,
                SqlDbType = System.Data.SqlDbType.Int,
            },
            parameterreturnValue,
        };
        // The procedure name, the row type and the mapped type must all change together when this
        // call is retargeted.
        var _Result = _context.SqlQuery<FetchHotelRoomContractGridResult>("EXEC @returnValue = [dbo].[FetchHotelRoomContractGrid] @SubagencyID", sqlParameters, cancellationToken);

        var _ReturnValue = _Result.Adapt<List<FetchHotelRoomContractGrid_Result>>();
        returnValue?.SetValue(parameterreturnValue.Value);

        return _ReturnValue;
    }
    /// <summary>
    /// Same single-argument pattern, here for the FetchHotelRoomGrid procedure and its row types.
    /// </summary>
    public virtual List<FetchHotelRoomGrid_Result> FetchHotelRoomGrid(int? SubagencyID, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
    {
        SqlParameter parameterreturnValue = new SqlParameter
        {
            ParameterName = "returnValue",
            Direction = System.Data.ParameterDirection.Output,
            SqlDbType = System.Data.SqlDbType.Int,
        };

        var sqlParameters = new[]
        {
            new SqlParameter
            {
                ParameterName = "SubagencyID",
                Value = SubagencyID is not null ? (object)SubagencyID.Value : Convert.DBNull,
                SqlDbType = System.Data.SqlDbType.Int,
            },
            parameterreturnValue,
        };
        var _Result = _context.SqlQuery<FetchHotelRoomGridResult>("EXEC @returnValue = [dbo].[FetchHotelRoomGrid] @SubagencyID", sqlParameters, cancellationToken);

        var _ReturnValue = _Result.Adapt<List<FetchHotelRoomGrid_Result>>();
        returnValue?.SetValue(parameterreturnValue.Value);

        return _ReturnValue;
    }
    /// <summary>
    /// Same single-argument pattern, here for the FetchHotelRoomPricingGrid procedure and its row
    /// types.
    /// </summary>
    public virtual List<FetchHotelRoomPricingGrid_Result> FetchHotelRoomPricingGrid(int? SubagencyID, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
    {
        SqlParameter parameterreturnValue = new SqlParameter
        {
            ParameterName = "returnValue",
            Direction = System.Data.ParameterDirection.Output,
            SqlDbType = System.Data.SqlDbType.Int,
        };

        var sqlParameters = new[]
        {
            new SqlParameter
            {
                ParameterName = "SubagencyID",
                Value = SubagencyID is not null ? (object)SubagencyID.Value : Convert.DBNull,
                SqlDbType = System.Data.SqlDbType.Int,
            },
            parameterreturnValue,
        };
        var _Result = _context.SqlQuery<FetchHotelRoomPricingGridResult>("EXEC @returnValue = [dbo].[FetchHotelRoomPricingGrid] @SubagencyID", sqlParameters, cancellationToken);

        var _ReturnValue = _Result.Adapt<List<FetchHotelRoomPricingGrid_Result>>();
        // The status is read last, once the pricing rows have been read and mapped.
        returnValue?.SetValue(parameterreturnValue.Value);

        return _ReturnValue;
    }
    /// <summary>
    /// Runs FetchSAPTravelRequestGrid with ten optional filters: a user id, three strings and three
    /// From/To date pairs for the booking, travel and travel request dates. Each filter left null
    /// reaches the procedure as NULL.
    /// </summary>
    public virtual List<FetchSAPTravelRequestGrid_Result> FetchSAPTravelRequestGrid(int? UserID, string? Saptripid, string? EmployeeNumber, string? Status, DateTime? FromBookingDate, DateTime? ToBookingDate, DateTime? TravelFromDate, DateTime? TravelToDate, DateTime? TravelRequestFromDate, DateTime? TravelRequestToDate, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
    {
        SqlParameter parameterreturnValue = new SqlParameter
        {
            ParameterName = "returnValue",
            Direction = System.Data.ParameterDirection.Output,
            SqlDbType = System.Data.SqlDbType.Int,
        };

        var sqlParameters = new[]
        {
            new SqlParameter
            {
                // The three string filters after UserID are sent as non-Unicode VarChar capped at
                // 50, unlike the NVarChar used by the other methods. The six date filters are sent
                // as DateTime.
                ParameterName = "UserID",
                Value = UserID is not null ? (object)UserID.Value : Convert.DBNull,
                SqlDbType = System.Data.SqlDbType.Int,
            },
            new SqlParameter
            {
                ParameterName = "Saptripid",
                Size = 50,
                Value = Saptripid ?? Convert.DBNull,
                SqlDbType = System.Data.SqlDbType.VarChar,
            },
            new SqlParameter
            {
                ParameterName = "EmployeeNumber",
                Size = 50,
                Value = EmployeeNumber ?? Convert.DBNull,
                SqlDbType = System.Data.SqlDbType.VarChar,
            },
            new SqlParameter
            {
                ParameterName = "Status",
                Size = 50,
                Value = Status ?? Convert.DBNull,
                SqlDbType = System.Data.SqlDbType.VarChar,
            },
            new SqlParameter
            {
                ParameterName = "FromBookingDate",
                Value = FromBookingDate is not null ? (object)FromBookingDate.Value : Convert.DBNull,
                SqlDbType = System.Data.SqlDbType.DateTime,
            },
            new SqlParameter
            {
                ParameterName = "ToBookingDate",
                Value = ToBookingDate is not null ? (object)ToBookingDate.Value : Convert.DBNull,
                SqlDbType = System.Data.SqlDbType.DateTime,
            },
            new SqlParameter
            {
                ParameterName = "TravelFromDate",
                Value = TravelFromDate is not null ? (object)TravelFromDate.Value : Convert.DBNull,
                SqlDbType = System.Data.SqlDbType.DateTime,
            },
            new SqlParameter
            {
                ParameterName = "TravelToDate",
                Value = TravelToDate is not null ? (object)TravelToDate.Value : Convert.DBNull,
                SqlDbType = System.Data.SqlDbType.DateTime,
            },
            new SqlParameter
            {
                ParameterName = "TravelRequestFromDate",
                Value = TravelRequestFromDate is not null ? (object)TravelRequestFromDate.Value : Convert.DBNull,
                SqlDbType = System.Data.SqlDbType.DateTime,
            },
            new SqlParameter
            {
                ParameterName = "TravelRequestToDate",
                Value = TravelRequestToDate is not null ? (object)TravelRequestToDate.Value : Convert.DBNull,
                SqlDbType = System.Data.SqlDbType.DateTime,
            },
            parameterreturnValue,
        };
        // The ten placeholders must keep the procedure's positional order: UserID, the three
        // strings, then each From/To pair in turn.
        var _Result = _context.SqlQuery<FetchSAPTravelRequestGridResult>("EXEC @returnValue = [dbo].[FetchSAPTravelRequestGrid] @UserID, @Saptripid, @EmployeeNumber, @Status, @FromBookingDate, @ToBookingDate, @TravelFromDate, @TravelToDate, @TravelRequestFromDate, @TravelRequestToDate", sqlParameters, cancellationToken);

        var _ReturnValue = _Result.Adapt<List<FetchSAPTravelRequestGrid_Result>>();
        // The status is copied only after the mapped list exists, because output values arrive
        // after the rows.
        returnValue?.SetValue(parameterreturnValue.Value);

        return _ReturnValue;
    }
}
