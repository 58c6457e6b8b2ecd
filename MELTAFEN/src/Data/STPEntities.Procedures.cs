/*
 * Exposes a set of SQL Server stored procedures in the dbo schema as typed C# methods on a partial
 * data context. Each method builds SqlParameter objects, turning null arguments into DBNull, and
 * runs an EXEC statement through _context. It then copies output values back into the caller's
 * OutputParameter wrappers. Methods that return rows read them into one model type through
 * _context.SqlQuery and use Mapster to map that list into a second result type; the others return
 * the integer from ExecuteSqlRaw. The procedure's RETURN status is captured separately by
 * assigning it to @returnValue, and callers may omit that wrapper.
 */
using Mapster;
using Microsoft.EntityFrameworkCore;
using MELTAFEN.Models;

namespace MELTAFEN.Data {
    public partial class STPEntities : RENLERIXContext {

        /// <remarks>
        /// Corresponds to database routine dbo.aspnet_Membership_UpdateUserInfo.
        /// Field values correspond to the parameter names of the routine.
        /// </remarks>
        public virtual int aspnet_Membership_UpdateUserInfo(string ApplicationName, string UserName, bool? IsPasswordCorrect, bool? UpdateLastLoginActivityDate, int? MaxInvalidPasswordAttempts, int? PasswordAttemptWindow, System.DateTime? CurrentTimeUtc, System.DateTime? LastLoginDate, System.DateTime? LastActivityDate, OutputParameter<int> returnValue = null, System.Threading.CancellationToken cancellationToken = default) {
            // Receives the integer the procedure hands back with RETURN, through the "EXEC
            // @returnValue = ..." assignment below. It is Output only, so nothing is sent in. It
            // is kept in a local rather than built inline so the method can read it back once the
            // command has run.
            var returnValueParameter = new Microsoft.Data.SqlClient.SqlParameter {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            // The order of this array does not have to match the EXEC text, because SqlClient
            // binds each placeholder by its ParameterName. Order matters only in the EXEC string,
            // where arguments reach the procedure by position.
            var parameters = new[] {
                new Microsoft.Data.SqlClient.SqlParameter {
                    // Each input maps a null argument to DBNull.Value, which sends SQL NULL
                    // explicitly. Size 512 fixes the declared nvarchar length instead of letting
                    // it be inferred from each string. The date inputs below use
                    // SqlDbType.DateTime, whose SQL range is narrower than .NET DateTime, so a
                    // value such as DateTime.MinValue is rejected when the command runs.
                    ParameterName = "ApplicationName",
                    Size = 512,
                    Value = ApplicationName == null ? (object)System.DBNull.Value : ApplicationName,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                new Microsoft.Data.SqlClient.SqlParameter {
                    ParameterName = "UserName",
                    Size = 512,
                    Value = UserName == null ? (object)System.DBNull.Value : UserName,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                new Microsoft.Data.SqlClient.SqlParameter {
                    ParameterName = "IsPasswordCorrect",
                    Value = IsPasswordCorrect == null ? (object)System.DBNull.Value : IsPasswordCorrect,
                    SqlDbType = System.Data.SqlDbType.Bit,
                },
                new Microsoft.Data.SqlClient.SqlParameter {
                    ParameterName = "UpdateLastLoginActivityDate",
                    Value = UpdateLastLoginActivityDate == null ? (object)System.DBNull.Value : UpdateLastLoginActivityDate,
                    SqlDbType = System.Data.SqlDbType.Bit,
                },
                new Microsoft.Data.SqlClient.SqlParameter {
                    ParameterName = "MaxInvalidPasswordAttempts",
                    Value = MaxInvalidPasswordAttempts == null ? (object)System.DBNull.Value : MaxInvalidPasswordAttempts,
                    SqlDbType = System.Data.SqlDbType.Int,
                },
                new Microsoft.Data.SqlClient.SqlParameter {
                    ParameterName = "PasswordAttemptWindow",
                    Value = PasswordAttemptWindow == null ? (object)System.DBNull.Value : PasswordAttemptWindow,
                    SqlDbType = System.Data.SqlDbType.Int,
                },
                new Microsoft.Data.SqlClient.SqlParameter {
                    ParameterName = "CurrentTimeUtc",
                    Value = CurrentTimeUtc == null ? (object)System.DBNull.Value : CurrentTimeUtc,
                    SqlDbType = System.Data.SqlDbType.DateTime,
                },
                new Microsoft.Data.SqlClient.SqlParameter {
                    ParameterName = "LastLoginDate",
                    Value = LastLoginDate == null ? (object)System.DBNull.Value : LastLoginDate,
                    SqlDbType = System.Data.SqlDbType.DateTime,
                },
                new Microsoft.Data.SqlClient.SqlParameter {
                    ParameterName = "LastActivityDate",
                    Value = LastActivityDate == null ? (object)System.DBNull.Value : LastActivityDate,
                    SqlDbType = System.Data.SqlDbType.DateTime,
                },
                returnValueParameter,
            };
            // Runs the procedure as a non-query. _ret is the affected-row count that ExecuteSqlRaw
            // reports, not the procedure's RETURN status, which arrives only through @returnValue.
            // The nine arguments are passed by position, so this list must follow the procedure's
            // parameter order.
            var _ret = _context.Database.ExecuteSqlRaw("EXEC @returnValue = [dbo].[aspnet_Membership_UpdateUserInfo] @ApplicationName, @UserName, @IsPasswordCorrect, @UpdateLastLoginActivityDate, @MaxInvalidPasswordAttempts, @PasswordAttemptWindow, @CurrentTimeUtc, @LastLoginDate, @LastActivityDate", parameters);
            // Output values are filled in only after the command has executed, so this read must
            // come after ExecuteSqlRaw. The ?. makes returnValue optional: when a caller passes
            // none, the copy is skipped.
            returnValue?.SetValue(returnValueParameter.Value);

            return _ret;
        }

        /// <remarks>
        /// Corresponds to database routine dbo.aspnet_Paths_CreatePath.
        /// Field values correspond to the parameter names of the routine.
        /// </remarks>
        public virtual int aspnet_Paths_CreatePath(System.Guid? ApplicationId, string Path, OutputParameter<System.Guid?> PathId, OutputParameter<int> returnValue = null, System.Threading.CancellationToken cancellationToken = default) {
            // PathId is InputOutput: the wrapper's current _value is sent in, and the procedure's
            // value comes back in the same parameter. Because ?: binds more loosely than ??, a
            // null wrapper and a wrapper holding null both send DBNull, while a wrapper holding a
            // Guid sends that Guid.
            var PathIdParameter = new Microsoft.Data.SqlClient.SqlParameter {
                ParameterName = "PathId",
                Value = PathId == null ? (object)System.DBNull.Value : (object)PathId._value ?? System.DBNull.Value,
                SqlDbType = System.Data.SqlDbType.UniqueIdentifier,
                Direction = System.Data.ParameterDirection.InputOutput,
            };
            // Captures the RETURN status in the same way as every other method in this class.
            var returnValueParameter = new Microsoft.Data.SqlClient.SqlParameter {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            // PathIdParameter and returnValueParameter go into the array as the same objects held
            // in the locals. Values that SqlClient writes back after execution can therefore be
            // read through those locals.
            var parameters = new[] {
                new Microsoft.Data.SqlClient.SqlParameter {
                    // Sent as uniqueidentifier; a null Guid? becomes SQL NULL.
                    ParameterName = "ApplicationId",
                    Value = ApplicationId == null ? (object)System.DBNull.Value : ApplicationId,
                    SqlDbType = System.Data.SqlDbType.UniqueIdentifier,
                },
                new Microsoft.Data.SqlClient.SqlParameter {
                    ParameterName = "Path",
                    Size = 512,
                    Value = Path == null ? (object)System.DBNull.Value : Path,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                PathIdParameter,
                returnValueParameter,
            };
            // The OUTPUT keyword after @PathId is what lets the procedure's assignment flow back
            // into the batch. Without it the parameter would act as input only, and
            // PathIdParameter.Value would still hold what was sent.
            var _ret = _context.Database.ExecuteSqlRaw("EXEC @returnValue = [dbo].[aspnet_Paths_CreatePath] @ApplicationId, @Path, @PathId OUTPUT", parameters);
            // Unlike returnValue, PathId is dereferenced without ?., so callers must pass a
            // non-null wrapper here even though the parameter setup above accepts null. A SQL NULL
            // result comes back as DBNull.Value.
            PathId.SetValue(PathIdParameter.Value);
            // Optional copy of the RETURN status, as in the other methods.
            returnValue?.SetValue(returnValueParameter.Value);

            return _ret;
        }

        /// <remarks>
        /// Corresponds to database routine dbo.aspnet_Personalization_GetApplicationId.
        /// Field values correspond to the parameter names of the routine.
        /// </remarks>
        public virtual int aspnet_Personalization_GetApplicationId(string ApplicationName, OutputParameter<System.Guid?> ApplicationId, OutputParameter<int> returnValue = null, System.Threading.CancellationToken cancellationToken = default) {
            // Same InputOutput pattern as PathId: the wrapper's existing _value is sent in, or
            // DBNull when either the wrapper or its value is null, and the procedure's result
            // replaces it.
            var ApplicationIdParameter = new Microsoft.Data.SqlClient.SqlParameter {
                ParameterName = "ApplicationId",
                Value = ApplicationId == null ? (object)System.DBNull.Value : (object)ApplicationId._value ?? System.DBNull.Value,
                SqlDbType = System.Data.SqlDbType.UniqueIdentifier,
                Direction = System.Data.ParameterDirection.InputOutput,
            };
            // Output-only holder for the RETURN status, read back after execution.
            var returnValueParameter = new Microsoft.Data.SqlClient.SqlParameter {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            // ApplicationName is the only pure input; the other two entries are the locals that
            // are read back after execution.
            var parameters = new[] {
                new Microsoft.Data.SqlClient.SqlParameter {
                    ParameterName = "ApplicationName",
                    Size = 512,
                    Value = ApplicationName == null ? (object)System.DBNull.Value : ApplicationName,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                ApplicationIdParameter,
                returnValueParameter,
            };
            // @ApplicationId carries OUTPUT, so the Guid the procedure assigns returns to
            // ApplicationIdParameter. ApplicationName comes first in the string, which sets its
            // position for the procedure.
            var _ret = _context.Database.ExecuteSqlRaw("EXEC @returnValue = [dbo].[aspnet_Personalization_GetApplicationId] @ApplicationName, @ApplicationId OUTPUT", parameters);
            // ApplicationId must be non-null here, because SetValue is called on it directly. If
            // the procedure leaves the value NULL, DBNull.Value is what gets handed over.
            ApplicationId.SetValue(ApplicationIdParameter.Value);
            // Read only after execution, like the PathId and ApplicationId outputs.
            returnValue?.SetValue(returnValueParameter.Value);

            return _ret;
        }

        /// <remarks>
        /// Corresponds to database routine dbo.aspnet_PersonalizationAdministration_DeleteAllState.
        /// Field values correspond to the parameter names of the routine.
        /// </remarks>
        public virtual int aspnet_PersonalizationAdministration_DeleteAllState(bool? AllUsersScope, string ApplicationName, OutputParameter<int?> Count, OutputParameter<int> returnValue = null, System.Threading.CancellationToken cancellationToken = default) {
            // Count is an InputOutput int: the wrapper's value goes in and the procedure's value
            // comes back. When Count._value is null, SQL NULL is sent.
            var CountParameter = new Microsoft.Data.SqlClient.SqlParameter {
                ParameterName = "Count",
                Value = Count == null ? (object)System.DBNull.Value : (object)Count._value ?? System.DBNull.Value,
                SqlDbType = System.Data.SqlDbType.Int,
                Direction = System.Data.ParameterDirection.InputOutput,
            };
            // Output-only holder for the RETURN status, separate from both Count and _ret.
            var returnValueParameter = new Microsoft.Data.SqlClient.SqlParameter {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            // AllUsersScope is a bit: true is sent as 1, false as 0 and null as SQL NULL.
            var parameters = new[] {
                new Microsoft.Data.SqlClient.SqlParameter {
                    ParameterName = "AllUsersScope",
                    Value = AllUsersScope == null ? (object)System.DBNull.Value : AllUsersScope,
                    SqlDbType = System.Data.SqlDbType.Bit,
                },
                new Microsoft.Data.SqlClient.SqlParameter {
                    ParameterName = "ApplicationName",
                    Size = 512,
                    Value = ApplicationName == null ? (object)System.DBNull.Value : ApplicationName,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                CountParameter,
                returnValueParameter,
            };
            // Three positional arguments, with @Count marked OUTPUT so that the count set by the
            // procedure is copied back into CountParameter. _ret is whatever ExecuteSqlRaw reports
            // and is separate from both Count and the RETURN status.
            var _ret = _context.Database.ExecuteSqlRaw("EXEC @returnValue = [dbo].[aspnet_PersonalizationAdministration_DeleteAllState] @AllUsersScope, @ApplicationName, @Count OUTPUT", parameters);
            // Count is required even though it is typed as a wrapper, because calling SetValue on
            // a null Count throws.
            Count.SetValue(CountParameter.Value);
            // The RETURN status is copied only when the caller supplied a wrapper.
            returnValue?.SetValue(returnValueParameter.Value);

            return _ret;
        }

        /// <remarks>
        /// Corresponds to database routine dbo.aspnet_PersonalizationAdministration_FindState.
        /// Field values correspond to the parameter names of the routine.
        /// </remarks>
        public virtual System.Collections.Generic.List<aspnet_PersonalizationAdministration_FindState_Result> aspnet_PersonalizationAdministration_FindState(bool? AllUsersScope, string ApplicationName, int? PageIndex, int? PageSize, string Path, string UserName, System.DateTime? InactiveSinceDate, OutputParameter<int> returnValue = null, System.Threading.CancellationToken cancellationToken = default) {
            // Output-only capture of the RETURN status, as in the other methods; here it sits
            // beside a row set.
            var returnValueParameter = new Microsoft.Data.SqlClient.SqlParameter {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            // No paging arithmetic happens on the C# side. PageIndex 2 with PageSize 10 is sent as
            // the plain ints 2 and 10, and null for either becomes SQL NULL.
            var parameters = new[] {
                new Microsoft.Data.SqlClient.SqlParameter {
                    ParameterName = "AllUsersScope",
                    Value = AllUsersScope == null ? (object)System.DBNull.Value : AllUsersScope,
                    SqlDbType = System.Data.SqlDbType.Bit,
                },
                new Microsoft.Data.SqlClient.SqlParameter {
                    ParameterName = "ApplicationName",
                    Size = 512,
                    Value = ApplicationName == null ? (object)System.DBNull.Value : ApplicationName,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                new Microsoft.Data.SqlClient.SqlParameter {
                    ParameterName = "PageIndex",
                    Value = PageIndex == null ? (object)System.DBNull.Value : PageIndex,
                    SqlDbType = System.Data.SqlDbType.Int,
                },
                new Microsoft.Data.SqlClient.SqlParameter {
                    ParameterName = "PageSize",
                    Value = PageSize == null ? (object)System.DBNull.Value : PageSize,
                    SqlDbType = System.Data.SqlDbType.Int,
                },
                new Microsoft.Data.SqlClient.SqlParameter {
                    ParameterName = "Path",
                    Size = 512,
                    Value = Path == null ? (object)System.DBNull.Value : Path,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                new Microsoft.Data.SqlClient.SqlParameter {
                    ParameterName = "UserName",
                    Size = 512,
                    Value = UserName == null ? (object)System.DBNull.Value : UserName,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                new Microsoft.Data.SqlClient.SqlParameter {
                    ParameterName = "InactiveSinceDate",
                    Value = InactiveSinceDate == null ? (object)System.DBNull.Value : InactiveSinceDate,
                    SqlDbType = System.Data.SqlDbType.DateTime,
                },
                returnValueParameter,
            };
            // Unlike the non-query methods, this one reads rows. The query is materialised as
            // Models.aspnet_PersonalizationAdministration_FindStateResult, and cancellationToken
            // is passed to this call. The seven inputs are positional in the EXEC text, so their
            // order must follow the procedure's signature.
            var _result = _context.SqlQuery<Models.aspnet_PersonalizationAdministration_FindStateResult>("EXEC @returnValue = [dbo].[aspnet_PersonalizationAdministration_FindState] @AllUsersScope, @ApplicationName, @PageIndex, @PageSize, @Path, @UserName, @InactiveSinceDate", parameters, cancellationToken);
            var _ret = new System.Collections.Generic.List<aspnet_PersonalizationAdministration_FindState_Result>();
            // Mapster's Adapt copies each row into the
            // aspnet_PersonalizationAdministration_FindState_Result type, matching members by name
            // by default, and this list is what the caller receives. Destination members with no
            // matching source member keep their default values.
            _ret = _result.Adapt<System.Collections.Generic.List<aspnet_PersonalizationAdministration_FindState_Result>>();

            // Read after the rows have been mapped. SQL Server sends output and return values
            // after the result rows, so the status is only usable once those rows have been read.
            returnValue?.SetValue(returnValueParameter.Value);

            return _ret;
        }

        /// <remarks>
        /// Corresponds to database routine dbo.aspnet_PersonalizationAdministration_GetCountOfState.
        /// Field values correspond to the parameter names of the routine.
        /// </remarks>
        public virtual int aspnet_PersonalizationAdministration_GetCountOfState(bool? AllUsersScope, string ApplicationName, string Path, string UserName, System.DateTime? InactiveSinceDate, OutputParameter<int?> Count, OutputParameter<int> returnValue = null, System.Threading.CancellationToken cancellationToken = default) {
            // Count is InputOutput again. In this method it is also the first argument in the EXEC
            // text.
            var CountParameter = new Microsoft.Data.SqlClient.SqlParameter {
                ParameterName = "Count",
                Value = Count == null ? (object)System.DBNull.Value : (object)Count._value ?? System.DBNull.Value,
                SqlDbType = System.Data.SqlDbType.Int,
                Direction = System.Data.ParameterDirection.InputOutput,
            };
            // Output-only holder for the RETURN status.
            var returnValueParameter = new Microsoft.Data.SqlClient.SqlParameter {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            // CountParameter is listed first in this array. Since SqlClient matches parameters by
            // name, this order has no effect, and only the EXEC string decides positions.
            var parameters = new[] {
                CountParameter,
                new Microsoft.Data.SqlClient.SqlParameter {
                    ParameterName = "AllUsersScope",
                    Value = AllUsersScope == null ? (object)System.DBNull.Value : AllUsersScope,
                    SqlDbType = System.Data.SqlDbType.Bit,
                },
                new Microsoft.Data.SqlClient.SqlParameter {
                    ParameterName = "ApplicationName",
                    Size = 512,
                    Value = ApplicationName == null ? (object)System.DBNull.Value : ApplicationName,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                new Microsoft.Data.SqlClient.SqlParameter {
                    ParameterName = "Path",
                    Size = 512,
                    Value = Path == null ? (object)System.DBNull.Value : Path,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                new Microsoft.Data.SqlClient.SqlParameter {
                    ParameterName = "UserName",
                    Size = 512,
                    Value = UserName == null ? (object)System.DBNull.Value : UserName,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                new Microsoft.Data.SqlClient.SqlParameter {
                    ParameterName = "InactiveSinceDate",
                    Value = InactiveSinceDate == null ? (object)System.DBNull.Value : InactiveSinceDate,
                    SqlDbType = System.Data.SqlDbType.DateTime,
                },
                returnValueParameter,
            };
            // The procedure receives @Count as its first argument, so OUTPUT comes before the
            // filters. Null filters such as Path or UserName are sent as SQL NULL; how NULL
            // affects the count is decided inside the procedure.
            var _ret = _context.Database.ExecuteSqlRaw("EXEC @returnValue = [dbo].[aspnet_PersonalizationAdministration_GetCountOfState] @Count OUTPUT, @AllUsersScope, @ApplicationName, @Path, @UserName, @InactiveSinceDate", parameters);
            // Copies the count back. Count must not be null because SetValue is called on it
            // directly.
            Count.SetValue(CountParameter.Value);
            // Optional copy of the RETURN status.
            returnValue?.SetValue(returnValueParameter.Value);

            return _ret;
        }

        /// <remarks>
        /// Corresponds to database routine dbo.aspnet_PersonalizationAdministration_ResetSharedState.
        /// Field values correspond to the parameter names of the routine.
        /// </remarks>
        public virtual int aspnet_PersonalizationAdministration_ResetSharedState(string ApplicationName, string Path, OutputParameter<int?> Count, OutputParameter<int> returnValue = null, System.Threading.CancellationToken cancellationToken = default) {
            // Count is sent from its wrapper and replaced with the procedure's value after
            // execution; a null _value sends SQL NULL.
            var CountParameter = new Microsoft.Data.SqlClient.SqlParameter {
                ParameterName = "Count",
                Value = Count == null ? (object)System.DBNull.Value : (object)Count._value ?? System.DBNull.Value,
                SqlDbType = System.Data.SqlDbType.Int,
                Direction = System.Data.ParameterDirection.InputOutput,
            };
            // Output-only holder for the RETURN status.
            var returnValueParameter = new Microsoft.Data.SqlClient.SqlParameter {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            // Only ApplicationName and Path are pure inputs here.
            var parameters = new[] {
                CountParameter,
                new Microsoft.Data.SqlClient.SqlParameter {
                    ParameterName = "ApplicationName",
                    Size = 512,
                    Value = ApplicationName == null ? (object)System.DBNull.Value : ApplicationName,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                new Microsoft.Data.SqlClient.SqlParameter {
                    ParameterName = "Path",
                    Size = 512,
                    Value = Path == null ? (object)System.DBNull.Value : Path,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                returnValueParameter,
            };
            // Positional order is Count, then ApplicationName, then Path. Swapping them in this
            // string would hand the procedure the wrong values, even though the array still binds
            // by name.
            var _ret = _context.Database.ExecuteSqlRaw("EXEC @returnValue = [dbo].[aspnet_PersonalizationAdministration_ResetSharedState] @Count OUTPUT, @ApplicationName, @Path", parameters);
            // Same non-null requirement on Count as in the other count-returning methods.
            Count.SetValue(CountParameter.Value);
            // Optional copy of the RETURN status.
            returnValue?.SetValue(returnValueParameter.Value);

            return _ret;
        }

        /// <remarks>
        /// Corresponds to database routine dbo.aspnet_PersonalizationAdministration_ResetUserState.
        /// Field values correspond to the parameter names of the routine.
        /// </remarks>
        public virtual int aspnet_PersonalizationAdministration_ResetUserState(string ApplicationName, System.DateTime? InactiveSinceDate, string UserName, string Path, OutputParameter<int?> Count, OutputParameter<int> returnValue = null, System.Threading.CancellationToken cancellationToken = default) {
            // Count is InputOutput; a null wrapper or a null _value sends SQL NULL.
            var CountParameter = new Microsoft.Data.SqlClient.SqlParameter {
                ParameterName = "Count",
                Value = Count == null ? (object)System.DBNull.Value : (object)Count._value ?? System.DBNull.Value,
                SqlDbType = System.Data.SqlDbType.Int,
                Direction = System.Data.ParameterDirection.InputOutput,
            };
            // Output-only holder for the RETURN status.
            var returnValueParameter = new Microsoft.Data.SqlClient.SqlParameter {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            // InactiveSinceDate uses SqlDbType.DateTime, so a DateTime outside SQL datetime's
            // range, such as DateTime.MinValue, is rejected when the command runs.
            var parameters = new[] {
                CountParameter,
                new Microsoft.Data.SqlClient.SqlParameter {
                    ParameterName = "ApplicationName",
                    Size = 512,
                    Value = ApplicationName == null ? (object)System.DBNull.Value : ApplicationName,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                new Microsoft.Data.SqlClient.SqlParameter {
                    ParameterName = "InactiveSinceDate",
                    Value = InactiveSinceDate == null ? (object)System.DBNull.Value : InactiveSinceDate,
                    SqlDbType = System.Data.SqlDbType.DateTime,
                },
                new Microsoft.Data.SqlClient.SqlParameter {
                    ParameterName = "UserName",
                    Size = 512,
                    Value = UserName == null ? (object)System.DBNull.Value : UserName,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                new Microsoft.Data.SqlClient.SqlParameter {
                    ParameterName = "Path",
                    Size = 512,
                    Value = Path == null ? (object)System.DBNull.Value : Path,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                returnValueParameter,
            };
            // The C# signature lists Count last, but the EXEC text passes it first, followed by
            // ApplicationName, InactiveSinceDate, UserName and Path. Only the EXEC text decides
            // what the procedure receives in each position.
            var _ret = _context.Database.ExecuteSqlRaw("EXEC @returnValue = [dbo].[aspnet_PersonalizationAdministration_ResetUserState] @Count OUTPUT, @ApplicationName, @InactiveSinceDate, @UserName, @Path", parameters);
            // Count must be non-null here, as SetValue is called on it without a null check.
            Count.SetValue(CountParameter.Value);
            // Optional copy of the RETURN status.
            returnValue?.SetValue(returnValueParameter.Value);

            return _ret;
        }

        /// <remarks>
        /// Corresponds to database routine dbo.aspnet_PersonalizationAllUsers_GetPageSettings.
        /// Field values correspond to the parameter names of the routine.
        /// </remarks>
        public virtual System.Collections.Generic.List<aspnet_PersonalizationAllUsers_GetPageSettings_Result> aspnet_PersonalizationAllUsers_GetPageSettings(string ApplicationName, string Path, OutputParameter<int> returnValue = null, System.Threading.CancellationToken cancellationToken = default) {
            // Output-only holder for the RETURN status of a row-returning call.
            var returnValueParameter = new Microsoft.Data.SqlClient.SqlParameter {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            // Two string inputs plus the status holder.
            var parameters = new[] {
                new Microsoft.Data.SqlClient.SqlParameter {
                    ParameterName = "ApplicationName",
                    Size = 512,
                    Value = ApplicationName == null ? (object)System.DBNull.Value : ApplicationName,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                new Microsoft.Data.SqlClient.SqlParameter {
                    ParameterName = "Path",
                    Size = 512,
                    Value = Path == null ? (object)System.DBNull.Value : Path,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                returnValueParameter,
            };
            // A row-returning call like FindState: rows are read as
            // Models.aspnet_PersonalizationAllUsers_GetPageSettingsResult, with cancellationToken
            // passed along. The positional order is ApplicationName, then Path.
            var _result = _context.SqlQuery<Models.aspnet_PersonalizationAllUsers_GetPageSettingsResult>("EXEC @returnValue = [dbo].[aspnet_PersonalizationAllUsers_GetPageSettings] @ApplicationName, @Path", parameters, cancellationToken);
            var _ret = new System.Collections.Generic.List<aspnet_PersonalizationAllUsers_GetPageSettings_Result>();
            // Mapster maps each row into aspnet_PersonalizationAllUsers_GetPageSettings_Result by
            // member name, and that list is returned.
            _ret = _result.Adapt<System.Collections.Generic.List<aspnet_PersonalizationAllUsers_GetPageSettings_Result>>();

            // Read after the rows are mapped, because SQL Server sends return values after the
            // result rows.
            returnValue?.SetValue(returnValueParameter.Value);

            return _ret;
        }

        /// <remarks>
        /// Corresponds to database routine dbo.aspnet_PersonalizationAllUsers_ResetPageSettings.
        /// Field values correspond to the parameter names of the routine.
        /// </remarks>
        public virtual int aspnet_PersonalizationAllUsers_ResetPageSettings(string ApplicationName, string Path, OutputParameter<int> returnValue = null, System.Threading.CancellationToken cancellationToken = default) {
            // Output-only holder for the RETURN status.
            var returnValueParameter = new Microsoft.Data.SqlClient.SqlParameter {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            // Same two inputs as GetPageSettings, with no output parameter besides the status.
            var parameters = new[] {
                new Microsoft.Data.SqlClient.SqlParameter {
                    ParameterName = "ApplicationName",
                    Size = 512,
                    Value = ApplicationName == null ? (object)System.DBNull.Value : ApplicationName,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                new Microsoft.Data.SqlClient.SqlParameter {
                    ParameterName = "Path",
                    Size = 512,
                    Value = Path == null ? (object)System.DBNull.Value : Path,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                returnValueParameter,
            };
            // Non-query execution; the positional order is ApplicationName, then Path.
            var _ret = _context.Database.ExecuteSqlRaw("EXEC @returnValue = [dbo].[aspnet_PersonalizationAllUsers_ResetPageSettings] @ApplicationName, @Path", parameters);
            // Optional copy of the RETURN status, available only after the command has run.
            returnValue?.SetValue(returnValueParameter.Value);

            // The returned int is ExecuteSqlRaw's affected-row count, so a caller that needs the
            // procedure's own outcome must pass returnValue.
            return _ret;
        }

    }
}
