/*
 * Exposes SQL Server stored procedures as async C# methods, each running its procedure through the
 * shared RENLERIXContext held in _context. Every method follows the same path: build typed
 * SqlParameter objects, turning null arguments into database NULL, add an Output parameter that
 * receives the procedure's RETURN status, run an EXEC string, then copy output values into the
 * caller's OutputParameter holders. Procedures that yield rows go through _context.SqlQueryAsync
 * and return a list of result models. The rest go through Database.ExecuteSqlRawAsync and return
 * its affected-row count. Output values are read only after the awaited call has completed.
 */
#nullable disable
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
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
        /// Every method here runs its command on this context's connection. EF Core contexts do not
        /// support concurrent operations, so calls on one instance of this class must be awaited
        /// one at a time rather than overlapped.
        /// </summary>
        private readonly RENLERIXContext _context;

        /// <summary>
        /// Stores the given context without checking it. A null context is not caught here; it
        /// surfaces as a NullReferenceException when a method first reaches _context.Database or
        /// _context.SqlQueryAsync.
        /// </summary>
        public RENLERIXContextProcedures(RENLERIXContext context)
        {
            _context = context;
        }

        /// <summary>
        /// Runs Air_GetAirResultDetails with two list strings and returns the affected-row count.
        /// Both strings go as nvarchar(max), so long lists are not cut; how items are separated
        /// inside each string is left to the procedure.
        /// </summary>
        public virtual async Task<int> Air_GetAirResultDetailsAsync(string AirlinesList, string AirportCodeList, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            // This Int parameter is output-only, so it carries no input Value. The EXEC
            // @returnValue = ... form makes SQL Server write the procedure's RETURN status into
            // it, and that value exists only once the command has finished.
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
                    // Size -1 maps to nvarchar(max). A null argument becomes Convert.DBNull, which
                    // SQL receives as NULL. A plain C# null Value would count as a parameter that
                    // was not supplied, and the command would fail.
                    ParameterName = "AirlinesList",
                    Size = -1,
                    Value = AirlinesList ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                new SqlParameter
                {
                    ParameterName = "AirportCodeList",
                    Size = -1,
                    Value = AirportCodeList ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                parameterreturnValue
            };
            // The EXEC text passes arguments by position, so their order in the string must match
            // the procedure's declared parameters. The order of sqlParameters does not matter,
            // because SqlClient binds them by name. ExecuteSqlRawAsync runs this as a non-query:
            // rows the procedure selects are dropped, and _ receives the affected-row count the
            // server reports.
            var _ = await _context.Database.ExecuteSqlRawAsync("EXEC @returnValue = [dbo].[Air_GetAirResultDetails] @AirlinesList, @AirportCodeList", sqlParameters, cancellationToken);

            // This runs after the await because output parameters are filled only when the command
            // completes. The null-conditional lets a caller omit returnValue, in which case the
            // RETURN status is simply lost.
            returnValue?.SetValue(parameterreturnValue.Value);

            // The result is the row count, not the RETURN status; a caller who needs the status
            // must pass a returnValue holder.
            return _;
        }

        /// <summary>
        /// Runs aspnet_AnyDataInTables. Since this is a non-query with no other outputs, the
        /// procedure's answer is visible here only as its RETURN status in returnValue.
        /// </summary>
        public virtual async Task<int> aspnet_AnyDataInTablesAsync(int? TablesToCheck, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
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
                    // The conditional has type object, so int? becomes either a boxed int or
                    // DBNull. For example, TablesToCheck = 3 sends 3, and TablesToCheck = null
                    // sends SQL NULL.
                    ParameterName = "TablesToCheck",
                    Value = TablesToCheck.HasValue ? TablesToCheck : Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.Int,
                },
                parameterreturnValue
            };
            var _ = await _context.Database.ExecuteSqlRawAsync("EXEC @returnValue = [dbo].[aspnet_AnyDataInTables] @TablesToCheck", sqlParameters, cancellationToken);

            returnValue?.SetValue(parameterreturnValue.Value);

            return _;
        }

        /// <summary>
        /// Creates an application record by name. ApplicationId travels both ways: a
        /// caller-supplied id goes in, and the id the procedure leaves in the parameter comes back
        /// through the same holder.
        /// </summary>
        public virtual async Task<int> aspnet_Applications_CreateApplicationAsync(string ApplicationName, OutputParameter<Guid?> ApplicationId, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            // InputOutput, so the starting Value is sent as well. ApplicationId?._value reads the
            // holder's current value, and a missing value sends NULL. The holder itself must still
            // be non-null, because SetValue is called on it after execution with no null check.
            var parameterApplicationId = new SqlParameter
            {
                ParameterName = "ApplicationId",
                Direction = System.Data.ParameterDirection.InputOutput,
                Value = ApplicationId?._value ?? Convert.DBNull,
                SqlDbType = System.Data.SqlDbType.UniqueIdentifier,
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
                    // Size 512 limits the value to 512 characters. SqlClient truncates longer
                    // strings to Size before sending them rather than raising an error.
                    ParameterName = "ApplicationName",
                    Size = 512,
                    Value = ApplicationName ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                parameterApplicationId,
                parameterreturnValue
            };
            // The OUTPUT keyword in the text is what makes the procedure's value flow back.
            // Marking the parameter InputOutput alone would only send the value in.
            var _ = await _context.Database.ExecuteSqlRawAsync("EXEC @returnValue = [dbo].[aspnet_Applications_CreateApplication] @ApplicationName, @ApplicationId OUTPUT", sqlParameters, cancellationToken);

            // Hands over the raw parameter value, which is a Guid, or DBNull.Value if the
            // procedure left the id NULL.
            ApplicationId.SetValue(parameterApplicationId.Value);
            returnValue?.SetValue(parameterreturnValue.Value);

            return _;
        }

        /// <summary>
        /// Runs aspnet_CheckSchemaVersion. There is no output besides returnValue, so the only
        /// verdict the procedure can report back here is its RETURN status.
        /// </summary>
        public virtual async Task<int> aspnet_CheckSchemaVersionAsync(string Feature, string CompatibleSchemaVersion, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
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
                    // Both strings are nvarchar and capped at 256 characters; null sends NULL.
                    ParameterName = "Feature",
                    Size = 256,
                    Value = Feature ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                new SqlParameter
                {
                    ParameterName = "CompatibleSchemaVersion",
                    Size = 256,
                    Value = CompatibleSchemaVersion ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                parameterreturnValue
            };
            var _ = await _context.Database.ExecuteSqlRawAsync("EXEC @returnValue = [dbo].[aspnet_CheckSchemaVersion] @Feature, @CompatibleSchemaVersion", sqlParameters, cancellationToken);

            returnValue?.SetValue(parameterreturnValue.Value);

            return _;
        }

        /// <summary>
        /// Updates a user's password question and answer; the result is the row count, and success
        /// or failure codes come only through returnValue.
        /// </summary>
        public virtual async Task<int> aspnet_Membership_ChangePasswordQuestionAndAnswerAsync(string ApplicationName, string UserName, string NewPasswordQuestion, string NewPasswordAnswer, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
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
                    // ApplicationName, UserName and NewPasswordQuestion are capped at 512
                    // characters, while NewPasswordAnswer is capped at 256. The answer is sent
                    // exactly as passed, because this method does no encoding of its own.
                    ParameterName = "ApplicationName",
                    Size = 512,
                    Value = ApplicationName ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                new SqlParameter
                {
                    ParameterName = "UserName",
                    Size = 512,
                    Value = UserName ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                new SqlParameter
                {
                    ParameterName = "NewPasswordQuestion",
                    Size = 512,
                    Value = NewPasswordQuestion ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                new SqlParameter
                {
                    ParameterName = "NewPasswordAnswer",
                    Size = 256,
                    Value = NewPasswordAnswer ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                parameterreturnValue
            };
            // Four positional arguments; reordering the string without matching the procedure
            // would put, say, the question into the answer slot with no error, since both are
            // nvarchar.
            var _ = await _context.Database.ExecuteSqlRawAsync("EXEC @returnValue = [dbo].[aspnet_Membership_ChangePasswordQuestionAndAnswer] @ApplicationName, @UserName, @NewPasswordQuestion, @NewPasswordAnswer", sqlParameters, cancellationToken);

            returnValue?.SetValue(parameterreturnValue.Value);

            return _;
        }

        /// <summary>
        /// Creates a membership user from twelve inputs plus UserId, which is InputOutput like
        /// ApplicationId above. Password, PasswordSalt and PasswordAnswer reach the database
        /// exactly as passed, so any hashing or encoding must happen before this call.
        /// </summary>
        public virtual async Task<int> aspnet_Membership_CreateUserAsync(string ApplicationName, string UserName, string Password, string PasswordSalt, string Email, string PasswordQuestion, string PasswordAnswer, bool? IsApproved, DateTime? CurrentTimeUtc, DateTime? CreateDate, int? UniqueEmail, int? PasswordFormat, OutputParameter<Guid?> UserId, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            // The holder must be non-null: its current value is sent, or NULL if absent, and
            // SetValue is called on it unconditionally after the EXEC.
            var parameterUserId = new SqlParameter
            {
                ParameterName = "UserId",
                Direction = System.Data.ParameterDirection.InputOutput,
                Value = UserId?._value ?? Convert.DBNull,
                SqlDbType = System.Data.SqlDbType.UniqueIdentifier,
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
                    // Text fields are NVarChar, capped at 512 for names, email and question and at
                    // 256 for password, salt and answer. CurrentTimeUtc and CreateDate are typed
                    // DateTime, whose range is narrower than .NET DateTime, so DateTime.MinValue
                    // fails when sent and times round to roughly 3 ms steps.
                    ParameterName = "ApplicationName",
                    Size = 512,
                    Value = ApplicationName ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                new SqlParameter
                {
                    ParameterName = "UserName",
                    Size = 512,
                    Value = UserName ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                new SqlParameter
                {
                    ParameterName = "Password",
                    Size = 256,
                    Value = Password ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                new SqlParameter
                {
                    ParameterName = "PasswordSalt",
                    Size = 256,
                    Value = PasswordSalt ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                new SqlParameter
                {
                    ParameterName = "Email",
                    Size = 512,
                    Value = Email ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                new SqlParameter
                {
                    ParameterName = "PasswordQuestion",
                    Size = 512,
                    Value = PasswordQuestion ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                new SqlParameter
                {
                    ParameterName = "PasswordAnswer",
                    Size = 256,
                    Value = PasswordAnswer ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                new SqlParameter
                {
                    ParameterName = "IsApproved",
                    Value = IsApproved.HasValue ? IsApproved : Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.Bit,
                },
                new SqlParameter
                {
                    ParameterName = "CurrentTimeUtc",
                    Value = CurrentTimeUtc.HasValue ? CurrentTimeUtc : Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.DateTime,
                },
                new SqlParameter
                {
                    ParameterName = "CreateDate",
                    Value = CreateDate.HasValue ? CreateDate : Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.DateTime,
                },
                new SqlParameter
                {
                    ParameterName = "UniqueEmail",
                    Value = UniqueEmail.HasValue ? UniqueEmail : Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.Int,
                },
                new SqlParameter
                {
                    ParameterName = "PasswordFormat",
                    Value = PasswordFormat.HasValue ? PasswordFormat : Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.Int,
                },
                parameterUserId,
                parameterreturnValue
            };
            // There are thirteen positional arguments, with @UserId last and marked OUTPUT. If the
            // string and the procedure disagree on order, values land in the wrong slots, such as
            // Password into PasswordSalt, with no error, because both are nvarchar.
            var _ = await _context.Database.ExecuteSqlRawAsync("EXEC @returnValue = [dbo].[aspnet_Membership_CreateUser] @ApplicationName, @UserName, @Password, @PasswordSalt, @Email, @PasswordQuestion, @PasswordAnswer, @IsApproved, @CurrentTimeUtc, @CreateDate, @UniqueEmail, @PasswordFormat, @UserId OUTPUT", sqlParameters, cancellationToken);

            // Hands over the raw value, which stays DBNull.Value if the procedure never assigns an
            // id and none was passed in.
            UserId.SetValue(parameterUserId.Value);
            returnValue?.SetValue(parameterreturnValue.Value);

            return _;
        }

        /// <summary>
        /// Looks up users by an email argument, one page at a time. The rows are read by the
        /// context's SqlQueryAsync helper into aspnet_Membership_FindUsersByEmailResult objects, so
        /// this method returns the list itself rather than a count.
        /// </summary>
        public virtual async Task<List<aspnet_Membership_FindUsersByEmailResult>> aspnet_Membership_FindUsersByEmailAsync(string ApplicationName, string EmailToMatch, int? PageIndex, int? PageSize, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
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
                    // PageIndex and PageSize below are sent as given, or as NULL; nothing here
                    // checks them, so zero or negative values reach the procedure unchanged.
                    ParameterName = "ApplicationName",
                    Size = 512,
                    Value = ApplicationName ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                new SqlParameter
                {
                    ParameterName = "EmailToMatch",
                    Size = 512,
                    Value = EmailToMatch ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                new SqlParameter
                {
                    ParameterName = "PageIndex",
                    Value = PageIndex.HasValue ? PageIndex : Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.Int,
                },
                new SqlParameter
                {
                    ParameterName = "PageSize",
                    Value = PageSize.HasValue ? PageSize : Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.Int,
                },
                parameterreturnValue
            };
            // The await yields the finished List; returnValue is read only afterwards, once the
            // query call has returned.
            var _ = await _context.SqlQueryAsync<aspnet_Membership_FindUsersByEmailResult>("EXEC @returnValue = [dbo].[aspnet_Membership_FindUsersByEmail] @ApplicationName, @EmailToMatch, @PageIndex, @PageSize", sqlParameters, cancellationToken);

            returnValue?.SetValue(parameterreturnValue.Value);

            return _;
        }

        /// <summary>
        /// Same paging pattern as the email lookup, but matching on UserNameToMatch and mapping
        /// rows to aspnet_Membership_FindUsersByNameResult.
        /// </summary>
        public virtual async Task<List<aspnet_Membership_FindUsersByNameResult>> aspnet_Membership_FindUsersByNameAsync(string ApplicationName, string UserNameToMatch, int? PageIndex, int? PageSize, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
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
                    // UserNameToMatch shares the 512-character cap with ApplicationName; a null
                    // match string sends NULL, and the procedure alone decides what that selects.
                    ParameterName = "ApplicationName",
                    Size = 512,
                    Value = ApplicationName ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                new SqlParameter
                {
                    ParameterName = "UserNameToMatch",
                    Size = 512,
                    Value = UserNameToMatch ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                new SqlParameter
                {
                    ParameterName = "PageIndex",
                    Value = PageIndex.HasValue ? PageIndex : Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.Int,
                },
                new SqlParameter
                {
                    ParameterName = "PageSize",
                    Value = PageSize.HasValue ? PageSize : Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.Int,
                },
                parameterreturnValue
            };
            // The result list comes from SqlQueryAsync; if the procedure selects no rows, the
            // caller gets whatever that helper returns for an empty result.
            var _ = await _context.SqlQueryAsync<aspnet_Membership_FindUsersByNameResult>("EXEC @returnValue = [dbo].[aspnet_Membership_FindUsersByName] @ApplicationName, @UserNameToMatch, @PageIndex, @PageSize", sqlParameters, cancellationToken);

            returnValue?.SetValue(parameterreturnValue.Value);

            return _;
        }

        /// <summary>
        /// Lists every user of an application page by page, with no match filter, as
        /// aspnet_Membership_GetAllUsersResult rows.
        /// </summary>
        public virtual async Task<List<aspnet_Membership_GetAllUsersResult>> aspnet_Membership_GetAllUsersAsync(string ApplicationName, int? PageIndex, int? PageSize, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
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
                    // Only three inputs here: the application name and the two nullable paging
                    // values, each sent as NULL when absent.
                    ParameterName = "ApplicationName",
                    Size = 512,
                    Value = ApplicationName ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                new SqlParameter
                {
                    ParameterName = "PageIndex",
                    Value = PageIndex.HasValue ? PageIndex : Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.Int,
                },
                new SqlParameter
                {
                    ParameterName = "PageSize",
                    Value = PageSize.HasValue ? PageSize : Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.Int,
                },
                parameterreturnValue
            };
            // Three positional arguments; the page values must stay in PageIndex, PageSize order
            // to match the procedure.
            var _ = await _context.SqlQueryAsync<aspnet_Membership_GetAllUsersResult>("EXEC @returnValue = [dbo].[aspnet_Membership_GetAllUsers] @ApplicationName, @PageIndex, @PageSize", sqlParameters, cancellationToken);

            returnValue?.SetValue(parameterreturnValue.Value);

            return _;
        }

        /// <summary>
        /// The result here is the affected-row count from ExecuteSqlRawAsync, not a user count; a
        /// number the procedure returns through RETURN reaches the caller only via returnValue.
        /// </summary>
        public virtual async Task<int> aspnet_Membership_GetNumberOfUsersOnlineAsync(string ApplicationName, int? MinutesSinceLastInActive, DateTime? CurrentTimeUtc, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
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
                    // MinutesSinceLastInActive goes as Int and CurrentTimeUtc as DateTime, each
                    // NULL when absent, so the caller supplies the clock value instead of the
                    // server choosing it.
                    ParameterName = "ApplicationName",
                    Size = 512,
                    Value = ApplicationName ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                new SqlParameter
                {
                    ParameterName = "MinutesSinceLastInActive",
                    Value = MinutesSinceLastInActive.HasValue ? MinutesSinceLastInActive : Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.Int,
                },
                new SqlParameter
                {
                    ParameterName = "CurrentTimeUtc",
                    Value = CurrentTimeUtc.HasValue ? CurrentTimeUtc : Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.DateTime,
                },
                parameterreturnValue
            };
            // Runs as a non-query, so a SELECT of the count inside the procedure would not be read
            // here.
            var _ = await _context.Database.ExecuteSqlRawAsync("EXEC @returnValue = [dbo].[aspnet_Membership_GetNumberOfUsersOnline] @ApplicationName, @MinutesSinceLastInActive, @CurrentTimeUtc", sqlParameters, cancellationToken);

            returnValue?.SetValue(parameterreturnValue.Value);

            return _;
        }

        /// <summary>
        /// Runs aspnet_Membership_GetPassword as a non-query, so rows the procedure selects are not
        /// read; only the row count and RETURN status come back. MaxInvalidPasswordAttempts and
        /// PasswordAttemptWindow are passed through without validation.
        /// </summary>
        public virtual async Task<int> aspnet_Membership_GetPasswordAsync(string ApplicationName, string UserName, int? MaxInvalidPasswordAttempts, int? PasswordAttemptWindow, DateTime? CurrentTimeUtc, string PasswordAnswer, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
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
                    // PasswordAnswer, the last input, is capped at 256 characters like the other
                    // answer fields, while the two names keep the 512 cap.
                    ParameterName = "ApplicationName",
                    Size = 512,
                    Value = ApplicationName ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                new SqlParameter
                {
                    ParameterName = "UserName",
                    Size = 512,
                    Value = UserName ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                new SqlParameter
                {
                    ParameterName = "MaxInvalidPasswordAttempts",
                    Value = MaxInvalidPasswordAttempts.HasValue ? MaxInvalidPasswordAttempts : Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.Int,
                },
                new SqlParameter
                {
                    ParameterName = "PasswordAttemptWindow",
                    Value = PasswordAttemptWindow.HasValue ? PasswordAttemptWindow : Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.Int,
                },
                new SqlParameter
                {
                    ParameterName = "CurrentTimeUtc",
                    Value = CurrentTimeUtc.HasValue ? CurrentTimeUtc : Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.DateTime,
                },
                new SqlParameter
                {
                    ParameterName = "PasswordAnswer",
                    Size = 256,
                    Value = PasswordAnswer ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                parameterreturnValue
            };
            // Six positional arguments; CurrentTimeUtc precedes PasswordAnswer, and this order
            // must match the procedure's declaration.
            var _ = await _context.Database.ExecuteSqlRawAsync("EXEC @returnValue = [dbo].[aspnet_Membership_GetPassword] @ApplicationName, @UserName, @MaxInvalidPasswordAttempts, @PasswordAttemptWindow, @CurrentTimeUtc, @PasswordAnswer", sqlParameters, cancellationToken);

            // As in the other methods, the status is copied only after the command has finished,
            // and only when a holder was passed.
            returnValue?.SetValue(parameterreturnValue.Value);

            // Returns the affected-row count, which can differ from any result the procedure
            // produces.
            return _;
        }
    }
}
