/*
 * Wraps eight SQL Server membership stored procedures as async methods on the shared procedures
 * context, each building typed SqlParameter objects and running an EXEC batch through _context.
 * Each method follows one path: map each .NET argument to a parameter, sending DBNull when it is
 * null; add an output parameter that takes the procedure's RETURN status; execute; then copy that
 * status into the caller's optional OutputParameter. Five methods run through ExecuteSqlRawAsync
 * and return its int. Three run through _context.SqlQueryAsync and return a list of result rows.
 * No state is kept between calls, so the methods can be called in any order.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Data;
using System.Data.Common;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Data.SqlClient;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Storage;
using MELTAFEN.Models;

#nullable disable
#pragma warning disable CS8618

namespace MELTAFEN.Data
{
    public partial class RENLERIXContextProcedures : IRENLERIXContextProcedures
    {
        /// <summary>
        /// Runs aspnet_Membership_GetPasswordWithFormat and returns the int from
        /// ExecuteSqlRawAsync, not rows, so any result set the procedure selects is not read here.
        /// The caller learns the outcome only from that int and from the RETURN status passed back
        /// through returnValue. Both nullable flags and the timestamp go to the server as DBNull
        /// when they have no value.
        /// </summary>
        public virtual async Task<int> aspnet_Membership_GetPasswordWithFormatAsync(string ApplicationName, string UserName, bool? UpdateLastLoginActivityDate, DateTime? CurrentTimeUtc, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            // Held outside the array so the output parameter can still be reached after execution
            // to read the status the procedure returned.
            SqlParameter parameterreturnValue;
            // Each string argument gets two branches that differ only in Value, so a null string
            // is sent as a typed NVarChar(512) NULL rather than an untyped one. SqlClient trims
            // input strings longer than Size, so a 600-character user name would reach the
            // procedure cut to 512 characters.
            var sqlParameters = new[]
            {
                ApplicationName != null ? new SqlParameter
                {
                    ParameterName = "ApplicationName",
                    Size = 512,
                    Value = ApplicationName,
                    SqlDbType = SqlDbType.NVarChar
                } : new SqlParameter
                {
                    ParameterName = "ApplicationName",
                    Size = 512,
                    Value = DBNull.Value,
                    SqlDbType = SqlDbType.NVarChar
                },
                UserName != null ? new SqlParameter
                {
                    ParameterName = "UserName",
                    Size = 512,
                    Value = UserName,
                    SqlDbType = SqlDbType.NVarChar
                } : new SqlParameter
                {
                    ParameterName = "UserName",
                    Size = 512,
                    Value = DBNull.Value,
                    SqlDbType = SqlDbType.NVarChar
                },
                new SqlParameter
                {
                    ParameterName = "UpdateLastLoginActivityDate",
                    Value = UpdateLastLoginActivityDate ?? Convert.DBNull,
                    SqlDbType = SqlDbType.Bit
                },
                new SqlParameter
                {
                    ParameterName = "CurrentTimeUtc",
                    Value = CurrentTimeUtc ?? Convert.DBNull,
                    SqlDbType = SqlDbType.DateTime
                },
                parameterreturnValue = new SqlParameter
                {
                    ParameterName = "returnValue",
                    Direction = System.Data.ParameterDirection.Output,
                    SqlDbType = System.Data.SqlDbType.Int
                },
            };
            // Placeholders are passed positionally in the EXEC text, so their order must match the
            // procedure's declared parameter order even though the array binds them by name.
            // ExecuteSqlRawAsync yields an affected-row count, which can be -1 when the procedure
            // suppresses row counts.
            var _ = await _context.Database.ExecuteSqlRawAsync("EXEC @returnValue = [dbo].[aspnet_Membership_GetPasswordWithFormat] @ApplicationName, @UserName, @UpdateLastLoginActivityDate, @CurrentTimeUtc", sqlParameters, cancellationToken);

            // The output value is read only after the awaited call completes. If the call throws
            // or is cancelled, this line is never reached and the caller's OutputParameter is left
            // untouched. When returnValue is null, the status is simply dropped.
            returnValue?.SetValue(parameterreturnValue.Value);

            // Returns the ExecuteSqlRawAsync count, not the procedure's status, so callers that
            // need success or failure codes must pass returnValue.
            return _;
        }

        /// <summary>
        /// Looks up users by application and e-mail and materializes the rows into
        /// aspnet_Membership_GetUserByEmailResult through SqlQueryAsync. A null Email is sent as
        /// SQL NULL, so the match on a missing address is left to the procedure.
        /// </summary>
        public virtual async Task<List<aspnet_Membership_GetUserByEmailResult>> aspnet_Membership_GetUserByEmailAsync(string ApplicationName, string Email, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            SqlParameter parameterreturnValue;
            // Same null-to-DBNull mapping as the other methods. The trailing output parameter is
            // not listed as an argument of the procedure; it is filled by the EXEC @returnValue
            // assignment in the batch.
            var sqlParameters = new[]
            {
                ApplicationName != null ? new SqlParameter
                {
                    ParameterName = "ApplicationName",
                    Size = 512,
                    Value = ApplicationName,
                    SqlDbType = SqlDbType.NVarChar
                } : new SqlParameter
                {
                    ParameterName = "ApplicationName",
                    Size = 512,
                    Value = DBNull.Value,
                    SqlDbType = SqlDbType.NVarChar
                },
                Email != null ? new SqlParameter
                {
                    ParameterName = "Email",
                    Size = 512,
                    Value = Email,
                    SqlDbType = SqlDbType.NVarChar
                } : new SqlParameter
                {
                    ParameterName = "Email",
                    Size = 512,
                    Value = DBNull.Value,
                    SqlDbType = SqlDbType.NVarChar
                },
                parameterreturnValue = new SqlParameter
                {
                    ParameterName = "returnValue",
                    Direction = System.Data.ParameterDirection.Output,
                    SqlDbType = System.Data.SqlDbType.Int
                },
            };
            // The generic type decides how result columns map to properties, so a column added or
            // renamed in the procedure has to be reflected in
            // aspnet_Membership_GetUserByEmailResult.
            var _ = await _context.SqlQueryAsync<aspnet_Membership_GetUserByEmailResult>("EXEC @returnValue = [dbo].[aspnet_Membership_GetUserByEmail] @ApplicationName, @Email", sqlParameters, cancellationToken);

            // Copies the RETURN status after the list has been produced, so returnValue reflects
            // the same execution that produced the rows in _.
            returnValue?.SetValue(parameterreturnValue.Value);

            return _;
        }

        /// <summary>
        /// Fetches a user by application and name. CurrentTimeUtc and UpdateLastActivity are passed
        /// on unchanged, so any write to an activity timestamp happens inside the procedure, not in
        /// this code.
        /// </summary>
        public virtual async Task<List<aspnet_Membership_GetUserByNameResult>> aspnet_Membership_GetUserByNameAsync(string ApplicationName, string UserName, DateTime? CurrentTimeUtc, bool? UpdateLastActivity, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            SqlParameter parameterreturnValue;
            var sqlParameters = new[]
            {
                ApplicationName != null ? new SqlParameter
                {
                    ParameterName = "ApplicationName",
                    Size = 512,
                    Value = ApplicationName,
                    SqlDbType = SqlDbType.NVarChar
                } : new SqlParameter
                {
                    ParameterName = "ApplicationName",
                    Size = 512,
                    Value = DBNull.Value,
                    SqlDbType = SqlDbType.NVarChar
                },
                UserName != null ? new SqlParameter
                {
                    ParameterName = "UserName",
                    Size = 512,
                    Value = UserName,
                    SqlDbType = SqlDbType.NVarChar
                } : new SqlParameter
                {
                    ParameterName = "UserName",
                    Size = 512,
                    Value = DBNull.Value,
                    SqlDbType = SqlDbType.NVarChar
                },
                new SqlParameter
                {
                    ParameterName = "CurrentTimeUtc",
                    Value = CurrentTimeUtc ?? Convert.DBNull,
                    SqlDbType = SqlDbType.DateTime
                },
                new SqlParameter
                {
                    ParameterName = "UpdateLastActivity",
                    Value = UpdateLastActivity ?? Convert.DBNull,
                    SqlDbType = SqlDbType.Bit
                },
                parameterreturnValue = new SqlParameter
                {
                    ParameterName = "returnValue",
                    Direction = System.Data.ParameterDirection.Output,
                    SqlDbType = System.Data.SqlDbType.Int
                },
            };
            // Argument order here is ApplicationName, UserName, CurrentTimeUtc,
            // UpdateLastActivity. This differs from GetPasswordWithFormat, where the flag comes
            // before the time, so neither call can be reused for the other.
            var _ = await _context.SqlQueryAsync<aspnet_Membership_GetUserByNameResult>("EXEC @returnValue = [dbo].[aspnet_Membership_GetUserByName] @ApplicationName, @UserName, @CurrentTimeUtc, @UpdateLastActivity", sqlParameters, cancellationToken);

            returnValue?.SetValue(parameterreturnValue.Value);

            return _;
        }

        /// <summary>
        /// Same lookup keyed by a Guid instead of application and name. It is the only method in
        /// this set with no string parameters, so no Size limits apply to its inputs.
        /// </summary>
        public virtual async Task<List<aspnet_Membership_GetUserByUserIdResult>> aspnet_Membership_GetUserByUserIdAsync(Guid? UserId, DateTime? CurrentTimeUtc, bool? UpdateLastActivity, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            SqlParameter parameterreturnValue;
            var sqlParameters = new[]
            {
                new SqlParameter
                {
                    // A null UserId is sent as a UniqueIdentifier NULL via Convert.DBNull, which
                    // is the same value as DBNull.Value used in the string branches.
                    ParameterName = "UserId",
                    Value = UserId ?? Convert.DBNull,
                    SqlDbType = SqlDbType.UniqueIdentifier
                },
                new SqlParameter
                {
                    ParameterName = "CurrentTimeUtc",
                    Value = CurrentTimeUtc ?? Convert.DBNull,
                    SqlDbType = SqlDbType.DateTime
                },
                new SqlParameter
                {
                    ParameterName = "UpdateLastActivity",
                    Value = UpdateLastActivity ?? Convert.DBNull,
                    SqlDbType = SqlDbType.Bit
                },
                parameterreturnValue = new SqlParameter
                {
                    ParameterName = "returnValue",
                    Direction = System.Data.ParameterDirection.Output,
                    SqlDbType = System.Data.SqlDbType.Int
                },
            };
            // Executes with three positional inputs. The result list is materialized from
            // aspnet_Membership_GetUserByUserIdResult rows before the status is read below.
            var _ = await _context.SqlQueryAsync<aspnet_Membership_GetUserByUserIdResult>("EXEC @returnValue = [dbo].[aspnet_Membership_GetUserByUserId] @UserId, @CurrentTimeUtc, @UpdateLastActivity", sqlParameters, cancellationToken);

            returnValue?.SetValue(parameterreturnValue.Value);

            return _;
        }

        /// <summary>
        /// Passes a new password, with its salt, format and the user's answer, to
        /// aspnet_Membership_ResetPassword together with the attempt limits. Any check of the
        /// answer or lockout count is done by the procedure. This method only forwards values and
        /// reports the count and status.
        /// </summary>
        public virtual async Task<int> aspnet_Membership_ResetPasswordAsync(string ApplicationName, string UserName, string NewPassword, int? MaxInvalidPasswordAttempts, int? PasswordAttemptWindow, string PasswordSalt, DateTime? CurrentTimeUtc, int? PasswordFormat, string PasswordAnswer, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            SqlParameter parameterreturnValue;
            // Password, salt and answer use Size 256, while names use 512, so a 300-character salt
            // string would be trimmed to 256 characters before reaching the server. The Int
            // parameters MaxInvalidPasswordAttempts, PasswordAttemptWindow and PasswordFormat
            // become NULL when they have no value.
            var sqlParameters = new[]
            {
                ApplicationName != null ? new SqlParameter
                {
                    ParameterName = "ApplicationName",
                    Size = 512,
                    Value = ApplicationName,
                    SqlDbType = SqlDbType.NVarChar
                } : new SqlParameter
                {
                    ParameterName = "ApplicationName",
                    Size = 512,
                    Value = DBNull.Value,
                    SqlDbType = SqlDbType.NVarChar
                },
                UserName != null ? new SqlParameter
                {
                    ParameterName = "UserName",
                    Size = 512,
                    Value = UserName,
                    SqlDbType = SqlDbType.NVarChar
                } : new SqlParameter
                {
                    ParameterName = "UserName",
                    Size = 512,
                    Value = DBNull.Value,
                    SqlDbType = SqlDbType.NVarChar
                },
                NewPassword != null ? new SqlParameter
                {
                    ParameterName = "NewPassword",
                    Size = 256,
                    Value = NewPassword,
                    SqlDbType = SqlDbType.NVarChar
                } : new SqlParameter
                {
                    ParameterName = "NewPassword",
                    Size = 256,
                    Value = DBNull.Value,
                    SqlDbType = SqlDbType.NVarChar
                },
                new SqlParameter
                {
                    ParameterName = "MaxInvalidPasswordAttempts",
                    Value = MaxInvalidPasswordAttempts ?? Convert.DBNull,
                    SqlDbType = SqlDbType.Int
                },
                new SqlParameter
                {
                    ParameterName = "PasswordAttemptWindow",
                    Value = PasswordAttemptWindow ?? Convert.DBNull,
                    SqlDbType = SqlDbType.Int
                },
                PasswordSalt != null ? new SqlParameter
                {
                    ParameterName = "PasswordSalt",
                    Size = 256,
                    Value = PasswordSalt,
                    SqlDbType = SqlDbType.NVarChar
                } : new SqlParameter
                {
                    ParameterName = "PasswordSalt",
                    Size = 256,
                    Value = DBNull.Value,
                    SqlDbType = SqlDbType.NVarChar
                },
                new SqlParameter
                {
                    ParameterName = "CurrentTimeUtc",
                    Value = CurrentTimeUtc ?? Convert.DBNull,
                    SqlDbType = SqlDbType.DateTime
                },
                new SqlParameter
                {
                    ParameterName = "PasswordFormat",
                    Value = PasswordFormat ?? Convert.DBNull,
                    SqlDbType = SqlDbType.Int
                },
                PasswordAnswer != null ? new SqlParameter
                {
                    ParameterName = "PasswordAnswer",
                    Size = 256,
                    Value = PasswordAnswer,
                    SqlDbType = SqlDbType.NVarChar
                } : new SqlParameter
                {
                    ParameterName = "PasswordAnswer",
                    Size = 256,
                    Value = DBNull.Value,
                    SqlDbType = SqlDbType.NVarChar
                },
                parameterreturnValue = new SqlParameter
                {
                    ParameterName = "returnValue",
                    Direction = System.Data.ParameterDirection.Output,
                    SqlDbType = System.Data.SqlDbType.Int
                },
            };
            // Nine inputs in the procedure's positional order. Swapping two entries in this text
            // would bind them to the wrong procedure parameters without any error, because several
            // share the Int or NVarChar type.
            var _ = await _context.Database.ExecuteSqlRawAsync("EXEC @returnValue = [dbo].[aspnet_Membership_ResetPassword] @ApplicationName, @UserName, @NewPassword, @MaxInvalidPasswordAttempts, @PasswordAttemptWindow, @PasswordSalt, @CurrentTimeUtc, @PasswordFormat, @PasswordAnswer", sqlParameters, cancellationToken);

            returnValue?.SetValue(parameterreturnValue.Value);

            return _;
        }

        /// <summary>
        /// Stores a new password, salt and format for a user through aspnet_Membership_SetPassword.
        /// It uses the same 256-character limits as ResetPassword, but sends no answer or attempt
        /// settings.
        /// </summary>
        public virtual async Task<int> aspnet_Membership_SetPasswordAsync(string ApplicationName, string UserName, string NewPassword, string PasswordSalt, DateTime? CurrentTimeUtc, int? PasswordFormat, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            SqlParameter parameterreturnValue;
            var sqlParameters = new[]
            {
                ApplicationName != null ? new SqlParameter
                {
                    ParameterName = "ApplicationName",
                    Size = 512,
                    Value = ApplicationName,
                    SqlDbType = SqlDbType.NVarChar
                } : new SqlParameter
                {
                    ParameterName = "ApplicationName",
                    Size = 512,
                    Value = DBNull.Value,
                    SqlDbType = SqlDbType.NVarChar
                },
                UserName != null ? new SqlParameter
                {
                    ParameterName = "UserName",
                    Size = 512,
                    Value = UserName,
                    SqlDbType = SqlDbType.NVarChar
                } : new SqlParameter
                {
                    ParameterName = "UserName",
                    Size = 512,
                    Value = DBNull.Value,
                    SqlDbType = SqlDbType.NVarChar
                },
                NewPassword != null ? new SqlParameter
                {
                    ParameterName = "NewPassword",
                    Size = 256,
                    Value = NewPassword,
                    SqlDbType = SqlDbType.NVarChar
                } : new SqlParameter
                {
                    ParameterName = "NewPassword",
                    Size = 256,
                    Value = DBNull.Value,
                    SqlDbType = SqlDbType.NVarChar
                },
                PasswordSalt != null ? new SqlParameter
                {
                    ParameterName = "PasswordSalt",
                    Size = 256,
                    Value = PasswordSalt,
                    SqlDbType = SqlDbType.NVarChar
                } : new SqlParameter
                {
                    ParameterName = "PasswordSalt",
                    Size = 256,
                    Value = DBNull.Value,
                    SqlDbType = SqlDbType.NVarChar
                },
                new SqlParameter
                {
                    ParameterName = "CurrentTimeUtc",
                    Value = CurrentTimeUtc ?? Convert.DBNull,
                    SqlDbType = SqlDbType.DateTime
                },
                new SqlParameter
                {
                    ParameterName = "PasswordFormat",
                    Value = PasswordFormat ?? Convert.DBNull,
                    SqlDbType = SqlDbType.Int
                },
                parameterreturnValue = new SqlParameter
                {
                    ParameterName = "returnValue",
                    Direction = System.Data.ParameterDirection.Output,
                    SqlDbType = System.Data.SqlDbType.Int
                },
            };
            // The returned int is the ExecuteSqlRawAsync count. Whether the password was actually
            // set can only be told from the status written into returnValue.
            var _ = await _context.Database.ExecuteSqlRawAsync("EXEC @returnValue = [dbo].[aspnet_Membership_SetPassword] @ApplicationName, @UserName, @NewPassword, @PasswordSalt, @CurrentTimeUtc, @PasswordFormat", sqlParameters, cancellationToken);

            // Same post-execution copy as the other methods. An exception from the EXEC propagates
            // before this runs.
            returnValue?.SetValue(parameterreturnValue.Value);

            return _;
        }

        /// <summary>
        /// Smallest write in the set: only application and user name are sent to
        /// aspnet_Membership_UnlockUser, plus the status output.
        /// </summary>
        public virtual async Task<int> aspnet_Membership_UnlockUserAsync(string ApplicationName, string UserName, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            SqlParameter parameterreturnValue;
            var sqlParameters = new[]
            {
                ApplicationName != null ? new SqlParameter
                {
                    ParameterName = "ApplicationName",
                    Size = 512,
                    Value = ApplicationName,
                    SqlDbType = SqlDbType.NVarChar
                } : new SqlParameter
                {
                    ParameterName = "ApplicationName",
                    Size = 512,
                    Value = DBNull.Value,
                    SqlDbType = SqlDbType.NVarChar
                },
                UserName != null ? new SqlParameter
                {
                    ParameterName = "UserName",
                    Size = 512,
                    Value = UserName,
                    SqlDbType = SqlDbType.NVarChar
                } : new SqlParameter
                {
                    ParameterName = "UserName",
                    Size = 512,
                    Value = DBNull.Value,
                    SqlDbType = SqlDbType.NVarChar
                },
                parameterreturnValue = new SqlParameter
                {
                    ParameterName = "returnValue",
                    Direction = System.Data.ParameterDirection.Output,
                    SqlDbType = System.Data.SqlDbType.Int
                },
            };
            // If both names are null, the procedure receives two NULLs. The outcome then depends
            // entirely on how it treats them, visible here only through the returned status.
            var _ = await _context.Database.ExecuteSqlRawAsync("EXEC @returnValue = [dbo].[aspnet_Membership_UnlockUser] @ApplicationName, @UserName", sqlParameters, cancellationToken);

            returnValue?.SetValue(parameterreturnValue.Value);

            return _;
        }

        /// <summary>
        /// Writes profile fields for a user through aspnet_Membership_UpdateUser. UniqueEmail is
        /// passed as an int rather than a bool, so callers must supply the numeric value the
        /// procedure expects.
        /// </summary>
        public virtual async Task<int> aspnet_Membership_UpdateUserAsync(string ApplicationName, string UserName, string Email, string Comment, bool? IsApproved, DateTime? LastLoginDate, DateTime? LastActivityDate, int? UniqueEmail, DateTime? CurrentTimeUtc, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            SqlParameter parameterreturnValue;
            // Comment is the only NText parameter and has no Size, so its length follows the value
            // supplied instead of being trimmed. Date and flag parameters fall back to DBNull when
            // null, just as in the other methods.
            var sqlParameters = new[]
            {
                ApplicationName != null ? new SqlParameter
                {
                    ParameterName = "ApplicationName",
                    Size = 512,
                    Value = ApplicationName,
                    SqlDbType = SqlDbType.NVarChar
                } : new SqlParameter
                {
                    ParameterName = "ApplicationName",
                    Size = 512,
                    Value = DBNull.Value,
                    SqlDbType = SqlDbType.NVarChar
                },
                UserName != null ? new SqlParameter
                {
                    ParameterName = "UserName",
                    Size = 512,
                    Value = UserName,
                    SqlDbType = SqlDbType.NVarChar
                } : new SqlParameter
                {
                    ParameterName = "UserName",
                    Size = 512,
                    Value = DBNull.Value,
                    SqlDbType = SqlDbType.NVarChar
                },
                Email != null ? new SqlParameter
                {
                    ParameterName = "Email",
                    Size = 512,
                    Value = Email,
                    SqlDbType = SqlDbType.NVarChar
                } : new SqlParameter
                {
                    ParameterName = "Email",
                    Size = 512,
                    Value = DBNull.Value,
                    SqlDbType = SqlDbType.NVarChar
                },
                Comment != null ? new SqlParameter
                {
                    ParameterName = "Comment",
                    Value = Comment,
                    SqlDbType = SqlDbType.NText
                } : new SqlParameter
                {
                    ParameterName = "Comment",
                    Value = DBNull.Value,
                    SqlDbType = SqlDbType.NText
                },
                new SqlParameter
                {
                    ParameterName = "IsApproved",
                    Value = IsApproved ?? Convert.DBNull,
                    SqlDbType = SqlDbType.Bit
                },
                new SqlParameter
                {
                    ParameterName = "LastLoginDate",
                    Value = LastLoginDate ?? Convert.DBNull,
                    SqlDbType = SqlDbType.DateTime
                },
                new SqlParameter
                {
                    ParameterName = "LastActivityDate",
                    Value = LastActivityDate ?? Convert.DBNull,
                    SqlDbType = SqlDbType.DateTime
                },
                new SqlParameter
                {
                    ParameterName = "UniqueEmail",
                    Value = UniqueEmail ?? Convert.DBNull,
                    SqlDbType = SqlDbType.Int
                },
                new SqlParameter
                {
                    ParameterName = "CurrentTimeUtc",
                    Value = CurrentTimeUtc ?? Convert.DBNull,
                    SqlDbType = SqlDbType.DateTime
                },
                parameterreturnValue = new SqlParameter
                {
                    ParameterName = "returnValue",
                    Direction = System.Data.ParameterDirection.Output,
                    SqlDbType = System.Data.SqlDbType.Int
                },
            };
            // Nine placeholders must stay in the procedure's declared order. LastLoginDate,
            // LastActivityDate and CurrentTimeUtc share the DateTime type, so a reordering among
            // them would not raise an error.
            var _ = await _context.Database.ExecuteSqlRawAsync("EXEC @returnValue = [dbo].[aspnet_Membership_UpdateUser] @ApplicationName, @UserName, @Email, @Comment, @IsApproved, @LastLoginDate, @LastActivityDate, @UniqueEmail, @CurrentTimeUtc", sqlParameters, cancellationToken);

            // The status is surfaced only through the OutputParameter, because the method's own
            // result is the row count.
            returnValue?.SetValue(parameterreturnValue.Value);

            // Returns the ExecuteSqlRawAsync count, matching the other non-query wrappers in this
            // class.
            return _;
        }
    }
}
