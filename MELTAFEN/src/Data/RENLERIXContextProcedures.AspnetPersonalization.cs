/*
 * Runs SQL Server stored procedures for membership user info, path creation and page
 * personalization state through the shared _context, one async method per procedure. Each method
 * builds SqlParameter objects from its arguments, turning C# nulls into DBNull, and adds an Output
 * parameter that the EXEC text fills with the procedure's integer RETURN status. After the call,
 * output and input-output values are copied into the caller's OutputParameter holders, and the
 * optional returnValue holder is skipped when null. Methods that run non-query procedures return
 * the row count from ExecuteSqlRawAsync. The two that read rows return the list produced by
 * SqlQueryAsync.
 */
using Microsoft.Data.SqlClient;
using Microsoft.EntityFrameworkCore;
using MELTAFEN.Models;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Threading;
using System.Threading.Tasks;

namespace MELTAFEN.Data {
    public partial class RENLERIXContextProcedures : IRENLERIXContextProcedures {
        /// <summary>
        /// Sends a sign-in outcome and its timestamps to aspnet_Membership_UpdateUserInfo. Every
        /// input is nullable, becomes SQL NULL when null, and is not checked here, so a value such
        /// as a negative MaxInvalidPasswordAttempts passes through unchanged. The three DateTime
        /// values travel as SQL datetime, which has a narrower range and coarser precision than
        /// System.DateTime; a default DateTime therefore fails when the command runs rather than
        /// being clamped. The awaited result is the provider's affected-row count, not the
        /// procedure's status, which comes only through returnValue.
        /// </summary>
        public virtual async Task<int> aspnet_Membership_UpdateUserInfoAsync(string ApplicationName, string UserName, bool? IsPasswordCorrect, bool? UpdateLastLoginActivityDate, int? MaxInvalidPasswordAttempts, int? PasswordAttemptWindow, System.DateTime? CurrentTimeUtc, System.DateTime? LastLoginDate, System.DateTime? LastActivityDate, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default) {
            // Output-only with no Value, because the EXEC statement assigns the procedure's RETURN
            // code to it. It must still be in the parameters array so SqlClient can bind
            // @returnValue by name.
            SqlParameter parameterreturnValue = new SqlParameter {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int
            };

            // SqlClient binds these by name, so their order in the array does not matter. The
            // names must match the @ placeholders in the EXEC text exactly. Those placeholders are
            // positional arguments and must follow the procedure's own parameter order.
            var parameters = new[] {
                new SqlParameter {
                    // Strings are declared nvarchar with Size 512. A null string is replaced by
                    // DBNull because a SqlParameter whose Value is null counts as not supplied
                    // rather than as SQL NULL. For nullable value types, boxing a null gives null,
                    // so the ?? picks DBNull. For example, IsPasswordCorrect null becomes NULL,
                    // true becomes bit 1 and false becomes bit 0.
                    ParameterName = "ApplicationName",
                    Size = 512,
                    Value = ApplicationName ?? System.Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar
                },
                new SqlParameter {
                    ParameterName = "UserName",
                    Size = 512,
                    Value = UserName ?? System.Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar
                },
                new SqlParameter {
                    ParameterName = "IsPasswordCorrect",
                    Value = (object)IsPasswordCorrect ?? System.Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.Bit
                },
                new SqlParameter {
                    ParameterName = "UpdateLastLoginActivityDate",
                    Value = (object)UpdateLastLoginActivityDate ?? System.Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.Bit
                },
                new SqlParameter {
                    ParameterName = "MaxInvalidPasswordAttempts",
                    Value = (object)MaxInvalidPasswordAttempts ?? System.Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.Int
                },
                new SqlParameter {
                    ParameterName = "PasswordAttemptWindow",
                    Value = (object)PasswordAttemptWindow ?? System.Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.Int
                },
                new SqlParameter {
                    ParameterName = "CurrentTimeUtc",
                    Value = (object)CurrentTimeUtc ?? System.Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.DateTime
                },
                new SqlParameter {
                    ParameterName = "LastLoginDate",
                    Value = (object)LastLoginDate ?? System.Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.DateTime
                },
                new SqlParameter {
                    ParameterName = "LastActivityDate",
                    Value = (object)LastActivityDate ?? System.Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.DateTime
                },
                parameterreturnValue
            };
            // Runs the EXEC as a non-query on the context's database connection, passing the
            // cancellation token through. _ receives the count of affected rows, which says
            // nothing about whether the procedure succeeded. Output values are filled only once
            // this await completes, so they are read afterwards.
            var _ = await _context.Database.ExecuteSqlRawAsync("EXEC @returnValue = [dbo].[aspnet_Membership_UpdateUserInfo] @ApplicationName, @UserName, @IsPasswordCorrect, @UpdateLastLoginActivityDate, @MaxInvalidPasswordAttempts, @PasswordAttemptWindow, @CurrentTimeUtc, @LastLoginDate, @LastActivityDate", parameters, cancellationToken);

            // Null-conditional: a caller that needs no status passes no holder, and this copy is
            // skipped. The raw object that SqlClient placed in the parameter is handed to SetValue
            // as it is.
            returnValue?.SetValue(parameterreturnValue.Value);

            return _;
        }

        /// <summary>
        /// Calls aspnet_Paths_CreatePath with an application id and a path, and gets a path id back
        /// through PathId. Unlike returnValue, PathId is required. It may be null while the
        /// parameter is built, but it is dereferenced without a check after the procedure has
        /// already run.
        /// </summary>
        public virtual async Task<int> aspnet_Paths_CreatePathAsync(System.Guid? ApplicationId, string Path, OutputParameter<System.Guid?> PathId, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default) {
            // InputOutput rather than Output, so the caller's current PathId value is sent in
            // before the procedure replaces it, or NULL if there is none. For example, a holder
            // whose value is null sends NULL, and whatever the procedure assigns comes back in
            // parameterPathId.Value.
            SqlParameter parameterPathId = new SqlParameter {
                ParameterName = "PathId",
                Direction = System.Data.ParameterDirection.InputOutput,
                Value = (object)PathId?._value ?? System.Convert.DBNull,
                SqlDbType = System.Data.SqlDbType.UniqueIdentifier
            };
            SqlParameter parameterreturnValue = new SqlParameter {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int
            };

            var parameters = new[] {
                new SqlParameter {
                    // A uniqueidentifier parameter; a null Guid? is sent as SQL NULL.
                    ParameterName = "ApplicationId",
                    Value = (object)ApplicationId ?? System.Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.UniqueIdentifier
                },
                new SqlParameter {
                    ParameterName = "Path",
                    Size = 512,
                    Value = Path ?? System.Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar
                },
                parameterPathId,
                parameterreturnValue
            };
            // The OUTPUT keyword after @PathId is what carries the procedure's assignment back to
            // the batch variable. Without it, the InputOutput parameter would only return the
            // value that was sent in.
            var _ = await _context.Database.ExecuteSqlRawAsync("EXEC @returnValue = [dbo].[aspnet_Paths_CreatePath] @ApplicationId, @Path, @PathId OUTPUT", parameters, cancellationToken);
            // The value copied here can be DBNull if the procedure leaves the id NULL. Turning
            // that into a Guid? is left to OutputParameter.SetValue.
            PathId.SetValue(parameterPathId.Value);
            returnValue?.SetValue(parameterreturnValue.Value);

            return _;
        }

        /// <summary>
        /// Looks up an application id for a name through aspnet_Personalization_GetApplicationId.
        /// It follows the same pattern as aspnet_Paths_CreatePathAsync. ApplicationId goes in as
        /// InputOutput with its current value or NULL, and it must be non-null when the result is
        /// copied back. returnValue stays optional.
        /// </summary>
        public virtual async Task<int> aspnet_Personalization_GetApplicationIdAsync(string ApplicationName, OutputParameter<System.Guid?> ApplicationId, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default) {
            // Sends the holder's current Guid in, or NULL when the holder or its value is null.
            SqlParameter parameterApplicationId = new SqlParameter {
                ParameterName = "ApplicationId",
                Direction = System.Data.ParameterDirection.InputOutput,
                Value = (object)ApplicationId?._value ?? System.Convert.DBNull,
                SqlDbType = System.Data.SqlDbType.UniqueIdentifier
            };
            SqlParameter parameterreturnValue = new SqlParameter {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int
            };

            var parameters = new[] {
                new SqlParameter {
                    ParameterName = "ApplicationName",
                    Size = 512,
                    Value = ApplicationName ?? System.Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar
                },
                parameterApplicationId,
                parameterreturnValue
            };
            // Only @ApplicationId carries OUTPUT; ApplicationName is passed in only.
            var _ = await _context.Database.ExecuteSqlRawAsync("EXEC @returnValue = [dbo].[aspnet_Personalization_GetApplicationId] @ApplicationName, @ApplicationId OUTPUT", parameters, cancellationToken);
            ApplicationId.SetValue(parameterApplicationId.Value);
            returnValue?.SetValue(parameterreturnValue.Value);

            return _;
        }

        /// <summary>
        /// Runs aspnet_PersonalizationAdministration_DeleteAllState for one application, with
        /// AllUsersScope as the scope flag, and reports the procedure's Count through the required
        /// Count holder. The method's own int result is the provider's affected-row count, which is
        /// separate from Count and can differ from it.
        /// </summary>
        public virtual async Task<int> aspnet_PersonalizationAdministration_DeleteAllStateAsync(bool? AllUsersScope, string ApplicationName, OutputParameter<int?> Count, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default) {
            // Sent as InputOutput. A holder value such as 5 is passed in and then overwritten by
            // whatever the procedure sets. A null holder, or a null value in it, sends NULL.
            SqlParameter parameterCount = new SqlParameter {
                ParameterName = "Count",
                Direction = System.Data.ParameterDirection.InputOutput,
                Value = (object)Count?._value ?? System.Convert.DBNull,
                SqlDbType = System.Data.SqlDbType.Int
            };
            SqlParameter parameterreturnValue = new SqlParameter {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int
            };

            var parameters = new[] {
                new SqlParameter {
                    ParameterName = "AllUsersScope",
                    Value = (object)AllUsersScope ?? System.Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.Bit
                },
                new SqlParameter {
                    ParameterName = "ApplicationName",
                    Size = 512,
                    Value = ApplicationName ?? System.Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar
                },
                parameterCount,
                parameterreturnValue
            };
            // Here @Count is the third positional argument. In the GetCountOfState,
            // ResetSharedState and ResetUserState calls below, it comes first, so each EXEC text
            // has to be kept in step with its own procedure.
            var _ = await _context.Database.ExecuteSqlRawAsync("EXEC @returnValue = [dbo].[aspnet_PersonalizationAdministration_DeleteAllState] @AllUsersScope, @ApplicationName, @Count OUTPUT", parameters, cancellationToken);
            // Count must be non-null at this point, even though the parameter setup accepted null.
            Count.SetValue(parameterCount.Value);
            returnValue?.SetValue(parameterreturnValue.Value);

            return _;
        }

        /// <summary>
        /// Reads rows from aspnet_PersonalizationAdministration_FindState using scope, application,
        /// paging, path, user name and inactivity-date arguments. None of these is validated here.
        /// A null PageIndex or PageSize reaches the procedure as NULL, and InactiveSinceDate has
        /// the same SQL datetime range limit as the other date parameters.
        /// </summary>
        public virtual async Task<List<aspnet_PersonalizationAdministration_FindStateResult>> aspnet_PersonalizationAdministration_FindStateAsync(bool? AllUsersScope, string ApplicationName, int? PageIndex, int? PageSize, string Path, string UserName, System.DateTime? InactiveSinceDate, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default) {
            SqlParameter parameterreturnValue = new SqlParameter {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int
            };

            var parameters = new[] {
                new SqlParameter {
                    ParameterName = "AllUsersScope",
                    Value = (object)AllUsersScope ?? System.Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.Bit
                },
                new SqlParameter {
                    ParameterName = "ApplicationName",
                    Size = 512,
                    Value = ApplicationName ?? System.Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar
                },
                new SqlParameter {
                    ParameterName = "PageIndex",
                    Value = (object)PageIndex ?? System.Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.Int
                },
                new SqlParameter {
                    ParameterName = "PageSize",
                    Value = (object)PageSize ?? System.Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.Int
                },
                new SqlParameter {
                    ParameterName = "Path",
                    Size = 512,
                    Value = Path ?? System.Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar
                },
                new SqlParameter {
                    ParameterName = "UserName",
                    Size = 512,
                    Value = UserName ?? System.Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar
                },
                new SqlParameter {
                    ParameterName = "InactiveSinceDate",
                    Value = (object)InactiveSinceDate ?? System.Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.DateTime
                },
                parameterreturnValue
            };
            // Uses the context's SqlQueryAsync to map the procedure's result set to
            // aspnet_PersonalizationAdministration_FindStateResult rows. It returns them as a List
            // rather than a row count. The same parameters array, output parameter included, is
            // passed to it.
            var _ = await _context.SqlQueryAsync<MELTAFEN.Models.aspnet_PersonalizationAdministration_FindStateResult>("EXEC @returnValue = [dbo].[aspnet_PersonalizationAdministration_FindState] @AllUsersScope, @ApplicationName, @PageIndex, @PageSize, @Path, @UserName, @InactiveSinceDate", parameters, cancellationToken);

            // SQL Server sends output and return values after the result set, which is why the
            // status is copied only after the rows have been obtained.
            returnValue?.SetValue(parameterreturnValue.Value);

            return _;
        }

        /// <summary>
        /// Runs aspnet_PersonalizationAdministration_GetCountOfState with the given filters and
        /// reads no rows. The answer comes back only through the Count holder, which must be
        /// non-null. The returned int is the provider's affected-row count.
        /// </summary>
        public virtual async Task<int> aspnet_PersonalizationAdministration_GetCountOfStateAsync(bool? AllUsersScope, string ApplicationName, string Path, string UserName, System.DateTime? InactiveSinceDate, OutputParameter<int?> Count, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default) {
            SqlParameter parameterCount = new SqlParameter {
                ParameterName = "Count",
                Direction = System.Data.ParameterDirection.InputOutput,
                Value = (object)Count?._value ?? System.Convert.DBNull,
                SqlDbType = System.Data.SqlDbType.Int
            };
            SqlParameter parameterreturnValue = new SqlParameter {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int
            };

            // The EXEC text passes @Count as its first positional argument, so it must stay first
            // there; its place in this array does not affect binding.
            var parameters = new[] {
                parameterCount,
                new SqlParameter {
                    ParameterName = "AllUsersScope",
                    Value = (object)AllUsersScope ?? System.Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.Bit
                },
                new SqlParameter {
                    ParameterName = "ApplicationName",
                    Size = 512,
                    Value = ApplicationName ?? System.Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar
                },
                new SqlParameter {
                    ParameterName = "Path",
                    Size = 512,
                    Value = Path ?? System.Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar
                },
                new SqlParameter {
                    ParameterName = "UserName",
                    Size = 512,
                    Value = UserName ?? System.Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar
                },
                new SqlParameter {
                    ParameterName = "InactiveSinceDate",
                    Value = (object)InactiveSinceDate ?? System.Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.DateTime
                },
                parameterreturnValue
            };
            // Here the arguments run: scope, application, path, user name, then the inactivity
            // date last. ResetUserState below uses a different order for similar values.
            var _ = await _context.Database.ExecuteSqlRawAsync("EXEC @returnValue = [dbo].[aspnet_PersonalizationAdministration_GetCountOfState] @Count OUTPUT, @AllUsersScope, @ApplicationName, @Path, @UserName, @InactiveSinceDate", parameters, cancellationToken);
            Count.SetValue(parameterCount.Value);
            returnValue?.SetValue(parameterreturnValue.Value);

            return _;
        }

        /// <summary>
        /// Runs aspnet_PersonalizationAdministration_ResetSharedState for one application and path
        /// and reports the procedure's Count output. Count must be non-null when the result is
        /// copied back; returnValue may be null.
        /// </summary>
        public virtual async Task<int> aspnet_PersonalizationAdministration_ResetSharedStateAsync(string ApplicationName, string Path, OutputParameter<int?> Count, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default) {
            SqlParameter parameterCount = new SqlParameter {
                ParameterName = "Count",
                Direction = System.Data.ParameterDirection.InputOutput,
                Value = (object)Count?._value ?? System.Convert.DBNull,
                SqlDbType = System.Data.SqlDbType.Int
            };
            SqlParameter parameterreturnValue = new SqlParameter {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int
            };

            var parameters = new[] {
                parameterCount,
                new SqlParameter {
                    ParameterName = "ApplicationName",
                    Size = 512,
                    Value = ApplicationName ?? System.Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar
                },
                new SqlParameter {
                    ParameterName = "Path",
                    Size = 512,
                    Value = Path ?? System.Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar
                },
                parameterreturnValue
            };
            // The arguments are positional: @Count OUTPUT, then application name, then path.
            // Swapping the two strings in this text would give each value to the other procedure
            // parameter without any error, since both are nvarchar(512).
            var _ = await _context.Database.ExecuteSqlRawAsync("EXEC @returnValue = [dbo].[aspnet_PersonalizationAdministration_ResetSharedState] @Count OUTPUT, @ApplicationName, @Path", parameters, cancellationToken);
            Count.SetValue(parameterCount.Value);
            returnValue?.SetValue(parameterreturnValue.Value);

            return _;
        }

        /// <summary>
        /// Runs aspnet_PersonalizationAdministration_ResetUserState with an application name, an
        /// inactivity date, a user name and a path, and reports Count. Count goes in as InputOutput
        /// and must be non-null when copied back. The date travels as SQL datetime, so values
        /// outside that type's range fail at execution.
        /// </summary>
        public virtual async Task<int> aspnet_PersonalizationAdministration_ResetUserStateAsync(string ApplicationName, System.DateTime? InactiveSinceDate, string UserName, string Path, OutputParameter<int?> Count, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default) {
            SqlParameter parameterCount = new SqlParameter {
                ParameterName = "Count",
                Direction = System.Data.ParameterDirection.InputOutput,
                Value = (object)Count?._value ?? System.Convert.DBNull,
                SqlDbType = System.Data.SqlDbType.Int
            };
            SqlParameter parameterreturnValue = new SqlParameter {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int
            };

            // parameterCount leads the array only to mirror the EXEC text; binding is still by
            // name.
            var parameters = new[] {
                parameterCount,
                new SqlParameter {
                    ParameterName = "ApplicationName",
                    Size = 512,
                    Value = ApplicationName ?? System.Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar
                },
                new SqlParameter {
                    ParameterName = "InactiveSinceDate",
                    Value = (object)InactiveSinceDate ?? System.Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.DateTime
                },
                new SqlParameter {
                    ParameterName = "UserName",
                    Size = 512,
                    Value = UserName ?? System.Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar
                },
                new SqlParameter {
                    ParameterName = "Path",
                    Size = 512,
                    Value = Path ?? System.Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar
                },
                parameterreturnValue
            };
            // The date comes second here, before UserName and Path, whereas GetCountOfState passes
            // it last. Each EXEC text has to follow its own procedure's order.
            var _ = await _context.Database.ExecuteSqlRawAsync("EXEC @returnValue = [dbo].[aspnet_PersonalizationAdministration_ResetUserState] @Count OUTPUT, @ApplicationName, @InactiveSinceDate, @UserName, @Path", parameters, cancellationToken);
            Count.SetValue(parameterCount.Value);
            returnValue?.SetValue(parameterreturnValue.Value);

            return _;
        }

        /// <summary>
        /// Reads rows for one application and path from
        /// aspnet_PersonalizationAllUsers_GetPageSettings, mapped to
        /// aspnet_PersonalizationAllUsers_GetPageSettingsResult through SqlQueryAsync. How many
        /// rows come back depends entirely on the procedure; neither a row count nor the status is
        /// folded into the list.
        /// </summary>
        public virtual async Task<List<aspnet_PersonalizationAllUsers_GetPageSettingsResult>> aspnet_PersonalizationAllUsers_GetPageSettingsAsync(string ApplicationName, string Path, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default) {
            SqlParameter parameterreturnValue = new SqlParameter {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int
            };

            var parameters = new[] {
                new SqlParameter {
                    ParameterName = "ApplicationName",
                    Size = 512,
                    Value = ApplicationName ?? System.Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar
                },
                new SqlParameter {
                    ParameterName = "Path",
                    Size = 512,
                    Value = Path ?? System.Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar
                },
                parameterreturnValue
            };
            // Only input strings and the return status are bound; the list comes from the
            // procedure's result set.
            var _ = await _context.SqlQueryAsync<MELTAFEN.Models.aspnet_PersonalizationAllUsers_GetPageSettingsResult>("EXEC @returnValue = [dbo].[aspnet_PersonalizationAllUsers_GetPageSettings] @ApplicationName, @Path", parameters, cancellationToken);

            // As in FindState, the status is copied only after the rows have been fetched, because
            // the server sends it after them.
            returnValue?.SetValue(parameterreturnValue.Value);

            return _;
        }

        /// <summary>
        /// Runs aspnet_PersonalizationAllUsers_ResetPageSettings for one application and path. It
        /// has no output apart from the optional return status, and its int result is the
        /// provider's affected-row count.
        /// </summary>
        public virtual async Task<int> aspnet_PersonalizationAllUsers_ResetPageSettingsAsync(string ApplicationName, string Path, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default) {
            SqlParameter parameterreturnValue = new SqlParameter {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int
            };

            var parameters = new[] {
                new SqlParameter {
                    ParameterName = "ApplicationName",
                    Size = 512,
                    Value = ApplicationName ?? System.Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar
                },
                new SqlParameter {
                    ParameterName = "Path",
                    Size = 512,
                    Value = Path ?? System.Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar
                },
                parameterreturnValue
            };
            // Both string arguments are nvarchar(512) and passed positionally, application name
            // first, then path.
            var _ = await _context.Database.ExecuteSqlRawAsync("EXEC @returnValue = [dbo].[aspnet_PersonalizationAllUsers_ResetPageSettings] @ApplicationName, @Path", parameters, cancellationToken);

            returnValue?.SetValue(parameterreturnValue.Value);

            return _;
        }
    }
}
