/*
 * Exposes a set of SQL Server stored procedures as async methods. Each method turns its C#
 * arguments into typed SqlParameters, runs one EXEC statement through _context, and returns either
 * result rows or an affected-row count. Every method follows the same sequence: build an Output
 * int parameter for the procedure's return status, map each null argument to DBNull.Value,
 * execute, then copy the status into the optional returnValue holder. Methods whose procedures
 * produce rows go through _context.SqlQueryAsync<T> and return a List<T>, while the rest go
 * through Database.ExecuteSqlRawAsync and return its int. No state is kept between calls, since
 * each call builds its own parameter array.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Data;
using MELTAFEN;
using MELTAFEN.Models;
using Microsoft.Data.SqlClient;
using Microsoft.EntityFrameworkCore;
using System.Collections.Generic;

namespace MELTAFEN.Data
{
    public partial class RENLERIXContextProcedures : IRENLERIXContextProcedures
    {
        /// <summary>
        /// Runs the procedure with a single varchar DB1 argument and returns its rows as
        /// sp_Trigger_And_UserDefineTypes_CyraliaResult items. When a returnValue holder is given,
        /// it receives the procedure's RETURN status.
        /// </summary>
        public virtual async Task<List<sp_Trigger_And_UserDefineTypes_CyraliaResult>> sp_Trigger_And_UserDefineTypes_CyraliaAsync(string DB1, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken))
        {
    
            // The EXEC text assigns the procedure's RETURN code to @returnValue, and this Output
            // parameter carries it back. SQL Server sends that value only after the result rows,
            // which is why it is read after the awaited call.
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            // Binding is positional, so the order of the @names in the EXEC text must match the
            // procedure's declared parameter order. This array only has to contain every name the
            // text uses; its own order does not matter.
            var sqlParameters = new []
            {
                new SqlParameter
                {
                    // Size 100 caps the string, and SqlClient truncates longer input, so a
                    // 130-character DB1 reaches the procedure as its first 100 characters. A null
                    // DB1 becomes DBNull.Value, because a parameter whose Value is null counts as
                    // not supplied and the EXEC would fail.
                    ParameterName = "DB1",
                    Size = 100,
                    Value =   DB1 == null ? (object)DBNull.Value : DB1,
                    SqlDbType = System.Data.SqlDbType.VarChar,
                },
                parameterreturnValue
            };
            // cancellationToken is passed straight through, so cancelling aborts the running
            // command instead of waiting for the rows.
            var _ = await _context.SqlQueryAsync<sp_Trigger_And_UserDefineTypes_CyraliaResult>("EXEC @returnValue = [dbo].[sp_Trigger_And_UserDefineTypes_Cyralia] @DB1", sqlParameters, cancellationToken);

            // returnValue defaults to null, and in that case the status is simply dropped.
            returnValue?.SetValue(parameterreturnValue.Value);

            // The list is returned as SqlQueryAsync produced it, after the status has been copied
            // out.
            return _;
        }

        /// <summary>
        /// Runs the procedure for its effects only and returns ExecuteSqlRawAsync's count of
        /// affected rows, not any result set. If the procedure runs with SET NOCOUNT ON, that count
        /// is -1.
        /// </summary>
        public virtual async Task<int> Sp_TwoFactorDisableByGroupIdAsync(int? UserGroupId, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken))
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
                    // A null UserGroupId is sent as SQL NULL, and what NULL means is decided by
                    // the procedure, not here.
                    ParameterName = "UserGroupId",
                    Value =   UserGroupId == null ? (object)DBNull.Value : UserGroupId,
                    SqlDbType = System.Data.SqlDbType.Int,
                },
                parameterreturnValue
            };
            // ExecuteSqlRawAsync discards any rows the procedure selects. If those rows are
            // needed, switch to the SqlQueryAsync pattern used by the list-returning methods.
            var _ = await _context.Database . ExecuteSqlRawAsync("EXEC @returnValue = [dbo].[Sp_TwoFactorDisableByGroupId] @UserGroupId", sqlParameters, cancellationToken);

            returnValue?.SetValue(parameterreturnValue.Value);

            return _;
        }

        /// <summary>
        /// Passes three nvarchar arguments and returns the affected-row count. Any status the
        /// procedure sets is readable only through returnValue.
        /// </summary>
        public virtual async Task<int> Sp_UsageAsync(string UserName, string Password, string ServiceName, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken))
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
                    // All three strings are NVarChar with Size 100. Unicode text is kept, but
                    // anything past 100 characters is truncated, so a 120-character ServiceName
                    // arrives as 100.
                    ParameterName = "UserName",
                    Size = 100,
                    Value =   UserName == null ? (object)DBNull.Value : UserName,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                new SqlParameter
                {
                    ParameterName = "Password",
                    Size = 100,
                    Value =   Password == null ? (object)DBNull.Value : Password,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                new SqlParameter
                {
                    ParameterName = "ServiceName",
                    Size = 100,
                    Value =   ServiceName == null ? (object)DBNull.Value : ServiceName,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                parameterreturnValue
            };
            // The three @names follow the procedure's positional order. Swapping two of them here
            // would pass UserName as Password with no error raised.
            var _ = await _context.Database . ExecuteSqlRawAsync("EXEC @returnValue = [dbo].[Sp_Usage] @UserName, @Password, @ServiceName", sqlParameters, cancellationToken);

            returnValue?.SetValue(parameterreturnValue.Value);

            return _;
        }

        /// <summary>
        /// Returns the affected-row count, while NumTablesDeletedFrom travels both ways: its
        /// current value goes in and the procedure's value comes back into the same holder.
        /// </summary>
        public virtual async Task<int> Sp_User_DeleteUserAsync(int? UserId, int? TablesToDeleteFrom, OutputParameter<int?> NumTablesDeletedFrom, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken))
        {
    
            // Direction is InputOutput rather than Output so that the caller's starting value is
            // sent. A holder whose value is null sends SQL NULL.
            var parameterNumTablesDeletedFrom = new SqlParameter
            {
                ParameterName = "NumTablesDeletedFrom",
                Direction = System.Data.ParameterDirection.InputOutput,
                Value =   NumTablesDeletedFrom?._value == null ? (object)DBNull.Value : NumTablesDeletedFrom?._value,
                SqlDbType = System.Data.SqlDbType.Int,
            };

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
                    // UserId and TablesToDeleteFrom are plain Int inputs, and a null in either
                    // becomes SQL NULL.
                    ParameterName = "UserId",
                    Value =   UserId == null ? (object)DBNull.Value : UserId,
                    SqlDbType = System.Data.SqlDbType.Int,
                },
                new SqlParameter
                {
                    ParameterName = "TablesToDeleteFrom",
                    Value =   TablesToDeleteFrom == null ? (object)DBNull.Value : TablesToDeleteFrom,
                    SqlDbType = System.Data.SqlDbType.Int,
                },
                parameterNumTablesDeletedFrom,
                parameterreturnValue
            };
            // The OUTPUT keyword after @NumTablesDeletedFrom is required. Without it, T-SQL passes
            // the argument by value and the procedure's assignment never reaches
            // parameterNumTablesDeletedFrom.
            var _ = await _context.Database . ExecuteSqlRawAsync("EXEC @returnValue = [dbo].[Sp_User_DeleteUser] @UserId, @TablesToDeleteFrom, @NumTablesDeletedFrom OUTPUT", sqlParameters, cancellationToken);

            // Unlike returnValue, this write-back has no null check, so NumTablesDeletedFrom must
            // be non-null. A null holder throws here, after the procedure has already run.
            NumTablesDeletedFrom.SetValue(parameterNumTablesDeletedFrom.Value);

            returnValue?.SetValue(parameterreturnValue.Value);

            return _;
        }

        /// <summary>
        /// Returns the rows the procedure selects for CorporateId. Unlike
        /// Sp_TwoFactorDisableByGroupIdAsync, it uses SqlQueryAsync, so the result is rows rather
        /// than a row count.
        /// </summary>
        public virtual async Task<List<Sp_TwoFactorDisableByCorporateIdResult>> Sp_TwoFactorDisableByCorporateIdAsync(int? CorporateId, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken))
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
                    ParameterName = "CorporateId",
                    Value =   CorporateId == null ? (object)DBNull.Value : CorporateId,
                    SqlDbType = System.Data.SqlDbType.Int,
                },
                parameterreturnValue
            };
            // An empty list only means no rows were selected. Check returnValue for whatever
            // status the procedure sets.
            var _ = await _context.SqlQueryAsync<Sp_TwoFactorDisableByCorporateIdResult>("EXEC @returnValue = [dbo].[Sp_TwoFactorDisableByCorporateId] @CorporateId", sqlParameters, cancellationToken);

            returnValue?.SetValue(parameterreturnValue.Value);

            return _;
        }

        /// <summary>
        /// Same shape as the corporate variant, but keyed by SubAgencyId and mapped to
        /// Sp_TwoFactorDisableBySubAgencyIdResult.
        /// </summary>
        public virtual async Task<List<Sp_TwoFactorDisableBySubAgencyIdResult>> Sp_TwoFactorDisableBySubAgencyIdAsync(int? SubAgencyId, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken))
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
                    ParameterName = "SubAgencyId",
                    Value =   SubAgencyId == null ? (object)DBNull.Value : SubAgencyId,
                    SqlDbType = System.Data.SqlDbType.Int,
                },
                parameterreturnValue
            };
            var _ = await _context.SqlQueryAsync<Sp_TwoFactorDisableBySubAgencyIdResult>("EXEC @returnValue = [dbo].[Sp_TwoFactorDisableBySubAgencyId] @SubAgencyId", sqlParameters, cancellationToken);

            returnValue?.SetValue(parameterreturnValue.Value);

            return _;
        }

        /// <summary>
        /// Calls Sp_User_DeleteUsers, which is distinct from Sp_User_DeleteUser above. This one
        /// takes only UserId, has no output count, and returns the selected rows as
        /// Sp_User_DeleteUsersResult.
        /// </summary>
        public virtual async Task<List<Sp_User_DeleteUsersResult>> Sp_User_DeleteUsersAsync(int? UserId, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken))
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
                    Value =   UserId == null ? (object)DBNull.Value : UserId,
                    SqlDbType = System.Data.SqlDbType.Int,
                },
                parameterreturnValue
            };
            var _ = await _context.SqlQueryAsync<Sp_User_DeleteUsersResult>("EXEC @returnValue = [dbo].[Sp_User_DeleteUsers] @UserId", sqlParameters, cancellationToken);

            returnValue?.SetValue(parameterreturnValue.Value);

            return _;
        }

        /// <summary>
        /// Returns grid rows for a UserId and Applyid pair. Both are nullable and are sent as SQL
        /// NULL when absent.
        /// </summary>
        public virtual async Task<List<Sp_UserProfileGridResult>> Sp_UserProfileGridAsync(int? UserId, int? Applyid, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken))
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
                    Value =   UserId == null ? (object)DBNull.Value : UserId,
                    SqlDbType = System.Data.SqlDbType.Int,
                },

                new SqlParameter
                {
                    ParameterName = "Applyid",
                    Value =   Applyid == null ? (object)DBNull.Value : Applyid,
                    SqlDbType = System.Data.SqlDbType.Int,
                },
                parameterreturnValue
            };
            // This EXEC binds by name (@UserId = @UserId), so unlike the positional calls in this
            // class it does not depend on the procedure's parameter order. Renaming a parameter on
            // either side breaks it instead.
            var _ = await _context.SqlQueryAsync<Sp_UserProfileGridResult>("EXEC @returnValue = [dbo].[Sp_UserProfileGrid] @UserId = @UserId, @Applyid = @Applyid", sqlParameters, cancellationToken);

            returnValue?.SetValue(parameterreturnValue.Value);

            return _;
        }

        /// <summary>
        /// Looks up rows by an int ID together with a varchar VisaIDtype.
        /// </summary>
        public virtual async Task<List<SP_VisaBotGetVisaBookingResult>> SP_VisaBotGetVisaBookingAsync(int? ID, string VisaIDtype, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken))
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
                    // ID is sent as Int. VisaIDtype is VarChar sized 50, so text beyond 50
                    // characters is cut, and characters outside the database code page may be
                    // replaced during conversion.
                    ParameterName = "ID",
                    Value =   ID == null ? (object)DBNull.Value : ID,
                    SqlDbType = System.Data.SqlDbType.Int,
                },
                new SqlParameter
                {
                    ParameterName = "VisaIDtype",
                    Size = 50,
                    Value =   VisaIDtype == null ? (object)DBNull.Value : VisaIDtype,
                    SqlDbType = System.Data.SqlDbType.VarChar,
                },
                parameterreturnValue
            };
            var _ = await _context.SqlQueryAsync<SP_VisaBotGetVisaBookingResult>("EXEC @returnValue = [dbo].[SP_VisaBotGetVisaBooking] @ID, @VisaIDtype", sqlParameters, cancellationToken);

            returnValue?.SetValue(parameterreturnValue.Value);

            return _;
        }

        /// <summary>
        /// Returns analysis rows for a date range. Either bound may be null, in which case it is
        /// sent as SQL NULL.
        /// </summary>
        public virtual async Task<List<sp_VisitorAnalysisResult>> sp_VisitorAnalysisAsync(DateTime? FromDate, DateTime? ToDate, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken))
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
                    // Both bounds map to SQL datetime, which has a narrower range than .NET
                    // DateTime and roughly 3 ms precision. DateTime.MinValue fails on execution,
                    // and a time ending in .001 seconds is rounded to .000.
                    ParameterName = "FromDate",
                    Value =   FromDate == null ? (object)DBNull.Value : FromDate,
                    SqlDbType = System.Data.SqlDbType.DateTime,
                },

                new SqlParameter
                {
                    ParameterName = "ToDate",
                    Value =   ToDate == null ? (object)DBNull.Value : ToDate,
                    SqlDbType = System.Data.SqlDbType.DateTime,
                },
                parameterreturnValue
            };
            // The bounds are passed positionally as @FromDate, @ToDate. Whether they are inclusive
            // is decided inside the procedure.
            var _ = await _context.SqlQueryAsync<sp_VisitorAnalysisResult>("EXEC @returnValue = [dbo].[sp_VisitorAnalysis] @FromDate, @ToDate", sqlParameters, cancellationToken);

            returnValue?.SetValue(parameterreturnValue.Value);

            return _;
        }

        /// <summary>
        /// Filters usage history by a date range plus seven optional criteria and returns the
        /// procedure's rows. Each null argument is sent as SQL NULL, so callers can leave any
        /// filter unset.
        /// </summary>
        public virtual async Task<List<sp_WS_Usage_HistoryResult>> sp_WS_Usage_HistoryAsync(DateTime? FromDate, DateTime? ToDate, string Type, string Supplier, int? UserId, string OfficeId, string SessionId, string SearchId, string SuperPNR, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken))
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
                    // The string filters use VarChar with per-field sizes: Type 20, Supplier 50,
                    // and OfficeId, SessionId, SearchId and SuperPNR 100 each. A longer value is
                    // truncated, so a 30-character Type is sent as its first 20 characters.
                    ParameterName = "FromDate",
                    Value =   FromDate == null ? (object)DBNull.Value : FromDate,
                    SqlDbType = System.Data.SqlDbType.DateTime,
                },

                new SqlParameter
                {
                    ParameterName = "ToDate",
                    Value =   ToDate == null ? (object)DBNull.Value : ToDate,
                    SqlDbType = System.Data.SqlDbType.DateTime,
                },
                new SqlParameter
                {
                    ParameterName = "Type",
                    Size = 20,
                    Value =   Type == null ? (object)DBNull.Value : Type,
                    SqlDbType = System.Data.SqlDbType.VarChar,
                },
                new SqlParameter
                {
                    ParameterName = "Supplier",
                    Size = 50,
                    Value =   Supplier == null ? (object)DBNull.Value : Supplier,
                    SqlDbType = System.Data.SqlDbType.VarChar,
                },

                new SqlParameter
                {
                    ParameterName = "UserId",
                    Value =   UserId == null ? (object)DBNull.Value : UserId,
                    SqlDbType = System.Data.SqlDbType.Int,
                },
                new SqlParameter
                {
                    ParameterName = "OfficeId",
                    Size = 100,
                    Value =   OfficeId == null ? (object)DBNull.Value : OfficeId,
                    SqlDbType = System.Data.SqlDbType.VarChar,
                },
                new SqlParameter
                {
                    ParameterName = "SessionId",
                    Size = 100,
                    Value =   SessionId == null ? (object)DBNull.Value : SessionId,
                    SqlDbType = System.Data.SqlDbType.VarChar,
                },
                new SqlParameter
                {
                    ParameterName = "SearchId",
                    Size = 100,
                    Value =   SearchId == null ? (object)DBNull.Value : SearchId,
                    SqlDbType = System.Data.SqlDbType.VarChar,
                },
                new SqlParameter
                {
                    ParameterName = "SuperPNR",
                    Size = 100,
                    Value =   SuperPNR == null ? (object)DBNull.Value : SuperPNR,
                    SqlDbType = System.Data.SqlDbType.VarChar,
                },
                parameterreturnValue
            };
            // All nine arguments are bound positionally in the procedure's order. Adding a filter
            // means editing both this text and sqlParameters, keeping the same order in the text.
            var _ = await _context.SqlQueryAsync<sp_WS_Usage_HistoryResult>("EXEC @returnValue = [dbo].[sp_WS_Usage_History] @FromDate, @ToDate, @Type, @Supplier, @UserId, @OfficeId, @SessionId, @SearchId, @SuperPNR", sqlParameters, cancellationToken);

            returnValue?.SetValue(parameterreturnValue.Value);

            return _;
        }

        /// <summary>
        /// Runs spAddVisaHistory with eight values and returns the affected-row count. The
        /// timestamp value is whatever the caller passes, with null sent as SQL NULL.
        /// </summary>
        public virtual async Task<int> spAddVisaHistoryAsync(int? Paxid, string Visa_Status, string Remark, string Owner, string Entity, string UserID, DateTime? timestamp, string VisaHistoryDocPath, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken))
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
                    // Size -1 on the string parameters means varchar(max) or nvarchar(max), so
                    // Visa_Status, Remark, Owner, Entity and UserID are not truncated.
                    // VisaHistoryDocPath is the exception, capped at 255 characters. UserID is a
                    // string sent as NVarChar, while Paxid is an Int.
                    ParameterName = "Paxid",
                    Value =   Paxid == null ? (object)DBNull.Value : Paxid,
                    SqlDbType = System.Data.SqlDbType.Int,
                },
                new SqlParameter
                {
                    ParameterName = "Visa_Status",
                    Size = -1,
                    Value =   Visa_Status == null ? (object)DBNull.Value : Visa_Status,
                    SqlDbType = System.Data.SqlDbType.VarChar,
                },
                new SqlParameter
                {
                    ParameterName = "Remark",
                    Size = -1,
                    Value =   Remark == null ? (object)DBNull.Value : Remark,
                    SqlDbType = System.Data.SqlDbType.VarChar,
                },
                new SqlParameter
                {
                    ParameterName = "Owner",
                    Size = -1,
                    Value =   Owner == null ? (object)DBNull.Value : Owner,
                    SqlDbType = System.Data.SqlDbType.VarChar,
                },
                new SqlParameter
                {
                    ParameterName = "Entity",
                    Size = -1,
                    Value =   Entity == null ? (object)DBNull.Value : Entity,
                    SqlDbType = System.Data.SqlDbType.VarChar,
                },
                new SqlParameter
                {
                    ParameterName = "UserID",
                    Size = -1,
                    Value =   UserID == null ? (object)DBNull.Value : UserID,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },

                new SqlParameter
                {
                    ParameterName = "timestamp",
                    Value =   timestamp == null ? (object)DBNull.Value : timestamp,
                    SqlDbType = System.Data.SqlDbType.DateTime,
                },
                new SqlParameter
                {
                    ParameterName = "VisaHistoryDocPath",
                    Size = 255,
                    Value =   VisaHistoryDocPath == null ? (object)DBNull.Value : VisaHistoryDocPath,
                    SqlDbType = System.Data.SqlDbType.VarChar,
                },
                parameterreturnValue
            };
            // The order of the eight @names must match the procedure's positional parameters. Here
            // @timestamp is just a parameter name, not the SQL type.
            var _ = await _context.Database . ExecuteSqlRawAsync("EXEC @returnValue = [dbo].[spAddVisaHistory] @Paxid, @Visa_Status, @Remark, @Owner, @Entity, @UserID, @timestamp, @VisaHistoryDocPath", sqlParameters, cancellationToken);

            returnValue?.SetValue(parameterreturnValue.Value);

            return _;
        }

        /// <summary>
        /// Takes no procedure arguments and returns the procedure's rows. The only bound value is
        /// the return-status slot.
        /// </summary>
        public virtual async Task<List<MELTAFEN.Models.spAutoApprovalProcessResult>> spAutoApprovalProcessAsync(OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken))
        {
    
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            // The array must still contain parameterreturnValue because the EXEC text references
            // @returnValue.
            var sqlParameters = new []
            {
                parameterreturnValue
            };
            // The fully qualified result type on the method signature and the short name here
            // refer to the same MELTAFEN.Models type.
            var _ = await _context.SqlQueryAsync<spAutoApprovalProcessResult>("EXEC @returnValue = [dbo].[spAutoApprovalProcess]", sqlParameters, cancellationToken);

            returnValue?.SetValue(parameterreturnValue.Value);

            return _;
        }

        /// <summary>
        /// Like spAutoApprovalProcessAsync, runs a parameterless procedure and returns its rows,
        /// here as spBookingsResult items.
        /// </summary>
        public virtual async Task<List<spBookingsResult>> spBookingsAsync(OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken))
        {
    
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            var sqlParameters = new []
            {
                parameterreturnValue
            };
            // Because the text is fixed and binds only @returnValue, every call runs the same
            // statement.
            var _ = await _context.SqlQueryAsync<spBookingsResult>("EXEC @returnValue = [dbo].[spBookings]", sqlParameters, cancellationToken);

            returnValue?.SetValue(parameterreturnValue.Value);

            return _;
        }
    }
}
