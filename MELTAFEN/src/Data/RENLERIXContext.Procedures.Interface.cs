/*
 * Declares the stored procedure calls the context offers. They cover membership and role
 * administration, personalization and profiles, reports, supplier location lookups, rule lookups,
 * settings import and export, and number generation. Every member ends with the same optional
 * pair, returnValue then cancellationToken. default(CancellationToken) can never be cancelled, so
 * a call that omits the token always runs until the procedure finishes. List results are fully
 * built in memory by the time the task completes, so a large report costs memory in proportion to
 * its rows. Output holders, returnValue included, are read only after awaiting, and the
 * application lock pair is called acquire first, release second.
 */
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Threading;
using System.Threading.Tasks;
using MELTAFEN.Models;

namespace MELTAFEN.Data
{
    /// <summary>
    /// Each member wraps one stored procedure of the same name. The procedure's RETURN status comes
    /// back through the optional returnValue holder, and the Task result carries either the mapped
    /// result rows or an int.
    /// </summary>
    public interface IRENLERIXContextProcedures
    {
        /// <summary>
        /// This takes the same two list strings as Usp_Air_GetAirResultDetailsAsync. Which
        /// procedure runs depends only on the member chosen, so check the name before swapping one
        /// for the other.
        /// </summary>
        Task<int> Air_GetAirResultDetailsAsync(string AirlinesList, string AirportCodeList, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// TablesToCheck is one int?, not a list of table names, so the caller's number alone
        /// chooses what is checked. With a Task&lt;int&gt; result, the answer can only be read from
        /// the int or from the returnValue holder.
        /// </summary>
        Task<int> aspnet_AnyDataInTablesAsync(int? TablesToCheck, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// ApplicationId is an output holder. Read its Value only after the returned task has
        /// completed, because output parameters are filled once the command finishes.
        /// </summary>
        Task<int> aspnet_Applications_CreateApplicationAsync(string ApplicationName, OutputParameter<System.Guid?> ApplicationId, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// Feature and CompatibleSchemaVersion are plain strings and nothing at this layer
        /// normalizes them. "1" and "1.0" therefore reach the procedure as different text. The
        /// verdict is only available as the int or through returnValue.
        /// </summary>
        Task<int> aspnet_CheckSchemaVersionAsync(string Feature, string CompatibleSchemaVersion, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// All four strings are nullable references and compile when null, so validate the question
        /// and answer before the call. Any encoding of NewPasswordAnswer has to be applied by the
        /// caller, because an interface member cannot transform its arguments.
        /// </summary>
        Task<int> aspnet_Membership_ChangePasswordQuestionAndAnswerAsync(string ApplicationName, string UserName, string NewPasswordQuestion, string NewPasswordAnswer, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// UserId is filled as an output once the task completes. The outcome status comes only
        /// through returnValue, so pass a holder when the caller needs to tell success from a
        /// rejected name or email.
        /// </summary>
        Task<int> aspnet_Membership_CreateUserAsync(string ApplicationName, string UserName, string Password, string PasswordSalt, string Email, string PasswordQuestion, string PasswordAnswer, bool? IsApproved, System.DateTime? CurrentTimeUtc, System.DateTime? CreateDate, int? UniqueEmail, int? PasswordFormat, OutputParameter<System.Guid?> UserId, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// PageIndex and PageSize choose the slice of matches. Pass both together: with one missing
        /// the paging has no defined window on this side.
        /// </summary>
        Task<List<aspnet_Membership_FindUsersByEmailResult>> aspnet_Membership_FindUsersByEmailAsync(string ApplicationName, string EmailToMatch, int? PageIndex, int? PageSize, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// This has the same shape as the email search. UserNameToMatch takes the place of
        /// EmailToMatch, and PageIndex and PageSize stay in the last two input positions, so
        /// switching between the two searches changes only the second argument. An empty list only
        /// says that page produced no rows.
        /// </summary>
        Task<List<aspnet_Membership_FindUsersByNameResult>> aspnet_Membership_FindUsersByNameAsync(string ApplicationName, string UserNameToMatch, int? PageIndex, int? PageSize, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// The only filter is ApplicationName plus the paging pair. The result is a List, so every
        /// row of the requested page is held in memory at once when the task completes. Keep
        /// PageSize moderate for large user stores.
        /// </summary>
        Task<List<aspnet_Membership_GetAllUsersResult>> aspnet_Membership_GetAllUsersAsync(string ApplicationName, int? PageIndex, int? PageSize, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// The cutoff is measured from the CurrentTimeUtc supplied here, not from the server clock.
        /// Passing local time shifts the online window by the UTC offset.
        /// </summary>
        Task<int> aspnet_Membership_GetNumberOfUsersOnlineAsync(string ApplicationName, int? MinutesSinceLastInActive, System.DateTime? CurrentTimeUtc, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// This call has no list result. Whatever the procedure yields beyond its status arrives
        /// through returnValue or the int result, so callers must not expect rows.
        /// </summary>
        Task<int> aspnet_Membership_GetPasswordAsync(string ApplicationName, string UserName, int? MaxInvalidPasswordAttempts, int? PasswordAttemptWindow, System.DateTime? CurrentTimeUtc, string PasswordAnswer, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// The result type is Task&lt;int&gt;, so only the int and returnValue come back, whatever
        /// the member name suggests. UpdateLastLoginActivityDate is bool?, so null is a third value
        /// distinct from false and has to be chosen on purpose.
        /// </summary>
        Task<int> aspnet_Membership_GetPasswordWithFormatAsync(string ApplicationName, string UserName, bool? UpdateLastLoginActivityDate, System.DateTime? CurrentTimeUtc, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// Unlike the email search, this takes no paging pair, so every matching row arrives in one
        /// list. Code expecting a single user still has to handle zero or several rows, because the
        /// list type allows both.
        /// </summary>
        Task<List<aspnet_Membership_GetUserByEmailResult>> aspnet_Membership_GetUserByEmailAsync(string ApplicationName, string Email, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// UpdateLastActivity set to true makes this lookup a write as well as a read, stamped with
        /// CurrentTimeUtc.
        /// </summary>
        Task<List<aspnet_Membership_GetUserByNameResult>> aspnet_Membership_GetUserByNameAsync(string ApplicationName, string UserName, System.DateTime? CurrentTimeUtc, bool? UpdateLastActivity, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// This takes no ApplicationName at all: the Guid? alone identifies the user at this layer.
        /// CurrentTimeUtc and UpdateLastActivity keep the same relative order as in the by-name
        /// lookup, so those two arguments carry over unchanged.
        /// </summary>
        Task<List<aspnet_Membership_GetUserByUserIdResult>> aspnet_Membership_GetUserByUserIdAsync(System.Guid? UserId, System.DateTime? CurrentTimeUtc, bool? UpdateLastActivity, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// The attempt limit, attempt window and answer travel with the reset, so the same values
        /// used at login must be passed. Otherwise the lockout rules diverge between the two paths.
        /// </summary>
        Task<int> aspnet_Membership_ResetPasswordAsync(string ApplicationName, string UserName, string NewPassword, int? MaxInvalidPasswordAttempts, int? PasswordAttemptWindow, string PasswordSalt, System.DateTime? CurrentTimeUtc, int? PasswordFormat, string PasswordAnswer, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// Unlike the reset call, this takes no answer and no attempt limits, only the new
        /// password, its salt, the time and PasswordFormat. NewPassword and PasswordSalt must be
        /// prepared to match PasswordFormat before the call, since nothing in the signature ties
        /// the three together.
        /// </summary>
        Task<int> aspnet_Membership_SetPasswordAsync(string ApplicationName, string UserName, string NewPassword, string PasswordSalt, System.DateTime? CurrentTimeUtc, int? PasswordFormat, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// Only ApplicationName and UserName go in, and the outcome is read from the int or from
        /// returnValue. A null UserName compiles, so check it before calling.
        /// </summary>
        Task<int> aspnet_Membership_UnlockUserAsync(string ApplicationName, string UserName, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// LastLoginDate, LastActivityDate and CurrentTimeUtc are three independent DateTime?
        /// values chosen by the caller. Taking DateTime.Now for one and DateTime.UtcNow for another
        /// mixes clocks without any compile error. UniqueEmail is int? here, as in the membership
        /// create call, not bool?.
        /// </summary>
        Task<int> aspnet_Membership_UpdateUserAsync(string ApplicationName, string UserName, string Email, string Comment, bool? IsApproved, System.DateTime? LastLoginDate, System.DateTime? LastActivityDate, int? UniqueEmail, System.DateTime? CurrentTimeUtc, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// IsPasswordCorrect drives the attempt counting. MaxInvalidPasswordAttempts and
        /// PasswordAttemptWindow must match the values used in the password fetch calls for lockout
        /// to stay consistent.
        /// </summary>
        Task<int> aspnet_Membership_UpdateUserInfoAsync(string ApplicationName, string UserName, bool? IsPasswordCorrect, bool? UpdateLastLoginActivityDate, int? MaxInvalidPasswordAttempts, int? PasswordAttemptWindow, System.DateTime? CurrentTimeUtc, System.DateTime? LastLoginDate, System.DateTime? LastActivityDate, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// ApplicationId goes in as a Guid? and PathId comes back through its own holder. Read
        /// PathId only after awaiting. Its type is Guid?, so null is a possible value after
        /// completion and must be handled before reuse.
        /// </summary>
        Task<int> aspnet_Paths_CreatePathAsync(System.Guid? ApplicationId, string Path, OutputParameter<System.Guid?> PathId, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// This runs the opposite way to CreatePath's input: a name goes in and ApplicationId is
        /// filled. Handle a null Guid? from the holder before passing it to members that take
        /// ApplicationId, such as the Users create call.
        /// </summary>
        Task<int> aspnet_Personalization_GetApplicationIdAsync(string ApplicationName, OutputParameter<System.Guid?> ApplicationId, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// Count is a nullable output. It can still be null after completion, so read it as int?
        /// rather than casting straight to int.
        /// </summary>
        Task<int> aspnet_PersonalizationAdministration_DeleteAllStateAsync(bool? AllUsersScope, string ApplicationName, OutputParameter<int?> Count, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// The seven filters come in a fixed order: AllUsersScope, ApplicationName, PageIndex,
        /// PageSize, Path, UserName, InactiveSinceDate. The count call below takes the same filters
        /// without the paging pair, so a pager can ask it for a total and then call this member
        /// once per page.
        /// </summary>
        Task<List<aspnet_PersonalizationAdministration_FindStateResult>> aspnet_PersonalizationAdministration_FindStateAsync(bool? AllUsersScope, string ApplicationName, int? PageIndex, int? PageSize, string Path, string UserName, System.DateTime? InactiveSinceDate, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// Count reports how many state rows match the filters. Null Path, UserName or
        /// InactiveSinceDate are passed through as database NULLs, not as empty strings.
        /// </summary>
        Task<int> aspnet_PersonalizationAdministration_GetCountOfStateAsync(bool? AllUsersScope, string ApplicationName, string Path, string UserName, System.DateTime? InactiveSinceDate, OutputParameter<int?> Count, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// Count is int? and is written through its holder, separately from the int the task
        /// yields. Read the holder for the count instead of treating the task result as the number
        /// of rows reset.
        /// </summary>
        Task<int> aspnet_PersonalizationAdministration_ResetSharedStateAsync(string ApplicationName, string Path, OutputParameter<int?> Count, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// Order matters here. InactiveSinceDate comes second, and UserName comes before Path. The
        /// count call instead has Path, UserName, InactiveSinceDate after the scope flag. Moving a
        /// filter set between them positionally would put a user name into Path, so use named
        /// arguments.
        /// </summary>
        Task<int> aspnet_PersonalizationAdministration_ResetUserStateAsync(string ApplicationName, System.DateTime? InactiveSinceDate, string UserName, string Path, OutputParameter<int?> Count, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// This is keyed only by ApplicationName and Path, with no user and no time. The per-user
        /// getter below needs UserName and CurrentTimeUtc as well.
        /// </summary>
        Task<List<aspnet_PersonalizationAllUsers_GetPageSettingsResult>> aspnet_PersonalizationAllUsers_GetPageSettingsAsync(string ApplicationName, string Path, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// This takes no CurrentTimeUtc, unlike the per-user reset, so the two resets cannot share
        /// one argument list.
        /// </summary>
        Task<int> aspnet_PersonalizationAllUsers_ResetPageSettingsAsync(string ApplicationName, string Path, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// PageSettings is sent as raw bytes. Null and a zero-length array are different values at
        /// the database.
        /// </summary>
        Task<int> aspnet_PersonalizationAllUsers_SetPageSettingsAsync(string ApplicationName, string Path, byte[] PageSettings, System.DateTime? CurrentTimeUtc, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// UserName sits between ApplicationName and Path. Arguments copied positionally from the
        /// all-users getter would therefore send the path as UserName. CurrentTimeUtc is supplied
        /// by the caller, so the caller's clock decides its value.
        /// </summary>
        Task<List<aspnet_PersonalizationPerUser_GetPageSettingsResult>> aspnet_PersonalizationPerUser_GetPageSettingsAsync(string ApplicationName, string UserName, string Path, System.DateTime? CurrentTimeUtc, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// This takes the same four inputs in the same order as the per-user getter, so one
        /// argument set serves both.
        /// </summary>
        Task<int> aspnet_PersonalizationPerUser_ResetPageSettingsAsync(string ApplicationName, string UserName, string Path, System.DateTime? CurrentTimeUtc, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// The payload rule of the all-users setter applies here too. The only addition is
        /// UserName, placed before Path and matching the per-user getter's order.
        /// </summary>
        Task<int> aspnet_PersonalizationPerUser_SetPageSettingsAsync(string ApplicationName, string UserName, string Path, byte[] PageSettings, System.DateTime? CurrentTimeUtc, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// ProfileAuthOptions is an int? selector and InactiveSinceDate a DateTime? cutoff. The
        /// count call below takes the identical three inputs in the same order, so the same values
        /// can be reused between counting and deleting.
        /// </summary>
        Task<int> aspnet_Profile_DeleteInactiveProfilesAsync(string ApplicationName, int? ProfileAuthOptions, System.DateTime? InactiveSinceDate, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// UserNames is a single string carrying several names. The separator has to match what the
        /// procedure splits on, and an empty string is not the same as null.
        /// </summary>
        Task<int> aspnet_Profile_DeleteProfilesAsync(string ApplicationName, string UserNames, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// No output holder and no row list exist here, so the count can only come from the int
        /// result or from returnValue. This signature does not fix which of the two carries it.
        /// </summary>
        Task<int> aspnet_Profile_GetNumberOfInactiveProfilesAsync(string ApplicationName, int? ProfileAuthOptions, System.DateTime? InactiveSinceDate, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// This combines the inactive-profile filters with paging and name matching. Note that the
        /// paging pair sits in the middle, after ProfileAuthOptions and before UserNameToMatch. The
        /// membership searches put it last, so positional reuse between them fails.
        /// </summary>
        Task<List<aspnet_Profile_GetProfilesResult>> aspnet_Profile_GetProfilesAsync(string ApplicationName, int? ProfileAuthOptions, int? PageIndex, int? PageSize, string UserNameToMatch, System.DateTime? InactiveSinceDate, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// This reads one user's profile rows. CurrentTimeUtc is supplied by the caller, so it must
        /// be a UTC value to match the name.
        /// </summary>
        Task<List<aspnet_Profile_GetPropertiesResult>> aspnet_Profile_GetPropertiesAsync(string ApplicationName, string UserName, System.DateTime? CurrentTimeUtc, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// PropertyNames, PropertyValuesString and PropertyValuesBinary describe the same set of
        /// properties and must be built together. A mismatch between the names and the value
        /// payloads cannot be caught on this side.
        /// </summary>
        Task<int> aspnet_Profile_SetPropertiesAsync(string ApplicationName, string PropertyNames, string PropertyValuesString, byte[] PropertyValuesBinary, string UserName, bool? IsUserAnonymous, System.DateTime? CurrentTimeUtc, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// IsCurrentVersion and RemoveIncompatibleSchema are adjacent bool? values, so swapping
        /// them still compiles; name them at the call site. Each is three-state, so null is not the
        /// same as false.
        /// </summary>
        Task<int> aspnet_RegisterSchemaVersionAsync(string Feature, string CompatibleSchemaVersion, bool? IsCurrentVersion, bool? RemoveIncompatibleSchema, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// The role name is the only input besides ApplicationName. The caller learns whether the
        /// role was created only by reading the int or returnValue, since no exception or distinct
        /// result type reports it.
        /// </summary>
        Task<int> aspnet_Roles_CreateRoleAsync(string ApplicationName, string RoleName, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// DeleteOnlyIfRoleIsEmpty decides whether a role that still has members can be removed.
        /// The refusal is reported through returnValue, not by an exception from this signature.
        /// </summary>
        Task<int> aspnet_Roles_DeleteRoleAsync(string ApplicationName, string RoleName, bool? DeleteOnlyIfRoleIsEmpty, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// Only ApplicationName filters the list. An application with no roles yields an empty
        /// list, which callers must handle.
        /// </summary>
        Task<List<aspnet_Roles_GetAllRolesResult>> aspnet_Roles_GetAllRolesAsync(string ApplicationName, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// Existence comes back as an int, not a bool. The caller must know which value means yes,
        /// because nothing in this signature converts it.
        /// </summary>
        Task<int> aspnet_Roles_RoleExistsAsync(string ApplicationName, string RoleName, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// The single input is spelled name in lower case, which named arguments must match. The
        /// rows returned and returnValue are the only report of what the call did.
        /// </summary>
        Task<List<aspnet_Setup_RemoveAllRoleMembersResult>> aspnet_Setup_RemoveAllRoleMembersAsync(string name, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// This has the same lower-case name input and list result shape as the remove-members call
        /// above, so one calling helper can serve both.
        /// </summary>
        Task<List<aspnet_Setup_RestorePermissionsResult>> aspnet_Setup_RestorePermissionsAsync(string name, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// This takes exactly the two strings of the check call, so the Feature and
        /// CompatibleSchemaVersion used to register can be passed back unchanged.
        /// </summary>
        Task<int> aspnet_UnRegisterSchemaVersionAsync(string Feature, string CompatibleSchemaVersion, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// This takes ApplicationId as a Guid?, not a name. The id has to be obtained first, for
        /// example from the holder filled by the personalization application id call. The new
        /// UserId is then read from its holder after awaiting.
        /// </summary>
        Task<int> aspnet_Users_CreateUserAsync(System.Guid? ApplicationId, string UserName, bool? IsUserAnonymous, System.DateTime? LastActivityDate, OutputParameter<System.Guid?> UserId, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// TablesToDeleteFrom selects which related tables are cleared. NumTablesDeletedFrom is a
        /// nullable output, read after the task completes.
        /// </summary>
        Task<int> aspnet_Users_DeleteUserAsync(string ApplicationName, string UserName, int? TablesToDeleteFrom, OutputParameter<int?> NumTablesDeletedFrom, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// UserNames and RoleNames are each one delimited string. The result list carries rows the
        /// procedure returns for the pairs, so an empty list is a normal outcome.
        /// </summary>
        Task<List<aspnet_UsersInRoles_AddUsersToRolesResult>> aspnet_UsersInRoles_AddUsersToRolesAsync(string ApplicationName, string UserNames, string RoleNames, System.DateTime? CurrentTimeUtc, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// RoleName plus UserNameToMatch, with no paging pair, so all matches arrive in one list.
        /// </summary>
        Task<List<aspnet_UsersInRoles_FindUsersInRoleResult>> aspnet_UsersInRoles_FindUsersInRoleAsync(string ApplicationName, string RoleName, string UserNameToMatch, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// One user name in, a list of rows out. A user with no roles gives an empty list, which
        /// the caller must handle.
        /// </summary>
        Task<List<aspnet_UsersInRoles_GetRolesForUserResult>> aspnet_UsersInRoles_GetRolesForUserAsync(string ApplicationName, string UserName, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// Despite the plural in the name, this takes a single RoleName string.
        /// </summary>
        Task<List<aspnet_UsersInRoles_GetUsersInRolesResult>> aspnet_UsersInRoles_GetUsersInRolesAsync(string ApplicationName, string RoleName, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// Like the role existence check, the yes or no answer is an int read from the task result
        /// or returnValue. No bool is produced at this layer.
        /// </summary>
        Task<int> aspnet_UsersInRoles_IsUserInRoleAsync(string ApplicationName, string UserName, string RoleName, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// This takes the same delimited UserNames and RoleNames pair as the add call but no
        /// CurrentTimeUtc, so an argument set built for adding must drop that value.
        /// </summary>
        Task<List<aspnet_UsersInRoles_RemoveUsersFromRolesResult>> aspnet_UsersInRoles_RemoveUsersFromRolesAsync(string ApplicationName, string UserNames, string RoleNames, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// Both EventTimeUtc and EventTime are passed. The caller supplies each, so they must
        /// describe the same instant in UTC and in local time.
        /// </summary>
        Task<int> aspnet_WebEvent_LogEventAsync(string EventId, System.DateTime? EventTimeUtc, System.DateTime? EventTime, string EventType, decimal? EventSequence, decimal? EventOccurrence, int? EventCode, int? EventDetailCode, string Message, string ApplicationPath, string ApplicationVirtualPath, string MachineName, string RequestUrl, string ExceptionType, string Details, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// Keyed by one int? BookingId. A null id compiles, so the caller must check it before the
        /// call.
        /// </summary>
        Task<List<IxdalinTakefullFetchPolicyResult>> IxdalinTakefullFetchPolicyAsync(int? BookingId, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// The inputs are four strings, then To_ExtNo, then AttendBy as int?. ExtNo and To_ExtNo
        /// are adjacent strings, so a positional swap compiles silently; use named arguments.
        /// Although this records an entry, it returns rows, not an int.
        /// </summary>
        Task<List<CTI_To_CRM_LogEntryResult>> CTI_To_CRM_LogEntryAsync(string CTI_Id, string Caller_Id, string Status, string ExtNo, string To_ExtNo, int? AttendBy, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// The four grid fetches that start here all take one SubagencyID and differ only in result
        /// type. One id can therefore feed all four when a page loads them together.
        /// </summary>
        Task<List<FetchHotelMasterGridResult>> FetchHotelMasterGridAsync(int? SubagencyID, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        Task<List<FetchHotelRoomContractGridResult>> FetchHotelRoomContractGridAsync(int? SubagencyID, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        Task<List<FetchHotelRoomGridResult>> FetchHotelRoomGridAsync(int? SubagencyID, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// This is the last of the SubagencyID grid group. The signature accepts a null id, so
        /// whether null is allowed is the caller's decision.
        /// </summary>
        Task<List<FetchHotelRoomPricingGridResult>> FetchHotelRoomPricingGridAsync(int? SubagencyID, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// Every filter is nullable, and a null is sent as a database NULL. How NULL widens or
        /// narrows the search is decided inside the procedure.
        /// </summary>
        Task<List<FetchSAPTravelRequestGridResult>> FetchSAPTravelRequestGridAsync(int? UserID, string Saptripid, string EmployeeNumber, string Status, System.DateTime? FromBookingDate, System.DateTime? ToBookingDate, System.DateTime? TravelFromDate, System.DateTime? TravelToDate, System.DateTime? TravelRequestFromDate, System.DateTime? TravelRequestToDate, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// Named arguments must use each member's exact spelling. Here it is ApplytoType, while the
        /// rule lookups further down spell it ApplyToType, although the same text value can feed
        /// both.
        /// </summary>
        Task<List<GetApplytoListResult>> GetApplytoListAsync(int? UserId, string ApplytoType, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// UserId is the only input. The spelling Coporate belongs to both the member name and its
        /// result type and has to be written as is.
        /// </summary>
        Task<List<GetCoporateListResult>> GetCoporateListAsync(int? UserId, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// ApplyToType and ApplyToId form the pair that recurs across the applied-rule lookups.
        /// Here they are the only inputs, with the type as text and the id as int?.
        /// </summary>
        Task<List<GetFilteredAirlineRulesResult>> GetFilteredAirlineRulesAsync(string ApplyToType, int? ApplyToId, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// This shares its parameter list with usp_CancelFlightTicketAsync, but it calls a
        /// different procedure. VoidSF and VoidAmount are decimals so money values keep their exact
        /// scale.
        /// </summary>
        Task<int> PobedaCancelFlightTicketAsync(int? BookingID, int? Voidby, decimal? VoidSF, decimal? VoidAmount, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// RobatName is spelled as shown, and the visa booking download call takes a parameter of
        /// the same spelling, so a named argument written for one fits the other. RobotType is a
        /// string while QType is int?.
        /// </summary>
        Task<int> RobotMaster_ConfigAsync(string RobatName, string RobotType, int? QType, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// CorporateList, SubAgencyList and FilterUserID are delimited strings. The bool? switches
        /// are three-state, so null is distinct from false and is sent as NULL.
        /// </summary>
        Task<List<RPT_AccountsReportResult>> RPT_AccountsReportAsync(System.DateTime? FromBookingDate, System.DateTime? ToBookingDate, int? Branch, string CorporateList, string SubAgencyList, string Service, string Type, string FilterUserID, int? UserId, bool? Currency, string TransactionType, bool? CashPayment, bool? ChequePayment, bool? OfflineCC, bool? UCCFCustomer, bool? UCCFAgency, bool? B2C, bool? Invoice, bool? CrVoucher, string Supplier, string PseudoCityCode, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// The four association reports from here take the same nine inputs in the same order. They
        /// are the accounts report's first ten without Service. Passing an accounts argument list
        /// positionally would put Service into Type, so build a separate set.
        /// </summary>
        Task<List<RPT_AccountsReport_Association_FlightResult>> RPT_AccountsReport_Association_FlightAsync(System.DateTime? FromBookingDate, System.DateTime? ToBookingDate, int? Branch, string CorporateList, string SubAgencyList, string Type, string FilterUserID, int? UserId, bool? Currency, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// This takes the same nine inputs as the flight association report, so the same argument
        /// values apply.
        /// </summary>
        Task<List<RPT_AccountsReport_Association_HotelResult>> RPT_AccountsReport_Association_HotelAsync(System.DateTime? FromBookingDate, System.DateTime? ToBookingDate, int? Branch, string CorporateList, string SubAgencyList, string Type, string FilterUserID, int? UserId, bool? Currency, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// Identical inputs to the other association reports; only the result type differs.
        /// </summary>
        Task<List<RPT_AccountsReport_Association_InsuranceResult>> RPT_AccountsReport_Association_InsuranceAsync(System.DateTime? FromBookingDate, System.DateTime? ToBookingDate, int? Branch, string CorporateList, string SubAgencyList, string Type, string FilterUserID, int? UserId, bool? Currency, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// This is the last association report. It has the same nine inputs and no Service
        /// parameter.
        /// </summary>
        Task<List<RPT_AccountsReport_Association_MeetGreetResult>> RPT_AccountsReport_Association_MeetGreetAsync(System.DateTime? FromBookingDate, System.DateTime? ToBookingDate, int? Branch, string CorporateList, string SubAgencyList, string Type, string FilterUserID, int? UserId, bool? Currency, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// This matches the accounts report through Supplier but has no PseudoCityCode, giving
        /// twenty inputs to the accounts report's twenty-one. A full accounts list copied
        /// positionally will not compile, because the twenty-first string would land on
        /// returnValue.
        /// </summary>
        Task<List<RPT_AccountsReport_QCdetailResult>> RPT_AccountsReport_QCdetailAsync(System.DateTime? FromBookingDate, System.DateTime? ToBookingDate, int? Branch, string CorporateList, string SubAgencyList, string Service, string Type, string FilterUserID, int? UserId, bool? Currency, string TransactionType, bool? CashPayment, bool? ChequePayment, bool? OfflineCC, bool? UCCFCustomer, bool? UCCFAgency, bool? B2C, bool? Invoice, bool? CrVoucher, string Supplier, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// The three activity reports from here share seven inputs: the booking range, the travel
        /// range, then Applyto, SubAgencyList and CorporateList. SubAgencyList comes before
        /// CorporateList here, the reverse of the accounts family, so two list strings swapped by
        /// position compile and filter the wrong way.
        /// </summary>
        Task<List<RPT_ActivityBookingDetailsResult>> RPT_ActivityBookingDetailsAsync(System.DateTime? FromBookingDate, System.DateTime? ToBookingDate, System.DateTime? FromTravelDate, System.DateTime? ToTravelDate, string Applyto, string SubAgencyList, string CorporateList, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// This has the same seven inputs and order as the activity details report, with
        /// SubAgencyList still ahead of CorporateList.
        /// </summary>
        Task<List<RPT_ActivityBookingSummaryByServiceResult>> RPT_ActivityBookingSummaryByServiceAsync(System.DateTime? FromBookingDate, System.DateTime? ToBookingDate, System.DateTime? FromTravelDate, System.DateTime? ToTravelDate, string Applyto, string SubAgencyList, string CorporateList, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// This is the last activity report. Its inputs are identical to the two above.
        /// </summary>
        Task<List<RPT_ActivityFareAndPassengerSummaryResult>> RPT_ActivityFareAndPassengerSummaryAsync(System.DateTime? FromBookingDate, System.DateTime? ToBookingDate, System.DateTime? FromTravelDate, System.DateTime? ToTravelDate, string Applyto, string SubAgencyList, string CorporateList, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// IntervalDiff and MaxGroup together shape the day buckets. For example, IntervalDiff 7
        /// with MaxGroup 4 asks for four seven-day groups, and how the rest past the last group is
        /// handled is decided in the procedure.
        /// </summary>
        Task<List<RPT_AirVolume_ByAdvancePurchaseDaysResult>> RPT_AirVolume_ByAdvancePurchaseDaysAsync(System.DateTime? FromBookingDate, System.DateTime? ToBookingDate, int? Branch, string CorporateList, string SubAgencyList, string Service, string Type, string FilterUserID, int? UserId, bool? Currency, int? IntervalDiff, int? MaxGroup, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// This report returns only an int, with no row list. Any rows the procedure selects are
        /// not mapped by this signature.
        /// </summary>
        Task<int> RPT_AirVolume_ByCarrierAsync(System.DateTime? FromBookingDate, System.DateTime? ToBookingDate, int? Branch, string CorporateList, string SubAgencyList, string Service, string FilterUserID, int? UserId, bool? Currency, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// This takes the ten leading inputs of the accounts report, through Currency, and returns
        /// rows. The by-carrier member above has no Type parameter, so their argument lists differ
        /// by one position.
        /// </summary>
        Task<List<RPT_AirVolume_BySegmentResult>> RPT_AirVolume_BySegmentAsync(System.DateTime? FromBookingDate, System.DateTime? ToBookingDate, int? Branch, string CorporateList, string SubAgencyList, string Service, string Type, string FilterUserID, int? UserId, bool? Currency, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// This member uses a different order from the RPT_ group. UserId comes first, then two
        /// date ranges, then SubAgencyList before CorporateList, and the type filter is spelled
        /// Typ. Airline is a single string here, while the class and customer variants take
        /// AirlineList.
        /// </summary>
        Task<List<Rpt_AirVolumebyCarrierResult>> Rpt_AirVolumebyCarrierAsync(int? UserId, System.DateTime? FromBookingDate, System.DateTime? ToBookingDate, System.DateTime? FromTravelDate, System.DateTime? ToTravelDate, string SubAgencyList, string CorporateList, string Typ, string Airline, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// This adds Applyto before the lists and Class after AirlineList, and SubAgencyList still
        /// precedes CorporateList. Four adjacent DateTime? values make named arguments the safer
        /// choice.
        /// </summary>
        Task<List<Rpt_AirVolumebyClassResult>> Rpt_AirVolumebyClassAsync(int? UserId, System.DateTime? FromBookingDate, System.DateTime? ToBookingDate, System.DateTime? FromTravelDate, System.DateTime? ToTravelDate, string Applyto, string SubAgencyList, string CorporateList, string AirlineList, string Class, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// The inputs are those of the by-class report without Class. A by-class argument set minus
        /// its last value therefore fits here.
        /// </summary>
        Task<List<Rpt_AirVolumebyCustomerResult>> Rpt_AirVolumebyCustomerAsync(int? UserId, System.DateTime? FromBookingDate, System.DateTime? ToBookingDate, System.DateTime? FromTravelDate, System.DateTime? ToTravelDate, string Applyto, string SubAgencyList, string CorporateList, string AirlineList, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// Tbl_Name is passed as plain text naming the target. It has to be a name the procedure
        /// accepts, because nothing here restricts it.
        /// </summary>
        Task<int> RPT_CommonForDetailAsync(System.DateTime? FromBookingDate, System.DateTime? ToBookingDate, int? Branch, string CorporateList, string SubAgencyList, string Service, string Type, string FilterUserID, int? UserId, bool? Currency, string Tbl_Name, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// This takes the standard ten-input report set: the booking range, Branch, CorporateList,
        /// SubAgencyList, Service, Type, FilterUserID, UserId and Currency. The breakdown reports
        /// that share it can all be called from one argument object.
        /// </summary>
        Task<List<RPT_Corporate_BreakDownResult>> RPT_Corporate_BreakDownAsync(System.DateTime? FromBookingDate, System.DateTime? ToBookingDate, int? Branch, string CorporateList, string SubAgencyList, string Service, string Type, string FilterUserID, int? UserId, bool? Currency, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// This takes the standard ten inputs plus IsSummary as the eleventh. IsSummary is bool?,
        /// so null is a third value distinct from false.
        /// </summary>
        Task<List<RPT_CorporateSubAgencyResult>> RPT_CorporateSubAgencyAsync(System.DateTime? FromBookingDate, System.DateTime? ToBookingDate, int? Branch, string CorporateList, string SubAgencyList, string Service, string Type, string FilterUserID, int? UserId, bool? Currency, bool? IsSummary, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// The inputs are identical to the corporate sub-agency report, IsSummary included, so the
        /// same eleven values apply.
        /// </summary>
        Task<List<RPT_CustomerWiseResult>> RPT_CustomerWiseAsync(System.DateTime? FromBookingDate, System.DateTime? ToBookingDate, int? Branch, string CorporateList, string SubAgencyList, string Service, string Type, string FilterUserID, int? UserId, bool? Currency, bool? IsSummary, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// This takes the standard ten-input set with no IsSummary switch.
        /// </summary>
        Task<List<RPT_Dept_BreakDownResult>> RPT_Dept_BreakDownAsync(System.DateTime? FromBookingDate, System.DateTime? ToBookingDate, int? Branch, string CorporateList, string SubAgencyList, string Service, string Type, string FilterUserID, int? UserId, bool? Currency, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// This breaks from the report pattern. UserId comes first, SubAgency and Corporate are
        /// single strings rather than lists, and Branch, Type and Currency are absent.
        /// </summary>
        Task<List<RPT_FailedDetailResult>> RPT_FailedDetailAsync(int? UserId, System.DateTime? FromBookingDate, System.DateTime? ToBookingDate, string SubAgency, string Corporate, string Service, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// Only the int result and returnValue come back. Any rows selected by the procedure are
        /// not mapped here.
        /// </summary>
        Task<int> RPT_GetQuotedetailsAsync(System.DateTime? FromRequestDate, System.DateTime? ToRequestDate, string Site, string TripType, string Corporate, string CostCentre, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// The parameter order differs from RPT_GetQuotedetailsAsync (Site comes first and the
        /// dates come last). Pass arguments by name when moving calls between the two.
        /// </summary>
        Task<int> Rpt_GetQuotesummaryAsync(string Site, string Corporate, string TripType, string CostCentre, System.DateTime? FromRequestDate, System.DateTime? ToRequestDate, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// This takes the nine association-style inputs, without Service, followed by Status. An
        /// association argument set plus a status string therefore fits.
        /// </summary>
        Task<List<RPT_GetVisaReportByStatusResult>> RPT_GetVisaReportByStatusAsync(System.DateTime? FromBookingDate, System.DateTime? ToBookingDate, int? Branch, string CorporateList, string SubAgencyList, string Type, string FilterUserID, int? UserId, bool? Currency, string Status, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// This takes the standard ten-input set.
        /// </summary>
        Task<List<RPT_HotelSummary_By_City_PropertyResult>> RPT_HotelSummary_By_City_PropertyAsync(System.DateTime? FromBookingDate, System.DateTime? ToBookingDate, int? Branch, string CorporateList, string SubAgencyList, string Service, string Type, string FilterUserID, int? UserId, bool? Currency, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// This starts with CorporateList and FilterUserID, then a quote date range and an issue
        /// date range, and ends with UserId. It has no Branch or SubAgencyList.
        /// </summary>
        Task<List<RPT_Quotation_SaleResult>> RPT_Quotation_SaleAsync(string CorporateList, string FilterUserID, System.DateTime? FromQuoteDate, System.DateTime? ToQuoteDate, System.DateTime? FromIssueDate, System.DateTime? ToIssueDate, int? UserId, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// The inputs are a booking range, a check-in range and Status. No user, branch or customer
        /// filter appears in the signature.
        /// </summary>
        Task<List<RPT_ReSaleHotelDetailsResult>> RPT_ReSaleHotelDetailsAsync(System.DateTime? FromBookingDate, System.DateTime? ToBookingDate, System.DateTime? FromCheckinDate, System.DateTime? ToCheckinDate, string Status, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// This takes the standard ten inputs plus IsSummary.
        /// </summary>
        Task<List<RPT_ServiceWiseResult>> RPT_ServiceWiseAsync(System.DateTime? FromBookingDate, System.DateTime? ToBookingDate, int? Branch, string CorporateList, string SubAgencyList, string Service, string Type, string FilterUserID, int? UserId, bool? Currency, bool? IsSummary, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// This takes the standard ten inputs. The booking range is its only time input.
        /// </summary>
        Task<List<RPT_ServiceWiseMonthlySummary_BreakDownResult>> RPT_ServiceWiseMonthlySummary_BreakDownAsync(System.DateTime? FromBookingDate, System.DateTime? ToBookingDate, int? Branch, string CorporateList, string SubAgencyList, string Service, string Type, string FilterUserID, int? UserId, bool? Currency, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// This takes the standard ten inputs plus IsSummary, the same as the service-wise report.
        /// </summary>
        Task<List<RPT_TACResult>> RPT_TACAsync(System.DateTime? FromBookingDate, System.DateTime? ToBookingDate, int? Branch, string CorporateList, string SubAgencyList, string Service, string Type, string FilterUserID, int? UserId, bool? Currency, bool? IsSummary, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// This takes the standard ten-input set.
        /// </summary>
        Task<List<RPT_Traveller_BreakDownResult>> RPT_Traveller_BreakDownAsync(System.DateTime? FromBookingDate, System.DateTime? ToBookingDate, int? Branch, string CorporateList, string SubAgencyList, string Service, string Type, string FilterUserID, int? UserId, bool? Currency, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// The name says Summary, but there is no IsSummary parameter, only the standard ten
        /// inputs.
        /// </summary>
        Task<List<RPT_TravelMgt_Hotel_SummaryResult>> RPT_TravelMgt_Hotel_SummaryAsync(System.DateTime? FromBookingDate, System.DateTime? ToBookingDate, int? Branch, string CorporateList, string SubAgencyList, string Service, string Type, string FilterUserID, int? UserId, bool? Currency, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// The BreakDown variants in this group take no Currency flag, while their Summary
        /// counterparts do. Keep that in mind when sharing one argument set between them.
        /// </summary>
        Task<List<RPT_TravelRequest_Corporate_BreakDownResult>> RPT_TravelRequest_Corporate_BreakDownAsync(System.DateTime? FromBookingDate, System.DateTime? ToBookingDate, int? Branch, string CorporateList, string Service, string FilterUserID, int? UserId, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// The travel request group drops SubAgencyList and Type. Its inputs are the booking range,
        /// Branch, CorporateList, Service, FilterUserID, UserId, and Currency for the detail and
        /// summary members. A standard report set passed positionally would land SubAgencyList in
        /// Service.
        /// </summary>
        Task<List<RPT_TravelRequest_Corporate_DetailResult>> RPT_TravelRequest_Corporate_DetailAsync(System.DateTime? FromBookingDate, System.DateTime? ToBookingDate, int? Branch, string CorporateList, string Service, string FilterUserID, int? UserId, bool? Currency, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// This takes the same eight inputs as the corporate detail report, Currency included.
        /// </summary>
        Task<List<RPT_TravelRequest_Corporate_SummaryResult>> RPT_TravelRequest_Corporate_SummaryAsync(System.DateTime? FromBookingDate, System.DateTime? ToBookingDate, int? Branch, string CorporateList, string Service, string FilterUserID, int? UserId, bool? Currency, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// This is a BreakDown member, so it has seven inputs and no Currency.
        /// </summary>
        Task<List<RPT_TravelRequest_CorporateBookingReason_BreakDownResult>> RPT_TravelRequest_CorporateBookingReason_BreakDownAsync(System.DateTime? FromBookingDate, System.DateTime? ToBookingDate, int? Branch, string CorporateList, string Service, string FilterUserID, int? UserId, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// The Summary counterpart takes the seven breakdown inputs plus Currency as the eighth.
        /// </summary>
        Task<List<RPT_TravelRequest_CorporateBookingReason_SummaryResult>> RPT_TravelRequest_CorporateBookingReason_SummaryAsync(System.DateTime? FromBookingDate, System.DateTime? ToBookingDate, int? Branch, string CorporateList, string Service, string FilterUserID, int? UserId, bool? Currency, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// This takes seven inputs and no Currency, like the other breakdowns in this group.
        /// </summary>
        Task<List<RPT_TravelRequest_CorporateDepartment_BreakDownResult>> RPT_TravelRequest_CorporateDepartment_BreakDownAsync(System.DateTime? FromBookingDate, System.DateTime? ToBookingDate, int? Branch, string CorporateList, string Service, string FilterUserID, int? UserId, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// This takes eight inputs, ending with Currency.
        /// </summary>
        Task<List<RPT_TravelRequest_CorporateDepartment_SummaryResult>> RPT_TravelRequest_CorporateDepartment_SummaryAsync(System.DateTime? FromBookingDate, System.DateTime? ToBookingDate, int? Branch, string CorporateList, string Service, string FilterUserID, int? UserId, bool? Currency, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// This takes seven inputs and no Currency.
        /// </summary>
        Task<List<RPT_TravelRequest_CorporateTraveller_BreakDownResult>> RPT_TravelRequest_CorporateTraveller_BreakDownAsync(System.DateTime? FromBookingDate, System.DateTime? ToBookingDate, int? Branch, string CorporateList, string Service, string FilterUserID, int? UserId, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// This takes eight inputs, ending with Currency.
        /// </summary>
        Task<List<RPT_TravelRequest_CorporateTraveller_SummaryResult>> RPT_TravelRequest_CorporateTraveller_SummaryAsync(System.DateTime? FromBookingDate, System.DateTime? ToBookingDate, int? Branch, string CorporateList, string Service, string FilterUserID, int? UserId, bool? Currency, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// This takes seven inputs and no Currency.
        /// </summary>
        Task<List<RPT_TravelRequest_CorporateTripType_BreakDownResult>> RPT_TravelRequest_CorporateTripType_BreakDownAsync(System.DateTime? FromBookingDate, System.DateTime? ToBookingDate, int? Branch, string CorporateList, string Service, string FilterUserID, int? UserId, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// This is the last Summary member of the group, with eight inputs ending in Currency.
        /// </summary>
        Task<List<RPT_TravelRequest_CorporateTripType_SummaryResult>> RPT_TravelRequest_CorporateTripType_SummaryAsync(System.DateTime? FromBookingDate, System.DateTime? ToBookingDate, int? Branch, string CorporateList, string Service, string FilterUserID, int? UserId, bool? Currency, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// This returns to the standard ten-input set, which includes SubAgencyList and Type.
        /// </summary>
        Task<List<RPT_TripType_BreakDownResult>> RPT_TripType_BreakDownAsync(System.DateTime? FromBookingDate, System.DateTime? ToBookingDate, int? Branch, string CorporateList, string SubAgencyList, string Service, string Type, string FilterUserID, int? UserId, bool? Currency, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// This takes the standard ten inputs, then IsSummary, then UserGroup as the twelfth.
        /// </summary>
        Task<List<RPT_UserGroupResult>> RPT_UserGroupAsync(System.DateTime? FromBookingDate, System.DateTime? ToBookingDate, int? Branch, string CorporateList, string SubAgencyList, string Service, string Type, string FilterUserID, int? UserId, bool? Currency, bool? IsSummary, string UserGroup, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// Userid has a lower-case i, which named arguments must match. The three quotation reports
        /// from here share the same eight inputs in order, with SubAgencyList before CorporateList
        /// and CorporateTravellerList after it.
        /// </summary>
        Task<List<RptQuatationDetailReportResult>> RptQuatationDetailReportAsync(int? Userid, System.DateTime? FromBookingDate, System.DateTime? ToBookingDate, string SubAgencyList, string CorporateList, string CorporateTravellerList, string Status, string UserList, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// This takes the same eight inputs as the quotation detail report.
        /// </summary>
        Task<List<RptQuatationSummarybyCustomerResult>> RptQuatationSummarybyCustomerAsync(int? Userid, System.DateTime? FromBookingDate, System.DateTime? ToBookingDate, string SubAgencyList, string CorporateList, string CorporateTravellerList, string Status, string UserList, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// This is the last quotation report, with the same eight inputs.
        /// </summary>
        Task<List<RptQuatationSummarybyUserResult>> RptQuatationSummarybyUserAsync(int? Userid, System.DateTime? FromBookingDate, System.DateTime? ToBookingDate, string SubAgencyList, string CorporateList, string CorporateTravellerList, string Status, string UserList, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// DB1 and Value are plain strings handed to the procedure. The int result is the only
        /// outcome this signature exposes besides returnValue.
        /// </summary>
        Task<int> sp_AlterColumn_AuzAsync(string DB1, string Value, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// isApprove and isServiceStatus are int? here. The e-mail variant below takes isApprove as
        /// bool?, so the same decision must be converted between the two.
        /// </summary>
        Task<List<sp_ApproveTRResult>> sp_ApproveTRAsync(long? Bookingid, int? isApprove, string Remark, int? UserId, int? AutoUserId, int? HelpDeskId, int? isServiceStatus, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// isApprove is bool? here but int? in sp_ApproveTRAsync. Bookingid is long? in both.
        /// </summary>
        Task<List<sp_ApproveTREmailResult>> sp_ApproveTREmailAsync(long? Bookingid, bool? isApprove, string Remark, int? UserId, int? AutoUserId, int? HelpDeskId, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// One BookingID goes in, and only an int comes back. The outcome is read from the int or
        /// from returnValue.
        /// </summary>
        Task<int> sp_AssignRobotToVisaAsync(int? BookingID, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// FromDate and ToDate bound the log, Type and Action are free text, and UserId is int?.
        /// Every input is nullable and compiles when null.
        /// </summary>
        Task<List<sp_AuditLogResult>> sp_AuditLogAsync(System.DateTime? FromDate, System.DateTime? ToDate, string Type, string Action, int? UserId, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// Message is a string output holder. Read it only after completion; it may stay null if
        /// the procedure never sets it.
        /// </summary>
        Task<int> sp_AutoSyncTopDestinationAsync(OutputParameter<string> Message, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// This takes the same six inputs in the same order as sp_GetManualTemplateAsync further
        /// down, but it is a separate member with its own result type.
        /// </summary>
        Task<List<sp_B2B_GetManualTemplateResult>> sp_B2B_GetManualTemplateAsync(System.DateTime? FromManualDate, System.DateTime? ToManualDate, string Supplier, string Customer, string StatusMode, string TemplateType, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// UserId and CorporateId are long? across these counting calls. An int value widens to
        /// long implicitly, so int ids pass without a cast.
        /// </summary>
        Task<List<sp_CBRQuotationCountingByDepartmentResult>> sp_CBRQuotationCountingByDepartmentAsync(long? UserId, long? CorporateId, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// This adds quotetype, in lower case, as the third input.
        /// </summary>
        Task<List<sp_CBRQuotationCountingByMonthResult>> sp_CBRQuotationCountingByMonthAsync(long? UserId, long? CorporateId, string quotetype, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// The inputs are the same as the department count, two long? ids.
        /// </summary>
        Task<List<sp_CBRQuotationCountingByStatusResult>> sp_CBRQuotationCountingByStatusAsync(long? UserId, long? CorporateId, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// This check-and-lock call returns rows describing the result. Treat an empty list as no
        /// lock obtained, since there is no separate status apart from returnValue.
        /// </summary>
        Task<List<sp_CheckA2AFlightAvailabilityAndLockResult>> sp_CheckA2AFlightAvailabilityAndLockAsync(int? SearchId, int? A2ASearchId, int? TotalPax, int? ManualTemplateID, string PNRNo, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// Fromdate has a lower-case d here. A named argument written as FromDate will not compile,
        /// although it does for the date-range members that spell it that way.
        /// </summary>
        Task<List<Sp_Customer_UsageResult>> Sp_Customer_UsageAsync(System.DateTime? Fromdate, System.DateTime? ToDate, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// The date range is passed as given. Whether both ends count is decided inside the
        /// procedure, so callers should keep one convention.
        /// </summary>
        Task<List<Sp_DateWise_RoomPriceResult>> Sp_DateWise_RoomPriceAsync(int? RoomPricingId, System.DateTime? FromDate, System.DateTime? ToDate, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// LanguageId is int? here, while the location searches take short?. An int variable passes
        /// here directly but needs an explicit cast there.
        /// </summary>
        Task<List<Sp_DealsResult>> Sp_DealsAsync(int? LanguageId, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// The only inputs are the optional pair, so nothing can narrow what the call affects. Only
        /// choosing this member decides the effect.
        /// </summary>
        Task<int> Sp_DeleteSupplierData_PobedaAsync(OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// This takes RobatName, spelled the same as in the robot configuration call.
        /// </summary>
        Task<List<SP_DownloadVisaBookingResult>> SP_DownloadVisaBookingAsync(string RobatName, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// TypeId comes before LanguageId, the same order as Sp_PackageCategoryAsync.
        /// </summary>
        Task<List<Sp_FeaturedCategoryResult>> Sp_FeaturedCategoryAsync(int? TypeId, int? LanguageId, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// LanguageId is the only input, as int?.
        /// </summary>
        Task<List<Sp_FeaturedDestinationResult>> Sp_FeaturedDestinationAsync(int? LanguageId, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// ServiceType is the only input. The coupon search below adds CouponName in front of it.
        /// </summary>
        Task<List<Sp_FetchCouponCodeResult>> Sp_FetchCouponCodeAsync(string ServiceType, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// MaxAdult, MaxChild and MaxChildAge are int? here. Sp_Room_MaxAdultChildAsync takes the
        /// same three as strings.
        /// </summary>
        Task<List<Sp_FetchManualbookingHotelDetailsResult>> Sp_FetchManualbookingHotelDetailsAsync(string DestinationCity, System.DateTime? FromDate, System.DateTime? ToDate, int? MaxAdult, int? MaxChild, int? MaxChildAge, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// This has the same shape as the manual booking hotel fetch, but it is keyed by HotelId, a
        /// string, in place of DestinationCity.
        /// </summary>
        Task<List<Sp_FetchManualBookingRoomDetailsResult>> Sp_FetchManualBookingRoomDetailsAsync(string HotelId, System.DateTime? FromDate, System.DateTime? ToDate, int? MaxAdult, int? MaxChild, int? MaxChildAge, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// StartPaxID and EndPaxID bound a range of pax ids. GetAlldata is a separate switch sent
        /// alongside them, and how it interacts with the range is decided inside the procedure.
        /// </summary>
        Task<List<SP_FetchPendingVisaResult>> SP_FetchPendingVisaAsync(int? BotID, int? StartPaxID, int? EndPaxID, bool? GetAlldata, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// There are no filters, so every row comes back in one list.
        /// </summary>
        Task<List<Sp_FetchResellHotelResult>> Sp_FetchResellHotelAsync(OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// UserId is long?. Sp_GetSupplierListAsync has an identical signature shape but is a
        /// different member, so pick it by name.
        /// </summary>
        Task<List<Sp_FetchSupplierListResult>> Sp_FetchSupplierListAsync(long? UserId, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// There are no inputs besides the optional pair.
        /// </summary>
        Task<List<sp_FetchVisaDocumentTypeListResult>> sp_FetchVisaDocumentTypeListAsync(OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// The p-prefixed names are what named arguments must use. pAppliedTo is text, while the
        /// other three are int?.
        /// </summary>
        Task<List<SP_FetchVisaServiceFeeGridDataResult>> SP_FetchVisaServiceFeeGridDataAsync(string pAppliedTo, int? pCustomerId, int? pNationalityGroupID, int? pVisaType, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// LanguageId is int?, as in the other deals call.
        /// </summary>
        Task<List<Sp_FlightDealsResult>> Sp_FlightDealsAsync(int? LanguageId, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// The inputs are two date ranges, travel then issue, followed by ServiceId and
        /// ReportedStatus. Four adjacent DateTime? values make named arguments the safer choice.
        /// </summary>
        Task<List<sp_GetActivityReportedStatusRecordResult>> sp_GetActivityReportedStatusRecordAsync(System.DateTime? TravelFromDate, System.DateTime? TravelToDate, System.DateTime? IssueFromDate, System.DateTime? IssueToDate, int? ServiceId, string ReportedStatus, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// ManualId is int?. The pax details call takes the same id, so one template id feeds both.
        /// </summary>
        Task<List<Sp_GetA2ABookingDetailsFromTemplateIDResult>> Sp_GetA2ABookingDetailsFromTemplateIDAsync(int? ManualId, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// GUID is a nullable Guid. Null is sent as a database NULL, not as Guid.Empty.
        /// </summary>
        Task<List<Usp_GetVisaDocumentReportResult>> Usp_GetVisaDocumentReportAsync(System.Guid? GUID, string CreatedBy, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// This takes the same single ManualId as the booking details call.
        /// </summary>
        Task<List<Sp_GetA2ABookingPaxDetailsResult>> Sp_GetA2ABookingPaxDetailsAsync(int? ManualId, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// GroupIDs is one string here. The flight search call spells its counterpart GroupIds,
        /// which matters for named arguments.
        /// </summary>
        Task<List<Sp_GetA2AOriginsResult>> Sp_GetA2AOriginsAsync(string GroupIDs, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// SearchId is int? and Service a string.
        /// </summary>
        Task<List<sp_GetAirResult_From_Manual_TemplateResult>> sp_GetAirResult_From_Manual_TemplateAsync(int? SearchId, string Service, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// SubagencyId is the only input, as int?.
        /// </summary>
        Task<List<sp_GetAll_ManualHotel_Room_RecordResult>> sp_GetAll_ManualHotel_Room_RecordAsync(int? SubagencyId, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// This takes the same single SubagencyId as the room record call.
        /// </summary>
        Task<List<sp_GetAllManualHotelRecordResult>> sp_GetAllManualHotelRecordAsync(int? SubagencyId, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// There are no inputs besides the optional pair.
        /// </summary>
        Task<List<Sp_GetAllPackageServiceOption_RecordResult>> Sp_GetAllPackageServiceOption_RecordAsync(OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// Nationality is the only input, as a string.
        /// </summary>
        Task<List<sp_GetAllServiceFeeReportForVisaResult>> sp_GetAllServiceFeeReportForVisaAsync(string Nationality, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// type is lower case, and Inputvalue and Corporateid have lower-case second words. Named
        /// arguments must match these spellings exactly.
        /// </summary>
        Task<List<sp_getAttributeValueResult>> sp_getAttributeValueAsync(string type, string Inputvalue, int? Corporateid, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// The inputs are DestinationCity, DepartureDate and PaxCount. The option variant below
        /// replaces DestinationCity with ServiceId.
        /// </summary>
        Task<List<Sp_GetAvailablePackageServiceResult>> Sp_GetAvailablePackageServiceAsync(string DestinationCity, System.DateTime? DepartureDate, int? PaxCount, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// ServiceId is int? and takes the first position. DepartureDate and PaxCount follow as in
        /// the service lookup.
        /// </summary>
        Task<List<Sp_GetAvailablePackageServiceOptionResult>> Sp_GetAvailablePackageServiceOptionAsync(int? ServiceId, System.DateTime? DepartureDate, int? PaxCount, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// This takes exactly the ten filters of the travel request grid fetch, in the same order,
        /// so one argument set serves both.
        /// </summary>
        Task<List<Sp_GetCBRReportResult>> Sp_GetCBRReportAsync(int? UserID, string Saptripid, string EmployeeNumber, string Status, System.DateTime? FromBookingDate, System.DateTime? ToBookingDate, System.DateTime? TravelFromDate, System.DateTime? TravelToDate, System.DateTime? TravelRequestFromDate, System.DateTime? TravelRequestToDate, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// There are no inputs besides the optional pair.
        /// </summary>
        Task<List<Sp_GetCurrencyListResult>> Sp_GetCurrencyListAsync(OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// Fromdate has a lower-case d again. A similarly named member later on takes no inputs and
        /// returns only an int, so the two are not interchangeable.
        /// </summary>
        Task<List<Sp_GetCustomerLimitExceededResult>> Sp_GetCustomerLimitExceededAsync(System.DateTime? Fromdate, System.DateTime? ToDate, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// The inputs are CategoryId then TypeId, the same as sp_GetPackagesByCategoryAsync.
        /// </summary>
        Task<List<sp_GetDestinationPackagesByCategoryResult>> sp_GetDestinationPackagesByCategoryAsync(int? CategoryId, int? TypeId, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// userId has a lower-case u.
        /// </summary>
        Task<List<Sp_GetLpoNoResult>> Sp_GetLpoNoAsync(int? userId, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// There are no inputs besides the optional pair.
        /// </summary>
        Task<List<sp_GetManualSearchDetailsResult>> sp_GetManualSearchDetailsAsync(OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// This takes the same six inputs as the B2B template call above, with two date bounds
        /// followed by four strings.
        /// </summary>
        Task<List<sp_GetManualTemplateResult>> sp_GetManualTemplateAsync(System.DateTime? FromManualDate, System.DateTime? ToManualDate, string Supplier, string Customer, string StatusMode, string TemplateType, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        Task<List<sp_GetPackagesByCategoryResult>> sp_GetPackagesByCategoryAsync(int? CategoryId, int? TypeId, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// IsSubAgency is bool?, so null is a third value distinct from false.
        /// </summary>
        Task<List<Sp_GetQuotationNoResult>> Sp_GetQuotationNoAsync(bool? IsSubAgency, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// There are no inputs besides the optional pair.
        /// </summary>
        Task<List<sp_GetResellFlightDetailsResult>> sp_GetResellFlightDetailsAsync(OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// UserId is long?, with the same shape as Sp_FetchSupplierListAsync.
        /// </summary>
        Task<List<Sp_GetSupplierListResult>> Sp_GetSupplierListAsync(long? UserId, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// The p-prefixed names apply. pSupplierType is text, while the other two are int?.
        /// </summary>
        Task<List<sp_GetVisaTypeDetailsResult>> sp_GetVisaTypeDetailsAsync(int? pNationalityGroupID, int? pVisaGroupType, string pSupplierType, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// This takes DB1 and a lower-case value, whereas the alter-column call spells it Value.
        /// Both strings are handed to the procedure as text.
        /// </summary>
        Task<int> sp_Index_AzuAsync(string DB1, string value, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// CreatedOn is supplied by the caller as DateTime?. Three int? ids lead, and five strings
        /// surround the date. Only an int comes back.
        /// </summary>
        Task<int> sp_InsertCustomerWiseWebServiceCallAsync(int? SubagencyId, int? CorporateId, int? CustomerId, string Supplier, string TrType, System.DateTime? CreatedOn, string ServiceName, string SearchFrom, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// AllDocuments is bool?, three-state, and VisaGroupType is int?.
        /// </summary>
        Task<List<sp_GetVisaDocumentListResult>> sp_GetVisaDocumentListAsync(string Type, string DestinationCountry, string ResidenceCountry, int? VisaGroupType, bool? AllDocuments, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// CreatedDate and UpdatedDate are strings, not DateTime. Their text format must be one the
        /// procedure can convert.
        /// </summary>
        Task<int> sp_InsertSessionPoolAsync(string Supplier, string SessionId, string CreatedDate, string UpdatedDate, int? Status, int? Allocate, string Type, string PCC, string SignIn, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// Statmentdata and Resultdata are free text sent as they are. OperationId is long? while
        /// Userid and VersionId are int?.
        /// </summary>
        Task<List<sp_insertTPResult>> sp_insertTPAsync(int? Userid, int? VersionId, string Action, long? OperationId, string GroupOperation, string Statmentdata, string Resultdata, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// There are no inputs besides the optional pair, and only an int comes back.
        /// </summary>
        Task<int> Sp_LimitedDisplay_PobedaAsync(OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// TypeId comes before LanguageId, the same as the featured category call.
        /// </summary>
        Task<List<Sp_PackageCategoryResult>> Sp_PackageCategoryAsync(int? TypeId, int? LanguageId, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// LanguageId is the only input, as int?.
        /// </summary>
        Task<List<Sp_PackageDestinationResult>> Sp_PackageDestinationAsync(int? LanguageId, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// PaymentRecivedate is spelled as shown in both bounds. Three int? ids come first, then
        /// the received-date range, then PaymentStatus.
        /// </summary>
        Task<List<sp_PaymetRequestGridResult>> sp_PaymetRequestGridAsync(int? UserId, int? CorporateID, int? SubAgencyID, System.DateTime? PaymentRecivedateFromDate, System.DateTime? PaymentRecivedateToDate, string PaymentStatus, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// QuotationId is long? here, while spGetGrandTotalByQuotationIdAsync takes int?. An id
        /// above 2147483647 cannot be passed to that int? member.
        /// </summary>
        Task<List<SP_QuotationCBRFooterDetailResult>> SP_QuotationCBRFooterDetailAsync(long? QuotationId, string status, string department, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// QuotationId is long?.
        /// </summary>
        Task<List<Sp_QuotationDocResult>> Sp_QuotationDocAsync(long? QuotationId, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// QuotationId is long?, as in the document call.
        /// </summary>
        Task<List<SP_QuoteHistoryResult>> SP_QuoteHistoryAsync(long? QuotationId, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// MaxAdult, MaxChild and MaxChildAge are strings here, unlike the int? versions in the
        /// manual booking fetches. Numbers must be formatted before the call.
        /// </summary>
        Task<List<Sp_Room_MaxAdultChildResult>> Sp_Room_MaxAdultChildAsync(string DestinationCity, System.DateTime? FromDate, System.DateTime? ToDate, string MaxAdult, string MaxChild, string MaxChildAge, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// ADTCount, CHDCount and INFCount are separate counts. GroupIds is one delimited string.
        /// </summary>
        Task<List<sp_SearchA2AFlightResult>> sp_SearchA2AFlightAsync(string DepartureLocation, string ArrivalLocation, System.DateTime? DepartureOn, int? ADTCount, int? CHDCount, int? INFCount, string GroupIds, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// CouponName comes before ServiceType, and both are strings.
        /// </summary>
        Task<List<Sp_SearchCouponCodeResult>> Sp_SearchCouponCodeAsync(string CouponName, string ServiceType, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// Both location ids are int?.
        /// </summary>
        Task<List<SP_SearchDynamicPackageResult>> SP_SearchDynamicPackageAsync(int? DepartureLocationID, int? DestinationId, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// UserID is the only input, as int?.
        /// </summary>
        Task<List<sp_SearchVisitorResult>> sp_SearchVisitorAsync(int? UserID, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// SupplierName is the only input.
        /// </summary>
        Task<List<sp_SelectCityDetailsResult>> sp_SelectCityDetailsAsync(string SupplierName, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// BeginDate and EndDate bound the window, while DepartureDow, the two stations and
        /// FlightNumber are strings. The next member takes the identical six inputs but has its own
        /// result type.
        /// </summary>
        Task<List<Sp_Supplier_PobedaResult>> Sp_Supplier_PobedaAsync(System.DateTime? BeginDate, System.DateTime? EndDate, string DepartureDow, string DepartureStation, string ArrivalStation, string FlightNumber, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// The inputs are identical to the member above, so one argument set fits both.
        /// </summary>
        Task<List<Sp_Supplier_Pobeda_V1Result>> Sp_Supplier_Pobeda_V1Async(System.DateTime? BeginDate, System.DateTime? EndDate, string DepartureDow, string DepartureStation, string ArrivalStation, string FlightNumber, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// Fromdate has a lower-case d, the same spelling as the customer usage call.
        /// </summary>
        Task<List<Sp_Supplier_UsageResult>> Sp_Supplier_UsageAsync(System.DateTime? Fromdate, System.DateTime? ToDate, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// tblSupplier is sent as a DataTable. Its columns must match the table type the procedure
        /// expects in name, order and type, or the call fails at execution.
        /// </summary>
        Task<List<sp_SupplierCityMappingResult>> sp_SupplierCityMappingAsync(System.Data.DataTable tblSupplier, string Supplier, int? Overwrite, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// This takes Supplier and Overwrite like the DataTable mapping call above, but no table.
        /// </summary>
        Task<List<sp_SupplierCityMapping_oldResult>> sp_SupplierCityMapping_oldAsync(string Supplier, int? Overwrite, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// The DataTable column layout must match the procedure's table type. An empty table is
        /// still a valid argument.
        /// </summary>
        Task<List<SP_SupplierWiseLocationDetailResult>> SP_SupplierWiseLocationDetailAsync(System.Data.DataTable tblSupplier, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// This takes DB1 and Value, the same spelling as the alter-column call, and returns only
        /// an int.
        /// </summary>
        Task<int> sp_TableColumn_AuzAsync(string DB1, string Value, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// DB1 is the only input, and only an int comes back.
        /// </summary>
        Task<int> SP_TableDetailAsync(string DB1, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// DB1 is the only input, but rows come back, unlike the other DB1 members, which return
        /// only an int.
        /// </summary>
        Task<List<sp_Trigger_And_UserDefineTypes_CyraliaResult>> sp_Trigger_And_UserDefineTypes_CyraliaAsync(string DB1, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// This returns only an int, while the corporate and sub-agency variants return rows. Code
        /// handling all three has to deal with two result shapes.
        /// </summary>
        Task<int> Sp_TwoFactorDisableByGroupIdAsync(int? UserGroupId, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// CorporateId is int?, and rows come back.
        /// </summary>
        Task<List<Sp_TwoFactorDisableByCorporateIdResult>> Sp_TwoFactorDisableByCorporateIdAsync(int? CorporateId, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// The inputs are three strings with ServiceName last. Only an int comes back.
        /// </summary>
        Task<int> Sp_UsageAsync(string UserName, string Password, string ServiceName, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// NumTablesDeletedFrom is a nullable output, filled after completion. TablesToDeleteFrom
        /// selects what is removed.
        /// </summary>
        Task<int> Sp_User_DeleteUserAsync(int? UserId, int? TablesToDeleteFrom, OutputParameter<int?> NumTablesDeletedFrom, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// SubAgencyId is int?, and rows come back, as in the corporate variant.
        /// </summary>
        Task<List<Sp_TwoFactorDisableBySubAgencyIdResult>> Sp_TwoFactorDisableBySubAgencyIdAsync(int? SubAgencyId, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// This takes only UserId and returns rows. Sp_User_DeleteUserAsync above also takes
        /// TablesToDeleteFrom and fills a count holder instead.
        /// </summary>
        Task<List<Sp_User_DeleteUsersResult>> Sp_User_DeleteUsersAsync(int? UserId, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// Applyid has a lower-case i.
        /// </summary>
        Task<List<Sp_UserProfileGridResult>> Sp_UserProfileGridAsync(int? UserId, int? Applyid, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// ID is upper case and VisaIDtype is mixed case, as named arguments must spell them.
        /// </summary>
        Task<List<SP_VisaBotGetVisaBookingResult>> SP_VisaBotGetVisaBookingAsync(int? ID, string VisaIDtype, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// A date range is the only input.
        /// </summary>
        Task<List<sp_VisitorAnalysisResult>> sp_VisitorAnalysisAsync(System.DateTime? FromDate, System.DateTime? ToDate, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// Every filter is optional. FromDate and ToDate bound the history, and the string filters
        /// are sent as NULL when null.
        /// </summary>
        Task<List<sp_WS_Usage_HistoryResult>> sp_WS_Usage_HistoryAsync(System.DateTime? FromDate, System.DateTime? ToDate, string Type, string Supplier, int? UserId, string OfficeId, string SessionId, string SearchId, string SuperPNR, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// UserID is a string here, although most members take it as int?. timestamp is supplied by
        /// the caller, not by the server.
        /// </summary>
        Task<int> spAddVisaHistoryAsync(int? Paxid, string Visa_Status, string Remark, string Owner, string Entity, string UserID, System.DateTime? timestamp, string VisaHistoryDocPath, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// There are no inputs besides the optional pair, and rows come back.
        /// </summary>
        Task<List<spAutoApprovalProcessResult>> spAutoApprovalProcessAsync(OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// There are no inputs besides the optional pair.
        /// </summary>
        Task<List<spBookingsResult>> spBookingsAsync(OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// lstUserId is one string carrying the user ids.
        /// </summary>
        Task<List<spBookPaxDeatilsExportResult>> spBookPaxDeatilsExportAsync(string lstUserId, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// UserId as int? and UserUniqueId as a string both come before Email.
        /// </summary>
        Task<List<spCheckEmailResult>> spCheckEmailAsync(int? UserId, string UserUniqueId, string Email, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// Both inputs are strings, and the answer is a list of rows, so an empty list has to be
        /// handled explicitly.
        /// </summary>
        Task<List<spCheckHelpDeskLoginDetailResult>> spCheckHelpDeskLoginDetailAsync(string UserName, string Password, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// lstConfigKeyName is one string of key names.
        /// </summary>
        Task<List<spConfigSettingExportResult>> spConfigSettingExportAsync(string lstConfigKeyName, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// tblConfig must match the procedure's table type. The int result is the only feedback
        /// apart from returnValue.
        /// </summary>
        Task<int> spConfigSettingsAsync(DataTable tblConfig, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// The inputs are two int? ids followed by Service and Remark strings, and only an int
        /// comes back.
        /// </summary>
        Task<int> spCreateNewVersionAsync(int? CorporateId, int? UserId, string Service, string Remark, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// tblCustomer has the same requirement: its columns must line up with the procedure's
        /// table type.
        /// </summary>
        Task<int> spCustomerSettingsAsync(DataTable tblCustomer, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// Noofdays sets the look-back window. UserId is long? across this dashboard group.
        /// </summary>
        Task<List<spDashboardTripcountResult>> spDashboardTripcountAsync(long? UserId, int? Noofdays, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// This adds Filterbranchid as long? after Noofdays. The trip count and quote dashboards do
        /// not take it.
        /// </summary>
        Task<List<spDashbookingbychanelResult>> spDashbookingbychanelAsync(long? UserId, int? Noofdays, long? Filterbranchid, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// This takes the same three inputs as the channel dashboard.
        /// </summary>
        Task<List<spDashbookingbyserviceResult>> spDashbookingbyserviceAsync(long? UserId, int? Noofdays, long? Filterbranchid, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// This takes the same three inputs as the channel dashboard.
        /// </summary>
        Task<List<spDashbookingbysupplierResult>> spDashbookingbysupplierAsync(long? UserId, int? Noofdays, long? Filterbranchid, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// UserId and Noofdays only, with no branch filter.
        /// </summary>
        Task<List<spDashquotebyserviceResult>> spDashquotebyserviceAsync(long? UserId, int? Noofdays, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// UserId and Noofdays only, as in the quote-by-service call.
        /// </summary>
        Task<List<spDashquotecountResult>> spDashquotecountAsync(long? UserId, int? Noofdays, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// Only an int comes back, so no exported content is available through this member's
        /// result.
        /// </summary>
        Task<int> spExportTourDataCSVAsync(string PackageName, int? TourType, int? DestinationID, int? CategoryID, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// The inputs are Supplier, Type, PCC and Signin. The session pool insert spells its
        /// counterpart SignIn with a capital I, which matters for named arguments.
        /// </summary>
        Task<List<spFindSessionIDResult>> spFindSessionIDAsync(string Supplier, string Type, string PCC, string Signin, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// There are no inputs besides the optional pair.
        /// </summary>
        Task<List<spGetAgencyActiveSinceDateResult>> spGetAgencyActiveSinceDateAsync(OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// There are no inputs besides the optional pair.
        /// </summary>
        Task<List<spGetAgencyPCCResult>> spGetAgencyPCCAsync(OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// IsFamaly is spelled as shown. The other insurance price lookup spells it IsFamily, so
        /// named arguments differ between them.
        /// </summary>
        Task<List<SpGetAIG_PriceDetailsResult>> SpGetAIG_PriceDetailsAsync(int? Duration, string Provider, int? NumberOfAdult, int? NumberOfChildren, int? NumberOfSenior, bool? IsFamaly, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// There are no inputs besides the optional pair.
        /// </summary>
        Task<List<spGetAirserviceRuleDataGridResult>> spGetAirserviceRuleDataGridAsync(OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// PackageId and a date range.
        /// </summary>
        Task<List<spGetAllDateByCms_Package_InOutMasterResult>> spGetAllDateByCms_Package_InOutMasterAsync(int? PackageId, System.DateTime? FromDate, System.DateTime? ToDate, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// Acquire a lock with p_Resource, p_LockMode, p_LockOwner and p_LockTimeout. Whether it
        /// was granted is not in a result set, so read returnValue.
        /// </summary>
        Task<int> spGetAppLockAsync(string p_Resource, string p_LockMode, string p_LockOwner, int? p_LockTimeout, string p_DbPrincipal, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// Mode is int? and ApplyToId is a string here, whereas most lookups take ApplyToId as
        /// int?. Convert the id to text before calling.
        /// </summary>
        Task<int> spGetApplyDetailByIdAsync(int? Mode, string ApplyToId, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// This is a wide optional filter set; each null is sent as NULL. MasterPNRNo is long? and
        /// is unrelated to the int? ids.
        /// </summary>
        Task<List<spGetBookingsResult>> spGetBookingsAsync(long? UserId, string Status, System.DateTime? FromBookingDate, System.DateTime? ToBookingDate, System.DateTime? VisaFromDate, System.DateTime? VisaToDate, System.DateTime? TravelBookFromDate, System.DateTime? TravelBookToDate, string PackageName, string TourType, int? DestinationID, int? CategoryID, System.DateTime? RefundableFromDate, System.DateTime? RefundableToDate, long? MasterPNRNo, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// The inputs are Duration, NumberOfAdult, IsFamily and CountryCode. Unlike the price
        /// lookup above, there are no child or senior counts.
        /// </summary>
        Task<List<SpGetIxdalinTakaful_PriceDetailsResult>> SpGetIxdalinTakaful_PriceDetailsAsync(int? Duration, int? NumberOfAdult, bool? IsFamily, string CountryCode, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// There are no inputs besides the optional pair.
        /// </summary>
        Task<List<spGetConfigResult>> spGetConfigAsync(OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// CRAmount is a decimal, so the threshold comparison keeps exact money scale.
        /// IsApprovelLevel2 selects which approval level is checked.
        /// </summary>
        Task<List<spGetCRRequestTAMResult>> spGetCRRequestTAMAsync(decimal? CRAmount, int? CorporateId, int? SubAgencyId, int? BranchId, bool? IsApprovelLevel2, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// Mode and Id are both int?, so a positional swap compiles silently.
        /// </summary>
        Task<List<spGetCurrencyRateByIdResult>> spGetCurrencyRateByIdAsync(int? Mode, int? Id, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// Three int? ids. The export variant below adds WalletId as a fourth.
        /// </summary>
        Task<List<spGetCustomerStatementResult>> spGetCustomerStatementAsync(int? UserID, int? CorporateId, int? SubAgencyId, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// Unlike spGetCustomerStatementAsync, the export adds WalletId. Null selects no specific
        /// wallet at this layer.
        /// </summary>
        Task<List<spGetCustomerStatement_ExportResult>> spGetCustomerStatement_ExportAsync(int? UserID, int? CorporateId, int? SubAgencyId, int? WalletId, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// Id is long? and Type a string.
        /// </summary>
        Task<List<SpGetEBoosInvoicedResult>> SpGetEBoosInvoicedAsync(long? Id, string Type, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// The inputs are Service as a string, then three int? ids in the order UserId, SearchId,
        /// TripId.
        /// </summary>
        Task<List<spGetFavouriteSearchResultResult>> spGetFavouriteSearchResultAsync(string Service, int? UserId, int? SearchId, int? TripId, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// UserId is the only input.
        /// </summary>
        Task<List<spGetFavouriteTripDetailResult>> spGetFavouriteTripDetailAsync(int? UserId, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// QuotationId is int? here, unlike the long? quotation calls above.
        /// </summary>
        Task<List<spGetGrandTotalByQuotationIdResult>> spGetGrandTotalByQuotationIdAsync(int? QuotationId, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// IsInsert set to true turns this lookup into a write as well as a read.
        /// </summary>
        Task<List<spGetHelpURLResult>> spGetHelpURLAsync(string CurrentUrl, string Role, bool? IsInsert, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// CustomerId is a string here, not an int?.
        /// </summary>
        Task<List<spGetINS_MNG_ServiceRuleResult>> spGetINS_MNG_ServiceRuleAsync(string ServiceName, string AppliedTo, string CustomerId, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// BookingType is a string and BookingId an int?.
        /// </summary>
        Task<List<spGetInterConnectingSearchDetailResult>> spGetInterConnectingSearchDetailAsync(string BookingType, int? BookingId, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// The batch members from here all take one int? BatchVersionNo: market admin, quote,
        /// registered companies and users, services and web service usage. One batch number drives
        /// the whole set.
        /// </summary>
        Task<List<spGetMarketAdminDataResult>> spGetMarketAdminDataAsync(int? BatchVersionNo, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// The inputs are a departure time, two codes and GroupType.
        /// </summary>
        Task<List<spGetOldBookingsFromPaxDetailsResult>> spGetOldBookingsFromPaxDetailsAsync(System.DateTime? DeptDateTime, string DeptCode, string ArrivalCode, string GroupType, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// QuotationId is int?, as in the grand total call.
        /// </summary>
        Task<List<spGetQuotationBookingDetailResult>> spGetQuotationBookingDetailAsync(int? QuotationId, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// This takes the same single BatchVersionNo as the market admin call.
        /// </summary>
        Task<List<spGetQuoteResult>> spGetQuoteAsync(int? BatchVersionNo, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// LanguageId is int?.
        /// </summary>
        Task<List<spGetReasonforBookingResult>> spGetReasonforBookingAsync(int? LanguageId, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// BatchVersionNo is the only input.
        /// </summary>
        Task<List<spGetRegisteredCompaniesResult>> spGetRegisteredCompaniesAsync(int? BatchVersionNo, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// BatchVersionNo is the only input.
        /// </summary>
        Task<List<spGetRegisteredUsersResult>> spGetRegisteredUsersAsync(int? BatchVersionNo, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// There are no inputs besides the optional pair.
        /// </summary>
        Task<List<spGetSearchByServiceResult>> spGetSearchByServiceAsync(OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// BatchVersionNo is the only input.
        /// </summary>
        Task<List<spGetServicesResult>> spGetServicesAsync(int? BatchVersionNo, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// UserId, Travellerid and MasterPNRNo are long?, while Status and DynamicStatus are
        /// strings.
        /// </summary>
        Task<List<spGetSuperPNRAllBookingResult>> spGetSuperPNRAllBookingAsync(long? UserId, long? Travellerid, System.DateTime? FromBookingDate, System.DateTime? ToBookingDate, string Status, string DynamicStatus, long? MasterPNRNo, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// There are three strings: Email, GroupType, UserName.
        /// </summary>
        Task<List<spGetUserbyEmailandGroupTypeResult>> spGetUserbyEmailandGroupTypeAsync(string Email, string GroupType, string UserName, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// There are no inputs besides the optional pair.
        /// </summary>
        Task<List<SpGetWebServiceSupplierWiseLocationResult>> SpGetWebServiceSupplierWiseLocationAsync(OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// This is the last member of the BatchVersionNo group.
        /// </summary>
        Task<List<spGetWebServiceUsageResult>> spGetWebServiceUsageAsync(int? BatchVersionNo, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// There are no inputs, unlike spGetWebServiceUsageAsync, which needs a batch number.
        /// </summary>
        Task<List<spGetWSUsageResult>> spGetWSUsageAsync(OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// lstLocaleStringResourceID is one string of ids, while the import member takes a
        /// DataTable. Exported rows must be loaded into a table before they can be re-imported.
        /// </summary>
        Task<List<spLocaleStringResourceExportResult>> spLocaleStringResourceExportAsync(string lstLocaleStringResourceID, string ResourceType, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// LstLocalStringResource must match the table type expected by the import procedure.
        /// </summary>
        Task<int> spLocaleStringResourceImportAsync(DataTable LstLocalStringResource, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// SearchId is the only input.
        /// </summary>
        Task<List<spManualTemplateDetailsExportResult>> spManualTemplateDetailsExportAsync(int? SearchId, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// The inputs are a long? UserId and a lower-case quotetype.
        /// </summary>
        Task<List<spquotationallResult>> spquotationallAsync(long? UserId, string quotetype, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// This adds CorporateId as long? between UserId and quotetype.
        /// </summary>
        Task<List<spquotationall_CBRResult>> spquotationall_CBRAsync(long? UserId, long? CorporateId, string quotetype, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// Release with the same p_Resource, p_LockOwner and p_DbPrincipal that were passed to
        /// spGetAppLockAsync. Otherwise the release does not match the held lock.
        /// </summary>
        Task<int> spRelAppLockAsync(string p_Resource, string p_LockOwner, string p_DbPrincipal, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// This reverses a batch identified by BatchVersionNo. Use the same number that was used in
        /// the spGet*(BatchVersionNo) calls for that batch.
        /// </summary>
        Task<int> spReverseUpdateMarketAdminDataAsync(int? BatchVersionNo, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// Rows come back even though the name reads like a setter.
        /// </summary>
        Task<List<spSetIsFinalDestinationinBookingSegmentResult>> spSetIsFinalDestinationinBookingSegmentAsync(int? BookingId, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// MasterPNRNo is long?.
        /// </summary>
        Task<List<spSuperPNRWiseBookingDetailResult>> spSuperPNRWiseBookingDetailAsync(long? MasterPNRNo, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// LanguageId comes first, then lstUserId as one string.
        /// </summary>
        Task<List<spUserCorporateExportResult>> spUserCorporateExportAsync(int? LanguageId, string lstUserId, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// lstBookingID is one string of booking ids.
        /// </summary>
        Task<List<spVisaDocumentExportResult>> spVisaDocumentExportAsync(string lstBookingID, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// Many filters are strings, including pValidityDays and pOverstayDays. Number-like values
        /// must be formatted as text before the call.
        /// </summary>
        Task<List<spVisaGetBookingsResult>> spVisaGetBookingsAsync(long? UserId, string Status, System.DateTime? FromBookingDate, System.DateTime? ToBookingDate, System.DateTime? VisaFromDate, System.DateTime? VisaToDate, System.DateTime? TravelBookFromDate, System.DateTime? TravelBookToDate, string PackageName, string TourType, int? DestinationID, int? CategoryID, string PassportNumber, string PassengerEmail, string PaxName, string MobileNo, string VisaVerificationType, string IsVisaVerified, string DocumentNumber, long? MasterPNRNo, string pValidityDays, string pOverstayDays, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// The only input is LocationName, with no LanguageId, unlike the short?-typed location
        /// searches.
        /// </summary>
        Task<List<Usp_Activities_SearchLocationResult>> Usp_Activities_SearchLocationAsync(string LocationName, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// There are eight fixed location slots. Unused slots are passed as null.
        /// </summary>
        Task<List<Usp_Air_CheckSearchRulesResult>> Usp_Air_CheckSearchRulesAsync(string Location1, string Location2, string Location3, string Location4, string Location5, string Location6, string Location7, string Location8, int? LanguageId, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// LanguageId is short? in this location group but int? in some other lookups. Convert
        /// explicitly when sharing a value.
        /// </summary>
        Task<List<Usp_Air_FlightDeals_SearchLocationResult>> Usp_Air_FlightDeals_SearchLocationAsync(string LocationName, short? LanguageId, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// Only an int comes back, so no detail rows are mapped by this member.
        /// </summary>
        Task<int> Usp_Air_GetAirResultDetailsAsync(string AirlinesList, string AirportCodeList, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// XMLTable is an XML document passed as a string. It must be well-formed for the procedure
        /// to parse it.
        /// </summary>
        Task<int> Usp_Air_GetServiceFeeAsync(string XMLTable, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// LanguageId is short?, as in the location searches.
        /// </summary>
        Task<List<Usp_Air_Line_ListResult>> Usp_Air_Line_ListAsync(string AirLineName, short? LanguageId, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// keyWord, subAgentId and corporateId are lower camel case, which named arguments must
        /// match.
        /// </summary>
        Task<List<Usp_Air_ListPaxWithPNRResult>> Usp_Air_ListPaxWithPNRAsync(string keyWord, int? subAgentId, int? corporateId, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// LanguageId is short?. An int of 70000 cast to short in unchecked context becomes 4464,
        /// so range-check an int before casting.
        /// </summary>
        Task<List<Usp_Air_SearchLocationResult>> Usp_Air_SearchLocationAsync(string LocationName, short? LanguageId, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// This takes the same two inputs as the air location search.
        /// </summary>
        Task<List<Usp_Air_SearchLocation_ForHotelResult>> Usp_Air_SearchLocation_ForHotelAsync(string LocationName, short? LanguageId, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// AirlineName and a short? LanguageId.
        /// </summary>
        Task<List<Usp_Airline_SupplierLocationResult>> Usp_Airline_SupplierLocationAsync(string AirlineName, short? LanguageId, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// The date filters here are strings, not DateTime, so their format must match what the
        /// procedure parses. Total is decimal?.
        /// </summary>
        Task<List<Usp_ApprovedOrderListResult>> Usp_ApprovedOrderListAsync(int? Userid, int? FilterType, string ApplyFromDate, string ApplyToDate, string Corporate, int? TransNo, long? OrderNo, string ApprovedDate, string BookingType, string BookDate, string OrderedBy, string ApprovedBy, string Status, string TravelDate, string BookingDetail, string PaxDetail, string PNRNo, decimal? Total, string DocumentNo, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// This adds a travel-date range to the list above. The parameter positions shift, so pass
        /// arguments by name.
        /// </summary>
        Task<List<Usp_ApprovedOrderList_NewResult>> Usp_ApprovedOrderList_NewAsync(int? Userid, int? FilterType, string ApplyFromDate, string ApplyToDate, string ApplyFromTravelDate, string ApplyToTravelDate, string Corporate, int? TransNo, long? OrderNo, string ApprovedDate, string BookingType, string BookDate, string OrderedBy, string ApprovedBy, string Status, string TravelDate, string BookingDetail, string PaxDetail, string PNRNo, decimal? Total, string DocumentNo, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// This takes the same parameters as Usp_ApprovedOrderListAsync but returns only an int,
        /// with no rows mapped.
        /// </summary>
        Task<int> Usp_ApprovedOrderListtestAsync(int? Userid, int? FilterType, string ApplyFromDate, string ApplyToDate, string Corporate, int? TransNo, long? OrderNo, string ApprovedDate, string BookingType, string BookDate, string OrderedBy, string ApprovedBy, string Status, string TravelDate, string BookingDetail, string PaxDetail, string PNRNo, decimal? Total, string DocumentNo, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// CorporateId is the only input, and rows come back, as with the number generators below.
        /// </summary>
        Task<List<Usp_AutoGeneratedNextOrderNoResult>> Usp_AutoGeneratedNextOrderNoAsync(int? CorporateId, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// UserId and a booking date range.
        /// </summary>
        Task<List<usp_B2CTripHistoryResult>> usp_B2CTripHistoryAsync(int? UserId, System.DateTime? FromBookingDate, System.DateTime? ToBookingDate, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// BookingIds is one delimited string of ids.
        /// </summary>
        Task<int> Usp_Booking_Multiple_PaymentAsync(string BookingIds, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// This has the same signature as PobedaCancelFlightTicketAsync but calls a different
        /// procedure.
        /// </summary>
        Task<int> usp_CancelFlightTicketAsync(int? BookingID, int? Voidby, decimal? VoidSF, decimal? VoidAmount, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// LocationName and a short? LanguageId.
        /// </summary>
        Task<List<Usp_CityCode_SupplierLocationResult>> Usp_CityCode_SupplierLocationAsync(string LocationName, short? LanguageId, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// This has the same inputs as the city code lookup, with a different result type.
        /// </summary>
        Task<List<Usp_CityName_SupplierLocationResult>> Usp_CityName_SupplierLocationAsync(string LocationName, short? LanguageId, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// LocationName is the only input, with no language.
        /// </summary>
        Task<List<Usp_CrossSale_CountryResult>> Usp_CrossSale_CountryAsync(string LocationName, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// OperatorId is a Guid?. Null is sent as NULL, not as Guid.Empty.
        /// </summary>
        Task<int> USP_DeleteOperatorAsync(System.Guid? OperatorId, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// There are no inputs besides the optional pair.
        /// </summary>
        Task<List<USP_FatchQutationMasterGridDataResult>> USP_FatchQutationMasterGridDataAsync(OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// The supplier country code lookups from here take CountryName and a short? LanguageId and
        /// differ only in member and result type. Code using var compiles whichever one is called,
        /// so pick by name with care.
        /// </summary>
        Task<List<usp_Fetch_24x7_CountryCodeResult>> usp_Fetch_24x7_CountryCodeAsync(string CountryName, short? LanguageId, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        Task<List<usp_Fetch_Booking_CountryCodeResult>> usp_Fetch_Booking_CountryCodeAsync(string CountryName, short? LanguageId, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        Task<List<usp_Fetch_DidaTravel_CountryCodeResult>> usp_Fetch_DidaTravel_CountryCodeAsync(string CountryName, short? LanguageId, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        Task<List<usp_Fetch_DWT_CountryCodeResult>> usp_Fetch_DWT_CountryCodeAsync(string CountryName, short? LanguageId, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        Task<List<usp_Fetch_Expedia_CountryCodeResult>> usp_Fetch_Expedia_CountryCodeAsync(string CountryName, short? LanguageId, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        Task<List<usp_Fetch_GTA_CountryCodeResult>> usp_Fetch_GTA_CountryCodeAsync(string CountryName, short? LanguageId, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        Task<List<usp_Fetch_HooJooZat_CountryCodeResult>> usp_Fetch_HooJooZat_CountryCodeAsync(string CountryName, short? LanguageId, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        Task<List<usp_Fetch_Fly4AllHotel_CountryCodeResult>> usp_Fetch_Fly4AllHotel_CountryCodeAsync(string CountryName, short? LanguageId, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        Task<List<usp_Fetch_Hotelaat_CountryCodeResult>> usp_Fetch_Hotelaat_CountryCodeAsync(string CountryName, short? LanguageId, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// CityName is the only input, with no LanguageId, unlike the country code lookups around
        /// it.
        /// </summary>
        Task<List<usp_Fetch_IataByCityNameResult>> usp_Fetch_IataByCityNameAsync(string CityName, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        Task<List<usp_Fetch_Irix_CountryCodeResult>> usp_Fetch_Irix_CountryCodeAsync(string CountryName, short? LanguageId, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        Task<List<usp_Fetch_IrixHotel_CountryCodeResult>> usp_Fetch_IrixHotel_CountryCodeAsync(string CountryName, short? LanguageId, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        Task<List<usp_Fetch_Multireisen_CountryCodeResult>> usp_Fetch_Multireisen_CountryCodeAsync(string CountryName, short? LanguageId, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        Task<List<usp_Fetch_RatesPro_CountryCodeResult>> usp_Fetch_RatesPro_CountryCodeAsync(string CountryName, short? LanguageId, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        Task<List<usp_Fetch_Restel_CountryCodeResult>> usp_Fetch_Restel_CountryCodeAsync(string CountryName, short? LanguageId, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        Task<List<usp_Fetch_RezLive_CountryCodeResult>> usp_Fetch_RezLive_CountryCodeAsync(string CountryName, short? LanguageId, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        Task<List<usp_Fetch_Sabre_CountryCodeResult>> usp_Fetch_Sabre_CountryCodeAsync(string CountryName, short? LanguageId, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// This takes CityName, not CountryName, and its result type is
        /// usp_Fetch_STPHotel_CityCodeResult. Declare variables with that type.
        /// </summary>
        Task<List<usp_Fetch_STPHotel_CityCodeResult>> usp_Fetch_OBVATOHotel_CityCodeAsync(string CityName, short? LanguageId, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        Task<List<usp_Fetch_TBO_CountryCodeResult>> usp_Fetch_TBO_CountryCodeAsync(string CountryName, short? LanguageId, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        Task<List<usp_Fetch_TeamAmerica_CountryCodeResult>> usp_Fetch_TeamAmerica_CountryCodeAsync(string CountryName, short? LanguageId, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// ProductCode is the only input, unlike the country code lookups around it.
        /// </summary>
        Task<List<usp_Fetch_TeamAmerica_StaticDataResult>> usp_Fetch_TeamAmerica_StaticDataAsync(string ProductCode, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// One city code string and no language.
        /// </summary>
        Task<List<usp_Fetch_TrustYou_HotelIdResult>> usp_Fetch_TrustYou_HotelIdAsync(string IataCityCode, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        Task<List<usp_Fetch_Yalago_CountryCodeResult>> usp_Fetch_Yalago_CountryCodeAsync(string CountryName, short? LanguageId, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        Task<List<usp_FetchAlmosafer_CountryCodeResult>> usp_FetchAlmosafer_CountryCodeAsync(string CountryName, short? LanguageId, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// The hotel detail lookups take CityCode, Rating and SearchHotelName, all strings. A
        /// numeric rating must be formatted as text first.
        /// </summary>
        Task<List<usp_fetchAlmosaferHotelDetailsResult>> usp_fetchAlmosaferHotelDetailsAsync(string CityCode, string Rating, string SearchHotelName, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        Task<List<usp_FetchApplicableVisaRatesResult>> usp_FetchApplicableVisaRatesAsync(int? VisaTypeId, string NationalityCode, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        Task<List<usp_FetchBondai_CountryCodeResult>> usp_FetchBondai_CountryCodeAsync(string CountryName, short? LanguageId, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// CityCode is the only input.
        /// </summary>
        Task<List<usp_fetchDidaTravelHotelCodeResult>> usp_fetchDidaTravelHotelCodeAsync(string CityCode, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        Task<List<usp_fetch24x7HotelDetailsResult>> usp_fetch24x7HotelDetailsAsync(string CityCode, string Rating, string SearchHotelName, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// Supplier then Country. The unmapped-city lookup further down takes the same pair in the
        /// same order.
        /// </summary>
        Task<List<usp_FetchAllSupplierCityBySupplierAndCountryResult>> usp_FetchAllSupplierCityBySupplierAndCountryAsync(string Supplier, string Country, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// This takes CityName and no LanguageId, unlike the CountryName lookups.
        /// </summary>
        Task<List<usp_FetchDOTWCountryCodeResult>> usp_FetchDOTWCountryCodeAsync(string CityName, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        Task<List<usp_fetchExpediaHotelCodeResult>> usp_fetchExpediaHotelCodeAsync(string CityCode, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// There are no inputs besides the optional pair.
        /// </summary>
        Task<List<Usp_FetchDynamicUDIDMasterListResult>> Usp_FetchDynamicUDIDMasterListAsync(OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// One string id is the only input.
        /// </summary>
        Task<List<usp_FetchGiataHotelByGiataHotelIdResult>> usp_FetchGiataHotelByGiataHotelIdAsync(string GiataHotelId, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        Task<List<usp_FetchGRN_CountryCodeResult>> usp_FetchGRN_CountryCodeAsync(string CountryName, short? LanguageId, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        Task<List<usp_fetchGRNHotelDetailsResult>> usp_fetchGRNHotelDetailsAsync(string CityCode, string Rating, string SearchHotelName, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// CountryId is a string here, while usp_FetchHotelCityByCountryIdAsync takes it as int?.
        /// </summary>
        Task<List<usp_FetchHotelAllCountryResult>> usp_FetchHotelAllCountryAsync(string CountryId, string CountryName, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// CityCode as a string plus ZoneCode as int?. One other hotel code lookup below takes the
        /// same pair.
        /// </summary>
        Task<List<usp_fetchHotelBedsHotelCodeResult>> usp_fetchHotelBedsHotelCodeAsync(string CityCode, int? ZoneCode, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// LanguageId is int? here, not short? as in the neighbouring lookups.
        /// </summary>
        Task<List<usp_FetchHotelCityResult>> usp_FetchHotelCityAsync(string CityName, int? LanguageId, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// CountryId is int? here.
        /// </summary>
        Task<List<usp_FetchHotelCityByCountryIdResult>> usp_FetchHotelCityByCountryIdAsync(int? CountryId, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// CountryName and a short? LanguageId.
        /// </summary>
        Task<List<usp_FetchHotelCityByCountryNameResult>> usp_FetchHotelCityByCountryNameAsync(string CountryName, short? LanguageId, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// CityId is a string here, while the hotel codes lookup below takes it as int?.
        /// </summary>
        Task<List<usp_FetchHotelCityByIdResult>> usp_FetchHotelCityByIdAsync(string CityId, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// CityId is int?.
        /// </summary>
        Task<List<usp_FetchHotelCodesResult>> usp_FetchHotelCodesAsync(int? CityId, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// Supplier is the only input.
        /// </summary>
        Task<List<usp_FetchHotelCityDataBySupplierResult>> usp_FetchHotelCityDataBySupplierAsync(string Supplier, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// LanguageId is the only input, as short?.
        /// </summary>
        Task<List<usp_FetchHotelCountryResult>> usp_FetchHotelCountryAsync(short? LanguageId, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// CityName, HotelName and Supplier are three adjacent strings, so use named arguments.
        /// </summary>
        Task<List<usp_FetchHotelNameResult>> usp_FetchHotelNameAsync(string CityName, string HotelName, string Supplier, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        Task<List<usp_FetchHotelRack_CountryCodeResult>> usp_FetchHotelRack_CountryCodeAsync(string CountryName, short? LanguageId, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// cityCode begins with a lower-case c.
        /// </summary>
        Task<List<usp_fetchHotelRackHotelCodeResult>> usp_fetchHotelRackHotelCodeAsync(string cityCode, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        Task<List<usp_FetchIbyta_CountryCodeResult>> usp_FetchIbyta_CountryCodeAsync(string CountryName, short? LanguageId, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        Task<List<usp_fetchIbytaHotelDetailsResult>> usp_fetchIbytaHotelDetailsAsync(string CityCode, string Rating, string SearchHotelName, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        Task<List<usp_FetchLemonde_CountryCodeResult>> usp_FetchLemonde_CountryCodeAsync(string CountryName, short? LanguageId, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        Task<List<usp_fetchLemondeHotelDetailsResult>> usp_fetchLemondeHotelDetailsAsync(string CityCode, string Rating, string SearchHotelName, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        Task<List<usp_fetchHotelRackHotelDetailsResult>> usp_fetchHotelRackHotelDetailsAsync(string CityCode, string Rating, string SearchHotelName, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        Task<List<usp_fetchITripHotelCodeResult>> usp_fetchITripHotelCodeAsync(string CityCode, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// CorprateId is spelled as shown, and BookingType is a string.
        /// </summary>
        Task<List<Usp_FetchOrderNumberResult>> Usp_FetchOrderNumberAsync(int? CorprateId, int? SubAgencyId, string BookingType, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        Task<List<usp_fetchRateHawkHotelCodeResult>> usp_fetchRateHawkHotelCodeAsync(string CityCode, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// This adds HotelCategory as a fourth string after the three inputs of the other detail
        /// lookups.
        /// </summary>
        Task<List<usp_fetchRateHawkHotelDetailsResult>> usp_fetchRateHawkHotelDetailsAsync(string CityCode, string Rating, string SearchHotelName, string HotelCategory, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        Task<List<usp_FetchRateTiger_CountryCodeResult>> usp_FetchRateTiger_CountryCodeAsync(string CountryName, short? LanguageId, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        Task<List<usp_fetchRateTigerHotelDetailsResult>> usp_fetchRateTigerHotelDetailsAsync(string CityCode, string Rating, string SearchHotelName, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        Task<List<usp_FetchSbravetec_CountryCodeResult>> usp_FetchSbravetec_CountryCodeAsync(string CountryName, short? LanguageId, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        Task<List<usp_fetchSbravetecHotelCodeResult>> usp_fetchSbravetecHotelCodeAsync(string CityCode, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        Task<List<usp_fetchSbraveTecHotelDetailsResult>> usp_fetchSbraveTecHotelDetailsAsync(string CityCode, string Rating, string SearchHotelName, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        Task<List<usp_fetchTBOV2HotelDetailsResult>> usp_fetchTBOV2HotelDetailsAsync(string CityCode, string Rating, string SearchHotelName, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        Task<List<usp_fetchTripathonHotelDetailsResult>> usp_fetchTripathonHotelDetailsAsync(string CityCode, string Rating, string SearchHotelName, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// CityCode plus an int? ZoneCode, the same pair as the earlier zone lookup.
        /// </summary>
        Task<List<usp_fetchTravelGateXHotelCodeResult>> usp_fetchTravelGateXHotelCodeAsync(string CityCode, int? ZoneCode, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        Task<List<usp_fetchTravelPortHotelDetailResult>> usp_fetchTravelPortHotelDetailAsync(string CityCode, string Rating, string SearchHotelName, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        Task<List<usp_FetchTripathon_CountryCodeResult>> usp_FetchTripathon_CountryCodeAsync(string CountryName, short? LanguageId, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// The p-prefixed int? inputs are pVisaType, pSupplierId and pNationalityGroupID.
        /// </summary>
        Task<List<Usp_FetchVisaRateMasterListResult>> Usp_FetchVisaRateMasterListAsync(int? pVisaType, int? pSupplierId, int? pNationalityGroupID, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// Supplier is the only input.
        /// </summary>
        Task<List<usp_FetchSupplierCityDataInfoBySupplierResult>> usp_FetchSupplierCityDataInfoBySupplierAsync(string Supplier, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        Task<List<usp_FetchWithinEarth_CountryCodeResult>> usp_FetchWithinEarth_CountryCodeAsync(string CountryName, short? LanguageId, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        Task<List<usp_fetchWithinEarthHotelCodeResult>> usp_fetchWithinEarthHotelCodeAsync(string CityCode, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// This takes CityCode and Rating only, with no SearchHotelName.
        /// </summary>
        Task<List<usp_fetchWithinEarthHotelDetailResult>> usp_fetchWithinEarthHotelDetailAsync(string CityCode, string Rating, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// CountryName is the only input, with no LanguageId.
        /// </summary>
        Task<List<usp_FetchWTSCountryCodeResult>> usp_FetchWTSCountryCodeAsync(string CountryName, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// This returns the generated number as result rows. Each call may consume a number, so
        /// avoid speculative calls.
        /// </summary>
        Task<List<Usp_GenerateNextLOPNOResult>> Usp_GenerateNextLOPNOAsync(int? CorprateID, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// This also returns the next number as rows. Repeated calls can each advance the sequence
        /// held in the procedure.
        /// </summary>
        Task<List<Usp_GenerateNextMasterPNRNoResult>> Usp_GenerateNextMasterPNRNoAsync(OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// The inputs are ApplyToType and ApplyToId, then ServiceType, BrandID, Visible as bool?,
        /// and TypeCall.
        /// </summary>
        Task<List<Usp_GetActiveCouponCodeResult>> Usp_GetActiveCouponCodeAsync(string ApplyToType, int? ApplyToId, string ServiceType, int? BrandID, bool? Visible, string TypeCall, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// CurrentUserId and a booking date range.
        /// </summary>
        Task<List<Usp_GetAllCRRequestsResult>> Usp_GetAllCRRequestsAsync(int? CurrentUserId, System.DateTime? FromBookingDate, System.DateTime? ToBookingDate, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// CurrentUserId is the only input, with no date range.
        /// </summary>
        Task<List<Usp_GetAllVCCRequestsResult>> Usp_GetAllVCCRequestsAsync(int? CurrentUserId, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// Supplier then Country, the same pair as the all-supplier-city lookup above.
        /// </summary>
        Task<List<usp_FetchUnMappedCityBySupplierAndCountryResult>> usp_FetchUnMappedCityBySupplierAndCountryAsync(string Supplier, string Country, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// IssueDate and Traveldate both feed rule matching. TripType is int? while JourneyType is
        /// a string.
        /// </summary>
        Task<List<Usp_GetAppliedAirserviceRuleResult>> Usp_GetAppliedAirserviceRuleAsync(string ApplyToType, int? ApplyToId, string Airline, string DestinationCityCode, string SourceCityCode, int? TripType, string JourneyType, System.DateTime? IssueDate, System.DateTime? Traveldate, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// This shares ApplyToType, ApplyToId, Airline and TripType with the air service rule
        /// lookup. It adds Segment and SegmentIndicator, drops the city codes and JourneyType, and
        /// ends with BranchId and IsSECDeal, so the two argument lists are not interchangeable.
        /// </summary>
        Task<List<Usp_GetAppliedDealcodeResult>> Usp_GetAppliedDealcodeAsync(string ApplyToType, int? ApplyToId, string Airline, string Segment, string SegmentIndicator, int? TripType, System.DateTime? IssueDate, System.DateTime? Traveldate, int? BranchId, bool? IsSECDeal, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// TravelDate is capitalized here but written Traveldate in the other rule lookups, so
        /// named arguments must follow each member's spelling.
        /// </summary>
        Task<List<Usp_GetAppliedMultiCredentialsResult>> Usp_GetAppliedMultiCredentialsAsync(string ApplyToType, int? ApplyToId, string Segment, string SegmentIndicator, System.DateTime? IssueDate, System.DateTime? TravelDate, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// This takes ApplyTo and AppliedToList in place of the ApplyToType and ApplyToId pair,
        /// then PaxCount and the two dates.
        /// </summary>
        Task<List<Usp_GetAppliedPackageserviceRuleResult>> Usp_GetAppliedPackageserviceRuleAsync(string ApplyTo, string AppliedToList, int? PaxCount, System.DateTime? IssueDate, System.DateTime? Traveldate, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// The ApplyTo pair plus Airline, Destinationcode and PreferedType.
        /// </summary>
        Task<List<Usp_GetAppliedPreferedRuleResult>> Usp_GetAppliedPreferedRuleAsync(string ApplyToType, int? ApplyToId, string Airline, string Destinationcode, string PreferedType, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// Languageid has a lower-case i here.
        /// </summary>
        Task<List<Usp_GetAppliedVisaDynamicCountryRuleResult>> Usp_GetAppliedVisaDynamicCountryRuleAsync(string ApplyToType, int? ApplyToId, string CountryType, string DestinationCountry, int? Languageid, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// VisaTypeID is a string, and CoutryCode is spelled as shown.
        /// </summary>
        Task<List<Usp_GetAppliedVisaserviceRuleResult>> Usp_GetAppliedVisaserviceRuleAsync(string ApplyToType, int? ApplyToId, int? TripType, string VisaTypeID, string CoutryCode, string NationalityCode, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// The ...List variants take an identical parameter set but call different procedures and
        /// return different result types.
        /// </summary>
        Task<List<Usp_getApprovalruleResult>> Usp_getApprovalruleAsync(int? userid, int? Air_Adult, int? Air_Child, int? TripTypeId, string AirLine, string Air_Class, string From, string To, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// Hotel_Days and Hotel_Rating are int?, and the country and city are strings.
        /// </summary>
        Task<List<Usp_getApprovalrulehotelResult>> Usp_getApprovalrulehotelAsync(int? userid, int? Hotel_Days, string Hotel_Country, string Hotel_City, int? Hotel_Rating, int? TripTypeId, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// amount is decimal? in lower case, so money keeps exact scale.
        /// </summary>
        Task<List<Usp_getApprovalruleinsResult>> Usp_getApprovalruleinsAsync(int? userid, int? TripTypeId, string Country, decimal? amount, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// This takes the same eight inputs as Usp_getApprovalruleAsync.
        /// </summary>
        Task<List<Usp_getApprovalruleListResult>> Usp_getApprovalruleListAsync(int? userid, int? Air_Adult, int? Air_Child, int? TripTypeId, string AirLine, string Air_Class, string From, string To, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// This takes the same six inputs as the hotel approval rule.
        /// </summary>
        Task<List<Usp_getApprovalruleListhotelResult>> Usp_getApprovalruleListhotelAsync(int? userid, int? Hotel_Days, string Hotel_Country, string Hotel_City, int? Hotel_Rating, int? TripTypeId, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// userid, TripTypeId and a decimal? amount.
        /// </summary>
        Task<List<Usp_getApprovalrulemngResult>> Usp_getApprovalrulemngAsync(int? userid, int? TripTypeId, decimal? amount, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// The dates are strings here, whereas most reports take DateTime?.
        /// </summary>
        Task<List<Usp_GetBookingDetailsResult>> Usp_GetBookingDetailsAsync(string BookingType, string BookFromDate, string BookToDate, string PaymentType, string PaymentStatus, string TicketIssueStatus, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// BookingForCorporate is a string but BookingForSubAgency an int?, and the dates are still
        /// strings.
        /// </summary>
        Task<List<Usp_GetBookingDetails_NewResult>> Usp_GetBookingDetails_NewAsync(int? BookingBy, string BookingForCorporate, int? BookingForSubAgency, string BookingType, string BookFromDate, string BookToDate, string PaymentType, string PaymentStatus, string BookingStatus, string BookingDetail, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// Only an int comes back, with UserId, a date range and ApplyToId as inputs.
        /// </summary>
        Task<int> Usp_GetBookingsAsync(int? UserId, System.DateTime? FromDate, System.DateTime? ToDate, int? ApplyToId, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// There are no inputs besides the optional pair.
        /// </summary>
        Task<List<Usp_GetBrokenTransactionResult>> Usp_GetBrokenTransactionAsync(OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// CityName then CountryName.
        /// </summary>
        Task<List<usp_GetCityCountryIdResult>> usp_GetCityCountryIdAsync(string CityName, string CountryName, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// Term as a string and Userid as int?.
        /// </summary>
        Task<List<Usp_GetCompanyNameResult>> Usp_GetCompanyNameAsync(string Term, int? Userid, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// AirportCode is the only input.
        /// </summary>
        Task<List<usp_GetCountryCityZoneId_ByAirportCodeResult>> usp_GetCountryCityZoneId_ByAirportCodeAsync(string AirportCode, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// SearchId is the only input.
        /// </summary>
        Task<List<usp_GetCrossSaleListResult>> usp_GetCrossSaleListAsync(int? SearchId, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// There are five adjacent strings, so named arguments avoid silent swaps.
        /// </summary>
        Task<List<usp_GetOptionalFlightFieldsResult>> usp_GetOptionalFlightFieldsAsync(string Supplier, string Airline, string TransType, string FlightType, string Country, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// There are no inputs, and only an int comes back.
        /// </summary>
        Task<int> Usp_GetCustomerLimitExceededAsync(OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// There are no inputs besides the optional pair.
        /// </summary>
        Task<List<Usp_GetFailTransactionResult>> Usp_GetFailTransactionAsync(OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// UserId is the only input.
        /// </summary>
        Task<List<usp_GetFamilyMemberResult>> usp_GetFamilyMemberAsync(int? UserId, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// LocationName and a short? LanguageId.
        /// </summary>
        Task<List<usp_GetHotelCityCountryCodeResult>> usp_GetHotelCityCountryCodeAsync(string LocationName, short? LanguageId, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// There are no inputs besides the optional pair.
        /// </summary>
        Task<List<USP_GetPendingPaymentTransactionResult>> USP_GetPendingPaymentTransactionAsync(OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// There are no inputs besides the optional pair.
        /// </summary>
        Task<List<usp_GetProfileSyncUserDetailResult>> usp_GetProfileSyncUserDetailAsync(OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// FromAirportCode and a short? LanguageId.
        /// </summary>
        Task<List<Usp_GetTopDestination_ListResult>> Usp_GetTopDestination_ListAsync(string FromAirportCode, short? LanguageId, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// A date range is the only input.
        /// </summary>
        Task<List<USP_GetVisaOverstayReminderResult>> USP_GetVisaOverstayReminderAsync(System.DateTime? FromDate, System.DateTime? ToDate, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// There are no inputs besides the optional pair.
        /// </summary>
        Task<List<Usp_GetHotelFreecancellationResult>> Usp_GetHotelFreecancellationAsync(OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// RestrictedSupplierList is one string, after three int? ids, SearchId and Service.
        /// </summary>
        Task<List<usp_GetTravelPolicyCheckList_ByCorporateResult>> usp_GetTravelPolicyCheckList_ByCorporateAsync(int? CorporateId, int? SubAgencyId, int? UserId, int? SearchId, string Service, string RestrictedSupplierList, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// Every field is a string apart from VisaServiceId and NoOfPersonApplying, including the
        /// dates DOB, DateOfArrival and DateOfDeparture.
        /// </summary>
        Task<List<Usp_GetVisaDetailsResult>> Usp_GetVisaDetailsAsync(string ApplyFromDate, string ApplyToDate, int? VisaServiceId, string ApplyDate, int? NoOfPersonApplying, string ApplyForDays, string PrincipleApplicant, string PassportNumber, string Phone, string Email, string Status, string DOB, string Gender, string DateOfArrival, string DateOfDeparture, string Address, string Home_PhoneNumber, string Work_PhoneNumber, string Profession, string MaritalStatus, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// CityId is the only input, as int?.
        /// </summary>
        Task<List<Usp_GiataHotelByCityIdResult>> Usp_GiataHotelByCityIdAsync(int? CityId, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// This takes a single Location, not the eight slots of the air rule check, and LanguageId
        /// is int? in both rule checks.
        /// </summary>
        Task<List<Usp_Hotel_CheckSearchRulesResult>> Usp_Hotel_CheckSearchRulesAsync(string Location, int? LanguageId, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// LocationName and a short? LanguageId.
        /// </summary>
        Task<List<Usp_Hotel_SearchLocationResult>> Usp_Hotel_SearchLocationAsync(string LocationName, short? LanguageId, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// This takes the same two inputs as the hotel location search.
        /// </summary>
        Task<List<Usp_Hotel_SearchLocation_FromIataCodeResult>> Usp_Hotel_SearchLocation_FromIataCodeAsync(string LocationName, short? LanguageId, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// LocalDataBase is a three-state switch; null is sent as NULL.
        /// </summary>
        Task<List<Usp_Hotel_SearchLocation_ListResult>> Usp_Hotel_SearchLocation_ListAsync(string LocationName, short? LanguageId, bool? LocalDataBase, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// IPAddress is the only input, as a string.
        /// </summary>
        Task<List<Usp_IsIpAddress_BlockedResult>> Usp_IsIpAddress_BlockedAsync(string IPAddress, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// This adds Type and Id as strings after IPAddress.
        /// </summary>
        Task<List<Usp_IsIpAddress_Blocked_ByUserResult>> Usp_IsIpAddress_Blocked_ByUserAsync(string IPAddress, string Type, string Id, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// LocationName and a short? LanguageId.
        /// </summary>
        Task<List<Usp_LocationList_MessageDetailResult>> Usp_LocationList_MessageDetailAsync(string LocationName, short? LanguageId, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// LocationName is the only input.
        /// </summary>
        Task<List<Usp_ManageDestination_CityResult>> Usp_ManageDestination_CityAsync(string LocationName, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// AlmenixSupplier is a DataTable that must match the procedure's table type.
        /// </summary>
        Task<List<Usp_AlmenixRouteSupplierLocationResult>> Usp_AlmenixRouteSupplierLocationAsync(DataTable AlmenixSupplier, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// There are no inputs besides the optional pair.
        /// </summary>
        Task<List<Usp_Schedule_Daily_BookingsResult>> Usp_Schedule_Daily_BookingsAsync(OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// CityRoutes is one string carrying several routes, packed in the format the procedure
        /// parses.
        /// </summary>
        Task<List<USP_SetTravelFusionLocationDetailResult>> USP_SetTravelFusionLocationDetailAsync(string CityRoutes, string Airline, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// Show_Corporate and Show_SubAgency are two bool? switches. Each has three states, so the
        /// caller can send 3 × 3 = 9 combinations.
        /// </summary>
        Task<List<Usp_Summary_ReportResult>> Usp_Summary_ReportAsync(bool? Show_Corporate, bool? Show_SubAgency, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// LocationName and a short? LanguageId.
        /// </summary>
        Task<List<Usp_Tour_SearchPackageResult>> Usp_Tour_SearchPackageAsync(string LocationName, short? LanguageId, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// TravellerName and UserTypeName as strings, then a short? LanguageId.
        /// </summary>
        Task<List<Usp_Travellers_ListResult>> Usp_Travellers_ListAsync(string TravellerName, string UserTypeName, short? LanguageId, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// OrderNo is long? and Service a string, and only an int comes back.
        /// </summary>
        Task<int> usp_TripPlanner_TicketUpdateAsync(long? OrderNo, string Service, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// HotelList is one delimited string. The returned rows describe the outcome.
        /// </summary>
        Task<List<usp_UpdateExpediaHotelCodeIsActiveResult>> usp_UpdateExpediaHotelCodeIsActiveAsync(string HotelList, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// This takes the same two three-state switches as the summary report.
        /// </summary>
        Task<List<Usp_WS_Usage_Summary_ReportResult>> Usp_WS_Usage_Summary_ReportAsync(bool? Show_Corporate, bool? Show_SubAgency, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// idType qualifies what id refers to. walletid can be null.
        /// </summary>
        Task<List<UspGetBalanceResult>> UspGetBalanceAsync(int? id, string idType, int? walletid, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// bookpaxid targets a single passenger booking, unlike the BookingID-based cancel calls.
        /// </summary>
        Task<int> VoidTicketAsync(int? bookpaxid, int? Voidby, decimal? VoidSF, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// There are no inputs, and rows come back.
        /// </summary>
        Task<List<SP_GetBookingIdNoTicketResult>> SP_GetBookingIdNoTicketAsync(OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken));
    }
}
