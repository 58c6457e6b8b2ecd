/*
 * Wraps SQL Server stored procedures in dbo, one method per procedure. Each method builds a
 * SqlParameter array from its arguments and runs an EXEC statement through _context. An output
 * parameter named returnValue is added to every array, and "EXEC @returnValue = ..." stores the
 * procedure's integer return status in it. Procedures that only change data run through
 * Database.ExecuteSqlRaw and hand back its count. Those that return rows run through
 * _context.SqlQuery, and Mapster's Adapt maps the rows onto a model list. The methods share no
 * state beyond _context, so they can be called in any order.
 */
using Mapster;
using Microsoft.Data.SqlClient;
using Microsoft.EntityFrameworkCore;
using MELTAFEN.Models;
using System;
using System.Collections.Generic;
using System.Data;
using System.Threading;

namespace MELTAFEN.Data
{
	public partial class STPEntities : RENLERIXContext
	{
		/// <summary>
		/// Sends the application name, path, settings blob and timestamp to
		/// aspnet_PersonalizationAllUsers_SetPageSettings; it has no UserName argument, unlike
		/// aspnet_PersonalizationPerUser_SetPageSettings further down.
		/// </summary>
		public virtual int aspnet_PersonalizationAllUsers_SetPageSettings(string ApplicationName, string Path, byte[] PageSettings, System.Nullable<DateTime> CurrentTimeUtc, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken))
		{

			// Created fresh on each call, so the value read back after execution belongs to this
			// call only; no Value is set because the direction is Output and the server fills it
			// in.
			var paramreturnValue = new SqlParameter
			{
				ParameterName = "returnValue",
				Direction = System.Data.ParameterDirection.Output,
				SqlDbType = System.Data.SqlDbType.Int,
			};
			// Array order does not decide binding: SqlClient matches each @name in the EXEC text
			// to a ParameterName, so every name used in the statement must appear here exactly
			// once. The order in which the procedure sees its arguments comes from the EXEC string
			// instead.
			var sqlParameters = new SqlParameter[]
			{
				new SqlParameter
				{
					// Size 512 bounds the nvarchar input in characters, and SqlClient truncates a
					// longer input to Size; for example, a 600-character name reaches the
					// procedure as its first 512 characters. The ?? DBNull.Value pattern on every
					// input turns a CLR null into SQL NULL, because a parameter whose Value is
					// null counts as having no value at all.
					ParameterName = "ApplicationName",
					Size = 512,
					Value = ApplicationName ?? (object)System.DBNull.Value,
					SqlDbType = System.Data.SqlDbType.NVarChar,
				},
				new SqlParameter
				{
					ParameterName = "Path",
					Size = 512,
					Value = Path ?? (object)System.DBNull.Value,
					SqlDbType = System.Data.SqlDbType.NVarChar,
				},
				new SqlParameter
				{
					ParameterName = "PageSettings",
					Value = PageSettings ?? (object)System.DBNull.Value,
					SqlDbType = System.Data.SqlDbType.Image,
				},
				new SqlParameter
				{
					ParameterName = "CurrentTimeUtc",
					Value = CurrentTimeUtc ?? (object)System.DBNull.Value,
					SqlDbType = System.Data.SqlDbType.DateTime,
				},
paramreturnValue
			};
			// The "EXEC @returnValue =" prefix is what puts the procedure's RETURN status into the
			// output parameter; without it that parameter stays DBNull. ExecuteSqlRaw returns the
			// rows-affected count reported by the server, which is -1 when the server reports no
			// counts.
			var _ = _context.Database.ExecuteSqlRaw("EXEC @returnValue = [dbo].[aspnet_PersonalizationAllUsers_SetPageSettings] @ApplicationName, @Path, @PageSettings, @CurrentTimeUtc", sqlParameters);

			// Read only after execution, because output values are filled in when the command
			// completes. If the caller passed no OutputParameter, the null-conditional call skips
			// the copy and the status is discarded.
			returnValue?.SetValue(paramreturnValue.Value);

			// Callers get the affected-row count, not the status, so a caller that must check the
			// procedure's result code has to supply returnValue.
			return _;
		}
		/// <summary>
		/// Reads per-user page settings for one application, user and path. Like the other
		/// row-returning methods, it returns a mapped list instead of a count.
		/// </summary>
		public virtual List<Models.aspnet_PersonalizationPerUser_GetPageSettings_Result> aspnet_PersonalizationPerUser_GetPageSettings(string ApplicationName, string UserName, string Path, System.Nullable<DateTime> CurrentTimeUtc, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken))
		{
			var paramreturnValue = new SqlParameter
			{
				ParameterName = "returnValue",
				Direction = System.Data.ParameterDirection.Output,
				SqlDbType = System.Data.SqlDbType.Int,
			};
			var sqlParameters = new SqlParameter[]
			{
				new SqlParameter
				{
					ParameterName = "ApplicationName",
					Size = 512,
					Value = ApplicationName ?? (object)System.DBNull.Value,
					SqlDbType = System.Data.SqlDbType.NVarChar,
				},
				new SqlParameter
				{
					ParameterName = "UserName",
					Size = 512,
					Value = UserName ?? (object)System.DBNull.Value,
					SqlDbType = System.Data.SqlDbType.NVarChar,
				},
				new SqlParameter
				{
					ParameterName = "Path",
					Size = 512,
					Value = Path ?? (object)System.DBNull.Value,
					SqlDbType = System.Data.SqlDbType.NVarChar,
				},
				new SqlParameter
				{
					ParameterName = "CurrentTimeUtc",
					Value = CurrentTimeUtc ?? (object)System.DBNull.Value,
					SqlDbType = System.Data.SqlDbType.DateTime,
				},
paramreturnValue
			};
			// Runs through _context.SqlQuery with
			// aspnet_PersonalizationPerUser_GetPageSettingsResult, a different type from the
			// _Result model this method returns. Unlike the ExecuteSqlRaw calls, it passes
			// cancellationToken along.
			var _ = _context.SqlQuery<Models.aspnet_PersonalizationPerUser_GetPageSettingsResult>("EXEC @returnValue = [dbo].[aspnet_PersonalizationPerUser_GetPageSettings] @ApplicationName, @UserName, @Path, @CurrentTimeUtc", sqlParameters, cancellationToken);

			// Adapt copies the query rows into a new List of the public _Result model, matching
			// members by name under Mapster's default configuration. A member whose name differs
			// between the two types is left at its default value.
			var ___ = _.Adapt<List<Models.aspnet_PersonalizationPerUser_GetPageSettings_Result>>();

			// Copied after both the query and the mapping have run. SQL Server sends output values
			// only after the result rows, so this value is filled only once the query's rows have
			// been fully read.
			returnValue?.SetValue(paramreturnValue.Value);

			return ___;
		}
		/// <summary>
		/// Takes the same inputs as the per-user read (application, user, path, time) but runs as a
		/// non-query, so the caller sees only the affected-row count and the optional status.
		/// </summary>
		public virtual int aspnet_PersonalizationPerUser_ResetPageSettings(string ApplicationName, string UserName, string Path, System.Nullable<DateTime> CurrentTimeUtc, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken))
		{

			var paramreturnValue = new SqlParameter
			{
				ParameterName = "returnValue",
				Direction = System.Data.ParameterDirection.Output,
				SqlDbType = System.Data.SqlDbType.Int,
			};
			var sqlParameters = new SqlParameter[]
			{
				new SqlParameter
				{
					ParameterName = "ApplicationName",
					Size = 512,
					Value = ApplicationName ?? (object)System.DBNull.Value,
					SqlDbType = System.Data.SqlDbType.NVarChar,
				},
				new SqlParameter
				{
					ParameterName = "UserName",
					Size = 512,
					Value = UserName ?? (object)System.DBNull.Value,
					SqlDbType = System.Data.SqlDbType.NVarChar,
				},
				new SqlParameter
				{
					ParameterName = "Path",
					Size = 512,
					Value = Path ?? (object)System.DBNull.Value,
					SqlDbType = System.Data.SqlDbType.NVarChar,
				},
				new SqlParameter
				{
					ParameterName = "CurrentTimeUtc",
					Value = CurrentTimeUtc ?? (object)System.DBNull.Value,
					SqlDbType = System.Data.SqlDbType.DateTime,
				},
paramreturnValue
			};
			var _ = _context.Database.ExecuteSqlRaw("EXEC @returnValue = [dbo].[aspnet_PersonalizationPerUser_ResetPageSettings] @ApplicationName, @UserName, @Path, @CurrentTimeUtc", sqlParameters);

			returnValue?.SetValue(paramreturnValue.Value);

			return _;
		}
		/// <summary>
		/// Per-user counterpart of aspnet_PersonalizationAllUsers_SetPageSettings, with the same
		/// parameters plus UserName, which is placed second in the EXEC argument list.
		/// </summary>
		public virtual int aspnet_PersonalizationPerUser_SetPageSettings(string ApplicationName, string UserName, string Path, byte[] PageSettings, System.Nullable<DateTime> CurrentTimeUtc, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken))
		{

			var paramreturnValue = new SqlParameter
			{
				ParameterName = "returnValue",
				Direction = System.Data.ParameterDirection.Output,
				SqlDbType = System.Data.SqlDbType.Int,
			};
			var sqlParameters = new SqlParameter[]
			{
				new SqlParameter
				{
					ParameterName = "ApplicationName",
					Size = 512,
					Value = ApplicationName ?? (object)System.DBNull.Value,
					SqlDbType = System.Data.SqlDbType.NVarChar,
				},
				new SqlParameter
				{
					ParameterName = "UserName",
					Size = 512,
					Value = UserName ?? (object)System.DBNull.Value,
					SqlDbType = System.Data.SqlDbType.NVarChar,
				},
				new SqlParameter
				{
					ParameterName = "Path",
					Size = 512,
					Value = Path ?? (object)System.DBNull.Value,
					SqlDbType = System.Data.SqlDbType.NVarChar,
				},
				new SqlParameter
				{
					ParameterName = "PageSettings",
					Value = PageSettings ?? (object)System.DBNull.Value,
					SqlDbType = System.Data.SqlDbType.Image,
				},
				new SqlParameter
				{
					ParameterName = "CurrentTimeUtc",
					Value = CurrentTimeUtc ?? (object)System.DBNull.Value,
					SqlDbType = System.Data.SqlDbType.DateTime,
				},
paramreturnValue
			};
			// The argument order here, with @PageSettings before @CurrentTimeUtc, must follow the
			// procedure's declared parameter order, because EXEC binds unnamed arguments by
			// position.
			var _ = _context.Database.ExecuteSqlRaw("EXEC @returnValue = [dbo].[aspnet_PersonalizationPerUser_SetPageSettings] @ApplicationName, @UserName, @Path, @PageSettings, @CurrentTimeUtc", sqlParameters);

			returnValue?.SetValue(paramreturnValue.Value);

			return _;
		}
		/// <summary>
		/// ProfileAuthOptions is an int passed through unchanged; the method gives it no meaning of
		/// its own. InactiveSinceDate is sent as SQL datetime, whose range begins in the year 1753,
		/// so an earlier value such as DateTime.MinValue cannot be sent.
		/// </summary>
		public virtual int aspnet_Profile_DeleteInactiveProfiles(string ApplicationName, System.Nullable<int> ProfileAuthOptions, System.Nullable<DateTime> InactiveSinceDate, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken))
		{

			var paramreturnValue = new SqlParameter
			{
				ParameterName = "returnValue",
				Direction = System.Data.ParameterDirection.Output,
				SqlDbType = System.Data.SqlDbType.Int,
			};
			var sqlParameters = new SqlParameter[]
			{
				new SqlParameter
				{
					ParameterName = "ApplicationName",
					Size = 512,
					Value = ApplicationName ?? (object)System.DBNull.Value,
					SqlDbType = System.Data.SqlDbType.NVarChar,
				},
				new SqlParameter
				{
					ParameterName = "ProfileAuthOptions",
					Value = ProfileAuthOptions ?? (object)System.DBNull.Value,
					SqlDbType = System.Data.SqlDbType.Int,
				},
				new SqlParameter
				{
					ParameterName = "InactiveSinceDate",
					Value = InactiveSinceDate ?? (object)System.DBNull.Value,
					SqlDbType = System.Data.SqlDbType.DateTime,
				},
paramreturnValue
			};
			var _ = _context.Database.ExecuteSqlRaw("EXEC @returnValue = [dbo].[aspnet_Profile_DeleteInactiveProfiles] @ApplicationName, @ProfileAuthOptions, @InactiveSinceDate", sqlParameters);

			returnValue?.SetValue(paramreturnValue.Value);

			return _;
		}
		/// <summary>
		/// UserNames is a single string, not a collection, so whatever list format the procedure
		/// expects must already be built into it by the caller.
		/// </summary>
		public virtual int aspnet_Profile_DeleteProfiles(string ApplicationName, string UserNames, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken))
		{

			var paramreturnValue = new SqlParameter
			{
				ParameterName = "returnValue",
				Direction = System.Data.ParameterDirection.Output,
				SqlDbType = System.Data.SqlDbType.Int,
			};
			// The UserNames entry below has Size 8000, far larger than the 512 used for single
			// names, so a long value is cut by SqlClient at 8000 characters rather than 512.
			var sqlParameters = new SqlParameter[]
			{
				new SqlParameter
				{
					ParameterName = "ApplicationName",
					Size = 512,
					Value = ApplicationName ?? (object)System.DBNull.Value,
					SqlDbType = System.Data.SqlDbType.NVarChar,
				},
				new SqlParameter
				{
					ParameterName = "UserNames",
					Size = 8000,
					Value = UserNames ?? (object)System.DBNull.Value,
					SqlDbType = System.Data.SqlDbType.NVarChar,
				},
paramreturnValue
			};
			var _ = _context.Database.ExecuteSqlRaw("EXEC @returnValue = [dbo].[aspnet_Profile_DeleteProfiles] @ApplicationName, @UserNames", sqlParameters);

			returnValue?.SetValue(paramreturnValue.Value);

			return _;
		}
		/// <summary>
		/// Takes the same three inputs as aspnet_Profile_DeleteInactiveProfiles. Its int result is
		/// ExecuteSqlRaw's rows-affected figure, not anything the procedure selects; a number the
		/// procedure hands back with RETURN reaches the caller only through returnValue.
		/// </summary>
		public virtual int aspnet_Profile_GetNumberOfInactiveProfiles(string ApplicationName, System.Nullable<int> ProfileAuthOptions, System.Nullable<DateTime> InactiveSinceDate, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken))
		{

			var paramreturnValue = new SqlParameter
			{
				ParameterName = "returnValue",
				Direction = System.Data.ParameterDirection.Output,
				SqlDbType = System.Data.SqlDbType.Int,
			};
			var sqlParameters = new SqlParameter[]
			{
				new SqlParameter
				{
					ParameterName = "ApplicationName",
					Size = 512,
					Value = ApplicationName ?? (object)System.DBNull.Value,
					SqlDbType = System.Data.SqlDbType.NVarChar,
				},
				new SqlParameter
				{
					ParameterName = "ProfileAuthOptions",
					Value = ProfileAuthOptions ?? (object)System.DBNull.Value,
					SqlDbType = System.Data.SqlDbType.Int,
				},
				new SqlParameter
				{
					ParameterName = "InactiveSinceDate",
					Value = InactiveSinceDate ?? (object)System.DBNull.Value,
					SqlDbType = System.Data.SqlDbType.DateTime,
				},
paramreturnValue
			};
			var _ = _context.Database.ExecuteSqlRaw("EXEC @returnValue = [dbo].[aspnet_Profile_GetNumberOfInactiveProfiles] @ApplicationName, @ProfileAuthOptions, @InactiveSinceDate", sqlParameters);

			returnValue?.SetValue(paramreturnValue.Value);

			return _;
		}
		/// <summary>
		/// PageIndex and PageSize are passed as nullable ints with no checks here, so any range
		/// rules, such as where page numbering starts, are left to the procedure. A null in any of
		/// the six inputs sends SQL NULL.
		/// </summary>
		public virtual List<Models.aspnet_Profile_GetProfiles_Result> aspnet_Profile_GetProfiles(string ApplicationName, System.Nullable<int> ProfileAuthOptions, System.Nullable<int> PageIndex, System.Nullable<int> PageSize, string UserNameToMatch, System.Nullable<DateTime> InactiveSinceDate, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken))
		{
			var paramreturnValue = new SqlParameter
			{
				ParameterName = "returnValue",
				Direction = System.Data.ParameterDirection.Output,
				SqlDbType = System.Data.SqlDbType.Int,
			};
			var sqlParameters = new SqlParameter[]
			{
				new SqlParameter
				{
					ParameterName = "ApplicationName",
					Size = 512,
					Value = ApplicationName ?? (object)System.DBNull.Value,
					SqlDbType = System.Data.SqlDbType.NVarChar,
				},
				new SqlParameter
				{
					ParameterName = "ProfileAuthOptions",
					Value = ProfileAuthOptions ?? (object)System.DBNull.Value,
					SqlDbType = System.Data.SqlDbType.Int,
				},
				new SqlParameter
				{
					ParameterName = "PageIndex",
					Value = PageIndex ?? (object)System.DBNull.Value,
					SqlDbType = System.Data.SqlDbType.Int,
				},
				new SqlParameter
				{
					ParameterName = "PageSize",
					Value = PageSize ?? (object)System.DBNull.Value,
					SqlDbType = System.Data.SqlDbType.Int,
				},
				new SqlParameter
				{
					ParameterName = "UserNameToMatch",
					Size = 512,
					Value = UserNameToMatch ?? (object)System.DBNull.Value,
					SqlDbType = System.Data.SqlDbType.NVarChar,
				},
				new SqlParameter
				{
					ParameterName = "InactiveSinceDate",
					Value = InactiveSinceDate ?? (object)System.DBNull.Value,
					SqlDbType = System.Data.SqlDbType.DateTime,
				},
paramreturnValue
			};
			// The EXEC lists six arguments by position, so adding or reordering a C# parameter
			// means editing both this string and the array above to keep them in step with the
			// procedure.
			var _ = _context.SqlQuery<Models.aspnet_Profile_GetProfilesResult>("EXEC @returnValue = [dbo].[aspnet_Profile_GetProfiles] @ApplicationName, @ProfileAuthOptions, @PageIndex, @PageSize, @UserNameToMatch, @InactiveSinceDate", sqlParameters, cancellationToken);

			var ___ = _.Adapt<List<Models.aspnet_Profile_GetProfiles_Result>>();

			returnValue?.SetValue(paramreturnValue.Value);

			return ___;
		}
		/// <summary>
		/// Fetches property rows for one user. CurrentTimeUtc goes to the procedure as a datetime
		/// value; the method itself never reads or compares it.
		/// </summary>
		public virtual List<Models.aspnet_Profile_GetProperties_Result> aspnet_Profile_GetProperties(string ApplicationName, string UserName, System.Nullable<DateTime> CurrentTimeUtc, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken))
		{
			var paramreturnValue = new SqlParameter
			{
				ParameterName = "returnValue",
				Direction = System.Data.ParameterDirection.Output,
				SqlDbType = System.Data.SqlDbType.Int,
			};
			var sqlParameters = new SqlParameter[]
			{
				new SqlParameter
				{
					ParameterName = "ApplicationName",
					Size = 512,
					Value = ApplicationName ?? (object)System.DBNull.Value,
					SqlDbType = System.Data.SqlDbType.NVarChar,
				},
				new SqlParameter
				{
					ParameterName = "UserName",
					Size = 512,
					Value = UserName ?? (object)System.DBNull.Value,
					SqlDbType = System.Data.SqlDbType.NVarChar,
				},
				new SqlParameter
				{
					ParameterName = "CurrentTimeUtc",
					Value = CurrentTimeUtc ?? (object)System.DBNull.Value,
					SqlDbType = System.Data.SqlDbType.DateTime,
				},
paramreturnValue
			};
			var _ = _context.SqlQuery<Models.aspnet_Profile_GetPropertiesResult>("EXEC @returnValue = [dbo].[aspnet_Profile_GetProperties] @ApplicationName, @UserName, @CurrentTimeUtc", sqlParameters, cancellationToken);

			var ___ = _.Adapt<List<Models.aspnet_Profile_GetProperties_Result>>();

			returnValue?.SetValue(paramreturnValue.Value);

			return ___;
		}
		/// <summary>
		/// Writes a user's profile data. PropertyNames and PropertyValuesString go as NText and
		/// PropertyValuesBinary as Image, all with no Size, so their lengths come from the values
		/// themselves rather than a fixed cap. IsUserAnonymous is sent as bit, with null giving SQL
		/// NULL.
		/// </summary>
		public virtual int aspnet_Profile_SetProperties(string ApplicationName, string PropertyNames, string PropertyValuesString, byte[] PropertyValuesBinary, string UserName, System.Nullable<bool> IsUserAnonymous, System.Nullable<DateTime> CurrentTimeUtc, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken))
		{
			var paramreturnValue = new SqlParameter
			{
				ParameterName = "returnValue",
				Direction = System.Data.ParameterDirection.Output,
				SqlDbType = System.Data.SqlDbType.Int,
			};
			var sqlParameters = new SqlParameter[]
			{
				new SqlParameter
				{
					ParameterName = "ApplicationName",
					Size = 512,
					Value = ApplicationName ?? (object)System.DBNull.Value,
					SqlDbType = System.Data.SqlDbType.NVarChar,
				},
				new SqlParameter
				{
					ParameterName = "PropertyNames",
					Value = PropertyNames ?? (object)System.DBNull.Value,
					SqlDbType = System.Data.SqlDbType.NText,
				},
				new SqlParameter
				{
					ParameterName = "PropertyValuesString",
					Value = PropertyValuesString ?? (object)System.DBNull.Value,
					SqlDbType = System.Data.SqlDbType.NText,
				},
				new SqlParameter
				{
					ParameterName = "PropertyValuesBinary",
					Value = PropertyValuesBinary ?? (object)System.DBNull.Value,
					SqlDbType = System.Data.SqlDbType.Image,
				},
				new SqlParameter
				{
					ParameterName = "UserName",
					Size = 512,
					Value = UserName ?? (object)System.DBNull.Value,
					SqlDbType = System.Data.SqlDbType.NVarChar,
				},
				new SqlParameter
				{
					ParameterName = "IsUserAnonymous",
					Value = IsUserAnonymous ?? (object)System.DBNull.Value,
					SqlDbType = System.Data.SqlDbType.Bit,
				},
				new SqlParameter
				{
					ParameterName = "CurrentTimeUtc",
					Value = CurrentTimeUtc ?? (object)System.DBNull.Value,
					SqlDbType = System.Data.SqlDbType.DateTime,
				},
paramreturnValue
			};
			// UserName comes fifth here, after the three property arguments, unlike the other
			// profile calls where it follows ApplicationName; this order must keep matching the
			// procedure's signature.
			var _ = _context.Database.ExecuteSqlRaw("EXEC @returnValue = [dbo].[aspnet_Profile_SetProperties] @ApplicationName, @PropertyNames, @PropertyValuesString, @PropertyValuesBinary, @UserName, @IsUserAnonymous, @CurrentTimeUtc", sqlParameters);

			returnValue?.SetValue(paramreturnValue.Value);

			return _;
		}
		/// <summary>
		/// Feature and CompatibleSchemaVersion are capped at 256 characters, half the 512 used for
		/// names elsewhere in this class. Both flags are nullable bools sent as bit.
		/// </summary>
		public virtual int aspnet_RegisterSchemaVersion(string Feature, string CompatibleSchemaVersion, System.Nullable<bool> IsCurrentVersion, System.Nullable<bool> RemoveIncompatibleSchema, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken))
		{

			var paramreturnValue = new SqlParameter
			{
				ParameterName = "returnValue",
				Direction = System.Data.ParameterDirection.Output,
				SqlDbType = System.Data.SqlDbType.Int,
			};
			var sqlParameters = new SqlParameter[]
			{
				new SqlParameter
				{
					ParameterName = "Feature",
					Size = 256,
					Value = Feature ?? (object)System.DBNull.Value,
					SqlDbType = System.Data.SqlDbType.NVarChar,
				},
				new SqlParameter
				{
					ParameterName = "CompatibleSchemaVersion",
					Size = 256,
					Value = CompatibleSchemaVersion ?? (object)System.DBNull.Value,
					SqlDbType = System.Data.SqlDbType.NVarChar,
				},
				new SqlParameter
				{
					ParameterName = "IsCurrentVersion",
					Value = IsCurrentVersion ?? (object)System.DBNull.Value,
					SqlDbType = System.Data.SqlDbType.Bit,
				},
				new SqlParameter
				{
					ParameterName = "RemoveIncompatibleSchema",
					Value = RemoveIncompatibleSchema ?? (object)System.DBNull.Value,
					SqlDbType = System.Data.SqlDbType.Bit,
				},
paramreturnValue
			};
			// Like the other non-query calls in this class, the statement runs synchronously
			// through ExecuteSqlRaw.
			var _ = _context.Database.ExecuteSqlRaw("EXEC @returnValue = [dbo].[aspnet_RegisterSchemaVersion] @Feature, @CompatibleSchemaVersion, @IsCurrentVersion, @RemoveIncompatibleSchema", sqlParameters);

			returnValue?.SetValue(paramreturnValue.Value);

			// The count is returned whatever status the procedure sets, so callers that must act
			// on that status have to read it from returnValue.
			return _;
		}
	}
}
