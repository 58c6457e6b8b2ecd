/*
 * Wraps a set of SQL Server stored procedures as typed methods on the partial STPEntities class,
 * running each one as an EXEC statement through _context with SqlParameter objects. Procedures
 * that only change data run through Database.ExecuteSqlRaw, and the method returns that call's int
 * result. Procedures that return rows run through _context.SqlQuery into an intermediate row type,
 * and Mapster's Adapt then maps those rows into the *_Result list that callers receive. Every
 * method declares an output parameter named returnValue that captures the procedure's RETURN code,
 * and copies it into the caller's OutputParameter after the command has run. Null inputs are sent
 * as DBNull, so the procedure sees SQL NULL.
 */
using System;
using System.Collections.Generic;
using Microsoft.EntityFrameworkCore;
using Microsoft.Data.SqlClient;
using System.Data;
using Microsoft.EntityFrameworkCore.Storage;
using Microsoft.Extensions.Configuration;
using System.Threading;
using MELTAFEN.Models;
using Mapster;

namespace MELTAFEN.Data
{
    public partial class STPEntities: RENLERIXContext
    {
        #region Stored Procedure

        /// <summary>
        /// Runs Sp_User_DeleteUser with UserId and TablesToDeleteFrom as inputs and
        /// NumTablesDeletedFrom as a two-way value: the caller's current value goes in, and the
        /// procedure's value comes back in the same wrapper. The int returned is ExecuteSqlRaw's
        /// result, which for ADO.NET non-query commands is the affected row count, or -1 when the
        /// procedure runs with SET NOCOUNT ON.
        /// </summary>
        public virtual int Sp_User_DeleteUser(int? UserId, int? TablesToDeleteFrom, OutputParameter<int?> NumTablesDeletedFrom, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            // InputOutput sends the caller's value in, or DBNull when the wrapper or its value is
            // null. The procedure's new value is read back from this same SqlParameter object
            // after execution, which is why it is kept in its own variable instead of being built
            // inline in the array.
            var parameterNumTablesDeletedFrom = new SqlParameter
            {
                ParameterName = "NumTablesDeletedFrom",
                Direction = System.Data.ParameterDirection.InputOutput,
                Value = NumTablesDeletedFrom?._value == null ? DBNull.Value : NumTablesDeletedFrom._value,
                SqlDbType = System.Data.SqlDbType.Int,
            };
            // Receives the integer from the procedure's RETURN statement. It is bound through the
            // "EXEC @returnValue =" form of the command text, so it is declared as a plain Output
            // parameter rather than with the ReturnValue direction.
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };
            // Each ParameterName here must match a placeholder in the EXEC text below, so renaming
            // one side without the other breaks the binding.
            var sqlParameters = new[]
            {
                new SqlParameter
                {
                    // A null UserId becomes DBNull.Value, which the procedure sees as SQL NULL. A
                    // non-null int? is boxed to its int value.
                    ParameterName = "UserId",

                    Value            = UserId == null ? DBNull.Value : UserId,
                    SqlDbType        = System.Data.SqlDbType.Int,
                },
                new SqlParameter
                {
                    ParameterName = "TablesToDeleteFrom",

                    Value            = TablesToDeleteFrom == null ? DBNull.Value : TablesToDeleteFrom,
                    SqlDbType        = System.Data.SqlDbType.Int,
                },
                parameterNumTablesDeletedFrom,
                parameterreturnValue,
            };
            // The EXEC text passes arguments by position in the procedure's own parameter order.
            // OUTPUT on @NumTablesDeletedFrom is required; without it, SQL Server does not send
            // the changed value back and the parameter keeps what was sent in.
            var _ = _context.Database.ExecuteSqlRaw(
                "EXEC @returnValue = [dbo].[Sp_User_DeleteUser] @UserId, @TablesToDeleteFrom, @NumTablesDeletedFrom OUTPUT", sqlParameters);

            // Copies whatever the procedure left in the parameter. If the procedure set it to
            // NULL, SqlClient reports DBNull, and that object is handed to SetValue as is.
            NumTablesDeletedFrom.SetValue(parameterNumTablesDeletedFrom.Value);
            // returnValue is optional, so the null-conditional call skips the copy when the caller
            // passed no wrapper.
            returnValue?.SetValue(parameterreturnValue.Value);

            // Example: if the procedure deletes three rows without NOCOUNT, the result is 3. Any
            // row count is separate from the RETURN code, which only reaches the caller through
            // returnValue.
            return _;
        }

        /// <summary>
        /// Unlike Sp_User_DeleteUser, this procedure produces a result set. It is read through
        /// SqlQuery as Sp_User_DeleteUsersResult rows and mapped into Sp_User_DeleteUsers_Result,
        /// the type callers see.
        /// </summary>
        public virtual List<Sp_User_DeleteUsers_Result> Sp_User_DeleteUsers(int? UserId, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };


            var sqlParameters = new[]
            {
                new SqlParameter
                {
                    ParameterName = "UserId",

                    Value            = UserId == null ? DBNull.Value : UserId,
                    SqlDbType        = System.Data.SqlDbType.Int,
                },
                parameterreturnValue,
            };

            // The query path hands the EXEC text, the parameter array and the cancellationToken to
            // _context.SqlQuery. tmp holds rows in the intermediate Sp_User_DeleteUsersResult
            // shape.
            var tmp = _context.SqlQuery<Sp_User_DeleteUsersResult>("EXEC @returnValue = [dbo].[Sp_User_DeleteUsers] @UserId", sqlParameters, cancellationToken);
            var returnList = new List<Sp_User_DeleteUsers_Result>();
            // Adapt builds a new list, copying same-named members from each intermediate row into
            // Sp_User_DeleteUsers_Result; target members without a match keep their default
            // values. The list created on the line above is replaced rather than filled.
            returnList = tmp.Adapt<List<Sp_User_DeleteUsers_Result>>();
            // This runs after Adapt, which enumerates tmp. In ADO.NET, the output and return
            // values of a command that yields rows become available only after all of its rows
            // have been read.
            returnValue?.SetValue(parameterreturnValue.Value);

            return returnList;
        }

        /// <summary>
        /// Passes an optional date window. Either end may be null and is then sent as SQL NULL,
        /// leaving the procedure to decide how an open end is treated.
        /// </summary>
        public virtual List<sp_VisitorAnalysis_Result> sp_VisitorAnalysis(DateTime? FromDate, DateTime? ToDate, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };


            var sqlParameters = new[]
            {
                new SqlParameter
                {
                    // SqlDbType.DateTime maps to SQL datetime, which has a narrower range than
                    // .NET DateTime and rounds times to about a three-hundredth of a second. A
                    // value such as DateTime.MinValue falls outside that range and makes the call
                    // fail.
                    ParameterName = "FromDate",

                    Value            = FromDate == null ? DBNull.Value : FromDate,
                    SqlDbType        = System.Data.SqlDbType.DateTime,
                },
                new SqlParameter
                {
                    ParameterName = "ToDate",

                    Value            = ToDate == null ? DBNull.Value : ToDate,
                    SqlDbType        = System.Data.SqlDbType.DateTime,
                },
                parameterreturnValue,
            };

            // Two positional arguments follow @returnValue, in the order FromDate then ToDate.
            // Swapping them in the text would silently swap the window ends.
            var tmp = _context.SqlQuery<sp_VisitorAnalysisResult>("EXEC @returnValue = [dbo].[sp_VisitorAnalysis] @FromDate, @ToDate", sqlParameters, cancellationToken);
            var returnList = new List<sp_VisitorAnalysis_Result>();
            returnList = tmp.Adapt<List<sp_VisitorAnalysis_Result>>();
            returnValue?.SetValue(parameterreturnValue.Value);

            return returnList;
        }

        /// <summary>
        /// Takes nine filters, each nullable, and sends every null as SQL NULL. The string filters
        /// have fixed VarChar sizes: 20 for Type, 50 for Supplier and 100 for the id fields.
        /// SqlClient truncates a longer input value to that size rather than rejecting it, so a
        /// 120-character SessionId arrives as its first 100 characters.
        /// </summary>
        public virtual List<sp_WS_Usage_History_Result> sp_WS_Usage_History(DateTime? FromDate, DateTime? ToDate, string Type, string Supplier, int? UserId, string OfficeId, string SessionId, string SearchId, string SuperPNR, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };


            // The string filters are VarChar, not NVarChar, so characters outside the database's
            // code page are converted before they reach the procedure.
            var sqlParameters = new[]
            {
                new SqlParameter
                {
                    ParameterName = "FromDate",

                    Value            = FromDate == null ? DBNull.Value : FromDate,
                    SqlDbType        = System.Data.SqlDbType.DateTime,
                },
                new SqlParameter
                {
                    ParameterName = "ToDate",

                    Value            = ToDate == null ? DBNull.Value : ToDate,
                    SqlDbType        = System.Data.SqlDbType.DateTime,
                },
                new SqlParameter
                {
                    ParameterName = "Type",
                    Size            = 20,
                    Value            = Type ?? Convert.DBNull,
                    SqlDbType        = System.Data.SqlDbType.VarChar,
                },
                new SqlParameter
                {
                    ParameterName = "Supplier",
                    Size            = 50,
                    Value            = Supplier ?? Convert.DBNull,
                    SqlDbType        = System.Data.SqlDbType.VarChar,
                },
                new SqlParameter
                {
                    ParameterName = "UserId",

                    Value            = UserId == null ? DBNull.Value : UserId,
                    SqlDbType        = System.Data.SqlDbType.Int,
                },
                new SqlParameter
                {
                    ParameterName = "OfficeId",
                    Size            = 100,
                    Value            = OfficeId ?? Convert.DBNull,
                    SqlDbType        = System.Data.SqlDbType.VarChar,
                },
                new SqlParameter
                {
                    ParameterName = "SessionId",
                    Size            = 100,
                    Value            = SessionId ?? Convert.DBNull,
                    SqlDbType        = System.Data.SqlDbType.VarChar,
                },
                new SqlParameter
                {
                    ParameterName = "SearchId",
                    Size            = 100,
                    Value            = SearchId ?? Convert.DBNull,
                    SqlDbType        = System.Data.SqlDbType.VarChar,
                },
                new SqlParameter
                {
                    ParameterName = "SuperPNR",
                    Size            = 100,
                    Value            = SuperPNR ?? Convert.DBNull,
                    SqlDbType        = System.Data.SqlDbType.VarChar,
                },
                parameterreturnValue,
            };

            // The nine placeholders are positional, so they must stay in the procedure's parameter
            // order. Exchanging two here, for example @OfficeId and @SessionId, would bind each
            // value to the wrong procedure parameter without raising an error.
            var tmp = _context.SqlQuery<sp_WS_Usage_HistoryResult>("EXEC @returnValue = [dbo].[sp_WS_Usage_History] @FromDate, @ToDate, @Type, @Supplier, @UserId, @OfficeId, @SessionId, @SearchId, @SuperPNR", sqlParameters, cancellationToken);
            var returnList = new List<sp_WS_Usage_History_Result>();
            returnList = tmp.Adapt<List<sp_WS_Usage_History_Result>>();
            returnValue?.SetValue(parameterreturnValue.Value);

            return returnList;
        }

        /// <summary>
        /// Adds a record through ExecuteSqlRaw and returns its row count. Size -1 makes the text
        /// parameters max-length, so Visa_Status, Remark, Owner, Entity and UserID are sent whole,
        /// without truncation.
        /// </summary>
        public virtual int spAddVisaHistory(int? Paxid, string Visa_Status, string Remark, string Owner, string Entity, string UserID, DateTime? timestamp, string VisaHistoryDocPath, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };


            // UserID is the only NVarChar here, so it alone keeps characters outside the database
            // code page. VisaHistoryDocPath is capped at 255 characters, and timestamp is sent as
            // SQL datetime with the same range and rounding limits as the date filters.
            var sqlParameters = new[]
            {
                new SqlParameter
                {
                    // Paxid is the only integer input; a null Paxid is passed as SQL NULL like the
                    // other fields.
                    ParameterName = "Paxid",

                    Value            = Paxid == null ? DBNull.Value : Paxid,
                    SqlDbType        = System.Data.SqlDbType.Int,
                },
                new SqlParameter
                {
                    ParameterName = "Visa_Status",
                    Size            = -1,
                    Value            = Visa_Status ?? Convert.DBNull,
                    SqlDbType        = System.Data.SqlDbType.VarChar,
                },
                new SqlParameter
                {
                    ParameterName = "Remark",
                    Size            = -1,
                    Value            = Remark ?? Convert.DBNull,
                    SqlDbType        = System.Data.SqlDbType.VarChar,
                },
                new SqlParameter
                {
                    ParameterName = "Owner",
                    Size            = -1,
                    Value            = Owner ?? Convert.DBNull,
                    SqlDbType        = System.Data.SqlDbType.VarChar,
                },
                new SqlParameter
                {
                    ParameterName = "Entity",
                    Size            = -1,
                    Value            = Entity ?? Convert.DBNull,
                    SqlDbType        = System.Data.SqlDbType.VarChar,
                },
                new SqlParameter
                {
                    ParameterName = "UserID",
                    Size            = -1,
                    Value            = UserID ?? Convert.DBNull,
                    SqlDbType        = System.Data.SqlDbType.NVarChar,
                },
                new SqlParameter
                {
                    ParameterName = "timestamp",

                    Value            = timestamp == null ? DBNull.Value : timestamp,
                    SqlDbType        = System.Data.SqlDbType.DateTime,
                },
                new SqlParameter
                {
                    ParameterName = "VisaHistoryDocPath",
                    Size            = 255,
                    Value            = VisaHistoryDocPath ?? Convert.DBNull,
                    SqlDbType        = System.Data.SqlDbType.VarChar,
                },
                parameterreturnValue,
            };
            // The argument order in the text must match the procedure's parameters; the
            // SqlParameter array order itself does not affect binding.
            var _ = _context.Database.ExecuteSqlRaw(
                "EXEC @returnValue = [dbo].[spAddVisaHistory] @Paxid, @Visa_Status, @Remark, @Owner, @Entity, @UserID, @timestamp, @VisaHistoryDocPath", sqlParameters);

            // The RETURN code is copied after ExecuteSqlRaw completes, because the output value is
            // only filled in once the command has run.
            returnValue?.SetValue(parameterreturnValue.Value);

            // Returns the row count from ExecuteSqlRaw, not the RETURN code.
            return _;
        }

        /// <summary>
        /// Takes no inputs. The result rows come from SqlQuery and are mapped with Adapt, the same
        /// as the other query wrappers.
        /// </summary>
        public virtual List<spAutoApprovalProcess_Result> spAutoApprovalProcess(OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };


            // The array still has to hold the output parameter, because the EXEC text references
            // @returnValue and would fail to bind without it.
            var sqlParameters = new[]
            {
                parameterreturnValue,
            };

            // With no arguments, the command text is simply the EXEC assignment of the RETURN
            // code.
            var tmp = _context.SqlQuery<spAutoApprovalProcessResult>("EXEC @returnValue = [dbo].[spAutoApprovalProcess]", sqlParameters, cancellationToken);
            var returnList = new List<spAutoApprovalProcess_Result>();
            returnList = tmp.Adapt<List<spAutoApprovalProcess_Result>>();
            returnValue?.SetValue(parameterreturnValue.Value);

            return returnList;
        }

        /// <summary>
        /// Another no-input query wrapper. Its rows pass through spBookingsResult before being
        /// mapped to spBookings_Result.
        /// </summary>
        public virtual List<spBookings_Result> spBookings(OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };


            // As in spAutoApprovalProcess, returnValue is the only parameter sent, and it exists
            // only to capture the RETURN code.
            var sqlParameters = new[]
            {
                parameterreturnValue,
            };

            var tmp = _context.SqlQuery<spBookingsResult>("EXEC @returnValue = [dbo].[spBookings]", sqlParameters, cancellationToken);
            var returnList = new List<spBookings_Result>();
            returnList = tmp.Adapt<List<spBookings_Result>>();
            returnValue?.SetValue(parameterreturnValue.Value);

            return returnList;
        }

        /// <summary>
        /// lstUserId is a single max-length VarChar string. The wrapper passes it unchanged, so any
        /// format for listing several users is defined by the procedure, not here.
        /// </summary>
        public virtual List<spBookPaxDeatilsExport_Result> spBookPaxDeatilsExport(string lstUserId, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };


            var sqlParameters = new[]
            {
                new SqlParameter
                {
                    ParameterName = "lstUserId",
                    Size            = -1,
                    Value            = lstUserId ?? Convert.DBNull,
                    SqlDbType        = System.Data.SqlDbType.VarChar,
                },
                parameterreturnValue,
            };

            // An empty result set yields an empty list after Adapt rather than null.
            var tmp = _context.SqlQuery<spBookPaxDeatilsExportResult>("EXEC @returnValue = [dbo].[spBookPaxDeatilsExport] @lstUserId", sqlParameters, cancellationToken);
            var returnList = new List<spBookPaxDeatilsExport_Result>();
            returnList = tmp.Adapt<List<spBookPaxDeatilsExport_Result>>();
            returnValue?.SetValue(parameterreturnValue.Value);

            return returnList;
        }

        /// <summary>
        /// Any of UserId, UserUniqueId and Email may be null, each becoming SQL NULL.
        /// </summary>
        public virtual List<spCheckEmail_Result> spCheckEmail(int? UserId, string UserUniqueId, string Email, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };


            // The NVarChar sizes of 100 and 300 count characters rather than bytes, and longer
            // values are truncated to those lengths.
            var sqlParameters = new[]
            {
                new SqlParameter
                {
                    ParameterName = "UserId",

                    Value            = UserId == null ? DBNull.Value : UserId,
                    SqlDbType        = System.Data.SqlDbType.Int,
                },
                new SqlParameter
                {
                    ParameterName = "UserUniqueId",
                    Size            = 100,
                    Value            = UserUniqueId ?? Convert.DBNull,
                    SqlDbType        = System.Data.SqlDbType.NVarChar,
                },
                new SqlParameter
                {
                    ParameterName = "Email",
                    Size            = 300,
                    Value            = Email ?? Convert.DBNull,
                    SqlDbType        = System.Data.SqlDbType.NVarChar,
                },
                parameterreturnValue,
            };

            var tmp = _context.SqlQuery<spCheckEmailResult>("EXEC @returnValue = [dbo].[spCheckEmail] @UserId, @UserUniqueId, @Email", sqlParameters, cancellationToken);
            var returnList = new List<spCheckEmail_Result>();
            returnList = tmp.Adapt<List<spCheckEmail_Result>>();
            returnValue?.SetValue(parameterreturnValue.Value);

            return returnList;
        }

        /// <summary>
        /// Sends UserName and Password as NVarChar(200) parameter values, so their contents are
        /// bound as data and not inserted into the command text. If the procedure yields no row,
        /// the returned list is empty.
        /// </summary>
        public virtual List<spCheckHelpDeskLoginDetail_Result> spCheckHelpDeskLoginDetail(string UserName, string Password, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };


            // Both strings are capped at 200 characters, so anything beyond that is cut before the
            // procedure compares it.
            var sqlParameters = new[]
            {
                new SqlParameter
                {
                    ParameterName = "UserName",
                    Size            = 200,
                    Value            = UserName ?? Convert.DBNull,
                    SqlDbType        = System.Data.SqlDbType.NVarChar,
                },
                new SqlParameter
                {
                    ParameterName = "Password",
                    Size            = 200,
                    Value            = Password ?? Convert.DBNull,
                    SqlDbType        = System.Data.SqlDbType.NVarChar,
                },
                parameterreturnValue,
            };

            var tmp = _context.SqlQuery<spCheckHelpDeskLoginDetailResult>("EXEC @returnValue = [dbo].[spCheckHelpDeskLoginDetail] @UserName, @Password", sqlParameters, cancellationToken);
            var returnList = new List<spCheckHelpDeskLoginDetail_Result>();
            returnList = tmp.Adapt<List<spCheckHelpDeskLoginDetail_Result>>();
            returnValue?.SetValue(parameterreturnValue.Value);

            return returnList;
        }

        /// <summary>
        /// Like spBookPaxDeatilsExport, this takes one max-length VarChar list argument and leaves
        /// its interpretation to the procedure.
        /// </summary>
        public virtual List<spConfigSettingExport_Result> spConfigSettingExport(string lstConfigKeyName, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };


            var sqlParameters = new[]
            {
                new SqlParameter
                {
                    ParameterName = "lstConfigKeyName",
                    Size            = -1,
                    Value            = lstConfigKeyName ?? Convert.DBNull,
                    SqlDbType        = System.Data.SqlDbType.VarChar,
                },
                parameterreturnValue,
            };

            // Rows are read as spConfigSettingExportResult and then mapped to
            // spConfigSettingExport_Result for callers.
            var tmp = _context.SqlQuery<spConfigSettingExportResult>("EXEC @returnValue = [dbo].[spConfigSettingExport] @lstConfigKeyName", sqlParameters, cancellationToken);
            var returnList = new List<spConfigSettingExport_Result>();
            returnList = tmp.Adapt<List<spConfigSettingExport_Result>>();
            returnValue?.SetValue(parameterreturnValue.Value);

            return returnList;
        }

        /// <summary>
        /// Sends a whole DataTable as one table-valued parameter and returns ExecuteSqlRaw's row
        /// count. This lets many configuration rows reach the procedure in a single round trip.
        /// </summary>
        public virtual int spConfigSettings(DataTable tblConfig, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };


            var sqlParameters = new[]
            {
                new SqlParameter
                {
                    // Structured with TypeName [dbo].[ConfigSettings] makes SqlClient stream the
                    // DataTable's rows as that SQL table type. The table's columns must match that
                    // type in order and in compatible types, or execution fails.
                    ParameterName = "tblConfig",

                    Value            = tblConfig ?? Convert.DBNull,
                    SqlDbType        = System.Data.SqlDbType.Structured,
                    TypeName = "[dbo].[ConfigSettings]",
                },
                parameterreturnValue,
            };
            // A single placeholder carries the entire table. The procedure receives it as a
            // read-only table variable.
            var _ = _context.Database.ExecuteSqlRaw(
                "EXEC @returnValue = [dbo].[spConfigSettings] @tblConfig", sqlParameters);

            returnValue?.SetValue(parameterreturnValue.Value);

            return _;
        }

        /// <summary>
        /// Runs spCreateNewVersion with two nullable ids and two strings, and returns the row
        /// count. Service is VarChar(10), so a longer value is cut to its first ten characters,
        /// while Remark is max-length and sent whole.
        /// </summary>
        public virtual int spCreateNewVersion(int? CorporateId, int? UserId, string Service, string Remark, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };


            // CorporateId and UserId are both nullable ints, each sent as SQL NULL when missing,
            // so the procedure must handle either being absent.
            var sqlParameters = new[]
            {
                new SqlParameter
                {
                    ParameterName = "CorporateId",

                    Value            = CorporateId == null ? DBNull.Value : CorporateId,
                    SqlDbType        = System.Data.SqlDbType.Int,
                },
                new SqlParameter
                {
                    ParameterName = "UserId",

                    Value            = UserId == null ? DBNull.Value : UserId,
                    SqlDbType        = System.Data.SqlDbType.Int,
                },
                new SqlParameter
                {
                    ParameterName = "Service",
                    Size            = 10,
                    Value            = Service ?? Convert.DBNull,
                    SqlDbType        = System.Data.SqlDbType.VarChar,
                },
                new SqlParameter
                {
                    ParameterName = "Remark",
                    Size            = -1,
                    Value            = Remark ?? Convert.DBNull,
                    SqlDbType        = System.Data.SqlDbType.VarChar,
                },
                parameterreturnValue,
            };
            // The four arguments are positional in the order CorporateId, UserId, Service, Remark,
            // matching the procedure's parameter list.
            var _ = _context.Database.ExecuteSqlRaw(
                "EXEC @returnValue = [dbo].[spCreateNewVersion] @CorporateId, @UserId, @Service, @Remark", sqlParameters);

            // The RETURN code is read after execution, as in the other non-query wrappers. It
            // reaches the caller only when a returnValue wrapper was given.
            returnValue?.SetValue(parameterreturnValue.Value);

            return _;
        }
        #endregion Stored Procedure
    }
}
