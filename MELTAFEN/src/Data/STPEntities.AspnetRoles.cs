/*
 * Wraps SQL Server stored procedures for roles, users, role membership and schema registration as
 * methods on the context class. Each method builds a SqlParameter array, sends SQL NULL for null
 * arguments, and adds one Output parameter that receives the procedure's RETURN status. It then
 * runs an EXEC statement through _context and copies the output values into the caller's
 * OutputParameter wrappers. Methods without rows call Database.ExecuteSqlRaw and return its int.
 * Methods with rows call _context.SqlQuery and use Mapster's Adapt to map the rows into a List of
 * the matching _Result type.
 */
using Microsoft.Data.SqlClient;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using MELTAFEN.Models;
using System;
using System.Collections.Generic;
using System.Data;
using System.Threading;
using Mapster;

namespace MELTAFEN.Data;


public partial class STPEntities : RENLERIXContext
{
    /// <summary>
    /// Creates a role by name within an application. The int returned is the count ExecuteSqlRaw
    /// reports for the statement, not the procedure's status. A caller that needs the status passes
    /// a returnValue wrapper and reads it after the call.
    /// </summary>
    public virtual int aspnet_Roles_CreateRole(string ApplicationName, string RoleName, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = new CancellationToken())
    {
        // Output-only parameter with no Value. The "EXEC @returnValue = ..." form stores the
        // procedure's RETURN code into it, the same pattern every method in this class uses.
        SqlParameter returnValueParameter = new SqlParameter { ParameterName = "returnValue", Direction = ParameterDirection.Output, SqlDbType = SqlDbType.Int };
        // Null names become DBNull.Value, because a SqlParameter whose Value is null is treated as
        // not supplied rather than as SQL NULL. Size 512 caps each NVarChar at 512 characters.
        SqlParameter[] sqlParameters = new SqlParameter[] {
    new SqlParameter { ParameterName = "ApplicationName", Size = 512, Value = ApplicationName ?? (object)DBNull.Value, SqlDbType = SqlDbType.NVarChar },
    new SqlParameter { ParameterName = "RoleName", Size = 512, Value = RoleName ?? (object)DBNull.Value, SqlDbType = SqlDbType.NVarChar },
    returnValueParameter
};
        // Arguments after the procedure name are positional, so their order in this string must
        // follow the procedure's declared parameter order. The @ names only link each placeholder
        // to the SqlParameter with the same ParameterName, so the order of the array does not
        // matter.
        var result = _context.Database.ExecuteSqlRaw("EXEC @returnValue = [dbo].[aspnet_Roles_CreateRole] @ApplicationName, @RoleName", sqlParameters);
        // Read only after the statement has run, because output values are filled in by the server
        // during execution. The null-conditional lets callers omit the wrapper.
        returnValue?.SetValue(returnValueParameter.Value);
        // Affected-row count from ExecuteSqlRaw, not the procedure's RETURN value.
        return result;
    }

    /// <summary>
    /// Deletes a role. DeleteOnlyIfRoleIsEmpty is sent as a bit, and leaving it null sends SQL
    /// NULL.
    /// </summary>
    public virtual int aspnet_Roles_DeleteRole(string ApplicationName, string RoleName, bool? DeleteOnlyIfRoleIsEmpty, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = new CancellationToken())
    {
        SqlParameter returnValueParameter = new SqlParameter { ParameterName = "returnValue", Direction = ParameterDirection.Output, SqlDbType = SqlDbType.Int };
        // A nullable bool can't be combined with DBNull through ??, so the ternary boxes either
        // DBNull.Value or the bool. True and false travel as bit 1 and 0.
        SqlParameter[] sqlParameters = new SqlParameter[] {
    new SqlParameter { ParameterName = "ApplicationName", Size = 512, Value = ApplicationName ?? (object)DBNull.Value, SqlDbType = SqlDbType.NVarChar },
    new SqlParameter { ParameterName = "RoleName", Size = 512, Value = RoleName ?? (object)DBNull.Value, SqlDbType = SqlDbType.NVarChar },
    new SqlParameter { ParameterName = "DeleteOnlyIfRoleIsEmpty", Value = DeleteOnlyIfRoleIsEmpty == null ? (object)DBNull.Value : DeleteOnlyIfRoleIsEmpty, SqlDbType = SqlDbType.Bit },
    returnValueParameter
};
        // As with role creation, the returned int is the affected-row count. The procedure's
        // RETURN value is only visible through returnValue.
        var result = _context.Database.ExecuteSqlRaw("EXEC @returnValue = [dbo].[aspnet_Roles_DeleteRole] @ApplicationName, @RoleName, @DeleteOnlyIfRoleIsEmpty", sqlParameters);
        returnValue?.SetValue(returnValueParameter.Value);
        return result;
    }

    /// <summary>
    /// Lists the roles of one application. Rows arrive as aspnet_Roles_GetAllRolesResult and are
    /// mapped to aspnet_Roles_GetAllRoles_Result.
    /// </summary>
    public virtual List<aspnet_Roles_GetAllRoles_Result> aspnet_Roles_GetAllRoles(string ApplicationName, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = new CancellationToken())
    {
        SqlParameter returnValueParameter = new SqlParameter { ParameterName = "returnValue", Direction = ParameterDirection.Output, SqlDbType = SqlDbType.Int };
        SqlParameter[] sqlParameters = new SqlParameter[] { new SqlParameter { ParameterName = "ApplicationName", Size = 512, Value = ApplicationName ?? (object)DBNull.Value, SqlDbType = SqlDbType.NVarChar }, returnValueParameter };
        // Unlike the ExecuteSqlRaw methods, this call is given cancellationToken.
        var result = _context.SqlQuery<aspnet_Roles_GetAllRolesResult>("EXEC @returnValue = [dbo].[aspnet_Roles_GetAllRoles] @ApplicationName", sqlParameters, cancellationToken);
        // Mapster's Adapt builds a new list of the public result type by matching member names.
        // Members with no match in the source keep their default values, so the two result types
        // must keep compatible names.
        List<aspnet_Roles_GetAllRoles_Result> returnList = result.Adapt<List<aspnet_Roles_GetAllRoles_Result>>();
        // Set after the rows are mapped. SQL Server sends output and return values after the
        // result rows, so the status is read once the rows are consumed.
        returnValue?.SetValue(returnValueParameter.Value);
        return returnList;
    }

    /// <summary>
    /// Passes an application name and a role name. The method's int is ExecuteSqlRaw's row count,
    /// so callers must pass a returnValue wrapper to get any answer from the procedure.
    /// </summary>
    public virtual int aspnet_Roles_RoleExists(string ApplicationName, string RoleName, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = new CancellationToken())
    {
        SqlParameter returnValueParameter = new SqlParameter { ParameterName = "returnValue", Direction = ParameterDirection.Output, SqlDbType = SqlDbType.Int };
        SqlParameter[] sqlParameters = new SqlParameter[] {
    new SqlParameter { ParameterName = "ApplicationName", Size = 512, Value = ApplicationName ?? (object)DBNull.Value, SqlDbType = SqlDbType.NVarChar },
    new SqlParameter { ParameterName = "RoleName", Size = 512, Value = RoleName ?? (object)DBNull.Value, SqlDbType = SqlDbType.NVarChar },
    returnValueParameter
};
        // Same non-query call as role creation. Only the RETURN status carries the procedure's
        // result back.
        var result = _context.Database.ExecuteSqlRaw("EXEC @returnValue = [dbo].[aspnet_Roles_RoleExists] @ApplicationName, @RoleName", sqlParameters);
        returnValue?.SetValue(returnValueParameter.Value);
        return result;
    }

    /// <summary>
    /// Takes a single name of up to 256 characters and returns the procedure's rows, mapped the
    /// same way as the role list.
    /// </summary>
    public virtual List<aspnet_Setup_RemoveAllRoleMembers_Result> aspnet_Setup_RemoveAllRoleMembers(string name, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = new CancellationToken())
    {
        SqlParameter returnValueParameter = new SqlParameter { ParameterName = "returnValue", Direction = ParameterDirection.Output, SqlDbType = SqlDbType.Int };
        // Size 256 here, half the 512 used for application, role and user names.
        SqlParameter[] sqlParameters = new SqlParameter[] { new SqlParameter { ParameterName = "name", Size = 256, Value = name ?? (object)DBNull.Value, SqlDbType = SqlDbType.NVarChar }, returnValueParameter };
        var result = _context.SqlQuery<aspnet_Setup_RemoveAllRoleMembersResult>("EXEC @returnValue = [dbo].[aspnet_Setup_RemoveAllRoleMembers] @name", sqlParameters, cancellationToken);
        // Mapped before the status is read, for the same reason as in the role list.
        List<aspnet_Setup_RemoveAllRoleMembers_Result> returnList = result.Adapt<List<aspnet_Setup_RemoveAllRoleMembers_Result>>();
        returnValue?.SetValue(returnValueParameter.Value);
        return returnList;
    }

    /// <summary>
    /// Same shape as aspnet_Setup_RemoveAllRoleMembers: one name of up to 256 characters goes in,
    /// mapped rows come out, and the status comes back through returnValue.
    /// </summary>
    public virtual List<aspnet_Setup_RestorePermissions_Result> aspnet_Setup_RestorePermissions(string name, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = new CancellationToken())
    {
        SqlParameter returnValueParameter = new SqlParameter { ParameterName = "returnValue", Direction = ParameterDirection.Output, SqlDbType = SqlDbType.Int };
        SqlParameter[] sqlParameters = new SqlParameter[] { new SqlParameter { ParameterName = "name", Size = 256, Value = name ?? (object)DBNull.Value, SqlDbType = SqlDbType.NVarChar }, returnValueParameter };
        var result = _context.SqlQuery<aspnet_Setup_RestorePermissionsResult>("EXEC @returnValue = [dbo].[aspnet_Setup_RestorePermissions] @name", sqlParameters, cancellationToken);
        List<aspnet_Setup_RestorePermissions_Result> returnList = result.Adapt<List<aspnet_Setup_RestorePermissions_Result>>();
        returnValue?.SetValue(returnValueParameter.Value);
        return returnList;
    }

    /// <summary>
    /// Takes a feature and a compatible schema version, each a string of up to 256 characters.
    /// </summary>
    public virtual int aspnet_UnRegisterSchemaVersion(string Feature, string CompatibleSchemaVersion, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = new CancellationToken())
    {
        SqlParameter returnValueParameter = new SqlParameter { ParameterName = "returnValue", Direction = ParameterDirection.Output, SqlDbType = SqlDbType.Int };
        SqlParameter[] sqlParameters = new SqlParameter[] {
    new SqlParameter { ParameterName = "Feature", Size = 256, Value = Feature ?? (object)DBNull.Value, SqlDbType = SqlDbType.NVarChar },
    new SqlParameter { ParameterName = "CompatibleSchemaVersion", Size = 256, Value = CompatibleSchemaVersion ?? (object)DBNull.Value, SqlDbType = SqlDbType.NVarChar },
    returnValueParameter
};
        // Non-query call. The int returned counts affected rows, and the procedure's status
        // reaches the caller only through returnValue.
        var result = _context.Database.ExecuteSqlRaw("EXEC @returnValue = [dbo].[aspnet_UnRegisterSchemaVersion] @Feature, @CompatibleSchemaVersion", sqlParameters);
        returnValue?.SetValue(returnValueParameter.Value);
        return result;
    }

    /// <summary>
    /// Creates a user. UserId is both input and output: its current value is sent in, and whatever
    /// the procedure leaves in it is written back.
    /// </summary>
    public virtual int aspnet_Users_CreateUser(Guid? ApplicationId, string UserName, bool? IsUserAnonymous, DateTime? LastActivityDate, OutputParameter<Guid?> UserId, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = new CancellationToken())
    {
        // UserId?._value sends NULL when the wrapper is null or holds no Guid. The write-back
        // below dereferences UserId without a null check, so callers must always pass a wrapper.
        var userIdParameter = new SqlParameter { ParameterName = "UserId", Direction = ParameterDirection.InputOutput, Value = UserId?._value ?? (object)DBNull.Value, SqlDbType = SqlDbType.UniqueIdentifier };
        SqlParameter returnValueParameter = new SqlParameter { ParameterName = "returnValue", Direction = ParameterDirection.Output, SqlDbType = SqlDbType.Int };
        // Nullable Guid, bool and DateTime arguments each box either DBNull.Value or their value.
        // SqlDbType.DateTime is SQL Server's datetime, whose range is narrower than that of .NET
        // DateTime.
        SqlParameter[] sqlParameters = new SqlParameter[] {
    new SqlParameter { ParameterName = "ApplicationId", Value = ApplicationId == null ? (object)DBNull.Value : ApplicationId, SqlDbType = SqlDbType.UniqueIdentifier },
    new SqlParameter { ParameterName = "UserName", Size = 512, Value = UserName ?? (object)DBNull.Value, SqlDbType = SqlDbType.NVarChar },
    new SqlParameter { ParameterName = "IsUserAnonymous", Value = IsUserAnonymous == null ? (object)DBNull.Value : IsUserAnonymous, SqlDbType = SqlDbType.Bit },
    new SqlParameter { ParameterName = "LastActivityDate", Value = LastActivityDate == null ? (object)DBNull.Value : LastActivityDate, SqlDbType = SqlDbType.DateTime },
    userIdParameter,
    returnValueParameter
};
        // The OUTPUT keyword is what makes SQL Server copy @UserId back. Without it the parameter
        // is passed by value, and userIdParameter would keep its input value.
        var result = _context.Database.ExecuteSqlRaw("EXEC @returnValue = [dbo].[aspnet_Users_CreateUser] @ApplicationId, @UserName, @IsUserAnonymous, @LastActivityDate, @UserId OUTPUT", sqlParameters);
        // Runs before returnValue is set. If UserId is null, the exception is thrown after the
        // procedure has already run.
        UserId.SetValue(userIdParameter.Value);
        returnValue?.SetValue(returnValueParameter.Value);
        return result;
    }

    /// <summary>
    /// Deletes a user. TablesToDeleteFrom is passed as a plain int. NumTablesDeletedFrom is in-out
    /// like UserId above, and must likewise be a non-null wrapper, because its value is copied back
    /// unconditionally.
    /// </summary>
    public virtual int aspnet_Users_DeleteUser(string ApplicationName, string UserName, int? TablesToDeleteFrom, OutputParameter<int?> NumTablesDeletedFrom, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = new CancellationToken())
    {
        var numTablesDeletedFromParameter = new SqlParameter { ParameterName = "NumTablesDeletedFrom", Direction = ParameterDirection.InputOutput, Value = NumTablesDeletedFrom?._value ?? (object)DBNull.Value, SqlDbType = SqlDbType.Int };
        SqlParameter returnValueParameter = new SqlParameter { ParameterName = "returnValue", Direction = ParameterDirection.Output, SqlDbType = SqlDbType.Int };
        SqlParameter[] sqlParameters = new SqlParameter[] { 
    new SqlParameter { ParameterName = "ApplicationName", Size = 512, Value = ApplicationName ?? (object)DBNull.Value, SqlDbType = SqlDbType.NVarChar },
    new SqlParameter { ParameterName = "UserName", Size = 512, Value = UserName ?? (object)DBNull.Value, SqlDbType = SqlDbType.NVarChar },
    new SqlParameter { ParameterName = "TablesToDeleteFrom", Value = TablesToDeleteFrom == null ? (object)DBNull.Value : TablesToDeleteFrom, SqlDbType = SqlDbType.Int },
    numTablesDeletedFromParameter,
    returnValueParameter
};
        // NumTablesDeletedFrom needs the OUTPUT keyword here for its value to come back.
        var result = _context.Database.ExecuteSqlRaw("EXEC @returnValue = [dbo].[aspnet_Users_DeleteUser] @ApplicationName, @UserName, @TablesToDeleteFrom, @NumTablesDeletedFrom OUTPUT", sqlParameters);
        // Copied before returnValue, after the statement has finished.
        NumTablesDeletedFrom.SetValue(numTablesDeletedFromParameter.Value);
        returnValue?.SetValue(returnValueParameter.Value);
        return result;
    }

    /// <summary>
    /// Adds users to roles. UserNames and RoleNames each arrive as one string, and any splitting of
    /// them happens in the procedure.
    /// </summary>
    public virtual List<aspnet_UsersInRoles_AddUsersToRoles_Result> aspnet_UsersInRoles_AddUsersToRoles(string ApplicationName, string UserNames, string RoleNames, DateTime? CurrentTimeUtc, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = new CancellationToken())
    {
        SqlParameter returnValueParameter = new SqlParameter { ParameterName = "returnValue", Direction = ParameterDirection.Output, SqlDbType = SqlDbType.Int };
        // Size 8000 caps each name list at 8000 characters. A longer list is cut to that length by
        // SqlClient rather than rejected.
        SqlParameter[] sqlParameters = new SqlParameter[] {
    new SqlParameter { ParameterName = "ApplicationName", Size = 512, Value = ApplicationName ?? (object)DBNull.Value, SqlDbType = SqlDbType.NVarChar },
    new SqlParameter { ParameterName = "UserNames", Size = 8000, Value = UserNames ?? (object)DBNull.Value, SqlDbType = SqlDbType.NVarChar },
    new SqlParameter { ParameterName = "RoleNames", Size = 8000, Value = RoleNames ?? (object)DBNull.Value, SqlDbType = SqlDbType.NVarChar },
    new SqlParameter { ParameterName = "CurrentTimeUtc", Value = CurrentTimeUtc == null ? (object)DBNull.Value : CurrentTimeUtc, SqlDbType = SqlDbType.DateTime },
    returnValueParameter
};
        // CurrentTimeUtc is taken from the caller, not from the server clock, and nothing here
        // converts it, so a local time would be sent as is.
        var result = _context.SqlQuery<aspnet_UsersInRoles_AddUsersToRolesResult>("EXEC @returnValue = [dbo].[aspnet_UsersInRoles_AddUsersToRoles] @ApplicationName, @UserNames, @RoleNames, @CurrentTimeUtc", sqlParameters, cancellationToken);
        // Rows are mapped into the public _Result list before the status is read.
        List<aspnet_UsersInRoles_AddUsersToRoles_Result> returnList = result.Adapt<List<aspnet_UsersInRoles_AddUsersToRoles_Result>>();
        returnValue?.SetValue(returnValueParameter.Value);
        return returnList;
    }
    /// <summary>
    /// Passes an application name, a role name and UserNameToMatch. How the match works is up to
    /// the procedure.
    /// </summary>
    public virtual List<aspnet_UsersInRoles_FindUsersInRole_Result> aspnet_UsersInRoles_FindUsersInRole(string ApplicationName, string RoleName, string UserNameToMatch, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = new CancellationToken())
    {
        SqlParameter returnValueParameter = new SqlParameter { ParameterName = "returnValue", Direction = ParameterDirection.Output, SqlDbType = SqlDbType.Int };
        SqlParameter[] sqlParameters = new SqlParameter[] {
    new SqlParameter { ParameterName = "ApplicationName", Size = 512, Value = ApplicationName ?? (object)DBNull.Value, SqlDbType = SqlDbType.NVarChar },
    new SqlParameter { ParameterName = "RoleName", Size = 512, Value = RoleName ?? (object)DBNull.Value, SqlDbType = SqlDbType.NVarChar },
    new SqlParameter { ParameterName = "UserNameToMatch", Size = 512, Value = UserNameToMatch ?? (object)DBNull.Value, SqlDbType = SqlDbType.NVarChar },
    returnValueParameter
};
        var result = _context.SqlQuery<aspnet_UsersInRoles_FindUsersInRoleResult>("EXEC @returnValue = [dbo].[aspnet_UsersInRoles_FindUsersInRole] @ApplicationName, @RoleName, @UserNameToMatch", sqlParameters, cancellationToken);
        // Same mapping step as the other row-returning methods. The status is read only
        // afterwards.
        List<aspnet_UsersInRoles_FindUsersInRole_Result> returnList = result.Adapt<List<aspnet_UsersInRoles_FindUsersInRole_Result>>();
        returnValue?.SetValue(returnValueParameter.Value);
        return returnList;
    }

    /// <summary>
    /// Returns the roles for one user, mapped from aspnet_UsersInRoles_GetRolesForUserResult.
    /// </summary>
    public virtual List<aspnet_UsersInRoles_GetRolesForUser_Result> aspnet_UsersInRoles_GetRolesForUser(string ApplicationName, string UserName, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = new CancellationToken())
    {
        SqlParameter returnValueParameter = new SqlParameter { ParameterName = "returnValue", Direction = ParameterDirection.Output, SqlDbType = SqlDbType.Int };
        SqlParameter[] sqlParameters = new SqlParameter[] { new SqlParameter { ParameterName = "ApplicationName", Size = 512, Value = ApplicationName ?? (object)DBNull.Value, SqlDbType = SqlDbType.NVarChar }, new SqlParameter { ParameterName = "UserName", Size = 512, Value = UserName ?? (object)DBNull.Value, SqlDbType = SqlDbType.NVarChar }, returnValueParameter };
        var result = _context.SqlQuery<aspnet_UsersInRoles_GetRolesForUserResult>("EXEC @returnValue = [dbo].[aspnet_UsersInRoles_GetRolesForUser] @ApplicationName, @UserName", sqlParameters, cancellationToken);
        List<aspnet_UsersInRoles_GetRolesForUser_Result> returnList = result.Adapt<List<aspnet_UsersInRoles_GetRolesForUser_Result>>();
        // Status is read after the rows, so it is available.
        returnValue?.SetValue(returnValueParameter.Value);
        return returnList;
    }

    /// <summary>
    /// Returns the users of one role in one application, mapped from
    /// aspnet_UsersInRoles_GetUsersInRolesResult.
    /// </summary>
    public virtual List<aspnet_UsersInRoles_GetUsersInRoles_Result> aspnet_UsersInRoles_GetUsersInRoles(string ApplicationName, string RoleName, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = new CancellationToken())
    {
        SqlParameter returnValueParameter = new SqlParameter { ParameterName = "returnValue", Direction = ParameterDirection.Output, SqlDbType = SqlDbType.Int };
        SqlParameter[] sqlParameters = new SqlParameter[] { new SqlParameter { ParameterName = "ApplicationName", Size = 512, Value = ApplicationName ?? (object)DBNull.Value, SqlDbType = SqlDbType.NVarChar }, new SqlParameter { ParameterName = "RoleName", Size = 512, Value = RoleName ?? (object)DBNull.Value, SqlDbType = SqlDbType.NVarChar }, returnValueParameter };
        var result = _context.SqlQuery<aspnet_UsersInRoles_GetUsersInRolesResult>("EXEC @returnValue = [dbo].[aspnet_UsersInRoles_GetUsersInRoles] @ApplicationName, @RoleName", sqlParameters, cancellationToken);
        List<aspnet_UsersInRoles_GetUsersInRoles_Result> returnList = result.Adapt<List<aspnet_UsersInRoles_GetUsersInRoles_Result>>();
        returnValue?.SetValue(returnValueParameter.Value);
        return returnList;
    }

    /// <summary>
    /// Membership test shaped like aspnet_Roles_RoleExists. The method's int is ExecuteSqlRaw's row
    /// count, so the RETURN status read through returnValue is the only value carrying the
    /// procedure's result.
    /// </summary>
    public virtual int aspnet_UsersInRoles_IsUserInRole(string ApplicationName, string UserName, string RoleName, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = new CancellationToken())
    {
        SqlParameter returnValueParameter = new SqlParameter { ParameterName = "returnValue", Direction = ParameterDirection.Output, SqlDbType = SqlDbType.Int };
        SqlParameter[] sqlParameters = new SqlParameter[] {
    new SqlParameter { ParameterName = "ApplicationName", Size = 512, Value = ApplicationName ?? (object)DBNull.Value, SqlDbType = SqlDbType.NVarChar },
    new SqlParameter { ParameterName = "UserName", Size = 512, Value = UserName ?? (object)DBNull.Value, SqlDbType = SqlDbType.NVarChar },
    new SqlParameter { ParameterName = "RoleName", Size = 512, Value = RoleName ?? (object)DBNull.Value, SqlDbType = SqlDbType.NVarChar },
    returnValueParameter
};
        // Three positional arguments, in the order application, user, role. Swapping UserName and
        // RoleName here would send each value to the other's parameter.
        var result = _context.Database.ExecuteSqlRaw("EXEC @returnValue = [dbo].[aspnet_UsersInRoles_IsUserInRole] @ApplicationName, @UserName, @RoleName", sqlParameters);
        returnValue?.SetValue(returnValueParameter.Value);
        return result;
    }
}
