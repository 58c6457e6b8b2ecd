/*
 * Wraps SQL Server stored procedures as async methods, each running one EXEC statement through the
 * EF Core context in _context. Every method builds fresh SqlParameter objects per call, sends null
 * arguments as SQL NULL via Convert.DBNull, and binds an Output parameter that the EXEC
 * @returnValue = form fills with the procedure's RETURN code. Methods returning Task<int> use
 * Database.ExecuteSqlRawAsync and yield an affected-row count. Methods returning a List use
 * _context.SqlQueryAsync and yield its typed rows. Output values are copied into the caller's
 * OutputParameter holders only after the awaited execution finishes.
 */
using System;
using Microsoft.Data.SqlClient;
using Microsoft.EntityFrameworkCore;
using System.Threading.Tasks;
using System.Threading;
using System.Collections.Generic;
using MELTAFEN.Models;

namespace MELTAFEN.Data
{
    public partial class RENLERIXContextProcedures : IRENLERIXContextProcedures
    {
        /// <summary>
        /// Creates a role by executing aspnet_Roles_CreateRole with ApplicationName and RoleName.
        /// The returnValue holder is optional: when it is omitted the procedure still runs, but its
        /// RETURN code is dropped after execution.
        /// </summary>
        public virtual async Task<int> aspnet_Roles_CreateRoleAsync(string ApplicationName, string RoleName, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            // The return-code parameter is Output-only and carries no Value. The EXEC @returnValue
            // = form of the statement text is what routes the procedure's RETURN code into it.
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            // The returned rowsAffected is the affected-row count reported by ExecuteSqlRawAsync, not the
            // procedure's return code; that code reaches the caller only through returnValue.
            var rowsAffected = await _context.Database.ExecuteSqlRawAsync("EXEC @returnValue = [dbo].[aspnet_Roles_CreateRole] @ApplicationName, @RoleName", new[] { new SqlParameter
            {
                // Arguments reach the procedure by position in the EXEC text, in the order
                // ApplicationName, RoleName, so swapping the placeholders would swap the values
                // the procedure receives. Size 512 fixes the declared nvarchar length. The ??
                // Convert.DBNull turns a C# null into SQL NULL, because a SqlParameter whose Value
                // is null is not sent as NULL.
                ParameterName = "ApplicationName",
                Size = 512,
                Value = ApplicationName ?? Convert.DBNull,
                SqlDbType = System.Data.SqlDbType.NVarChar,
            }, new SqlParameter
            {
                ParameterName = "RoleName",
                Size = 512,
                Value = RoleName ?? Convert.DBNull,
                SqlDbType = System.Data.SqlDbType.NVarChar,
            }, parameterreturnValue }, cancellationToken: cancellationToken);

            // This runs after the await because SqlClient writes output values back only once the
            // command has run, and the ?. lets callers skip returnValue. For example, a procedure
            // ending in RETURN(1) leaves 1 in parameterreturnValue.Value, which is handed to
            // SetValue here.
            returnValue?.SetValue(parameterreturnValue.Value);

            return rowsAffected;
        }

        /// <summary>
        /// Deletes a role through aspnet_Roles_DeleteRole. DeleteOnlyIfRoleIsEmpty is a nullable
        /// bool sent as a bit: true becomes 1, false becomes 0, and null becomes SQL NULL, leaving
        /// the procedure to decide what NULL means.
        /// </summary>
        public virtual async Task<int> aspnet_Roles_DeleteRoleAsync(string ApplicationName, string RoleName, bool? DeleteOnlyIfRoleIsEmpty, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            // The three placeholders after the procedure name must stay in this order, because
            // EXEC passes them positionally to the procedure's own parameters. The SqlParameter
            // names only bind the placeholders in this text.
            var rowsAffected = await _context.Database.ExecuteSqlRawAsync("EXEC @returnValue = [dbo].[aspnet_Roles_DeleteRole] @ApplicationName, @RoleName, @DeleteOnlyIfRoleIsEmpty", new[] { new SqlParameter
            {
                ParameterName = "ApplicationName",
                Size = 512,
                Value = ApplicationName ?? Convert.DBNull,
                SqlDbType = System.Data.SqlDbType.NVarChar,
            }, new SqlParameter
            {
                ParameterName = "RoleName",
                Size = 512,
                Value = RoleName ?? Convert.DBNull,
                SqlDbType = System.Data.SqlDbType.NVarChar,
            }, new SqlParameter
            {
                ParameterName = "DeleteOnlyIfRoleIsEmpty",
                Value = DeleteOnlyIfRoleIsEmpty ?? Convert.DBNull,
                SqlDbType = System.Data.SqlDbType.Bit,
            }, parameterreturnValue }, cancellationToken: cancellationToken);

            // Copies the RETURN code out the same way as the other wrappers. Apart from it, only
            // the affected-row count comes back.
            returnValue?.SetValue(parameterreturnValue.Value);

            return rowsAffected;
        }

        /// <summary>
        /// Lists roles for one application. Unlike the int-returning wrappers, it uses
        /// _context.SqlQueryAsync, so the procedure's result set comes back as a List of
        /// aspnet_Roles_GetAllRolesResult and no affected-row count is exposed.
        /// </summary>
        public virtual async Task<List<aspnet_Roles_GetAllRolesResult>> aspnet_Roles_GetAllRolesAsync(string ApplicationName, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            var _ = await _context.SqlQueryAsync<aspnet_Roles_GetAllRolesResult>("EXEC @returnValue = [dbo].[aspnet_Roles_GetAllRoles] @ApplicationName", new[] { new SqlParameter
            {
                ParameterName = "ApplicationName",
                Size = 512,
                Value = ApplicationName ?? Convert.DBNull,
                SqlDbType = System.Data.SqlDbType.NVarChar,
            }, parameterreturnValue }, cancellationToken);

            // With SqlClient, the output and return values of a command that produces rows are
            // filled in only after its reader is closed. This read therefore depends on
            // SqlQueryAsync having finished with its reader by the time its task completes.
            returnValue?.SetValue(parameterreturnValue.Value);

            return _;
        }

        /// <summary>
        /// Runs aspnet_Roles_RoleExists through ExecuteSqlRawAsync, so no rows are read. Whatever
        /// answer the procedure encodes in its RETURN code is visible to the caller only through
        /// returnValue; a call without that holder yields just the affected-row count.
        /// </summary>
        public virtual async Task<int> aspnet_Roles_RoleExistsAsync(string ApplicationName, string RoleName, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            var rowsAffected = await _context.Database.ExecuteSqlRawAsync("EXEC @returnValue = [dbo].[aspnet_Roles_RoleExists] @ApplicationName, @RoleName", new[] { new SqlParameter
            {
                ParameterName = "ApplicationName",
                Size = 512,
                Value = ApplicationName ?? Convert.DBNull,
                SqlDbType = System.Data.SqlDbType.NVarChar,
            }, new SqlParameter
            {
                ParameterName = "RoleName",
                Size = 512,
                Value = RoleName ?? Convert.DBNull,
                SqlDbType = System.Data.SqlDbType.NVarChar,
            }, parameterreturnValue }, cancellationToken: cancellationToken);

            returnValue?.SetValue(parameterreturnValue.Value);

            return rowsAffected;
        }

        /// <summary>
        /// Executes aspnet_Setup_RemoveAllRoleMembers for a single name and returns its rows as
        /// aspnet_Setup_RemoveAllRoleMembersResult objects. The name parameter is declared with
        /// length 256, half of the 512 this class uses for application, role and user names.
        /// </summary>
        public virtual async Task<List<aspnet_Setup_RemoveAllRoleMembersResult>> aspnet_Setup_RemoveAllRoleMembersAsync(string name, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            var _ = await _context.SqlQueryAsync<aspnet_Setup_RemoveAllRoleMembersResult>("EXEC @returnValue = [dbo].[aspnet_Setup_RemoveAllRoleMembers] @name", new[] { new SqlParameter
            {
                ParameterName = "name",
                Size = 256,
                Value = name ?? Convert.DBNull,
                SqlDbType = System.Data.SqlDbType.NVarChar,
            }, parameterreturnValue }, cancellationToken);

            returnValue?.SetValue(parameterreturnValue.Value);

            return _;
        }

        /// <summary>
        /// Same shape as the wrapper above, for aspnet_Setup_RestorePermissions: one 256-length
        /// name goes in, typed rows come out, and the RETURN code comes back through returnValue.
        /// </summary>
        public virtual async Task<List<aspnet_Setup_RestorePermissionsResult>> aspnet_Setup_RestorePermissionsAsync(string name, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            var _ = await _context.SqlQueryAsync<aspnet_Setup_RestorePermissionsResult>("EXEC @returnValue = [dbo].[aspnet_Setup_RestorePermissions] @name", new[] { new SqlParameter
            {
                ParameterName = "name",
                Size = 256,
                Value = name ?? Convert.DBNull,
                SqlDbType = System.Data.SqlDbType.NVarChar,
            }, parameterreturnValue }, cancellationToken);

            returnValue?.SetValue(parameterreturnValue.Value);

            return _;
        }

        /// <summary>
        /// Both strings are declared as nvarchar of length 256 and passed to
        /// aspnet_UnRegisterSchemaVersion in the order Feature, CompatibleSchemaVersion. The task
        /// result is the affected-row count.
        /// </summary>
        public virtual async Task<int> aspnet_UnRegisterSchemaVersionAsync(string Feature, string CompatibleSchemaVersion, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            var rowsAffected = await _context.Database.ExecuteSqlRawAsync("EXEC @returnValue = [dbo].[aspnet_UnRegisterSchemaVersion] @Feature, @CompatibleSchemaVersion", new[] { new SqlParameter
            {
                ParameterName = "Feature",
                Size = 256,
                Value = Feature ?? Convert.DBNull,
                SqlDbType = System.Data.SqlDbType.NVarChar,
            }, new SqlParameter
            {
                ParameterName = "CompatibleSchemaVersion",
                Size = 256,
                Value = CompatibleSchemaVersion ?? Convert.DBNull,
                SqlDbType = System.Data.SqlDbType.NVarChar,
            }, parameterreturnValue }, cancellationToken: cancellationToken);

            returnValue?.SetValue(parameterreturnValue.Value);

            return rowsAffected;
        }

        /// <summary>
        /// Creates a user via aspnet_Users_CreateUser and reports the resulting id through UserId.
        /// Unlike returnValue, UserId has no default and is dereferenced without a null check after
        /// execution, so callers must pass a holder.
        /// </summary>
        public virtual async Task<int> aspnet_Users_CreateUserAsync(Guid? ApplicationId, string UserName, bool? IsUserAnonymous, DateTime? LastActivityDate, OutputParameter<Guid?> UserId, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            // InputOutput sends the holder's current _value in and reads the procedure's final
            // @UserId back, so a caller can supply an id or leave it null for the procedure to
            // fill. The OUTPUT keyword after @UserId in the EXEC text is required; without it SQL
            // Server would not copy the procedure's assignment back into this parameter.
            var parameterUserId = new SqlParameter
            {
                ParameterName = "UserId",
                Direction = System.Data.ParameterDirection.InputOutput,
                Value = UserId?._value ?? Convert.DBNull,
                SqlDbType = System.Data.SqlDbType.UniqueIdentifier,
            };
            // This is bound after parameterUserId in the array. SqlClient matches parameters by
            // name, so the array order need not follow the placeholder order in the text.
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            var rowsAffected = await _context.Database.ExecuteSqlRawAsync("EXEC @returnValue = [dbo].[aspnet_Users_CreateUser] @ApplicationId, @UserName, @IsUserAnonymous, @LastActivityDate, @UserId OUTPUT", new[] { new SqlParameter
            {
                // ApplicationId is a Guid? sent as uniqueidentifier. LastActivityDate goes as the
                // SQL datetime type, which stores time in coarser steps than DateTime, so the
                // stored value can differ slightly from the ticks passed in.
                ParameterName = "ApplicationId",
                Value = ApplicationId ?? Convert.DBNull,
                SqlDbType = System.Data.SqlDbType.UniqueIdentifier,
            }, new SqlParameter
            {
                ParameterName = "UserName",
                Size = 512,
                Value = UserName ?? Convert.DBNull,
                SqlDbType = System.Data.SqlDbType.NVarChar,
            }, new SqlParameter
            {
                ParameterName = "IsUserAnonymous",
                Value = IsUserAnonymous ?? Convert.DBNull,
                SqlDbType = System.Data.SqlDbType.Bit,
            }, new SqlParameter
            {
                ParameterName = "LastActivityDate",
                Value = LastActivityDate ?? Convert.DBNull,
                SqlDbType = System.Data.SqlDbType.DateTime,
            }, parameterUserId, parameterreturnValue }, cancellationToken: cancellationToken);

            // Both outputs are read only after the await. parameterUserId.Value holds whatever the
            // procedure left in @UserId, and SetValue passes it on to the caller's holder.
            UserId.SetValue(parameterUserId.Value);
            returnValue?.SetValue(parameterreturnValue.Value);

            return rowsAffected;
        }

        /// <summary>
        /// Deletes a user with aspnet_Users_DeleteUser. TablesToDeleteFrom is an int? sent as SQL
        /// int or NULL. The procedure's final value for the count parameter comes back through the
        /// required NumTablesDeletedFrom holder.
        /// </summary>
        public virtual async Task<int> aspnet_Users_DeleteUserAsync(string ApplicationName, string UserName, int? TablesToDeleteFrom, OutputParameter<int?> NumTablesDeletedFrom, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            // Like UserId in the create wrapper, this is InputOutput. The holder's current _value
            // is sent in, or NULL when the holder or its value is null, and the OUTPUT keyword in
            // the EXEC text lets the procedure's final value be read back.
            var parameterNumTablesDeletedFrom = new SqlParameter
            {
                ParameterName = "NumTablesDeletedFrom",
                Direction = System.Data.ParameterDirection.InputOutput,
                Value = NumTablesDeletedFrom?._value ?? Convert.DBNull,
                SqlDbType = System.Data.SqlDbType.Int,
            };
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            var rowsAffected = await _context.Database.ExecuteSqlRawAsync("EXEC @returnValue = [dbo].[aspnet_Users_DeleteUser] @ApplicationName, @UserName, @TablesToDeleteFrom, @NumTablesDeletedFrom OUTPUT", new[] { new SqlParameter
            {
                ParameterName = "ApplicationName",
                Size = 512,
                Value = ApplicationName ?? Convert.DBNull,
                SqlDbType = System.Data.SqlDbType.NVarChar,
            }, new SqlParameter
            {
                ParameterName = "UserName",
                Size = 512,
                Value = UserName ?? Convert.DBNull,
                SqlDbType = System.Data.SqlDbType.NVarChar,
            }, new SqlParameter
            {
                ParameterName = "TablesToDeleteFrom",
                Value = TablesToDeleteFrom ?? Convert.DBNull,
                SqlDbType = System.Data.SqlDbType.Int,
            }, parameterNumTablesDeletedFrom, parameterreturnValue }, cancellationToken: cancellationToken);

            // NumTablesDeletedFrom has no default and no ?., so a null holder raises a
            // NullReferenceException here, after the procedure has already executed.
            NumTablesDeletedFrom.SetValue(parameterNumTablesDeletedFrom.Value);
            returnValue?.SetValue(parameterreturnValue.Value);

            return rowsAffected;
        }

        /// <summary>
        /// Adds users to roles via aspnet_UsersInRoles_AddUsersToRoles and returns its rows as
        /// aspnet_UsersInRoles_AddUsersToRolesResult. Users and roles each travel as one string, so
        /// the caller must pack several names into a single value in whatever format the procedure
        /// reads.
        /// </summary>
        public virtual async Task<List<aspnet_UsersInRoles_AddUsersToRolesResult>> aspnet_UsersInRoles_AddUsersToRolesAsync(string ApplicationName, string UserNames, string RoleNames, DateTime? CurrentTimeUtc, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            var _ = await _context.SqlQueryAsync<aspnet_UsersInRoles_AddUsersToRolesResult>("EXEC @returnValue = [dbo].[aspnet_UsersInRoles_AddUsersToRoles] @ApplicationName, @UserNames, @RoleNames, @CurrentTimeUtc", new[] { new SqlParameter
            {
                // UserNames and RoleNames are declared with size 8000 instead of 512; Size caps
                // how much of each packed string is transmitted. CurrentTimeUtc is a DateTime?
                // sent as SQL datetime, or NULL when absent.
                ParameterName = "ApplicationName",
                Size = 512,
                Value = ApplicationName ?? Convert.DBNull,
                SqlDbType = System.Data.SqlDbType.NVarChar,
            }, new SqlParameter
            {
                ParameterName = "UserNames",
                Size = 8000,
                Value = UserNames ?? Convert.DBNull,
                SqlDbType = System.Data.SqlDbType.NVarChar,
            }, new SqlParameter
            {
                ParameterName = "RoleNames",
                Size = 8000,
                Value = RoleNames ?? Convert.DBNull,
                SqlDbType = System.Data.SqlDbType.NVarChar,
            }, new SqlParameter
            {
                ParameterName = "CurrentTimeUtc",
                Value = CurrentTimeUtc ?? Convert.DBNull,
                SqlDbType = System.Data.SqlDbType.DateTime,
            }, parameterreturnValue }, cancellationToken);

            // This is read after the list is returned. The reader-closing rule noted in
            // aspnet_Roles_GetAllRolesAsync applies here too.
            returnValue?.SetValue(parameterreturnValue.Value);

            return _;
        }

        /// <summary>
        /// Runs aspnet_UsersInRoles_FindUsersInRole with three 512-length strings, passed
        /// positionally as application, role and UserNameToMatch. The rows it produces come back as
        /// aspnet_UsersInRoles_FindUsersInRoleResult objects.
        /// </summary>
        public virtual async Task<List<aspnet_UsersInRoles_FindUsersInRoleResult>> aspnet_UsersInRoles_FindUsersInRoleAsync(string ApplicationName, string RoleName, string UserNameToMatch, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            var _ = await _context.SqlQueryAsync<aspnet_UsersInRoles_FindUsersInRoleResult>("EXEC @returnValue = [dbo].[aspnet_UsersInRoles_FindUsersInRole] @ApplicationName, @RoleName, @UserNameToMatch", new[] { new SqlParameter
            {
                ParameterName = "ApplicationName",
                Size = 512,
                Value = ApplicationName ?? Convert.DBNull,
                SqlDbType = System.Data.SqlDbType.NVarChar,
            }, new SqlParameter
            {
                ParameterName = "RoleName",
                Size = 512,
                Value = RoleName ?? Convert.DBNull,
                SqlDbType = System.Data.SqlDbType.NVarChar,
            }, new SqlParameter
            {
                ParameterName = "UserNameToMatch",
                Size = 512,
                Value = UserNameToMatch ?? Convert.DBNull,
                SqlDbType = System.Data.SqlDbType.NVarChar,
            }, parameterreturnValue }, cancellationToken);

            returnValue?.SetValue(parameterreturnValue.Value);

            return _;
        }

        /// <summary>
        /// Row-returning wrapper for aspnet_UsersInRoles_GetRolesForUser: one application and one
        /// user name go in, a List of aspnet_UsersInRoles_GetRolesForUserResult comes out, and the
        /// RETURN code comes back via returnValue.
        /// </summary>
        public virtual async Task<List<aspnet_UsersInRoles_GetRolesForUserResult>> aspnet_UsersInRoles_GetRolesForUserAsync(string ApplicationName, string UserName, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            var _ = await _context.SqlQueryAsync<aspnet_UsersInRoles_GetRolesForUserResult>("EXEC @returnValue = [dbo].[aspnet_UsersInRoles_GetRolesForUser] @ApplicationName, @UserName", new[] { new SqlParameter
            {
                ParameterName = "ApplicationName",
                Size = 512,
                Value = ApplicationName ?? Convert.DBNull,
                SqlDbType = System.Data.SqlDbType.NVarChar,
            }, new SqlParameter
            {
                ParameterName = "UserName",
                Size = 512,
                Value = UserName ?? Convert.DBNull,
                SqlDbType = System.Data.SqlDbType.NVarChar,
            }, parameterreturnValue }, cancellationToken);

            returnValue?.SetValue(parameterreturnValue.Value);

            return _;
        }

        /// <summary>
        /// Same pattern keyed by role instead of user: aspnet_UsersInRoles_GetUsersInRoles receives
        /// ApplicationName and RoleName, and its rows become
        /// aspnet_UsersInRoles_GetUsersInRolesResult objects.
        /// </summary>
        public virtual async Task<List<aspnet_UsersInRoles_GetUsersInRolesResult>> aspnet_UsersInRoles_GetUsersInRolesAsync(string ApplicationName, string RoleName, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            var _ = await _context.SqlQueryAsync<aspnet_UsersInRoles_GetUsersInRolesResult>("EXEC @returnValue = [dbo].[aspnet_UsersInRoles_GetUsersInRoles] @ApplicationName, @RoleName", new[] { new SqlParameter
            {
                ParameterName = "ApplicationName",
                Size = 512,
                Value = ApplicationName ?? Convert.DBNull,
                SqlDbType = System.Data.SqlDbType.NVarChar,
            }, new SqlParameter
            {
                ParameterName = "RoleName",
                Size = 512,
                Value = RoleName ?? Convert.DBNull,
                SqlDbType = System.Data.SqlDbType.NVarChar,
            }, parameterreturnValue }, cancellationToken);

            returnValue?.SetValue(parameterreturnValue.Value);

            return _;
        }

        /// <summary>
        /// Like aspnet_Roles_RoleExistsAsync, this runs aspnet_UsersInRoles_IsUserInRole without
        /// reading rows, so the procedure's outcome reaches the caller only through returnValue. If
        /// the holder is omitted, only the affected-row count remains.
        /// </summary>
        public virtual async Task<int> aspnet_UsersInRoles_IsUserInRoleAsync(string ApplicationName, string UserName, string RoleName, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            var rowsAffected = await _context.Database.ExecuteSqlRawAsync("EXEC @returnValue = [dbo].[aspnet_UsersInRoles_IsUserInRole] @ApplicationName, @UserName, @RoleName", new[] { new SqlParameter
            {
                ParameterName = "ApplicationName",
                Size = 512,
                Value = ApplicationName ?? Convert.DBNull,
                SqlDbType = System.Data.SqlDbType.NVarChar,
            }, new SqlParameter
            {
                ParameterName = "UserName",
                Size = 512,
                Value = UserName ?? Convert.DBNull,
                SqlDbType = System.Data.SqlDbType.NVarChar,
            }, new SqlParameter
            {
                ParameterName = "RoleName",
                Size = 512,
                Value = RoleName ?? Convert.DBNull,
                SqlDbType = System.Data.SqlDbType.NVarChar,
            }, parameterreturnValue }, cancellationToken: cancellationToken);

            returnValue?.SetValue(parameterreturnValue.Value);

            return rowsAffected;
        }

        /// <summary>
        /// Counterpart of aspnet_UsersInRoles_AddUsersToRolesAsync without a time argument. The
        /// same 8000-length packed UserNames and RoleNames strings go to
        /// aspnet_UsersInRoles_RemoveUsersFromRoles, and its rows come back as
        /// aspnet_UsersInRoles_RemoveUsersFromRolesResult.
        /// </summary>
        public virtual async Task<List<aspnet_UsersInRoles_RemoveUsersFromRolesResult>> aspnet_UsersInRoles_RemoveUsersFromRolesAsync(string ApplicationName, string UserNames, string RoleNames, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            var _ = await _context.SqlQueryAsync<aspnet_UsersInRoles_RemoveUsersFromRolesResult>("EXEC @returnValue = [dbo].[aspnet_UsersInRoles_RemoveUsersFromRoles] @ApplicationName, @UserNames, @RoleNames", new[] { new SqlParameter
            {
                ParameterName = "ApplicationName",
                Size = 512,
                Value = ApplicationName ?? Convert.DBNull,
                SqlDbType = System.Data.SqlDbType.NVarChar,
            }, new SqlParameter
            {
                ParameterName = "UserNames",
                Size = 8000,
                Value = UserNames ?? Convert.DBNull,
                SqlDbType = System.Data.SqlDbType.NVarChar,
            }, new SqlParameter
            {
                ParameterName = "RoleNames",
                Size = 8000,
                Value = RoleNames ?? Convert.DBNull,
                SqlDbType = System.Data.SqlDbType.NVarChar,
            }, parameterreturnValue }, cancellationToken);

            // As in every wrapper here, the RETURN code is copied only when a holder was passed,
            // and only after the awaited query has completed.
            returnValue?.SetValue(parameterreturnValue.Value);

            return _;
        }
    }
}
