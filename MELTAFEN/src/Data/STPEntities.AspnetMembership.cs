/*
 * Wraps a group of membership stored procedures as typed methods on STPEntities. Each method
 * builds SqlParameter objects from its arguments, runs one EXEC statement through _context, and
 * returns either a row count or a mapped list. Every method follows the same sequence: an output
 * parameter named returnValue receives the procedure's RETURN status, null arguments become
 * DBNull, the command runs, and only then is the status copied into the caller's optional
 * OutputParameter. Methods returning int go through Database.ExecuteSqlRaw, while the three
 * lookups go through _context.SqlQuery and then Mapster's Adapt to turn raw rows into *_Result
 * lists.
 */
using System;
using System.Collections.Generic;
using Microsoft.EntityFrameworkCore;
using Microsoft.Data.SqlClient;
using MELTAFEN.Models;
using Mapster;

namespace MELTAFEN.Data
{
    public partial class STPEntities : RENLERIXContext
    {
        /// <summary>
        /// Runs aspnet_Membership_GetPassword with the lockout limits and the supplied answer. The
        /// int it returns is the affected-row count reported by ExecuteSqlRaw, not anything the
        /// procedure decides, so a caller that needs the procedure's verdict must pass an
        /// OutputParameter and read it from returnValue.
        /// </summary>
        public virtual int aspnet_Membership_GetPassword(string ApplicationName, string UserName, int? MaxInvalidPasswordAttempts, int? PasswordAttemptWindow, DateTime? CurrentTimeUtc, string PasswordAnswer, OutputParameter<int> returnValue = null, System.Threading.CancellationToken cancellationToken = default)
        {
            // Kept in its own variable so its Value can be read back after execution. EXEC
            // @returnValue = ... stores the procedure's RETURN code here, and T-SQL sets that code
            // to 0 when the procedure ends without an explicit RETURN value.
            var returnValueParam = new SqlParameter { ParameterName = "returnValue", Direction = System.Data.ParameterDirection.Output, SqlDbType = System.Data.SqlDbType.Int };

            // Parameters bind by ParameterName, so their order in this array does not matter. The
            // EXEC text, however, passes them positionally, so it must list them in the order the
            // procedure declares them.
            var parameters = new []
            {
                new SqlParameter
                {
                    // Size 512 bounds the nvarchar length sent for this argument. A null string is
                    // replaced by DBNull because SqlClient treats a null Value as an unsupplied
                    // parameter, which would make the call fail instead of passing SQL NULL.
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
                returnValueParam
            };
            // The SQL text holds only placeholders, so argument values travel as typed parameters
            // and are never spliced into the command. ExecuteSqlRaw returns the affected-row
            // count, which is -1 if the procedure runs with NOCOUNT on.
            var _ = _context.Database.ExecuteSqlRaw("EXEC @returnValue = [dbo].[aspnet_Membership_GetPassword] @ApplicationName, @UserName, @MaxInvalidPasswordAttempts, @PasswordAttemptWindow, @CurrentTimeUtc, @PasswordAnswer", parameters);

            // This has to come after execution, because the output parameter is filled only once
            // the command has run. The null-conditional call lets callers leave returnValue at its
            // default of null and skip the status entirely.
            returnValue?.SetValue(returnValueParam.Value);

            // For example, a procedure that updates one row and then returns 0 yields 1 here (with
            // NOCOUNT off) and 0 in returnValue.
            return _;
        }

        /// <summary>
        /// Calls aspnet_Membership_GetPasswordWithFormat for one user. UpdateLastLoginActivityDate
        /// is sent as a bit, and a null there reaches the procedure as NULL rather than false.
        /// Because ExecuteSqlRaw is used, any rows the procedure selects are not read here; only
        /// the row count and the RETURN status come back.
        /// </summary>
        public virtual int aspnet_Membership_GetPasswordWithFormat(string ApplicationName, string UserName, bool? UpdateLastLoginActivityDate, DateTime? CurrentTimeUtc, OutputParameter<int> returnValue = null, System.Threading.CancellationToken cancellationToken = default)
        {
            // Same role as in the other methods: it is the target of the EXEC assignment, so it
            // must stay in the parameters array even though it is not a procedure argument.
            var returnValueParam = new SqlParameter { ParameterName = "returnValue", Direction = System.Data.ParameterDirection.Output, SqlDbType = System.Data.SqlDbType.Int };

            var parameters = new []
            {
                new SqlParameter
                {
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
                    ParameterName = "UpdateLastLoginActivityDate",
                    Value = UpdateLastLoginActivityDate.HasValue ? UpdateLastLoginActivityDate : Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.Bit,
                },
                new SqlParameter
                {
                    ParameterName = "CurrentTimeUtc",
                    Value = CurrentTimeUtc.HasValue ? CurrentTimeUtc : Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.DateTime,
                },
                returnValueParam
            };
            // Four placeholders after the procedure name match the four input parameters.
            // @returnValue sits on the left of the assignment and is not passed to the procedure.
            var _ = _context.Database.ExecuteSqlRaw("EXEC @returnValue = [dbo].[aspnet_Membership_GetPasswordWithFormat] @ApplicationName, @UserName, @UpdateLastLoginActivityDate, @CurrentTimeUtc", parameters);

            // Copies the RETURN code only after ExecuteSqlRaw has finished, for the same reason as
            // in GetPassword.
            returnValue?.SetValue(returnValueParam.Value);

            return _;
        }

        /// <summary>
        /// Looks up users by application name and email and returns every row the procedure
        /// selects, each as an aspnet_Membership_GetUserByEmail_Result. Nothing here limits the
        /// count, so the list may hold more than one user if several share the email.
        /// </summary>
        public virtual System.Collections.Generic.List<aspnet_Membership_GetUserByEmail_Result> aspnet_Membership_GetUserByEmail(string ApplicationName, string Email, OutputParameter<int> returnValue = null, System.Threading.CancellationToken cancellationToken = default)
        {
            var returnValueParam = new SqlParameter { ParameterName = "returnValue", Direction = System.Data.ParameterDirection.Output, SqlDbType = System.Data.SqlDbType.Int };

            var parameters = new []
            {
                new SqlParameter
                {
                    // ApplicationName scopes the lookup to one application. It shares the
                    // 512-character bound with Email.
                    ParameterName = "ApplicationName",
                    Size = 512,
                    Value = ApplicationName ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                new SqlParameter
                {
                    ParameterName = "Email",
                    Size = 512,
                    Value = Email ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                returnValueParam
            };
            // Rows are first materialized as the model type aspnet_Membership_GetUserByEmailResult
            // and mapped afterwards. The same array, including the output parameter, is passed so
            // the RETURN code can be read once the query completes.
            var sqlResult = _context.SqlQuery<MELTAFEN.Models.aspnet_Membership_GetUserByEmailResult>("EXEC @returnValue = [dbo].[aspnet_Membership_GetUserByEmail] @ApplicationName, @Email", parameters, cancellationToken);
            var result = new System.Collections.Generic.List<aspnet_Membership_GetUserByEmail_Result>();
            // Mapster builds a new aspnet_Membership_GetUserByEmail_Result for each row, copying
            // members whose names match. A destination member with no matching source member is
            // left at its default value.
            result = sqlResult.Adapt<System.Collections.Generic.List<aspnet_Membership_GetUserByEmail_Result>>();
            // Read after the rows are fetched, since the output value is not available before the
            // command runs.
            returnValue?.SetValue(returnValueParam.Value);

            return result;
        }

        /// <summary>
        /// Fetches users by application and user name. CurrentTimeUtc and UpdateLastActivity are
        /// forwarded unchanged, so whether the call also records activity is decided inside the
        /// procedure. CurrentTimeUtc goes as SQL datetime, whose range and roughly 3 ms precision
        /// are narrower than DateTime's. As a result, DateTime.MinValue cannot be sent, and finer
        /// ticks are rounded.
        /// </summary>
        public virtual System.Collections.Generic.List<aspnet_Membership_GetUserByName_Result> aspnet_Membership_GetUserByName(string ApplicationName, string UserName, DateTime? CurrentTimeUtc, bool? UpdateLastActivity, OutputParameter<int> returnValue = null, System.Threading.CancellationToken cancellationToken = default)
        {
            var returnValueParam = new SqlParameter { ParameterName = "returnValue", Direction = System.Data.ParameterDirection.Output, SqlDbType = System.Data.SqlDbType.Int };

            var parameters = new []
            {
                new SqlParameter
                {
                    // Same 512-character nvarchar bound and null-to-DBNull rule as in every other
                    // method here.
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
                    ParameterName = "CurrentTimeUtc",
                    Value = CurrentTimeUtc.HasValue ? CurrentTimeUtc : Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.DateTime,
                },
                new SqlParameter
                {
                    ParameterName = "UpdateLastActivity",
                    Value = UpdateLastActivity.HasValue ? UpdateLastActivity : Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.Bit,
                },
                returnValueParam
            };
            // Arguments are passed positionally in the order application, user, time, flag.
            // Swapping two placeholders would hand the time to the bit slot and fail conversion,
            // or silently pass the wrong name.
            var sqlResult = _context.SqlQuery<MELTAFEN.Models.aspnet_Membership_GetUserByNameResult>("EXEC @returnValue = [dbo].[aspnet_Membership_GetUserByName] @ApplicationName, @UserName, @CurrentTimeUtc, @UpdateLastActivity", parameters, cancellationToken);
            var result = new System.Collections.Generic.List<aspnet_Membership_GetUserByName_Result>();
            // Maps each row into an aspnet_Membership_GetUserByName_Result using the same by-name
            // member copy as the email lookup.
            result = sqlResult.Adapt<System.Collections.Generic.List<aspnet_Membership_GetUserByName_Result>>();
            // Set after SqlQuery has returned, so it reflects the status of this execution.
            returnValue?.SetValue(returnValueParam.Value);

            return result;
        }

        /// <summary>
        /// Looks up users by Guid alone, with no application name. A null UserId goes to the
        /// procedure as SQL NULL, and what that matches is decided by the procedure.
        /// </summary>
        public virtual System.Collections.Generic.List<aspnet_Membership_GetUserByUserId_Result> aspnet_Membership_GetUserByUserId(Guid? UserId, DateTime? CurrentTimeUtc, bool? UpdateLastActivity, OutputParameter<int> returnValue = null, System.Threading.CancellationToken cancellationToken = default)
        {
            var returnValueParam = new SqlParameter { ParameterName = "returnValue", Direction = System.Data.ParameterDirection.Output, SqlDbType = System.Data.SqlDbType.Int };

            var parameters = new []
            {
                new SqlParameter
                {
                    // Sent as uniqueidentifier: the boxed Guid when UserId has a value, DBNull
                    // otherwise.
                    ParameterName = "UserId",
                    Value = UserId.HasValue ? UserId : Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.UniqueIdentifier,
                },
                new SqlParameter
                {
                    ParameterName = "CurrentTimeUtc",
                    Value = CurrentTimeUtc.HasValue ? CurrentTimeUtc : Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.DateTime,
                },
                new SqlParameter
                {
                    ParameterName = "UpdateLastActivity",
                    Value = UpdateLastActivity.HasValue ? UpdateLastActivity : Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.Bit,
                },
                returnValueParam
            };
            // Three positional arguments follow the procedure name. Because there is no
            // ApplicationName, this is the only lookup whose argument list starts with the
            // identifier.
            var sqlResult = _context.SqlQuery<MELTAFEN.Models.aspnet_Membership_GetUserByUserIdResult>("EXEC @returnValue = [dbo].[aspnet_Membership_GetUserByUserId] @UserId, @CurrentTimeUtc, @UpdateLastActivity", parameters, cancellationToken);
            var result = new System.Collections.Generic.List<aspnet_Membership_GetUserByUserId_Result>();
            // Produces aspnet_Membership_GetUserByUserId_Result objects from the raw rows by
            // matching member names.
            result = sqlResult.Adapt<System.Collections.Generic.List<aspnet_Membership_GetUserByUserId_Result>>();
            returnValue?.SetValue(returnValueParam.Value);

            return result;
        }

        /// <summary>
        /// Resets a password by passing the new password, salt and format together with the lockout
        /// limits and the answer. The strings reach the procedure exactly as given, so any hashing
        /// or encoding of NewPassword must happen before this call.
        /// </summary>
        public virtual int aspnet_Membership_ResetPassword(string ApplicationName, string UserName, string NewPassword, int? MaxInvalidPasswordAttempts, int? PasswordAttemptWindow, string PasswordSalt, DateTime? CurrentTimeUtc, int? PasswordFormat, string PasswordAnswer, OutputParameter<int> returnValue = null, System.Threading.CancellationToken cancellationToken = default)
        {
            var returnValueParam = new SqlParameter { ParameterName = "returnValue", Direction = System.Data.ParameterDirection.Output, SqlDbType = System.Data.SqlDbType.Int };

            var parameters = new []
            {
                new SqlParameter
                {
                    // Bounded to 512 characters, like the other application-name parameters.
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
                    ParameterName = "NewPassword",
                    Size = 256,
                    Value = NewPassword ?? Convert.DBNull,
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
                    ParameterName = "PasswordSalt",
                    Size = 256,
                    Value = PasswordSalt ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                new SqlParameter
                {
                    ParameterName = "CurrentTimeUtc",
                    Value = CurrentTimeUtc.HasValue ? CurrentTimeUtc : Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.DateTime,
                },
                new SqlParameter
                {
                    ParameterName = "PasswordFormat",
                    Value = PasswordFormat.HasValue ? PasswordFormat : Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.Int,
                },
                new SqlParameter
                {
                    ParameterName = "PasswordAnswer",
                    Size = 256,
                    Value = PasswordAnswer ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                returnValueParam
            };
            // Nine positional arguments in the procedure's declared order. NewPassword,
            // PasswordSalt and PasswordAnswer are each capped by a Size of 256, half the bound
            // used for names.
            var _ = _context.Database.ExecuteSqlRaw("EXEC @returnValue = [dbo].[aspnet_Membership_ResetPassword] @ApplicationName, @UserName, @NewPassword, @MaxInvalidPasswordAttempts, @PasswordAttemptWindow, @PasswordSalt, @CurrentTimeUtc, @PasswordFormat, @PasswordAnswer", parameters);

            // Filled only after execution. Callers that need to tell a wrong answer or a locked
            // account apart from success must read this value, since the returned count cannot
            // distinguish them.
            returnValue?.SetValue(returnValueParam.Value);

            return _;
        }

        /// <summary>
        /// Writes a new password, salt and format for a user. Unlike ResetPassword, it takes no
        /// answer and no lockout limits, so nothing here checks the caller's right to change the
        /// password.
        /// </summary>
        public virtual int aspnet_Membership_SetPassword(string ApplicationName, string UserName, string NewPassword, string PasswordSalt, DateTime? CurrentTimeUtc, int? PasswordFormat, OutputParameter<int> returnValue = null, System.Threading.CancellationToken cancellationToken = default)
        {
            var returnValueParam = new SqlParameter { ParameterName = "returnValue", Direction = System.Data.ParameterDirection.Output, SqlDbType = System.Data.SqlDbType.Int };

            var parameters = new []
            {
                new SqlParameter
                {
                    // Same 512-character name bound. PasswordFormat further down is sent as a
                    // plain int, and any meaning of its values is defined by the procedure.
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
                    ParameterName = "NewPassword",
                    Size = 256,
                    Value = NewPassword ?? Convert.DBNull,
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
                    ParameterName = "CurrentTimeUtc",
                    Value = CurrentTimeUtc.HasValue ? CurrentTimeUtc : Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.DateTime,
                },
                new SqlParameter
                {
                    ParameterName = "PasswordFormat",
                    Value = PasswordFormat.HasValue ? PasswordFormat : Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.Int,
                },
                returnValueParam
            };
            // Six placeholders follow the procedure's parameter order: application, user,
            // password, salt, time, format.
            var _ = _context.Database.ExecuteSqlRaw("EXEC @returnValue = [dbo].[aspnet_Membership_SetPassword] @ApplicationName, @UserName, @NewPassword, @PasswordSalt, @CurrentTimeUtc, @PasswordFormat", parameters);

            returnValue?.SetValue(returnValueParam.Value);

            return _;
        }

        /// <summary>
        /// Unlocks a user identified only by application and user name. It takes no time or counter
        /// arguments, so any reset of lockout state is left to the procedure.
        /// </summary>
        public virtual int aspnet_Membership_UnlockUser(string ApplicationName, string UserName, OutputParameter<int> returnValue = null, System.Threading.CancellationToken cancellationToken = default)
        {
            var returnValueParam = new SqlParameter { ParameterName = "returnValue", Direction = System.Data.ParameterDirection.Output, SqlDbType = System.Data.SqlDbType.Int };

            var parameters = new []
            {
                new SqlParameter
                {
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
                returnValueParam
            };
            // A two-argument call. The row count returned below is 0 or -1 when nothing changes or
            // NOCOUNT is on, so returnValue is the clearer signal.
            var _ = _context.Database.ExecuteSqlRaw("EXEC @returnValue = [dbo].[aspnet_Membership_UnlockUser] @ApplicationName, @UserName", parameters);

            returnValue?.SetValue(returnValueParam.Value);

            return _;
        }

        /// <summary>
        /// Pushes a full set of profile fields in one call. Every nullable argument left null
        /// arrives as SQL NULL rather than being skipped, so how a NULL email, approval flag or
        /// date is treated is decided inside the procedure.
        /// </summary>
        public virtual int aspnet_Membership_UpdateUser(string ApplicationName, string UserName, string Email, string Comment, bool? IsApproved, DateTime? LastLoginDate, DateTime? LastActivityDate, int? UniqueEmail, DateTime? CurrentTimeUtc, OutputParameter<int> returnValue = null, System.Threading.CancellationToken cancellationToken = default)
        {
            var returnValueParam = new SqlParameter { ParameterName = "returnValue", Direction = System.Data.ParameterDirection.Output, SqlDbType = System.Data.SqlDbType.Int };

            var parameters = new []
            {
                new SqlParameter
                {
                    // Part of the user key together with UserName; neither is updated by this
                    // call.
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
                    ParameterName = "Email",
                    Size = 512,
                    Value = Email ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                new SqlParameter
                {
                    ParameterName = "Comment",
                    Value = Comment ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NText,
                },
                new SqlParameter
                {
                    ParameterName = "IsApproved",
                    Value = IsApproved.HasValue ? IsApproved : Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.Bit,
                },
                new SqlParameter
                {
                    ParameterName = "LastLoginDate",
                    Value = LastLoginDate.HasValue ? LastLoginDate : Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.DateTime,
                },
                new SqlParameter
                {
                    ParameterName = "LastActivityDate",
                    Value = LastActivityDate.HasValue ? LastActivityDate : Convert.DBNull,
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
                    ParameterName = "CurrentTimeUtc",
                    Value = CurrentTimeUtc.HasValue ? CurrentTimeUtc : Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.DateTime,
                },
                returnValueParam
            };
            // Comment goes as ntext with no Size, so its length is not bounded on this side.
            // UniqueEmail is an int rather than a bit, so callers pass a number, and a null there
            // is sent as SQL NULL.
            var _ = _context.Database.ExecuteSqlRaw("EXEC @returnValue = [dbo].[aspnet_Membership_UpdateUser] @ApplicationName, @UserName, @Email, @Comment, @IsApproved, @LastLoginDate, @LastActivityDate, @UniqueEmail, @CurrentTimeUtc", parameters);

            returnValue?.SetValue(returnValueParam.Value);

            // This is the affected-row count from ExecuteSqlRaw. Any signal about a duplicate
            // email comes only through returnValue.
            return _;
        }
    }
}
