/*
 * Each method runs one SQL Server stored procedure through the shared _context and passes back its
 * rows or its affected-row count. Every method follows the same path. It builds an Output
 * parameter that captures the procedure's RETURN status, wraps each argument in a typed
 * SqlParameter with nulls turned into DBNull.Value, and executes an EXEC statement. Procedures
 * that return rows go through _context.SqlQueryAsync into a typed list, and the rest go through
 * Database.ExecuteSqlRawAsync. After the await, any output values are copied into the caller's
 * OutputParameter holders. The methods share only _context and do not call one another.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Data.SqlClient;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using MELTAFEN.Models;

#nullable disable

namespace MELTAFEN.Data
{
    public partial class RENLERIXContextProcedures : IRENLERIXContextProcedures
    {
        /// <summary>
        /// Runs RptQuatationSummarybyCustomer with a user id, a booking date range and five string
        /// filters, and returns its rows as RptQuatationSummarybyCustomerResult. Any argument may
        /// be null and is then sent as SQL NULL. The caller may pass an OutputParameter to receive
        /// the procedure's RETURN status, or omit it.
        /// </summary>
        public virtual async Task<List<RptQuatationSummarybyCustomerResult>> RptQuatationSummarybyCustomerAsync(int? Userid, DateTime? FromBookingDate, DateTime? ToBookingDate, string SubAgencyList, string CorporateList, string CorporateTravellerList, string Status, string UserList, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            // This parameter never carries input. The "EXEC @returnValue = ..." form in the
            // command text makes the server write the procedure's integer RETURN code into it,
            // which is copied to the caller after execution.
            SqlParameter parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            // Values bind to the command text by parameter name, so their order in this array does
            // not matter. The EXEC text passes them to the procedure by position, so that text
            // must list them in the procedure's own declared order. The five string filters use
            // Size -1, which SqlClient sends as varchar(max), so list strings of any length go
            // through whole.
            var sqlParameters = new[]
            {
                new SqlParameter
                {
                    // A nullable without a value is mapped to DBNull.Value rather than left as C#
                    // null. A null Value leaves the parameter unset, while DBNull.Value sends an
                    // explicit SQL NULL. For example, Userid = null sends NULL, and Userid = 7
                    // boxes to the int 7.
                    ParameterName = "Userid",
                    Value =
                    Userid.HasValue ? (object)Userid : DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.Int,
                },
                new SqlParameter
                {
                    ParameterName = "FromBookingDate",
                    Value =
                    FromBookingDate.HasValue ? (object)FromBookingDate : DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.DateTime,
                },
                new SqlParameter
                {
                    ParameterName = "ToBookingDate",
                    Value =
                    ToBookingDate.HasValue ? (object)ToBookingDate : DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.DateTime,
                },
                new SqlParameter
                {
                    ParameterName = "SubAgencyList",
                    Size = -1,
                    Value =
                    SubAgencyList != null ? (object)SubAgencyList : DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.VarChar,
                },
                new SqlParameter
                {
                    ParameterName = "CorporateList",
                    Size = -1,
                    Value =
                    CorporateList != null ? (object)CorporateList : DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.VarChar,
                },
                new SqlParameter
                {
                    ParameterName = "CorporateTravellerList",
                    Size = -1,
                    Value =
                    CorporateTravellerList != null ? (object)CorporateTravellerList : DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.VarChar,
                },
                new SqlParameter
                {
                    ParameterName = "Status",
                    Size = -1,
                    Value =
                    Status != null ? (object)Status : DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.VarChar,
                },
                new SqlParameter
                {
                    ParameterName = "UserList",
                    Size = -1,
                    Value =
                    UserList != null ? (object)UserList : DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.VarChar,
                },
                parameterreturnValue,
            };
            // The command text holds only parameter placeholders, so filter strings are never
            // spliced into the SQL. The rows come back as a list of the result type and are held
            // in the variable named _.
            var _ = await _context.SqlQueryAsync<RptQuatationSummarybyCustomerResult>("EXEC @returnValue = [dbo].[RptQuatationSummarybyCustomer] @Userid, @FromBookingDate, @ToBookingDate, @SubAgencyList, @CorporateList, @CorporateTravellerList, @Status, @UserList", sqlParameters, cancellationToken);

            // The null-conditional lets callers skip the RETURN status. It is read only after the
            // awaited call completes, because the output value is set once the command has run.
            returnValue?.SetValue(parameterreturnValue.Value);

            // Only the row list goes back to the caller; the status travels through returnValue.
            return _;
        }

        /// <summary>
        /// Takes the same eight inputs and builds the same parameter set as
        /// RptQuatationSummarybyCustomerAsync. Only the procedure name and the row type
        /// RptQuatationSummarybyUserResult differ, so the argument and null rules of that method
        /// apply here unchanged.
        /// </summary>
        public virtual async Task<List<RptQuatationSummarybyUserResult>> RptQuatationSummarybyUserAsync(int? Userid, DateTime? FromBookingDate, DateTime? ToBookingDate, string SubAgencyList, string CorporateList, string CorporateTravellerList, string Status, string UserList, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            // Receives the RETURN code of RptQuatationSummarybyUser through the "EXEC @returnValue
            // =" form.
            SqlParameter parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            // The order of the values in the command text must follow the procedure's parameter
            // list, as in the customer variant.
            var sqlParameters = new[]
            {
                new SqlParameter
                {
                    ParameterName = "Userid",
                    Value =
                    Userid.HasValue ? (object)Userid : DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.Int,
                },
                new SqlParameter
                {
                    ParameterName = "FromBookingDate",
                    Value =
                    FromBookingDate.HasValue ? (object)FromBookingDate : DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.DateTime,
                },
                new SqlParameter
                {
                    ParameterName = "ToBookingDate",
                    Value =
                    ToBookingDate.HasValue ? (object)ToBookingDate : DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.DateTime,
                },
                new SqlParameter
                {
                    ParameterName = "SubAgencyList",
                    Size = -1,
                    Value =
                    SubAgencyList != null ? (object)SubAgencyList : DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.VarChar,
                },
                new SqlParameter
                {
                    ParameterName = "CorporateList",
                    Size = -1,
                    Value =
                    CorporateList != null ? (object)CorporateList : DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.VarChar,
                },
                new SqlParameter
                {
                    ParameterName = "CorporateTravellerList",
                    Size = -1,
                    Value =
                    CorporateTravellerList != null ? (object)CorporateTravellerList : DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.VarChar,
                },
                new SqlParameter
                {
                    ParameterName = "Status",
                    Size = -1,
                    Value =
                    Status != null ? (object)Status : DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.VarChar,
                },
                new SqlParameter
                {
                    ParameterName = "UserList",
                    Size = -1,
                    Value =
                    UserList != null ? (object)UserList : DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.VarChar,
                },
                parameterreturnValue,
            };
            // Same call shape as the customer report; only the procedure and the mapped row type
            // change.
            var _ = await _context.SqlQueryAsync<RptQuatationSummarybyUserResult>("EXEC @returnValue = [dbo].[RptQuatationSummarybyUser] @Userid, @FromBookingDate, @ToBookingDate, @SubAgencyList, @CorporateList, @CorporateTravellerList, @Status, @UserList", sqlParameters, cancellationToken);

            // Copies the status only when a holder was supplied.
            returnValue?.SetValue(parameterreturnValue.Value);

            return _;
        }

        /// <summary>
        /// Runs sp_AlterColumn_Auz with two strings and no result rows. It therefore uses
        /// ExecuteSqlRawAsync, and its Task result is the server's rows-affected count rather than
        /// any data.
        /// </summary>
        public virtual async Task<int> sp_AlterColumn_AuzAsync(string DB1, string Value, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            // Captures the procedure's RETURN code separately from the rows-affected count this
            // method returns.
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
                    // Size 200 caps what is sent for these varchar values. SqlClient truncates a
                    // longer input string to the declared size, so a 250-character DB1 reaches the
                    // procedure as its first 200 characters.
                    ParameterName = "DB1",
                    Size = 200,
                    Value =
                    DB1 != null ? (object)DB1 : DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.VarChar,
                },
                new SqlParameter
                {
                    ParameterName = "Value",
                    Size = 200,
                    Value =
                    Value != null ? (object)Value : DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.VarChar,
                },
                parameterreturnValue,
            };
            // ExecuteSqlRawAsync reports the number of rows affected. That number is not the
            // RETURN code, which lands in parameterreturnValue.
            var _ = await _context.Database.ExecuteSqlRawAsync("EXEC @returnValue = [dbo].[sp_AlterColumn_Auz] @DB1, @Value", sqlParameters, cancellationToken);

            // Read after the await, so the output value is populated.
            returnValue?.SetValue(parameterreturnValue.Value);

            // The result is the affected-row count; callers that need the procedure's status must
            // pass returnValue.
            return _;
        }

        /// <summary>
        /// Runs sp_ApproveTR for one booking and returns its rows as sp_ApproveTRResult. isApprove
        /// is an int here and is sent as SQL int, so any integer reaches the procedure, not just 0
        /// or 1. sp_ApproveTREmailAsync takes a bool instead.
        /// </summary>
        public virtual async Task<List<sp_ApproveTRResult>> sp_ApproveTRAsync(long? Bookingid, int? isApprove, string Remark, int? UserId, int? AutoUserId, int? HelpDeskId, int? isServiceStatus, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            // Receives the RETURN status of sp_ApproveTR.
            SqlParameter parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            // The seven inputs go in the order the EXEC text names them. Remark uses Size -1, so a
            // remark of any length is sent as varchar(max).
            var sqlParameters = new[]
            {
                new SqlParameter
                {
                    // The booking id is a long sent as BigInt here, while
                    // sp_AssignRobotToVisaAsync takes its BookingID as a 32-bit int.
                    ParameterName = "Bookingid",
                    Value =
                    Bookingid.HasValue ? (object)Bookingid : DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.BigInt,
                },
                new SqlParameter
                {
                    ParameterName = "isApprove",
                    Value =
                    isApprove.HasValue ? (object)isApprove : DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.Int,
                },
                new SqlParameter
                {
                    ParameterName = "Remark",
                    Size = -1,
                    Value =
                    Remark != null ? (object)Remark : DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.VarChar,
                },
                new SqlParameter
                {
                    ParameterName = "UserId",
                    Value =
                    UserId.HasValue ? (object)UserId : DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.Int,
                },
                new SqlParameter
                {
                    ParameterName = "AutoUserId",
                    Value =
                    AutoUserId.HasValue ? (object)AutoUserId : DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.Int,
                },
                new SqlParameter
                {
                    ParameterName = "HelpDeskId",
                    Value =
                    HelpDeskId.HasValue ? (object)HelpDeskId : DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.Int,
                },
                new SqlParameter
                {
                    ParameterName = "isServiceStatus",
                    Value =
                    isServiceStatus.HasValue ? (object)isServiceStatus : DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.Int,
                },
                parameterreturnValue,
            };
            // The rows come back mapped to sp_ApproveTRResult.
            var _ = await _context.SqlQueryAsync<sp_ApproveTRResult>("EXEC @returnValue = [dbo].[sp_ApproveTR] @Bookingid, @isApprove, @Remark, @UserId, @AutoUserId, @HelpDeskId, @isServiceStatus", sqlParameters, cancellationToken);

            // Set only when the caller asked for the status.
            returnValue?.SetValue(parameterreturnValue.Value);

            // Returns the mapped rows.
            return _;
        }

        /// <summary>
        /// Runs sp_ApproveTREmail and returns sp_ApproveTREmailResult rows. It takes the same
        /// booking, remark and user inputs as sp_ApproveTRAsync without isServiceStatus. Here
        /// isApprove is a bool sent as Bit: true sends 1, false sends 0, and null sends NULL.
        /// </summary>
        public virtual async Task<List<sp_ApproveTREmailResult>> sp_ApproveTREmailAsync(long? Bookingid, bool? isApprove, string Remark, int? UserId, int? AutoUserId, int? HelpDeskId, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            // Receives the RETURN status of sp_ApproveTREmail.
            SqlParameter parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            // Six inputs plus the status holder; the EXEC text below lists them in the same order.
            var sqlParameters = new[]
            {
                new SqlParameter
                {
                    // Booking id is sent as BigInt, matching sp_ApproveTRAsync.
                    ParameterName = "Bookingid",
                    Value =
                    Bookingid.HasValue ? (object)Bookingid : DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.BigInt,
                },
                new SqlParameter
                {
                    ParameterName = "isApprove",
                    Value =
                    isApprove.HasValue ? (object)isApprove : DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.Bit,
                },
                new SqlParameter
                {
                    ParameterName = "Remark",
                    Size = -1,
                    Value =
                    Remark != null ? (object)Remark : DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.VarChar,
                },
                new SqlParameter
                {
                    ParameterName = "UserId",
                    Value =
                    UserId.HasValue ? (object)UserId : DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.Int,
                },
                new SqlParameter
                {
                    ParameterName = "AutoUserId",
                    Value =
                    AutoUserId.HasValue ? (object)AutoUserId : DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.Int,
                },
                new SqlParameter
                {
                    ParameterName = "HelpDeskId",
                    Value =
                    HelpDeskId.HasValue ? (object)HelpDeskId : DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.Int,
                },
                parameterreturnValue,
            };
            // Executes with positional arguments, so the parameter order in this text must match
            // the procedure's declaration.
            var _ = await _context.SqlQueryAsync<sp_ApproveTREmailResult>("EXEC @returnValue = [dbo].[sp_ApproveTREmail] @Bookingid, @isApprove, @Remark, @UserId, @AutoUserId, @HelpDeskId", sqlParameters, cancellationToken);

            // The status is optional for the caller.
            returnValue?.SetValue(parameterreturnValue.Value);

            // Returns the mapped rows.
            return _;
        }

        /// <summary>
        /// Runs sp_AssignRobotToVisa for one booking. It reads no rows, so the Task result is the
        /// affected-row count.
        /// </summary>
        public virtual async Task<int> sp_AssignRobotToVisaAsync(int? BookingID, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            // Receives the RETURN status of sp_AssignRobotToVisa.
            SqlParameter parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            // The only input is the booking id.
            var sqlParameters = new[]
            {
                new SqlParameter
                {
                    // Sent as a 32-bit Int, so the caller's id must fit in int.
                    ParameterName = "BookingID",
                    Value =
                    BookingID.HasValue ? (object)BookingID : DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.Int,
                },
                parameterreturnValue,
            };
            // ExecuteSqlRawAsync is used because no result set is mapped.
            var _ = await _context.Database.ExecuteSqlRawAsync("EXEC @returnValue = [dbo].[sp_AssignRobotToVisa] @BookingID", sqlParameters, cancellationToken);

            // Copied after execution so the output value is available.
            returnValue?.SetValue(parameterreturnValue.Value);

            // Returns the affected-row count.
            return _;
        }

        /// <summary>
        /// Runs sp_AuditLog for a date range, an optional Type and Action, and an optional user,
        /// and returns sp_AuditLogResult rows. Any null filter is sent as SQL NULL.
        /// </summary>
        public virtual async Task<List<sp_AuditLogResult>> sp_AuditLogAsync(DateTime? FromDate, DateTime? ToDate, string Type, string Action, int? UserId, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            // Receives the RETURN status of sp_AuditLog.
            SqlParameter parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            // Type and Action are declared varchar(20). Longer strings are truncated to 20
            // characters when sent, so a 25-character Action reaches the procedure as its first
            // 20.
            var sqlParameters = new[]
            {
                new SqlParameter
                {
                    // SqlDbType.DateTime maps to the server's datetime type, which has a narrower
                    // range and coarser precision than .NET DateTime. Values are rounded on the
                    // server, and values outside its range are rejected before the call.
                    ParameterName = "FromDate",
                    Value =
                    FromDate.HasValue ? (object)FromDate : DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.DateTime,
                },
                new SqlParameter
                {
                    ParameterName = "ToDate",
                    Value =
                    ToDate.HasValue ? (object)ToDate : DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.DateTime,
                },
                new SqlParameter
                {
                    ParameterName = "Type",
                    Size = 20,
                    Value =
                    Type != null ? (object)Type : DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.VarChar,
                },
                new SqlParameter
                {
                    ParameterName = "Action",
                    Size = 20,
                    Value =
                    Action != null ? (object)Action : DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.VarChar,
                },
                new SqlParameter
                {
                    ParameterName = "UserId",
                    Value =
                    UserId.HasValue ? (object)UserId : DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.Int,
                },
                parameterreturnValue,
            };
            // Rows are mapped to sp_AuditLogResult.
            var _ = await _context.SqlQueryAsync<sp_AuditLogResult>("EXEC @returnValue = [dbo].[sp_AuditLog] @FromDate, @ToDate, @Type, @Action, @UserId", sqlParameters, cancellationToken);

            // Optional status copy after the await.
            returnValue?.SetValue(parameterreturnValue.Value);

            // Returns the audit rows.
            return _;
        }

        /// <summary>
        /// Runs sp_AutoSyncTopDestination, which takes no data arguments. It exchanges a text
        /// Message with the caller in both directions, and its Task result is the affected-row
        /// count.
        /// </summary>
        public virtual async Task<int> sp_AutoSyncTopDestinationAsync(OutputParameter<string> Message, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            // InputOutput sends the holder's current text in and receives the procedure's text
            // back. A null holder or null text sends NULL. A string output needs an explicit Size,
            // and -1 means nvarchar(max), so the returned message is not truncated.
            SqlParameter parameterMessage = new SqlParameter
            {
                ParameterName = "Message",
                Size = -1,
                Direction = System.Data.ParameterDirection.InputOutput,
                Value = Message?._value ?? (object)DBNull.Value,
                SqlDbType = System.Data.SqlDbType.NVarChar,
            };
            // Receives the RETURN status of sp_AutoSyncTopDestination.
            SqlParameter parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            // Both parameters are output-capable; no plain inputs are passed.
            var sqlParameters = new[]
            {
                parameterMessage,
                parameterreturnValue,
            };
            // The OUTPUT keyword after @Message is what lets the server write back into it.
            // Without it, the parameter would act as input only.
            var _ = await _context.Database.ExecuteSqlRawAsync("EXEC @returnValue = [dbo].[sp_AutoSyncTopDestination] @Message OUTPUT", sqlParameters, cancellationToken);

            // Unlike returnValue, Message is used without a null check, so callers must pass a
            // holder to receive the text.
            Message.SetValue(parameterMessage.Value);

            // The status is copied only when a holder was supplied.
            returnValue?.SetValue(parameterreturnValue.Value);

            // Returns the affected-row count, not the message.
            return _;
        }

        /// <summary>
        /// Runs sp_B2B_GetManualTemplate with a date range and four string filters, and returns
        /// sp_B2B_GetManualTemplateResult rows. Nulls are sent as SQL NULL.
        /// </summary>
        public virtual async Task<List<sp_B2B_GetManualTemplateResult>> sp_B2B_GetManualTemplateAsync(DateTime? FromManualDate, DateTime? ToManualDate, string Supplier, string Customer, string StatusMode, string TemplateType, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            // Receives the RETURN status of sp_B2B_GetManualTemplate.
            SqlParameter parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            // Supplier and StatusMode are varchar(20), TemplateType is varchar(200), and Customer
            // is nvarchar(40). Customer therefore keeps non-Latin characters, while the varchar
            // filters are sent in a single-byte code page. Each is truncated to its declared
            // length.
            var sqlParameters = new[]
            {
                new SqlParameter
                {
                    // Both dates use the server datetime type, as in the audit log query.
                    ParameterName = "FromManualDate",
                    Value =
                    FromManualDate.HasValue ? (object)FromManualDate : DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.DateTime,
                },
                new SqlParameter
                {
                    ParameterName = "ToManualDate",
                    Value =
                    ToManualDate.HasValue ? (object)ToManualDate : DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.DateTime,
                },
                new SqlParameter
                {
                    ParameterName = "Supplier",
                    Size = 20,
                    Value =
                    Supplier != null ? (object)Supplier : DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.VarChar,
                },
                new SqlParameter
                {
                    ParameterName = "Customer",
                    Size = 40,
                    Value =
                    Customer != null ? (object)Customer : DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                new SqlParameter
                {
                    ParameterName = "StatusMode",
                    Size = 20,
                    Value =
                    StatusMode != null ? (object)StatusMode : DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.VarChar,
                },
                new SqlParameter
                {
                    ParameterName = "TemplateType",
                    Size = 200,
                    Value =
                    TemplateType != null ? (object)TemplateType : DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.VarChar,
                },
                parameterreturnValue,
            };
            // Parameter order in this text must match the procedure's declaration.
            var _ = await _context.SqlQueryAsync<sp_B2B_GetManualTemplateResult>("EXEC @returnValue = [dbo].[sp_B2B_GetManualTemplate] @FromManualDate, @ToManualDate, @Supplier, @Customer, @StatusMode, @TemplateType", sqlParameters, cancellationToken);

            // Optional status copy after execution.
            returnValue?.SetValue(parameterreturnValue.Value);

            // Returns the template rows.
            return _;
        }
    }
}
