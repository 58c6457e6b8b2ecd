/*
 * Wraps a set of SQL Server stored procedures as typed C# methods on the STPEntities context. Each
 * method turns its nullable arguments into SqlParameters, sending DBNull when an argument is
 * missing. It also adds an output parameter for the procedure's return code and runs an EXEC
 * statement. Most methods run the statement through _context.SqlQuery and turn the rows into a
 * list of the matching _Result type with Mapster's Adapt. Two methods use Database.ExecuteSqlRaw
 * and return its integer result instead. After the call, each method copies the return code, and
 * any other output value, into the OutputParameter holder the caller passed, if there is one.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Microsoft.EntityFrameworkCore;
using MELTAFEN.Models;
using Mapster;
using Microsoft.Data.SqlClient;
using System.Data;

namespace MELTAFEN.Data
{
    public partial class STPEntities : RENLERIXContext
    {
        /// <summary>
        /// Runs sp_ApproveTR for one booking. isApprove and isServiceStatus are sent as plain SQL
        /// ints, so the caller supplies the integer code. This differs from sp_ApproveTREmail,
        /// where isApprove is a bool sent as Bit.
        /// </summary>
        public virtual List<sp_ApproveTR_Result> sp_ApproveTR(
            long? Bookingid,
            int? isApprove,
            string Remark,
            int? UserId,
            int? AutoUserId,
            int? HelpDeskId,
            int? isServiceStatus,
            OutputParameter<int> returnValue = null,
            CancellationToken cancellationToken = default)
        {
            // Receives the procedure's RETURN code through the "@returnValue =" part of the EXEC
            // text. A procedure that ends without an explicit RETURN gives 0. The parameter has no
            // Value because it is output only.
            var returnValueParameter = new Microsoft.Data.SqlClient.SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int
            };

            // Each SqlParameter is matched to a placeholder in the EXEC text by its ParameterName,
            // so every name here must equal the @name used in the command string.
            var parameters = new[]
            {

                new Microsoft.Data.SqlClient.SqlParameter             {
                // A null argument becomes DBNull so the procedure sees SQL NULL. The conditional
                // works because DBNull is typed as object, which boxes the long when a value is
                // present. For example, Bookingid 42 sends BigInt 42, and a null Bookingid sends
                // NULL.
                ParameterName="Bookingid",
                Value = Bookingid.HasValue?Bookingid.Value:System.Convert.DBNull ,
SqlDbType = System.Data.SqlDbType.BigInt                },
                new Microsoft.Data.SqlClient.SqlParameter             {
                ParameterName="isApprove",
                Value = isApprove.HasValue?isApprove.Value:System.Convert.DBNull ,
SqlDbType = System.Data.SqlDbType.Int                },
                new Microsoft.Data.SqlClient.SqlParameter("Remark", Remark ?? System.Convert.DBNull) { Size=-1, SqlDbType = System.Data.SqlDbType.VarChar },
                new Microsoft.Data.SqlClient.SqlParameter             {
                ParameterName="UserId",
                Value = UserId.HasValue?UserId.Value:System.Convert.DBNull ,
SqlDbType = System.Data.SqlDbType.Int                },
                new Microsoft.Data.SqlClient.SqlParameter             {
                ParameterName="AutoUserId",
                Value = AutoUserId.HasValue?AutoUserId.Value:System.Convert.DBNull ,
SqlDbType = System.Data.SqlDbType.Int                },
                new Microsoft.Data.SqlClient.SqlParameter             {
                ParameterName="HelpDeskId",
                Value = HelpDeskId.HasValue?HelpDeskId.Value:System.Convert.DBNull ,
SqlDbType = System.Data.SqlDbType.Int                },
                new Microsoft.Data.SqlClient.SqlParameter             {
                ParameterName="isServiceStatus",
                Value = isServiceStatus.HasValue?isServiceStatus.Value:System.Convert.DBNull ,
SqlDbType = System.Data.SqlDbType.Int                },
                returnValueParameter
            };

            // Sends the EXEC text, the parameter array and the cancellation token to
            // _context.SqlQuery, typed to the Models.sp_ApproveTRResult row shape. That type is
            // separate from the sp_ApproveTR_Result list returned to the caller.
            var result = _context.SqlQuery<Models.sp_ApproveTRResult>(
              "EXEC @returnValue = [dbo].[sp_ApproveTR] @Bookingid, @isApprove, @Remark, @UserId, @AutoUserId, @HelpDeskId, @isServiceStatus",
              parameters, cancellationToken);

             // Mapster's Adapt builds the returned list by copying same-named members from each
             // row object into a new sp_ApproveTR_Result.
             List<MELTAFEN.Models.sp_ApproveTR_Result> importedData = result.Adapt<List<MELTAFEN.Models.sp_ApproveTR_Result>>();
            // SQL Server fills output and return-value parameters only once the command has
            // finished, so this read must stay after the query and the conversion. When the caller
            // passes no holder, the null-conditional call skips it.
            returnValue?.SetValue(returnValueParameter.Value);

            return importedData;
        }
        /// <summary>
        /// Follows the same steps as sp_ApproveTR but calls sp_ApproveTREmail, which has no
        /// isServiceStatus argument.
        /// </summary>
        public virtual List<sp_ApproveTREmail_Result> sp_ApproveTREmail(
            long? Bookingid,
            bool? isApprove,
            string Remark,
            int? UserId,
            int? AutoUserId,
            int? HelpDeskId,
            OutputParameter<int> returnValue = null,
            CancellationToken cancellationToken = default)
        {
            var returnValueParameter = new Microsoft.Data.SqlClient.SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int
            };

            // isApprove is sent as SqlDbType.Bit, so true arrives as 1, false as 0 and null as
            // NULL.
            var parameters = new[]
            {

                new Microsoft.Data.SqlClient.SqlParameter             {
                ParameterName="Bookingid",
                Value = Bookingid.HasValue?Bookingid.Value:System.Convert.DBNull ,
SqlDbType = System.Data.SqlDbType.BigInt                },
                new Microsoft.Data.SqlClient.SqlParameter             {
                ParameterName="isApprove",
                Value = isApprove.HasValue?isApprove.Value:System.Convert.DBNull ,
SqlDbType = System.Data.SqlDbType.Bit                },
                new Microsoft.Data.SqlClient.SqlParameter("Remark", Remark ?? System.Convert.DBNull) { Size=-1, SqlDbType = System.Data.SqlDbType.VarChar },
                new Microsoft.Data.SqlClient.SqlParameter             {
                ParameterName="UserId",
                Value = UserId.HasValue?UserId.Value:System.Convert.DBNull ,
SqlDbType = System.Data.SqlDbType.Int                },
                new Microsoft.Data.SqlClient.SqlParameter             {
                ParameterName="AutoUserId",
                Value = AutoUserId.HasValue?AutoUserId.Value:System.Convert.DBNull ,
SqlDbType = System.Data.SqlDbType.Int                },
                new Microsoft.Data.SqlClient.SqlParameter             {
                ParameterName="HelpDeskId",
                Value = HelpDeskId.HasValue?HelpDeskId.Value:System.Convert.DBNull ,
SqlDbType = System.Data.SqlDbType.Int                },
                returnValueParameter
            };

            // The six input placeholders appear in the same order as the procedure's parameters.
            // They carry no "@name =" prefix, so SQL Server binds them by position, and adding a
            // procedure parameter means changing this text as well as the array.
            var result = _context.SqlQuery<Models.sp_ApproveTREmailResult>(
              "EXEC @returnValue = [dbo].[sp_ApproveTREmail] @Bookingid, @isApprove, @Remark, @UserId, @AutoUserId, @HelpDeskId",
              parameters, cancellationToken);

             List<MELTAFEN.Models.sp_ApproveTREmail_Result> importedData = result.Adapt<List<MELTAFEN.Models.sp_ApproveTREmail_Result>>();
            returnValue?.SetValue(returnValueParameter.Value);

            return importedData;
        }
        /// <summary>
        /// Runs sp_AssignRobotToVisa for one booking as a non-query. BookingID here is a 32-bit int
        /// sent as SqlDbType.Int, while the approval methods take a long Bookingid as BigInt, so an
        /// id above int.MaxValue cannot be passed through this method.
        /// </summary>
        public virtual int sp_AssignRobotToVisa(
            int? BookingID,
            OutputParameter<int> returnValue = null,
            CancellationToken cancellationToken = default)
        {
            var returnValueParameter = new Microsoft.Data.SqlClient.SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int
            };

            // A null BookingID reaches the procedure as NULL, the same as the other nullable
            // arguments in this class.
            var parameters = new[]
            {

                new Microsoft.Data.SqlClient.SqlParameter             {
                ParameterName="BookingID",
                Value = BookingID.HasValue?BookingID.Value:System.Convert.DBNull ,
SqlDbType = System.Data.SqlDbType.Int                },
                returnValueParameter
            };

            // ExecuteSqlRaw returns the number of rows the procedure reports as affected. That
            // count, not the RETURN code, is this method's result. It is -1 when the procedure
            // suppresses row counts with SET NOCOUNT ON, and any rows the procedure selects are
            // not returned.
            var result = _context.Database.ExecuteSqlRaw(
              "EXEC @returnValue = [dbo].[sp_AssignRobotToVisa] @BookingID",
              parameters);
            // The caller can reach the RETURN code only through the returnValue holder, because
            // the method's own int is the affected-row count.
            returnValue?.SetValue(returnValueParameter.Value);

            return result;
        }
        /// <summary>
        /// Runs sp_AuditLog with an optional date window, type, action and user. Each filter may be
        /// null and then reaches the procedure as NULL.
        /// </summary>
        public virtual List<MELTAFEN.Models.sp_AuditLog_Result> sp_AuditLog(
            DateTime? FromDate,
            DateTime? ToDate,
            string Type,
            string Action,
            int? UserId,
            OutputParameter<int> returnValue = null,
            CancellationToken cancellationToken = default)
        {
            var returnValueParameter = new Microsoft.Data.SqlClient.SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int
            };

            // Type and Action have Size 20, so SqlClient sends at most their first 20 characters.
            // A longer filter string is cut short rather than rejected.
            var parameters = new[]
            {

                new Microsoft.Data.SqlClient.SqlParameter             {
                // SqlDbType.DateTime accepts only values in the SQL datetime range, which starts
                // in the year 1753. A value such as DateTime.MinValue therefore makes the call
                // fail instead of being sent.
                ParameterName="FromDate",
                Value = FromDate.HasValue?FromDate.Value:System.Convert.DBNull ,
SqlDbType = System.Data.SqlDbType.DateTime                },
                new Microsoft.Data.SqlClient.SqlParameter             {
                ParameterName="ToDate",
                Value = ToDate.HasValue?ToDate.Value:System.Convert.DBNull ,
SqlDbType = System.Data.SqlDbType.DateTime                },
                new Microsoft.Data.SqlClient.SqlParameter("Type", Type ?? System.Convert.DBNull) { Size=20, SqlDbType = System.Data.SqlDbType.VarChar },
                new Microsoft.Data.SqlClient.SqlParameter("Action", Action ?? System.Convert.DBNull) { Size=20, SqlDbType = System.Data.SqlDbType.VarChar },
                new Microsoft.Data.SqlClient.SqlParameter             {
                ParameterName="UserId",
                Value = UserId.HasValue?UserId.Value:System.Convert.DBNull ,
SqlDbType = System.Data.SqlDbType.Int                },
                returnValueParameter
            };

            // The five placeholders are positional, so their order must follow the procedure's
            // declared parameter order: from date, to date, type, action, user.
            var result = _context.SqlQuery<Models.sp_AuditLogResult>(
              "EXEC @returnValue = [dbo].[sp_AuditLog] @FromDate, @ToDate, @Type, @Action, @UserId",
              parameters, cancellationToken);

             List<MELTAFEN.Models.sp_AuditLog_Result> importedData = result.Adapt<List<MELTAFEN.Models.sp_AuditLog_Result>>();
            returnValue?.SetValue(returnValueParameter.Value);

            return importedData;
        }
        /// <summary>
        /// Runs sp_AutoSyncTopDestination, whose only argument is the Message text, and returns the
        /// affected-row count from ExecuteSqlRaw.
        /// </summary>
        public virtual int sp_AutoSyncTopDestination(
            OutputParameter<string> Message,
            OutputParameter<int> returnValue = null,
            CancellationToken cancellationToken = default)
        {

            // Message is InputOutput. The caller's current value goes in, or DBNull when Message
            // or its value is null, and whatever the procedure writes comes back. Size -1 makes it
            // nvarchar(max), so the returned text is not cut to a fixed length.
            var MessageParameter = new Microsoft.Data.SqlClient.SqlParameter
            {
                ParameterName = "Message",
                Direction = System.Data.ParameterDirection.InputOutput,
                Size = -1,
                Value = Message?._value ?? System.Convert.DBNull,
                SqlDbType = System.Data.SqlDbType.NVarChar

            };

            // Kept in its own variable, like MessageParameter, so that both objects can be read
            // back after the call.
            var returnValueParameter = new Microsoft.Data.SqlClient.SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int
            };

            // The array holds only the two parameters that receive values from the procedure.
            var parameters = new[]
            {

                MessageParameter,
                returnValueParameter
            };

            // The OUTPUT keyword after @Message is what makes SQL Server write the procedure's
            // value back into the parameter. Without it, the parameter would keep its input value.
            var result = _context.Database.ExecuteSqlRaw(
              "EXEC @returnValue = [dbo].[sp_AutoSyncTopDestination] @Message OUTPUT",
              parameters);
            // Copies the Message value as it stands after execution, which is DBNull if the
            // procedure set it to NULL, into the caller's holder.
            Message?.SetValue(MessageParameter.Value);
            returnValue?.SetValue(returnValueParameter.Value);

            return result;
        }
        /// <summary>
        /// Runs sp_CBRQuotationCountingByDepartment for a user id and a corporate id, both 64-bit
        /// and sent as BigInt.
        /// </summary>
        public virtual List<MELTAFEN.Models.sp_CBRQuotationCountingByDepartment_Result> sp_CBRQuotationCountingByDepartment(
            long? UserId,
            long? CorporateId,
            OutputParameter<int> returnValue = null,
            CancellationToken cancellationToken = default)
        {
            var returnValueParameter = new Microsoft.Data.SqlClient.SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int
            };

            // Passing null for either id sends NULL. How the procedure treats a NULL filter is
            // decided by its own SQL.
            var parameters = new[]
            {

                new Microsoft.Data.SqlClient.SqlParameter             {
                ParameterName="UserId",
                Value = UserId.HasValue?UserId.Value:System.Convert.DBNull ,
SqlDbType = System.Data.SqlDbType.BigInt                },
                new Microsoft.Data.SqlClient.SqlParameter             {
                ParameterName="CorporateId",
                Value = CorporateId.HasValue?CorporateId.Value:System.Convert.DBNull ,
SqlDbType = System.Data.SqlDbType.BigInt                },
                returnValueParameter
            };

            // The placeholders are positional, so @UserId must stay before @CorporateId to match
            // the procedure.
            var result = _context.SqlQuery<Models.sp_CBRQuotationCountingByDepartmentResult>(
              "EXEC @returnValue = [dbo].[sp_CBRQuotationCountingByDepartment] @UserId, @CorporateId",
              parameters, cancellationToken);

             List<MELTAFEN.Models.sp_CBRQuotationCountingByDepartment_Result> importedData = result.Adapt<List<MELTAFEN.Models.sp_CBRQuotationCountingByDepartment_Result>>();
            returnValue?.SetValue(returnValueParameter.Value);

            return importedData;
        }
        /// <summary>
        /// Takes the same ids as the department count plus a quotetype string, and calls
        /// sp_CBRQuotationCountingByMonth.
        /// </summary>
        public virtual List<MELTAFEN.Models.sp_CBRQuotationCountingByMonth_Result> sp_CBRQuotationCountingByMonth(
            long? UserId,
            long? CorporateId,
            string quotetype,
            OutputParameter<int> returnValue = null,
            CancellationToken cancellationToken = default)
        {
            var returnValueParameter = new Microsoft.Data.SqlClient.SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int
            };

            // quotetype has Size 20, so a longer value is sent cut to its first 20 characters, and
            // null sends NULL.
            var parameters = new[]
            {

                new Microsoft.Data.SqlClient.SqlParameter             {
                ParameterName="UserId",
                Value = UserId.HasValue?UserId.Value:System.Convert.DBNull ,
SqlDbType = System.Data.SqlDbType.BigInt                },
                new Microsoft.Data.SqlClient.SqlParameter             {
                ParameterName="CorporateId",
                Value = CorporateId.HasValue?CorporateId.Value:System.Convert.DBNull ,
SqlDbType = System.Data.SqlDbType.BigInt                },
                new Microsoft.Data.SqlClient.SqlParameter("quotetype", quotetype ?? System.Convert.DBNull) { Size=20, SqlDbType = System.Data.SqlDbType.VarChar },
                returnValueParameter
            };

            var result = _context.SqlQuery<Models.sp_CBRQuotationCountingByMonthResult>(
              "EXEC @returnValue = [dbo].[sp_CBRQuotationCountingByMonth] @UserId, @CorporateId, @quotetype",
              parameters, cancellationToken);

             // Rows of type sp_CBRQuotationCountingByMonthResult are copied by member name into
             // the returned sp_CBRQuotationCountingByMonth_Result list.
             List<MELTAFEN.Models.sp_CBRQuotationCountingByMonth_Result> importedData = result.Adapt<List<MELTAFEN.Models.sp_CBRQuotationCountingByMonth_Result>>();
            returnValue?.SetValue(returnValueParameter.Value);

            return importedData;
        }
        /// <summary>
        /// Status version of the quotation counts. It takes the same two BigInt ids as the
        /// department version and returns a list of sp_CBRQuotationCountingByStatus_Result.
        /// </summary>
        public virtual List<MELTAFEN.Models.sp_CBRQuotationCountingByStatus_Result> sp_CBRQuotationCountingByStatus(
            long? UserId,
            long? CorporateId,
            OutputParameter<int> returnValue = null,
            CancellationToken cancellationToken = default)
        {
            var returnValueParameter = new Microsoft.Data.SqlClient.SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int
            };

            var parameters = new[]
            {

                new Microsoft.Data.SqlClient.SqlParameter             {
                ParameterName="UserId",
                Value = UserId.HasValue?UserId.Value:System.Convert.DBNull ,
SqlDbType = System.Data.SqlDbType.BigInt                },
                new Microsoft.Data.SqlClient.SqlParameter             {
                ParameterName="CorporateId",
                Value = CorporateId.HasValue?CorporateId.Value:System.Convert.DBNull ,
SqlDbType = System.Data.SqlDbType.BigInt                },
                returnValueParameter
            };

            // As in the department version, the order of @UserId and @CorporateId must match the
            // procedure's parameter order because the arguments are positional.
            var result = _context.SqlQuery<Models.sp_CBRQuotationCountingByStatusResult>(
              "EXEC @returnValue = [dbo].[sp_CBRQuotationCountingByStatus] @UserId, @CorporateId",
              parameters, cancellationToken);

             List<MELTAFEN.Models.sp_CBRQuotationCountingByStatus_Result> importedData = result.Adapt<List<MELTAFEN.Models.sp_CBRQuotationCountingByStatus_Result>>();
            returnValue?.SetValue(returnValueParameter.Value);

            return importedData;
        }
        /// <summary>
        /// Runs Sp_Customer_Usage for a date range. Both bounds are sent as SQL datetime and keep
        /// their time of day, unlike Sp_DateWise_RoomPrice, which sends SqlDbType.Date.
        /// </summary>
        public virtual List<MELTAFEN.Models.Sp_Customer_Usage_Result> Sp_Customer_Usage(
            DateTime? Fromdate,
            DateTime? ToDate,
            OutputParameter<int> returnValue = null,
            CancellationToken cancellationToken = default)
        {
            var returnValueParameter = new Microsoft.Data.SqlClient.SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int
            };

            // Either bound may be null and is then sent as NULL. Values before the year 1753 make
            // the call fail, as in sp_AuditLog.
            var parameters = new[]
            {

                new Microsoft.Data.SqlClient.SqlParameter             {
                ParameterName="Fromdate",
                Value = Fromdate.HasValue?Fromdate.Value:System.Convert.DBNull ,
SqlDbType = System.Data.SqlDbType.DateTime                },
                new Microsoft.Data.SqlClient.SqlParameter             {
                ParameterName="ToDate",
                Value = ToDate.HasValue?ToDate.Value:System.Convert.DBNull ,
SqlDbType = System.Data.SqlDbType.DateTime                },
                returnValueParameter
            };

            var result = _context.SqlQuery<Models.Sp_Customer_UsageResult>(
              "EXEC @returnValue = [dbo].[Sp_Customer_Usage] @Fromdate, @ToDate",
              parameters, cancellationToken);

             List<MELTAFEN.Models.Sp_Customer_Usage_Result> importedData = result.Adapt<List<MELTAFEN.Models.Sp_Customer_Usage_Result>>();
            returnValue?.SetValue(returnValueParameter.Value);

            return importedData;
        }
        /// <summary>
        /// Runs Sp_DateWise_RoomPrice for one room pricing id over a date range and returns its
        /// rows as Sp_DateWise_RoomPrice_Result.
        /// </summary>
        public virtual List<MELTAFEN.Models.Sp_DateWise_RoomPrice_Result> Sp_DateWise_RoomPrice(
            int? RoomPricingId,
            DateTime? FromDate,
            DateTime? ToDate,
            OutputParameter<int> returnValue = null,
            CancellationToken cancellationToken = default)
        {
            var returnValueParameter = new Microsoft.Data.SqlClient.SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int
            };

            // FromDate and ToDate use SqlDbType.Date, so only the calendar day is sent. A FromDate
            // holding 14:30 on some day arrives as that day with no time.
            var parameters = new[]
            {

                new Microsoft.Data.SqlClient.SqlParameter             {
                ParameterName="RoomPricingId",
                Value = RoomPricingId.HasValue?RoomPricingId.Value:System.Convert.DBNull ,
SqlDbType = System.Data.SqlDbType.Int                },
                new Microsoft.Data.SqlClient.SqlParameter             {
                ParameterName="FromDate",
                Value = FromDate.HasValue?FromDate.Value:System.Convert.DBNull ,
SqlDbType = System.Data.SqlDbType.Date                },
                new Microsoft.Data.SqlClient.SqlParameter             {
                ParameterName="ToDate",
                Value = ToDate.HasValue?ToDate.Value:System.Convert.DBNull ,
SqlDbType = System.Data.SqlDbType.Date                },
                returnValueParameter
            };

            var result = _context.SqlQuery<Models.Sp_DateWise_RoomPriceResult>(
              "EXEC @returnValue = [dbo].[Sp_DateWise_RoomPrice] @RoomPricingId, @FromDate, @ToDate",
              parameters, cancellationToken);

             List<MELTAFEN.Models.Sp_DateWise_RoomPrice_Result> importedData = result.Adapt<List<MELTAFEN.Models.Sp_DateWise_RoomPrice_Result>>();
            // As in every list-returning method here, the return code is read only after Adapt has
            // built the list, once execution is complete.
            returnValue?.SetValue(returnValueParameter.Value);

            return importedData;
        }
    }
}
