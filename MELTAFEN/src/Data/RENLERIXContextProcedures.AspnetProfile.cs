/*
 * Wraps eleven SQL Server stored procedures as async methods on the shared _context, one method
 * per procedure. Every method follows the same path: it builds an Int output parameter for the
 * procedure's RETURN status, builds typed input parameters with nulls mapped to SQL NULL, runs an
 * EXEC batch, copies the status into the caller's optional OutputParameter, and returns the call's
 * result. Three methods read rows into typed result lists through _context.SqlQueryAsync. The
 * other eight run through Database.ExecuteSqlRawAsync and return its int. Nothing is shared
 * between calls except _context, so the methods can be called in any order.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Data.SqlClient;
using Microsoft.EntityFrameworkCore;
using MELTAFEN.Models;

namespace MELTAFEN.Data
{
    public partial class RENLERIXContextProcedures : IRENLERIXContextProcedures
    {
        /// <summary>
        /// Stores page settings shared by all users. The int returned is the rows-affected figure
        /// from ExecuteSqlRawAsync, not the procedure's status; callers wanting the status pass an
        /// OutputParameter&lt;int&gt; holder.
        /// </summary>
        public virtual async Task<int> aspnet_PersonalizationAllUsers_SetPageSettingsAsync(string ApplicationName, string Path, byte[] PageSettings, DateTime? CurrentTimeUtc, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            // The "EXEC @returnValue = proc" form in the batch writes the procedure's RETURN
            // status into this Output parameter; the name must match the @returnValue placeholder,
            // because SqlClient binds parameters by name.
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            // Array order does not decide which procedure argument gets which value, since binding
            // is by name; what matters is the positional order of placeholders in the EXEC text,
            // which must follow the procedure's declared parameter order.
            var sqlParameters = new []
            {
                new SqlParameter
                {
                    // A null string becomes DBNull so SQL NULL is sent; a parameter whose Value is
                    // plain null is treated by SqlClient as not supplied, and the procedure would
                    // then report a missing argument. Size 512 caps what is sent, so a
                    // 600-character value would reach the server as its first 512 characters.
                    ParameterName = "ApplicationName",
                    Size = 512,
                    Value = ApplicationName  ?? (object)DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                new SqlParameter
                {
                    ParameterName = "Path",
                    Size = 512,
                    Value = Path  ?? (object)DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                new SqlParameter
                {
                    ParameterName = "PageSettings",
                    Value = PageSettings  ?? (object)DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.Image,
                },
                new SqlParameter
                {
                    ParameterName = "CurrentTimeUtc",
                    Value = CurrentTimeUtc ?? (object)DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.DateTime,
                },
                parameterreturnValue,
            };


            // The Image-typed PageSettings has no Size, so its length comes from the byte array
            // itself. A CurrentTimeUtc outside the SQL datetime range (years 1753 to 9999), such
            // as DateTime.MinValue, makes SqlClient throw before the batch runs.
            var _ = await _context.Database.ExecuteSqlRawAsync("EXEC @returnValue = [dbo].[aspnet_PersonalizationAllUsers_SetPageSettings] @ApplicationName, @Path, @PageSettings, @CurrentTimeUtc", sqlParameters, cancellationToken);
            // Read only after the await completes, so the status written by the EXEC is present;
            // with no holder passed, the null-conditional call drops the status. If the awaited
            // call throws or is cancelled, this line is never reached and the holder stays unset.
            returnValue?.SetValue(parameterreturnValue.Value);
            // Despite its name, _ is an ordinary local holding the rows-affected count.
            return _;
        }
        /// <summary>
        /// Reads per-user page settings as rows mapped to
        /// aspnet_PersonalizationPerUser_GetPageSettingsResult, so the method returns a list
        /// instead of a count.
        /// </summary>
        public virtual async Task<List<aspnet_PersonalizationPerUser_GetPageSettingsResult>> aspnet_PersonalizationPerUser_GetPageSettingsAsync(string ApplicationName, string UserName, string Path, DateTime? CurrentTimeUtc, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            // Same status-capturing Output parameter as the other wrappers; only its value, not
            // the rows, reports the procedure's RETURN code.
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            // Four inputs plus the status parameter; UserName and Path both share the
            // 512-character limit, and CurrentTimeUtc is sent as datetime.
            var sqlParameters = new []
            {
                new SqlParameter
                {
                    // Null and non-null strings alike follow the DBNull mapping, so an absent
                    // application name reaches the procedure as SQL NULL and not as an empty
                    // string.
                    ParameterName = "ApplicationName",
                    Size = 512,
                    Value = ApplicationName  ?? (object)DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                new SqlParameter
                {
                    ParameterName = "UserName",
                    Size = 512,
                    Value = UserName  ?? (object)DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                new SqlParameter
                {
                    ParameterName = "Path",
                    Size = 512,
                    Value = Path  ?? (object)DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                new SqlParameter
                {
                    ParameterName = "CurrentTimeUtc",
                    Value = CurrentTimeUtc ?? (object)DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.DateTime,
                },
                parameterreturnValue,
            };



            // Rows come back through _context.SqlQueryAsync with the same parameter array; the
            // placeholders in the text must keep the procedure's positional order.
            var _ = await _context.SqlQueryAsync<MELTAFEN.Models.aspnet_PersonalizationPerUser_GetPageSettingsResult>("EXEC @returnValue = [dbo].[aspnet_PersonalizationPerUser_GetPageSettings] @ApplicationName, @UserName, @Path, @CurrentTimeUtc", sqlParameters, cancellationToken);
            // The status is copied only once the query call has returned.
            returnValue?.SetValue(parameterreturnValue.Value);
            // The list produced by SqlQueryAsync is handed back as-is.
            return _;
        }
        /// <summary>
        /// Resets per-user settings for a path; no PageSettings argument is sent, so the EXEC text
        /// has four inputs rather than five.
        /// </summary>
        public virtual async Task<int> aspnet_PersonalizationPerUser_ResetPageSettingsAsync(string ApplicationName, string UserName, string Path, DateTime? CurrentTimeUtc, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            // Output parameter that captures the RETURN status of the reset procedure.
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            // Same input shape as the per-user read: application, user, path and current time.
            var sqlParameters = new []
            {
                new SqlParameter
                {
                    // Application name is sent as NVarChar with the 512-character cap, like every
                    // other string input here except UserNames.
                    ParameterName = "ApplicationName",
                    Size = 512,
                    Value = ApplicationName  ?? (object)DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                new SqlParameter
                {
                    ParameterName = "UserName",
                    Size = 512,
                    Value = UserName  ?? (object)DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                new SqlParameter
                {
                    ParameterName = "Path",
                    Size = 512,
                    Value = Path  ?? (object)DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                new SqlParameter
                {
                    ParameterName = "CurrentTimeUtc",
                    Value = CurrentTimeUtc ?? (object)DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.DateTime,
                },
                parameterreturnValue,
            };


            // Run as a non-query; any rows the procedure might select are not read, only the
            // rows-affected figure comes back.
            var _ = await _context.Database.ExecuteSqlRawAsync("EXEC @returnValue = [dbo].[aspnet_PersonalizationPerUser_ResetPageSettings] @ApplicationName, @UserName, @Path, @CurrentTimeUtc", sqlParameters, cancellationToken);
            // Status copy, skipped when the caller passes no holder.
            returnValue?.SetValue(parameterreturnValue.Value);
            // Rows-affected figure from ExecuteSqlRawAsync.
            return _;
        }
        /// <summary>
        /// Writes per-user page settings; combines the user and path inputs of the reset with the
        /// binary PageSettings of the all-users setter.
        /// </summary>
        public virtual async Task<int> aspnet_PersonalizationPerUser_SetPageSettingsAsync(string ApplicationName, string UserName, string Path, byte[] PageSettings, DateTime? CurrentTimeUtc, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            // Status parameter for the per-user setter.
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            // Five inputs: PageSettings sits between Path and CurrentTimeUtc, matching its
            // position in the EXEC text.
            var sqlParameters = new []
            {
                new SqlParameter
                {
                    // Null-to-DBNull mapping applies to each input, including the byte array
                    // below, so a null PageSettings is sent as SQL NULL.
                    ParameterName = "ApplicationName",
                    Size = 512,
                    Value = ApplicationName  ?? (object)DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                new SqlParameter
                {
                    ParameterName = "UserName",
                    Size = 512,
                    Value = UserName  ?? (object)DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                new SqlParameter
                {
                    ParameterName = "Path",
                    Size = 512,
                    Value = Path  ?? (object)DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                new SqlParameter
                {
                    ParameterName = "PageSettings",
                    Value = PageSettings  ?? (object)DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.Image,
                },
                new SqlParameter
                {
                    ParameterName = "CurrentTimeUtc",
                    Value = CurrentTimeUtc ?? (object)DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.DateTime,
                },
                parameterreturnValue,
            };


            // A non-query EXEC with five positional arguments; reordering placeholders here
            // without matching the procedure would send values to the wrong parameters even though
            // names still bind.
            var _ = await _context.Database.ExecuteSqlRawAsync("EXEC @returnValue = [dbo].[aspnet_PersonalizationPerUser_SetPageSettings] @ApplicationName, @UserName, @Path, @PageSettings, @CurrentTimeUtc", sqlParameters, cancellationToken);
            // Status copied after execution finishes.
            returnValue?.SetValue(parameterreturnValue.Value);
            // Returns the rows-affected figure.
            return _;
        }
        /// <summary>
        /// Deletes profiles inactive since a given date. ProfileAuthOptions and InactiveSinceDate
        /// are nullable, so omitting them sends SQL NULL instead of a default.
        /// </summary>
        public virtual async Task<int> aspnet_Profile_DeleteInactiveProfilesAsync(string ApplicationName, int? ProfileAuthOptions, DateTime? InactiveSinceDate, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            // Status parameter; callers needing the procedure's own result code read it from here.
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            // Int and datetime inputs carry no Size, since their width is fixed by the SQL type.
            var sqlParameters = new []
            {
                new SqlParameter
                {
                    // Application name, capped at 512 characters.
                    ParameterName = "ApplicationName",
                    Size = 512,
                    Value = ApplicationName  ?? (object)DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                new SqlParameter
                {
                    ParameterName = "ProfileAuthOptions",
                    Value = ProfileAuthOptions ?? (object)DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.Int,
                },
                new SqlParameter
                {
                    ParameterName = "InactiveSinceDate",
                    Value = InactiveSinceDate ?? (object)DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.DateTime,
                },
                parameterreturnValue,
            };


            // Non-query execution; the int returned is what EF Core reports as affected rows for
            // the batch.
            var _ = await _context.Database.ExecuteSqlRawAsync("EXEC @returnValue = [dbo].[aspnet_Profile_DeleteInactiveProfiles] @ApplicationName, @ProfileAuthOptions, @InactiveSinceDate", sqlParameters, cancellationToken);
            // Status copy after the await.
            returnValue?.SetValue(parameterreturnValue.Value);
            // Rows-affected figure, which may differ from how many profiles the procedure itself
            // removed.
            return _;
        }
        /// <summary>
        /// Deletes profiles for the names passed in the single UserNames string.
        /// </summary>
        public virtual async Task<int> aspnet_Profile_DeleteProfilesAsync(string ApplicationName, string UserNames, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            // Status parameter for the delete.
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            // Only two inputs besides the status parameter.
            var sqlParameters = new []
            {
                new SqlParameter
                {
                    // Application name uses the usual 512 cap, while UserNames below allows up to
                    // 8000, so many names can travel in one string.
                    ParameterName = "ApplicationName",
                    Size = 512,
                    Value = ApplicationName  ?? (object)DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                new SqlParameter
                {
                    ParameterName = "UserNames",
                    Size = 8000,
                    Value = UserNames  ?? (object)DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                parameterreturnValue,
            };


            // Non-query EXEC with two positional arguments.
            var _ = await _context.Database.ExecuteSqlRawAsync("EXEC @returnValue = [dbo].[aspnet_Profile_DeleteProfiles] @ApplicationName, @UserNames", sqlParameters, cancellationToken);
            // Status copy, skipped without a holder.
            returnValue?.SetValue(parameterreturnValue.Value);
            // Rows-affected figure from the batch.
            return _;
        }
        /// <summary>
        /// Same inputs as the inactive-profile delete. As with the other non-query wrappers, the
        /// int returned is EF Core's rows-affected figure; any figure the procedure produces is
        /// available here only through returnValue.
        /// </summary>
        public virtual async Task<int> aspnet_Profile_GetNumberOfInactiveProfilesAsync(string ApplicationName, int? ProfileAuthOptions, DateTime? InactiveSinceDate, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            // Output parameter through which the procedure's RETURN value reaches the caller.
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            // ProfileAuthOptions and InactiveSinceDate are passed through unchanged, null becoming
            // SQL NULL.
            var sqlParameters = new []
            {
                new SqlParameter
                {
                    // Application name, NVarChar with the 512 cap.
                    ParameterName = "ApplicationName",
                    Size = 512,
                    Value = ApplicationName  ?? (object)DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                new SqlParameter
                {
                    ParameterName = "ProfileAuthOptions",
                    Value = ProfileAuthOptions ?? (object)DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.Int,
                },
                new SqlParameter
                {
                    ParameterName = "InactiveSinceDate",
                    Value = InactiveSinceDate ?? (object)DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.DateTime,
                },
                parameterreturnValue,
            };


            // Run as a non-query, so result-set rows, if any, are not read.
            var _ = await _context.Database.ExecuteSqlRawAsync("EXEC @returnValue = [dbo].[aspnet_Profile_GetNumberOfInactiveProfiles] @ApplicationName, @ProfileAuthOptions, @InactiveSinceDate", sqlParameters, cancellationToken);
            // Status copy after execution.
            returnValue?.SetValue(parameterreturnValue.Value);
            // Rows-affected figure, not a profile count.
            return _;
        }
        /// <summary>
        /// Returns a page of profiles as aspnet_Profile_GetProfilesResult rows. PageIndex and
        /// PageSize are passed through without checks, so negative or zero values reach the
        /// procedure unchanged.
        /// </summary>
        public virtual async Task<List<aspnet_Profile_GetProfilesResult>> aspnet_Profile_GetProfilesAsync(string ApplicationName, int? ProfileAuthOptions, int? PageIndex, int? PageSize, string UserNameToMatch, DateTime? InactiveSinceDate, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            // Status parameter, read after the query completes.
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            // Six inputs plus status; their order in the EXEC text follows ApplicationName,
            // ProfileAuthOptions, PageIndex, PageSize, UserNameToMatch, InactiveSinceDate.
            var sqlParameters = new []
            {
                new SqlParameter
                {
                    // Application name with the 512 cap; UserNameToMatch uses the same cap further
                    // down.
                    ParameterName = "ApplicationName",
                    Size = 512,
                    Value = ApplicationName  ?? (object)DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                new SqlParameter
                {
                    ParameterName = "ProfileAuthOptions",
                    Value = ProfileAuthOptions ?? (object)DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.Int,
                },
                new SqlParameter
                {
                    ParameterName = "PageIndex",
                    Value = PageIndex ?? (object)DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.Int,
                },
                new SqlParameter
                {
                    ParameterName = "PageSize",
                    Value = PageSize ?? (object)DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.Int,
                },
                new SqlParameter
                {
                    ParameterName = "UserNameToMatch",
                    Size = 512,
                    Value = UserNameToMatch  ?? (object)DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                new SqlParameter
                {
                    ParameterName = "InactiveSinceDate",
                    Value = InactiveSinceDate ?? (object)DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.DateTime,
                },
                parameterreturnValue,
            };



            // Rows are read through SqlQueryAsync, the same route as the other two list-returning
            // wrappers.
            var _ = await _context.SqlQueryAsync<MELTAFEN.Models.aspnet_Profile_GetProfilesResult>("EXEC @returnValue = [dbo].[aspnet_Profile_GetProfiles] @ApplicationName, @ProfileAuthOptions, @PageIndex, @PageSize, @UserNameToMatch, @InactiveSinceDate", sqlParameters, cancellationToken);
            // Status copied once the query returns.
            returnValue?.SetValue(parameterreturnValue.Value);
            // Returns the mapped page of rows.
            return _;
        }
        /// <summary>
        /// Reads stored profile properties for one user as aspnet_Profile_GetPropertiesResult rows.
        /// </summary>
        public virtual async Task<List<aspnet_Profile_GetPropertiesResult>> aspnet_Profile_GetPropertiesAsync(string ApplicationName, string UserName, DateTime? CurrentTimeUtc, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            // Output parameter for the RETURN status of the property read.
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            // Three inputs: application, user and the current UTC time as datetime.
            var sqlParameters = new []
            {
                new SqlParameter
                {
                    // Application name; a null here is sent as SQL NULL.
                    ParameterName = "ApplicationName",
                    Size = 512,
                    Value = ApplicationName  ?? (object)DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                new SqlParameter
                {
                    ParameterName = "UserName",
                    Size = 512,
                    Value = UserName  ?? (object)DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                new SqlParameter
                {
                    ParameterName = "CurrentTimeUtc",
                    Value = CurrentTimeUtc ?? (object)DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.DateTime,
                },
                parameterreturnValue,
            };



            // Query through SqlQueryAsync with three positional placeholders.
            var _ = await _context.SqlQueryAsync<MELTAFEN.Models.aspnet_Profile_GetPropertiesResult>("EXEC @returnValue = [dbo].[aspnet_Profile_GetProperties] @ApplicationName, @UserName, @CurrentTimeUtc", sqlParameters, cancellationToken);
            // Status copy after the query call.
            returnValue?.SetValue(parameterreturnValue.Value);
            // Returns the rows as produced by SqlQueryAsync.
            return _;
        }
        /// <summary>
        /// Saves profile properties for a user; names and string values go as NText and binary
        /// values as Image, all without a Size so their full length is sent.
        /// </summary>
        public virtual async Task<int> aspnet_Profile_SetPropertiesAsync(string ApplicationName, string PropertyNames, string PropertyValuesString, byte[] PropertyValuesBinary, string UserName, bool? IsUserAnonymous, DateTime? CurrentTimeUtc, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            // Status parameter for the property write.
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            // Seven inputs plus status; IsUserAnonymous maps true to 1 and false to 0 as Bit, and
            // null to SQL NULL.
            var sqlParameters = new []
            {
                new SqlParameter
                {
                    // Only ApplicationName and UserName carry the 512 cap; the NText and Image
                    // inputs have none.
                    ParameterName = "ApplicationName",
                    Size = 512,
                    Value = ApplicationName  ?? (object)DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                new SqlParameter
                {
                    ParameterName = "PropertyNames",
                    Value = PropertyNames  ?? (object)DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.NText,
                },
                new SqlParameter
                {
                    ParameterName = "PropertyValuesString",
                    Value = PropertyValuesString  ?? (object)DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.NText,
                },
                new SqlParameter
                {
                    ParameterName = "PropertyValuesBinary",
                    Value = PropertyValuesBinary  ?? (object)DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.Image,
                },
                new SqlParameter
                {
                    ParameterName = "UserName",
                    Size = 512,
                    Value = UserName  ?? (object)DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                new SqlParameter
                {
                    ParameterName = "IsUserAnonymous",
                    Value = IsUserAnonymous ?? (object)DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.Bit,
                },
                new SqlParameter
                {
                    ParameterName = "CurrentTimeUtc",
                    Value = CurrentTimeUtc ?? (object)DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.DateTime,
                },
                parameterreturnValue,
            };


            // Non-query EXEC whose placeholder order puts UserName after the three property
            // inputs, matching the procedure's positional order.
            var _ = await _context.Database.ExecuteSqlRawAsync("EXEC @returnValue = [dbo].[aspnet_Profile_SetProperties] @ApplicationName, @PropertyNames, @PropertyValuesString, @PropertyValuesBinary, @UserName, @IsUserAnonymous, @CurrentTimeUtc", sqlParameters, cancellationToken);
            // Status copy after execution.
            returnValue?.SetValue(parameterreturnValue.Value);
            // Rows-affected figure from the batch.
            return _;
        }
        /// <summary>
        /// Registers a schema version for a feature; both string inputs use a 256-character cap
        /// instead of 512.
        /// </summary>
        public virtual async Task<int> aspnet_RegisterSchemaVersionAsync(string Feature, string CompatibleSchemaVersion, bool? IsCurrentVersion, bool? RemoveIncompatibleSchema, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            // Output parameter receiving the registration procedure's RETURN status.
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            // Two NVarChar inputs and two Bit flags, with nulls sent as SQL NULL.
            var sqlParameters = new []
            {
                new SqlParameter
                {
                    // Feature is limited to 256 characters, so a longer value would be sent
                    // truncated to its first 256.
                    ParameterName = "Feature",
                    Size = 256,
                    Value = Feature  ?? (object)DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                new SqlParameter
                {
                    ParameterName = "CompatibleSchemaVersion",
                    Size = 256,
                    Value = CompatibleSchemaVersion  ?? (object)DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                new SqlParameter
                {
                    ParameterName = "IsCurrentVersion",
                    Value = IsCurrentVersion ?? (object)DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.Bit,
                },
                new SqlParameter
                {
                    ParameterName = "RemoveIncompatibleSchema",
                    Value = RemoveIncompatibleSchema ?? (object)DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.Bit,
                },
                parameterreturnValue,
            };


            // Non-query EXEC with four positional arguments.
            var _ = await _context.Database.ExecuteSqlRawAsync("EXEC @returnValue = [dbo].[aspnet_RegisterSchemaVersion] @Feature, @CompatibleSchemaVersion, @IsCurrentVersion, @RemoveIncompatibleSchema", sqlParameters, cancellationToken);
            // Status copy, skipped when no holder is given.
            returnValue?.SetValue(parameterreturnValue.Value);
            // Rows-affected figure, the same kind of result as the other seven non-query wrappers.
            return _;
        }
    }
}
