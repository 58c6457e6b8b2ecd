/*
 * Runs raw SQL text and SQL Server stored procedures through an inner RENLERIXContext that the
 * constructor creates, even though the class itself also derives from RENLERIXContext. Every
 * method here goes through that inner context, so work done through this instance's own inherited
 * sets and the work done here use separate context objects. The generic methods take SQL text and
 * an optional positional argument array. They either run it as a command or, for a type with
 * public properties, read it into a list through Set<T>(). Each stored-procedure wrapper builds
 * typed SqlParameter objects, runs an EXEC whose procedure RETURN code lands in an output
 * parameter, and then copies the output values back into the caller's OutputParameter holders.
 * Wrappers that return rows pass them through SqlQuery and then map them with Mapster into the
 * *_Result list types.
 */
using Microsoft.Data.SqlClient;
using Microsoft.EntityFrameworkCore;
using MELTAFEN.Models;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Mapster;


namespace MELTAFEN.Data
{
    public partial class STPEntities: RENLERIXContext
    {
        /// <summary>
        /// Inner context that every query and command in this class uses; it is created once per
        /// STPEntities instance and used for that instance's whole life.
        /// </summary>
        private readonly RENLERIXContext _context;
        public STPEntities()
        {
            _context = new RENLERIXContext();
        }

        #region GENERIC METHODS

        /// <summary>
        /// Runs the SQL as a command and returns the count that EF Core's ExecuteSqlRaw reports. A
        /// call with only a string binds here rather than to the overload below, because C# prefers
        /// a candidate that needs no default argument.
        /// </summary>
        public int ExecuteStoreCommand(string sqlQuery)
        {
            try
            {
                return _context.Database.ExecuteSqlRaw(sqlQuery);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Same as the single-argument overload, but the array items fill the {0}, {1}…
        /// placeholders or named DbParameters in the SQL. This overload is reached only when a
        /// second argument is written explicitly.
        /// </summary>
        public int ExecuteStoreCommand(string sqlQuery,object[] parameters=null)
        {
            try
            {
                return _context.Database.ExecuteSqlRaw(sqlQuery, parameters);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Async form of the command call; the affected-row count from ExecuteSqlRawAsync is
        /// awaited but not returned to the caller.
        /// </summary>
        public async Task ExecuteStoreCommandAsync(string sqlQuery)
        {
            try
            {

                await _context.Database.ExecuteSqlRawAsync(sqlQuery);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Chooses between a query and a command by reflection on T. When T exposes any public
        /// property, the SQL is read into a List&lt;T&gt; through Set&lt;T&gt;().FromSqlRaw, so T
        /// must be a type the context can build a set for. For example, T = object has no public
        /// properties, so the SQL is only executed and the method returns null, not an empty list.
        /// </summary>
        public async Task<List<T>> ExecuteStoreQueryAsync<T>(string sql, object[] parameters = null,
            CancellationToken cancellationToken = default) where T : class
        {
            // A null argument array is replaced with an empty one, so both raw SQL calls below
            // always receive an array.
            if (parameters == null)
            {
                parameters = new object[0];
            }

            if (typeof(T).GetProperties().Any())
            {
                return await _context.Set<T>().FromSqlRaw(sql, parameters).ToListAsync(cancellationToken);
            }

            // This branch runs the SQL for its side effects only; any rows it produces are
            // discarded.
            await _context.Database.ExecuteSqlRawAsync(sql, parameters, cancellationToken);
            return null;
        }

        /// <summary>
        /// Synchronous form of ExecuteStoreQueryAsync with the same rule: a T with public
        /// properties is read through Set&lt;T&gt;().FromSqlRaw, and otherwise the SQL runs as a
        /// command and null is returned.
        /// </summary>
        public List<T> ExecuteStoreQuery<T>(string sql, object[] parameters = null,
            CancellationToken cancellationToken = default) where T : class
        {
            if (parameters == null)
            {
                parameters = new object[0];
            }

            if (typeof(T).GetProperties().Any())
            {
                return _context.Set<T>().FromSqlRaw(sql, parameters).ToList();
            }

            _context.Database.ExecuteSqlRaw(sql, parameters);
            return null;
        }
        #endregion

        #region STORED PROCEDURS
        /// <summary>
        /// Calls the procedure with two nvarchar(max) lists (Size = -1). The int it returns is
        /// ExecuteSqlRaw's affected-row count, while the procedure's own RETURN code reaches the
        /// caller only through returnValue.
        /// </summary>
        public virtual int Air_GetAirResultDetails(string AirlinesList, string AirportCodeList, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            // This output parameter receives the procedure's RETURN value through the "EXEC
            // @returnValue = ..." form, and it is read only after the call finishes.
            var sqlParameterReturnValue = new SqlParameter{ParameterName = "returnValue", Direction = System.Data.ParameterDirection.Output, SqlDbType = System.Data.SqlDbType.Int};
            // Null arguments become Convert.DBNull, so SQL NULL is sent rather than the parameter
            // being left out.
            var _params = new [] {
                    new SqlParameter {ParameterName = "AirlinesList", Size = -1, Value = AirlinesList ?? Convert.DBNull, SqlDbType = System.Data.SqlDbType.NVarChar},
                    new SqlParameter {ParameterName = "AirportCodeList", Size = -1, Value = AirportCodeList ?? Convert.DBNull, SqlDbType = System.Data.SqlDbType.NVarChar},
				sqlParameterReturnValue
                };
            // Arguments in the EXEC text are positional, so their order must follow the
            // procedure's declared parameter order; the SqlParameter names only tie each
            // placeholder to its value.
            var _result = _context.Database.ExecuteSqlRaw("EXEC @returnValue = [dbo].[Air_GetAirResultDetails] @AirlinesList, @AirportCodeList", _params);

            // returnValue is optional, so the RETURN code is copied only when the caller passes a
            // holder.
            returnValue?.SetValue(sqlParameterReturnValue.Value);
            return _result;
        }

        /// <summary>
        /// A null TablesToCheck is sent as SQL NULL. The caller gets the procedure's RETURN code
        /// only by passing returnValue.
        /// </summary>
        public virtual int aspnet_AnyDataInTables(int? TablesToCheck, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            var sqlParameterReturnValue = new SqlParameter{ParameterName = "returnValue", Direction = System.Data.ParameterDirection.Output, SqlDbType = System.Data.SqlDbType.Int};
            var _params = new [] {
                    new SqlParameter {ParameterName = "TablesToCheck", Value = TablesToCheck ?? Convert.DBNull, SqlDbType = System.Data.SqlDbType.Int},
				sqlParameterReturnValue
                };
            var _result = _context.Database.ExecuteSqlRaw("EXEC @returnValue = [dbo].[aspnet_AnyDataInTables] @TablesToCheck", _params);

            returnValue?.SetValue(sqlParameterReturnValue.Value);
            return _result;
        }

        /// <summary>
        /// ApplicationId is InputOutput. Any value already in the holder is sent in, and whatever
        /// the procedure leaves in it is written back after the call.
        /// </summary>
        public virtual int aspnet_Applications_CreateApplication(string ApplicationName, OutputParameter<Guid?> ApplicationId, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            // A null holder or a null _value both send SQL NULL, so this expression itself
            // tolerates a missing holder.
            var sqlParameterApplicationId = new SqlParameter{ParameterName = "ApplicationId", Value = (ApplicationId == null ? null : ApplicationId._value) ?? Convert.DBNull, Direction = System.Data.ParameterDirection.InputOutput, SqlDbType = System.Data.SqlDbType.UniqueIdentifier};
            var sqlParameterReturnValue = new SqlParameter{ParameterName = "returnValue", Direction = System.Data.ParameterDirection.Output, SqlDbType = System.Data.SqlDbType.Int};
            var _params = new [] {
                    new SqlParameter {ParameterName = "ApplicationName", Size = 512, Value = ApplicationName ?? Convert.DBNull, SqlDbType = System.Data.SqlDbType.NVarChar},
				sqlParameterApplicationId, 
				sqlParameterReturnValue
                };
            // "@ApplicationId OUTPUT" is required in the EXEC text; without it SQL Server would
            // not copy the procedure's value back into the parameter.
            var _result = _context.Database.ExecuteSqlRaw("EXEC @returnValue = [dbo].[aspnet_Applications_CreateApplication] @ApplicationName, @ApplicationId OUTPUT", _params);

            // Unlike returnValue, this holder is not null-checked. Passing a null ApplicationId
            // therefore throws here, after the procedure has already run.
            ApplicationId.SetValue(sqlParameterApplicationId.Value);
            returnValue?.SetValue(sqlParameterReturnValue.Value);
            return _result;
        }

        /// <summary>
        /// Both strings are nvarchar(256), so SqlClient sends at most 256 characters of each. The
        /// outcome of the check reaches the caller only through returnValue.
        /// </summary>
        public virtual int aspnet_CheckSchemaVersion(string Feature, string CompatibleSchemaVersion, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            var sqlParameterReturnValue = new SqlParameter{ParameterName = "returnValue", Direction = System.Data.ParameterDirection.Output, SqlDbType = System.Data.SqlDbType.Int};
            var _params = new [] {
                    new SqlParameter {ParameterName = "Feature", Size = 256, Value = Feature ?? Convert.DBNull, SqlDbType = System.Data.SqlDbType.NVarChar},
                    new SqlParameter {ParameterName = "CompatibleSchemaVersion", Size = 256, Value = CompatibleSchemaVersion ?? Convert.DBNull, SqlDbType = System.Data.SqlDbType.NVarChar},
				sqlParameterReturnValue
                };
            var _result = _context.Database.ExecuteSqlRaw("EXEC @returnValue = [dbo].[aspnet_CheckSchemaVersion] @Feature, @CompatibleSchemaVersion", _params);

            returnValue?.SetValue(sqlParameterReturnValue.Value);
            return _result;
        }

        /// <summary>
        /// The name, user and question parameters are sized at 512 characters and the answer at
        /// 256. Longer strings are cut to those lengths before they are sent.
        /// </summary>
        public virtual int aspnet_Membership_ChangePasswordQuestionAndAnswer(string ApplicationName, string UserName, string NewPasswordQuestion, string NewPasswordAnswer, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            var sqlParameterReturnValue = new SqlParameter{ParameterName = "returnValue", Direction = System.Data.ParameterDirection.Output, SqlDbType = System.Data.SqlDbType.Int};
            var _params = new [] {
                    new SqlParameter {ParameterName = "ApplicationName", Size = 512, Value = ApplicationName ?? Convert.DBNull, SqlDbType = System.Data.SqlDbType.NVarChar},
                    new SqlParameter {ParameterName = "UserName", Size = 512, Value = UserName ?? Convert.DBNull, SqlDbType = System.Data.SqlDbType.NVarChar},
                    new SqlParameter {ParameterName = "NewPasswordQuestion", Size = 512, Value = NewPasswordQuestion ?? Convert.DBNull, SqlDbType = System.Data.SqlDbType.NVarChar},
                    new SqlParameter {ParameterName = "NewPasswordAnswer", Size = 256, Value = NewPasswordAnswer ?? Convert.DBNull, SqlDbType = System.Data.SqlDbType.NVarChar},
				sqlParameterReturnValue
                };
            var _result = _context.Database.ExecuteSqlRaw("EXEC @returnValue = [dbo].[aspnet_Membership_ChangePasswordQuestionAndAnswer] @ApplicationName, @UserName, @NewPasswordQuestion, @NewPasswordAnswer", _params);

            returnValue?.SetValue(sqlParameterReturnValue.Value);
            return _result;
        }

        /// <summary>
        /// Twelve input values plus the UserId holder are sent. Nullable bool, DateTime and int
        /// arguments become SQL NULL when they have no value.
        /// </summary>
        public virtual int aspnet_Membership_CreateUser(string ApplicationName, string UserName, string Password, string PasswordSalt, string Email, string PasswordQuestion, string PasswordAnswer, bool? IsApproved, DateTime? CurrentTimeUtc, DateTime? CreateDate, int? UniqueEmail, int? PasswordFormat, OutputParameter<Guid?> UserId, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            // UserId follows the same InputOutput pattern as ApplicationId: any caller-supplied
            // Guid is sent in, and the procedure's value is copied back after the call.
            var sqlParameterUserId = new SqlParameter{ParameterName = "UserId", Value = (UserId == null ? null : UserId._value) ?? Convert.DBNull, Direction = System.Data.ParameterDirection.InputOutput, SqlDbType = System.Data.SqlDbType.UniqueIdentifier};
            var sqlParameterReturnValue = new SqlParameter{ParameterName = "returnValue", Direction = System.Data.ParameterDirection.Output, SqlDbType = System.Data.SqlDbType.Int};
            var _params = new [] {
                    new SqlParameter {ParameterName = "ApplicationName", Size = 512, Value = ApplicationName ?? Convert.DBNull, SqlDbType = System.Data.SqlDbType.NVarChar},
                    new SqlParameter {ParameterName = "UserName", Size = 512, Value = UserName ?? Convert.DBNull, SqlDbType = System.Data.SqlDbType.NVarChar},
                    new SqlParameter {ParameterName = "Password", Size = 256, Value = Password ?? Convert.DBNull, SqlDbType = System.Data.SqlDbType.NVarChar},
                    new SqlParameter {ParameterName = "PasswordSalt", Size = 256, Value = PasswordSalt ?? Convert.DBNull, SqlDbType = System.Data.SqlDbType.NVarChar},
                    new SqlParameter {ParameterName = "Email", Size = 512, Value = Email ?? Convert.DBNull, SqlDbType = System.Data.SqlDbType.NVarChar},
                    new SqlParameter {ParameterName = "PasswordQuestion", Size = 512, Value = PasswordQuestion ?? Convert.DBNull, SqlDbType = System.Data.SqlDbType.NVarChar},
                    new SqlParameter {ParameterName = "PasswordAnswer", Size = 256, Value = PasswordAnswer ?? Convert.DBNull, SqlDbType = System.Data.SqlDbType.NVarChar},
                    new SqlParameter {ParameterName = "IsApproved", Value = IsApproved ?? Convert.DBNull, SqlDbType = System.Data.SqlDbType.Bit},
                    new SqlParameter {ParameterName = "CurrentTimeUtc", Value = CurrentTimeUtc ?? Convert.DBNull, SqlDbType = System.Data.SqlDbType.DateTime},
                    new SqlParameter {ParameterName = "CreateDate", Value = CreateDate ?? Convert.DBNull, SqlDbType = System.Data.SqlDbType.DateTime},
                    new SqlParameter {ParameterName = "UniqueEmail", Value = UniqueEmail ?? Convert.DBNull, SqlDbType = System.Data.SqlDbType.Int},
                    new SqlParameter {ParameterName = "PasswordFormat", Value = PasswordFormat ?? Convert.DBNull, SqlDbType = System.Data.SqlDbType.Int},
				sqlParameterUserId, 
				sqlParameterReturnValue
                };
            // The thirteen placeholders must stay in the same order as the procedure's parameter
            // list, with UserId last and marked OUTPUT.
            var _result = _context.Database.ExecuteSqlRaw("EXEC @returnValue = [dbo].[aspnet_Membership_CreateUser] @ApplicationName, @UserName, @Password, @PasswordSalt, @Email, @PasswordQuestion, @PasswordAnswer, @IsApproved, @CurrentTimeUtc, @CreateDate, @UniqueEmail, @PasswordFormat, @UserId OUTPUT", _params);

            // The UserId holder must be non-null, because SetValue is called on it without a
            // check.
            UserId.SetValue(sqlParameterUserId.Value);
            returnValue?.SetValue(sqlParameterReturnValue.Value);
            return _result;
        }

        /// <summary>
        /// Runs a paged search through _context.SqlQuery with the intermediate ...Result type. The
        /// rows are then mapped with Mapster into aspnet_Membership_FindUsersByEmail_Result. A null
        /// PageIndex or PageSize is sent as SQL NULL.
        /// </summary>
        public virtual List<aspnet_Membership_FindUsersByEmail_Result> aspnet_Membership_FindUsersByEmail(string ApplicationName, string EmailToMatch, int? PageIndex, int? PageSize, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            var sqlParameterReturnValue = new SqlParameter{ParameterName = "returnValue", Direction = System.Data.ParameterDirection.Output, SqlDbType = System.Data.SqlDbType.Int};
            var _params = new [] {
                    new SqlParameter {ParameterName = "ApplicationName", Size = 512, Value = ApplicationName ?? Convert.DBNull, SqlDbType = System.Data.SqlDbType.NVarChar},
                    new SqlParameter {ParameterName = "EmailToMatch", Size = 512, Value = EmailToMatch ?? Convert.DBNull, SqlDbType = System.Data.SqlDbType.NVarChar},
                    new SqlParameter {ParameterName = "PageIndex", Value = PageIndex ?? Convert.DBNull, SqlDbType = System.Data.SqlDbType.Int},
                    new SqlParameter {ParameterName = "PageSize", Value = PageSize ?? Convert.DBNull, SqlDbType = System.Data.SqlDbType.Int},
				sqlParameterReturnValue
                };
            var _result = this._context.SqlQuery<aspnet_Membership_FindUsersByEmailResult>("EXEC @returnValue = [dbo].[aspnet_Membership_FindUsersByEmail] @ApplicationName, @EmailToMatch, @PageIndex, @PageSize", _params, cancellationToken);
            // Adapt copies each row into the public result type, matching members by name by
            // default. A member whose name differs between the two types is left at its default.
            var _endResult = _result.Adapt<List<aspnet_Membership_FindUsersByEmail_Result>>();
             // The RETURN code is read only after SqlQuery and the mapping have both finished.
             returnValue?.SetValue(sqlParameterReturnValue.Value);
            return _endResult;
        }

        /// <summary>
        /// Works like the e-mail search, but matches on UserNameToMatch. It also maps through its
        /// own intermediate and public result types.
        /// </summary>
        public virtual List<aspnet_Membership_FindUsersByName_Result> aspnet_Membership_FindUsersByName(string ApplicationName, string UserNameToMatch, int? PageIndex, int? PageSize, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            var sqlParameterReturnValue = new SqlParameter{ParameterName = "returnValue", Direction = System.Data.ParameterDirection.Output, SqlDbType = System.Data.SqlDbType.Int};
            var _params = new [] {
                    new SqlParameter {ParameterName = "ApplicationName", Size = 512, Value = ApplicationName ?? Convert.DBNull, SqlDbType = System.Data.SqlDbType.NVarChar},
                    new SqlParameter {ParameterName = "UserNameToMatch", Size = 512, Value = UserNameToMatch ?? Convert.DBNull, SqlDbType = System.Data.SqlDbType.NVarChar},
                    new SqlParameter {ParameterName = "PageIndex", Value = PageIndex ?? Convert.DBNull, SqlDbType = System.Data.SqlDbType.Int},
                    new SqlParameter {ParameterName = "PageSize", Value = PageSize ?? Convert.DBNull, SqlDbType = System.Data.SqlDbType.Int},
				sqlParameterReturnValue
                };
            // The intermediate type aspnet_Membership_FindUsersByNameResult must have members
            // whose names match the columns the procedure returns.
            var _result = this._context.SqlQuery<aspnet_Membership_FindUsersByNameResult>("EXEC @returnValue = [dbo].[aspnet_Membership_FindUsersByName] @ApplicationName, @UserNameToMatch, @PageIndex, @PageSize", _params, cancellationToken);
            var _endResult = _result.Adapt<List<aspnet_Membership_FindUsersByName_Result>>();
            returnValue?.SetValue(sqlParameterReturnValue.Value);
            return _endResult;
        }

        /// <summary>
        /// Pages through every user of an application, reading through SqlQuery and mapping with
        /// Adapt into aspnet_Membership_GetAllUsers_Result.
        /// </summary>
        public virtual List<aspnet_Membership_GetAllUsers_Result> aspnet_Membership_GetAllUsers(string ApplicationName, int? PageIndex, int? PageSize, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            var sqlParameterReturnValue = new SqlParameter{ParameterName = "returnValue", Direction = System.Data.ParameterDirection.Output, SqlDbType = System.Data.SqlDbType.Int};
            var _params = new [] {
                    new SqlParameter {ParameterName = "ApplicationName", Size = 512, Value = ApplicationName ?? Convert.DBNull, SqlDbType = System.Data.SqlDbType.NVarChar},
                    new SqlParameter {ParameterName = "PageIndex", Value = PageIndex ?? Convert.DBNull, SqlDbType = System.Data.SqlDbType.Int},
                    new SqlParameter {ParameterName = "PageSize", Value = PageSize ?? Convert.DBNull, SqlDbType = System.Data.SqlDbType.Int},
				sqlParameterReturnValue
                };
            var _result = this._context.SqlQuery<aspnet_Membership_GetAllUsersResult>("EXEC @returnValue = [dbo].[aspnet_Membership_GetAllUsers] @ApplicationName, @PageIndex, @PageSize", _params, cancellationToken);
            // The mapping step produces a new list of the public result type.
            var _endResult = _result.Adapt<List<aspnet_Membership_GetAllUsers_Result>>();
            returnValue?.SetValue(sqlParameterReturnValue.Value);
            return _endResult;
        }

        /// <summary>
        /// The int returned here is ExecuteSqlRaw's affected-row count for the batch. Any count
        /// that the procedure produces with RETURN is available only through returnValue.
        /// </summary>
        public virtual int aspnet_Membership_GetNumberOfUsersOnline(string ApplicationName, int? MinutesSinceLastInActive, DateTime? CurrentTimeUtc, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            var sqlParameterReturnValue = new SqlParameter{ParameterName = "returnValue", Direction = System.Data.ParameterDirection.Output, SqlDbType = System.Data.SqlDbType.Int};
            var _params = new [] {
                    new SqlParameter {ParameterName = "ApplicationName", Size = 512, Value = ApplicationName ?? Convert.DBNull, SqlDbType = System.Data.SqlDbType.NVarChar},
                    new SqlParameter {ParameterName = "MinutesSinceLastInActive", Value = MinutesSinceLastInActive ?? Convert.DBNull, SqlDbType = System.Data.SqlDbType.Int},
                    new SqlParameter {ParameterName = "CurrentTimeUtc", Value = CurrentTimeUtc ?? Convert.DBNull, SqlDbType = System.Data.SqlDbType.DateTime},
				sqlParameterReturnValue
                };
            // CurrentTimeUtc is sent as SQL datetime. MinutesSinceLastInActive is sent as an int,
            // or as NULL when it has no value.
            var _result = _context.Database.ExecuteSqlRaw("EXEC @returnValue = [dbo].[aspnet_Membership_GetNumberOfUsersOnline] @ApplicationName, @MinutesSinceLastInActive, @CurrentTimeUtc", _params);

            returnValue?.SetValue(sqlParameterReturnValue.Value);
            return _result;
        }
        #endregion
    }
}
