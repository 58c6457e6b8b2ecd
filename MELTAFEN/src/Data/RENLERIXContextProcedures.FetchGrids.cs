/*
 * Runs SQL Server stored procedures from async methods on a partial procedures class, each
 * building typed SqlParameters, executing one EXEC statement through _context and returning either
 * a row count or a list of mapped result rows. Every method follows the same sequence: create an
 * int output parameter for the procedure's return status, build the input parameters with null
 * turned into DBNull, execute, then copy the status into the caller's optional OutputParameter.
 * aspnet_WebEvent_LogEventAsync runs as a non-query through ExecuteSqlRawAsync, while all the
 * others read result sets through SqlQueryAsync. Parameter objects are created inside each call,
 * so the only thing calls share is _context.
 */
using System;
using System.Collections.Generic;
using System.Data;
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
        /// Sends one event record to aspnet_WebEvent_LogEvent and returns what ExecuteSqlRawAsync
        /// reports, which EF Core defines as the affected-row count (-1 when the procedure turns
        /// row counts off with SET NOCOUNT ON). Any argument may be null and then reaches the
        /// procedure as SQL NULL; whether that is accepted is decided on the server, not here.
        /// </summary>
        public virtual async Task<int> aspnet_WebEvent_LogEventAsync(string EventId, DateTime? EventTimeUtc, DateTime? EventTime, string EventType, decimal? EventSequence, decimal? EventOccurrence, int? EventCode, int? EventDetailCode, string Message, string ApplicationPath, string ApplicationVirtualPath, string MachineName, string RequestUrl, string ExceptionType, string Details, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            // Declared Output rather than ReturnValue because the EXEC text assigns to it with
            // "EXEC @returnValue = ...", which T-SQL treats as an ordinary output variable. It is
            // held in its own local so it can still be read after execution. Every method below
            // repeats this pattern.
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            // The EXEC string passes arguments by position, so the order in that string, not the
            // order of this array, must match the procedure's parameter list; the array is bound
            // by name. Reordering entries here is harmless, but reordering the EXEC string changes
            // which value lands in which procedure parameter. The decimals get Precision 19 with
            // no Scale set, so their scale stays 0, and Details is NText with no Size, so its
            // length follows the string passed in.
            var sqlParameters = new []
            {
                new SqlParameter
                {
                    // Char is fixed-length, so SQL Server pads a shorter id with spaces up to 32
                    // characters, and Size caps what SqlClient sends, cutting off a longer string
                    // instead of raising an error. Convert.DBNull is the same object as
                    // DBNull.Value, so a null string goes out as SQL NULL.
                    ParameterName = "EventId",
                    Size = 32,
                    Value = EventId ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.Char,
                },
                new SqlParameter
                {
                    ParameterName = "EventTimeUtc",
                    Value = (object)EventTimeUtc ?? DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.DateTime,
                },
                new SqlParameter
                {
                    ParameterName = "EventTime",
                    Value = (object)EventTime ?? DBNull.Value,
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
                    Value = (object)EventSequence ?? DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.Decimal,
                },
                new SqlParameter
                {
                    ParameterName = "EventOccurrence",
                    Precision = 19,
                    Value = (object)EventOccurrence ?? DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.Decimal,
                },
                new SqlParameter
                {
                    ParameterName = "EventCode",
                    Value = (object)EventCode ?? DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.Int,
                },
                new SqlParameter
                {
                    ParameterName = "EventDetailCode",
                    Value = (object)EventDetailCode ?? DBNull.Value,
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
            // Runs as a non-query: any rows the procedure selects are discarded and only the count
            // comes back. The cancellation token is passed through, so a cancelled call throws
            // from this await and the status copy below never runs.
            var _ = await _context.Database.ExecuteSqlRawAsync("EXEC @returnValue = [dbo].[aspnet_WebEvent_LogEvent] @EventId, @EventTimeUtc, @EventTime, @EventType, @EventSequence, @EventOccurrence, @EventCode, @EventDetailCode, @Message, @ApplicationPath, @ApplicationVirtualPath, @MachineName, @RequestUrl, @ExceptionType, @Details", sqlParameters, cancellationToken);

            // The output value is only filled once the command has finished, so this read has to
            // stay after the await. When the caller passes no OutputParameter the status is simply
            // dropped.
            returnValue?.SetValue(parameterreturnValue.Value);

            // This is the reported row count, not the procedure's return status; a caller that
            // needs the status has to pass returnValue.
            return _;
        }

        /// <summary>
        /// Runs IxdalinTakefullFetchPolicy for one BookingId and returns its rows. A null BookingId
        /// is still bound, as SQL NULL, so the procedure runs either way.
        /// </summary>
        public virtual async Task<List<IxdalinTakefullFetchPolicyResult>> IxdalinTakefullFetchPolicyAsync(int? BookingId, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            // Built fresh for each call because SqlClient lets a SqlParameter belong to only one
            // parameter collection at a time, so a shared static instance would fail on its second
            // use.
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            // The (object) cast on the nullable values is needed because int? and DBNull have no
            // common type for ??. Boxing a null int? yields a null reference, which then falls
            // through to DBNull.Value.
            var sqlParameters = new []
            {
                new SqlParameter
                {
                    ParameterName = "BookingId",
                    Value = (object)BookingId ?? DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.Int,
                },
                parameterreturnValue,
            };
            // SqlQueryAsync materialises the procedure's result set into
            // IxdalinTakefullFetchPolicyResult rows, so the columns the procedure returns must
            // match that model's properties. A booking with no policy gives an empty list, not
            // null.
            var _ = await _context.SqlQueryAsync<MELTAFEN.Models.IxdalinTakefullFetchPolicyResult>("EXEC @returnValue = [dbo].[IxdalinTakefullFetchPolicy] @BookingId", sqlParameters, cancellationToken);

            // SqlClient fills output parameters only after the result rows have been read and the
            // reader closed, so this has to follow the completed SqlQueryAsync call; placed
            // earlier it would see no value.
            returnValue?.SetValue(parameterreturnValue.Value);

            // The list is returned exactly as SqlQueryAsync produced it, with no filtering or
            // sorting here.
            return _;
        }

        /// <summary>
        /// Calls CTI_To_CRM_LogEntry with six call-related values and returns its result rows as
        /// CTI_To_CRM_LogEntryResult. Unlike aspnet_WebEvent_LogEventAsync, it expects and reads a
        /// result set instead of a row count.
        /// </summary>
        public virtual async Task<List<CTI_To_CRM_LogEntryResult>> CTI_To_CRM_LogEntryAsync(string CTI_Id, string Caller_Id, string Status, string ExtNo, string To_ExtNo, int? AttendBy, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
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
                    // NVarChar keeps Unicode text. Size caps the characters sent: 20 for CTI_Id,
                    // ExtNo and To_ExtNo, 40 for Caller_Id and Status. A longer string is cut off
                    // rather than rejected, so if the procedure's parameter is widened, these
                    // sizes have to be raised to match.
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
                    Value = (object)AttendBy ?? DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.Int,
                },
                parameterreturnValue,
            };
            // Six positional arguments with AttendBy last; a null AttendBy travels as SQL NULL
            // just like the null strings.
            var _ = await _context.SqlQueryAsync<MELTAFEN.Models.CTI_To_CRM_LogEntryResult>("EXEC @returnValue = [dbo].[CTI_To_CRM_LogEntry] @CTI_Id, @Caller_Id, @Status, @ExtNo, @To_ExtNo, @AttendBy", sqlParameters, cancellationToken);

            // Same post-execution status copy as in the other methods; it is skipped if the await
            // throws.
            returnValue?.SetValue(parameterreturnValue.Value);

            return _;
        }

        /// <summary>
        /// Returns the hotel master grid rows for one SubagencyID. This method and the next three
        /// differ only in procedure name and result type, so a change to the shared pattern has to
        /// be made in all four.
        /// </summary>
        public virtual async Task<List<FetchHotelMasterGridResult>> FetchHotelMasterGridAsync(int? SubagencyID, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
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
                    ParameterName = "SubagencyID",
                    Value = (object)SubagencyID ?? DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.Int,
                },
                parameterreturnValue,
            };
            // A null SubagencyID still executes the procedure; which rows come back for NULL is
            // decided inside FetchHotelMasterGrid.
            var _ = await _context.SqlQueryAsync<MELTAFEN.Models.FetchHotelMasterGridResult>("EXEC @returnValue = [dbo].[FetchHotelMasterGrid] @SubagencyID", sqlParameters, cancellationToken);

            // The status is copied only after the rows have been read, for the reason given at
            // IxdalinTakefullFetchPolicyAsync.
            returnValue?.SetValue(parameterreturnValue.Value);

            return _;
        }

        /// <summary>
        /// Returns the room-contract grid for one SubagencyID, with the same single-parameter shape
        /// as FetchHotelMasterGridAsync.
        /// </summary>
        public virtual async Task<List<FetchHotelRoomContractGridResult>> FetchHotelRoomContractGridAsync(int? SubagencyID, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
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
                    ParameterName = "SubagencyID",
                    Value = (object)SubagencyID ?? DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.Int,
                },
                parameterreturnValue,
            };
            // @SubagencyID is passed by position, so it must remain the first parameter of
            // FetchHotelRoomContractGrid.
            var _ = await _context.SqlQueryAsync<MELTAFEN.Models.FetchHotelRoomContractGridResult>("EXEC @returnValue = [dbo].[FetchHotelRoomContractGrid] @SubagencyID", sqlParameters, cancellationToken);

            returnValue?.SetValue(parameterreturnValue.Value);

            // Returns the mapped rows; the status reaches the caller only through returnValue.
            return _;
        }

        /// <summary>
        /// Returns the room grid for one SubagencyID, built the same way as the other subagency
        /// grids.
        /// </summary>
        public virtual async Task<List<FetchHotelRoomGridResult>> FetchHotelRoomGridAsync(int? SubagencyID, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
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
                    ParameterName = "SubagencyID",
                    Value = (object)SubagencyID ?? DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.Int,
                },
                parameterreturnValue,
            };
            // Rows are mapped to FetchHotelRoomGridResult, so the columns returned here must line
            // up with that model's properties.
            var _ = await _context.SqlQueryAsync<MELTAFEN.Models.FetchHotelRoomGridResult>("EXEC @returnValue = [dbo].[FetchHotelRoomGrid] @SubagencyID", sqlParameters, cancellationToken);

            returnValue?.SetValue(parameterreturnValue.Value);

            return _;
        }

        /// <summary>
        /// Returns the room-pricing grid for one SubagencyID, the last of the four single-parameter
        /// subagency grids.
        /// </summary>
        public virtual async Task<List<FetchHotelRoomPricingGridResult>> FetchHotelRoomPricingGridAsync(int? SubagencyID, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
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
                    ParameterName = "SubagencyID",
                    Value = (object)SubagencyID ?? DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.Int,
                },
                parameterreturnValue,
            };
            // Mapped to FetchHotelRoomPricingGridResult; a null SubagencyID is sent as SQL NULL.
            var _ = await _context.SqlQueryAsync<MELTAFEN.Models.FetchHotelRoomPricingGridResult>("EXEC @returnValue = [dbo].[FetchHotelRoomPricingGrid] @SubagencyID", sqlParameters, cancellationToken);

            returnValue?.SetValue(parameterreturnValue.Value);

            return _;
        }

        /// <summary>
        /// Travel-request grid search with ten filters: a user id, three string keys (Saptripid,
        /// EmployeeNumber, Status) and three date pairs for booking, travel and request dates. Any
        /// filter may be null, and how a NULL is treated, whether ignored or matched, is up to the
        /// procedure.
        /// </summary>
        public virtual async Task<List<FetchSAPTravelRequestGridResult>> FetchSAPTravelRequestGridAsync(int? UserID, string Saptripid, string EmployeeNumber, string Status, DateTime? FromBookingDate, DateTime? ToBookingDate, DateTime? TravelFromDate, DateTime? TravelToDate, DateTime? TravelRequestFromDate, DateTime? TravelRequestToDate, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            // The dates use SqlDbType.DateTime, whose range begins far later than
            // DateTime.MinValue; passing a value below that range makes SqlClient throw an
            // overflow error before the procedure runs, whereas null is sent as SQL NULL.
            var sqlParameters = new []
            {
                new SqlParameter
                {
                    // The string filters below use VarChar with Size 50, so they are sent as
                    // non-Unicode text; characters the database code page cannot hold may be
                    // changed in conversion, and anything past 50 characters is cut off.
                    ParameterName = "UserID",
                    Value = (object)UserID ?? DBNull.Value,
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
                    Value = (object)FromBookingDate ?? DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.DateTime,
                },
                new SqlParameter
                {
                    ParameterName = "ToBookingDate",
                    Value = (object)ToBookingDate ?? DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.DateTime,
                },
                new SqlParameter
                {
                    ParameterName = "TravelFromDate",
                    Value = (object)TravelFromDate ?? DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.DateTime,
                },
                new SqlParameter
                {
                    ParameterName = "TravelToDate",
                    Value = (object)TravelToDate ?? DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.DateTime,
                },
                new SqlParameter
                {
                    ParameterName = "TravelRequestFromDate",
                    Value = (object)TravelRequestFromDate ?? DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.DateTime,
                },
                new SqlParameter
                {
                    ParameterName = "TravelRequestToDate",
                    Value = (object)TravelRequestToDate ?? DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.DateTime,
                },
                parameterreturnValue,
            };
            // Ten positional arguments whose order must match the procedure's declaration. For
            // example, swapping @FromBookingDate and @TravelFromDate in this string would raise no
            // error, since both are DateTime, but would silently filter on the wrong dates.
            var _ = await _context.SqlQueryAsync<MELTAFEN.Models.FetchSAPTravelRequestGridResult>("EXEC @returnValue = [dbo].[FetchSAPTravelRequestGrid] @UserID, @Saptripid, @EmployeeNumber, @Status, @FromBookingDate, @ToBookingDate, @TravelFromDate, @TravelToDate, @TravelRequestFromDate, @TravelRequestToDate", sqlParameters, cancellationToken);

            // The output status is read once the rows are in hand.
            returnValue?.SetValue(parameterreturnValue.Value);

            // Returns the mapped FetchSAPTravelRequestGridResult rows.
            return _;
        }

        /// <summary>
        /// Returns the rows of GetApplytoList for a UserId and an ApplytoType. ApplytoType is
        /// VarChar with Size 10, so a 12-character value reaches the procedure as its first 10
        /// characters.
        /// </summary>
        public virtual async Task<List<GetApplytoListResult>> GetApplytoListAsync(int? UserId, string ApplytoType, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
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
                    ParameterName = "UserId",
                    Value = (object)UserId ?? DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.Int,
                },
                new SqlParameter
                {
                    ParameterName = "ApplytoType",
                    Size = 10,
                    Value = ApplytoType ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.VarChar,
                },
                parameterreturnValue,
            };
            // The UserId and ApplytoType arguments are positional, so the procedure must declare
            // them in this order.
            var _ = await _context.SqlQueryAsync<MELTAFEN.Models.GetApplytoListResult>("EXEC @returnValue = [dbo].[GetApplytoList] @UserId, @ApplytoType", sqlParameters, cancellationToken);

            // Same post-execution status copy as in every other method here.
            returnValue?.SetValue(parameterreturnValue.Value);

            return _;
        }

        /// <summary>
        /// Returns the rows of GetCoporateList for one UserId; a null UserId is still bound, as SQL
        /// NULL.
        /// </summary>
        public virtual async Task<List<GetCoporateListResult>> GetCoporateListAsync(int? UserId, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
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
                    ParameterName = "UserId",
                    Value = (object)UserId ?? DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.Int,
                },
                parameterreturnValue,
            };
            // Rows are mapped to GetCoporateListResult, the type name used as it stands.
            var _ = await _context.SqlQueryAsync<MELTAFEN.Models.GetCoporateListResult>("EXEC @returnValue = [dbo].[GetCoporateList] @UserId", sqlParameters, cancellationToken);

            // Copies the return status for callers that passed an OutputParameter, after the rows
            // have been read.
            returnValue?.SetValue(parameterreturnValue.Value);

            // Returns the list produced by SqlQueryAsync, unchanged.
            return _;
        }
    }
}
