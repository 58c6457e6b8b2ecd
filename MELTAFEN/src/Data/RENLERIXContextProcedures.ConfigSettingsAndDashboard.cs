/*
 * Wraps a set of SQL Server stored procedures as async methods of the partial context-procedures
 * class, all run through the shared _context field. Every method follows the same path: it builds
 * an output SqlParameter for the procedure's integer return code, then builds input parameters
 * that turn C# nulls into DBNull, then executes an "EXEC @returnValue = ..." statement. Once the
 * await has finished, it copies the return code into the caller's optional OutputParameter.
 * Procedures that yield rows go through _context.SqlQueryAsync and return its list. The ones that
 * only change or export data go through EF Core's ExecuteSqlRawAsync and return its affected-row
 * count.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Microsoft.Data.SqlClient;
using Microsoft.EntityFrameworkCore;
using MELTAFEN.Models;

namespace MELTAFEN.Data
{
    public partial class RENLERIXContextProcedures : IRENLERIXContextProcedures
    {
        /// <summary>
        /// Sends a list of user ids as one unbounded varchar string and returns the rows produced
        /// by spBookPaxDeatilsExport. The string is passed through unchanged, so its format is
        /// whatever the procedure parses.
        /// </summary>
        public virtual async System.Threading.Tasks.Task<List<spBookPaxDeatilsExportResult>> spBookPaxDeatilsExportAsync(string lstUserId, OutputParameter<int> returnValue = null, System.Threading.CancellationToken cancellationToken = default)
        {
            // The return-code parameter is created apart from the array so the code can still
            // reach it after execution and read its Value. It is output-only, so nothing is sent
            // for it.
            SqlParameter parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int
            };

            // Each parameter name here must match an @name in the EXEC text below. SqlClient binds
            // by name, so the order in this array does not matter. The order of names in the EXEC
            // text does matter: it must follow the procedure's own parameter order, because they
            // are passed positionally.
            var sqlParameters = new []
            {
                new SqlParameter
                {
                    // Size -1 makes this varchar(max), so a long id list is not cut short. A null
                    // string is sent as SQL NULL via Convert.DBNull.
                    ParameterName = "lstUserId",
                    Size = -1,
                    Value =  lstUserId ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.VarChar,
                },
                parameterreturnValue,
            };
            // The output parameter sits in the same array as the inputs so SqlClient fills it when
            // the statement completes. The call hands back the rows as a list of result objects.
            var _ = await _context.SqlQueryAsync<MELTAFEN.Models.spBookPaxDeatilsExportResult>("EXEC @returnValue = [dbo].[spBookPaxDeatilsExport] @lstUserId", sqlParameters, cancellationToken);

            // Runs only after the await, when the server has reported the return code. If the
            // caller passed no OutputParameter, the null-conditional call skips it and the code is
            // dropped.
            returnValue?.SetValue(parameterreturnValue.Value);

            // The list comes back as is. An empty list means the procedure returned no rows; SQL
            // errors raised by the procedure surface as exceptions from the awaited call instead.
            return _;
        }

        /// <summary>
        /// Passes an optional numeric id, an id string and an email to spCheckEmail and returns its
        /// rows. Each of the three inputs may be null and is then sent as SQL NULL, leaving it to
        /// the procedure to decide how a NULL filter behaves.
        /// </summary>
        public virtual async System.Threading.Tasks.Task<List<spCheckEmailResult>> spCheckEmailAsync(int? UserId, string UserUniqueId, string Email, OutputParameter<int> returnValue = null, System.Threading.CancellationToken cancellationToken = default)
        {
            SqlParameter parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int
            };

            var sqlParameters = new []
            {
                new SqlParameter
                {
                    // The nullable int is unwrapped and boxed to object so both branches of the
                    // conditional share one type. For example, UserId 42 is sent as Int 42, while
                    // a null UserId is sent as DBNull.
                    ParameterName = "UserId",
                    Value = UserId == null ? Convert.DBNull : (object)(int)UserId,
                    SqlDbType = System.Data.SqlDbType.Int,
                },
                new SqlParameter
                {
                    ParameterName = "UserUniqueId",
                    Size = 100,
                    Value =  UserUniqueId ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                new SqlParameter
                {
                    ParameterName = "Email",
                    Size = 300,
                    Value =  Email ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                parameterreturnValue,
            };
            // The names follow the procedure's parameter order, and the return code is captured
            // through the EXEC assignment, so it stays separate from the rows of the result set.
            var _ = await _context.SqlQueryAsync<MELTAFEN.Models.spCheckEmailResult>("EXEC @returnValue = [dbo].[spCheckEmail] @UserId, @UserUniqueId, @Email", sqlParameters, cancellationToken);

            returnValue?.SetValue(parameterreturnValue.Value);

            return _;
        }

        /// <summary>
        /// Sends a user name and password pair to spCheckHelpDeskLoginDetail and returns whatever
        /// rows it yields. Both values travel as NVarChar(200), and a null for either becomes SQL
        /// NULL.
        /// </summary>
        public virtual async System.Threading.Tasks.Task<List<spCheckHelpDeskLoginDetailResult>> spCheckHelpDeskLoginDetailAsync(string UserName, string Password, OutputParameter<int> returnValue = null, System.Threading.CancellationToken cancellationToken = default)
        {
            SqlParameter parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int
            };

            var sqlParameters = new []
            {
                new SqlParameter
                {
                    // Size caps what SqlClient sends: a string longer than 200 characters is cut
                    // to its first 200 rather than rejected. Two different long inputs sharing
                    // that prefix therefore reach the procedure as the same value.
                    ParameterName = "UserName",
                    Size = 200,
                    Value =  UserName ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                new SqlParameter
                {
                    ParameterName = "Password",
                    Size = 200,
                    Value =  Password ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                parameterreturnValue,
            };
            // The rows are returned without inspection. The caller decides how the check came out,
            // from the list contents or from the return code when it asked for one.
            var _ = await _context.SqlQueryAsync<MELTAFEN.Models.spCheckHelpDeskLoginDetailResult>("EXEC @returnValue = [dbo].[spCheckHelpDeskLoginDetail] @UserName, @Password", sqlParameters, cancellationToken);

            returnValue?.SetValue(parameterreturnValue.Value);

            return _;
        }

        /// <summary>
        /// Passes a key-name list as one varchar(max) string to spConfigSettingExport and returns
        /// the rows it produces, following the same shape as the user-id export above.
        /// </summary>
        public virtual async System.Threading.Tasks.Task<List<spConfigSettingExportResult>> spConfigSettingExportAsync(string lstConfigKeyName, OutputParameter<int> returnValue = null, System.Threading.CancellationToken cancellationToken = default)
        {
            SqlParameter parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int
            };

            var sqlParameters = new []
            {
                new SqlParameter
                {
                    // As with lstUserId, -1 lifts the length limit, and a null list becomes SQL
                    // NULL.
                    ParameterName = "lstConfigKeyName",
                    Size = -1,
                    Value =  lstConfigKeyName ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.VarChar,
                },
                parameterreturnValue,
            };
            var _ = await _context.SqlQueryAsync<MELTAFEN.Models.spConfigSettingExportResult>("EXEC @returnValue = [dbo].[spConfigSettingExport] @lstConfigKeyName", sqlParameters, cancellationToken);

            returnValue?.SetValue(parameterreturnValue.Value);

            return _;
        }

        /// <summary>
        /// Sends a whole DataTable to spConfigSettings as a table-valued parameter in one round
        /// trip. It returns the affected-row count from ExecuteSqlRawAsync rather than rows.
        /// </summary>
        public virtual async System.Threading.Tasks.Task<int> spConfigSettingsAsync(DataTable tblConfig, OutputParameter<int> returnValue = null, System.Threading.CancellationToken cancellationToken = default)
        {
            SqlParameter parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int
            };

            var sqlParameters = new []
            {
                new SqlParameter
                {
                    // Structured plus TypeName binds the DataTable to the user-defined table type
                    // [dbo].[ConfigSettings]. Its columns must line up with that type's columns in
                    // order and type, or the call fails.
                    ParameterName = "tblConfig",
                    Value =  tblConfig ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.Structured,
                    TypeName = "[dbo].[ConfigSettings]",
                },
                parameterreturnValue,
            };
            // ExecuteSqlRawAsync does not read result rows. Its result is the affected-row count
            // the server reports, which is -1 when the procedure runs with SET NOCOUNT ON.
            var _ = await _context.Database.ExecuteSqlRawAsync("EXEC @returnValue = [dbo].[spConfigSettings] @tblConfig", sqlParameters, cancellationToken);

            returnValue?.SetValue(parameterreturnValue.Value);

            // The row count, not the procedure's return code, is this method's result. The return
            // code only reaches the caller through returnValue.
            return _;
        }

        /// <summary>
        /// Calls spCreateNewVersion with two optional ids, a short service code and a free-text
        /// remark, and returns the affected-row count.
        /// </summary>
        public virtual async System.Threading.Tasks.Task<int> spCreateNewVersionAsync(int? CorporateId, int? UserId, string Service, string Remark, OutputParameter<int> returnValue = null, System.Threading.CancellationToken cancellationToken = default)
        {
            SqlParameter parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int
            };

            var sqlParameters = new []
            {
                new SqlParameter
                {
                    // Both ids are nullable ints sent as Int, or as SQL NULL when absent. For
                    // example, CorporateId null with UserId 7 sends NULL and 7.
                    ParameterName = "CorporateId",
                    Value = CorporateId == null ? Convert.DBNull : (object)(int)CorporateId,
                    SqlDbType = System.Data.SqlDbType.Int,
                },
                new SqlParameter
                {
                    ParameterName = "UserId",
                    Value = UserId == null ? Convert.DBNull : (object)(int)UserId,
                    SqlDbType = System.Data.SqlDbType.Int,
                },
                new SqlParameter
                {
                    ParameterName = "Service",
                    Size = 10,
                    Value =  Service ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.VarChar,
                },
                new SqlParameter
                {
                    ParameterName = "Remark",
                    Size = -1,
                    Value =  Remark ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.VarChar,
                },
                parameterreturnValue,
            };
            // Service is varchar(10), so a longer value reaches the procedure cut to its first 10
            // characters. Remark is varchar(max) and is sent whole.
            var _ = await _context.Database.ExecuteSqlRawAsync("EXEC @returnValue = [dbo].[spCreateNewVersion] @CorporateId, @UserId, @Service, @Remark", sqlParameters, cancellationToken);

            returnValue?.SetValue(parameterreturnValue.Value);

            return _;
        }

        /// <summary>
        /// Uses the same table-valued pattern as spConfigSettingsAsync, but the DataTable must
        /// match [dbo].[CustomerSettings]. It returns the affected-row count.
        /// </summary>
        public virtual async System.Threading.Tasks.Task<int> spCustomerSettingsAsync(DataTable tblCustomer, OutputParameter<int> returnValue = null, System.Threading.CancellationToken cancellationToken = default)
        {
            SqlParameter parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int
            };

            var sqlParameters = new []
            {
                new SqlParameter
                {
                    // A DataTable shaped for ConfigSettings will not bind here unless both table
                    // types share the same column layout.
                    ParameterName = "tblCustomer",
                    Value =  tblCustomer ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.Structured,
                    TypeName = "[dbo].[CustomerSettings]",
                },
                parameterreturnValue,
            };
            var _ = await _context.Database.ExecuteSqlRawAsync("EXEC @returnValue = [dbo].[spCustomerSettings] @tblCustomer", sqlParameters, cancellationToken);

            returnValue?.SetValue(parameterreturnValue.Value);

            return _;
        }

        /// <summary>
        /// Returns rows from spDashboardTripcount for a user id and a number of days. Unlike
        /// spCheckEmail, the user id here is a long sent as BigInt.
        /// </summary>
        public virtual async System.Threading.Tasks.Task<List<spDashboardTripcountResult>> spDashboardTripcountAsync(long? UserId, int? Noofdays, OutputParameter<int> returnValue = null, System.Threading.CancellationToken cancellationToken = default)
        {
            SqlParameter parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int
            };

            var sqlParameters = new []
            {
                new SqlParameter
                {
                    // The cast to long matches SqlDbType.BigInt, so ids above 2,147,483,647 still
                    // fit.
                    ParameterName = "UserId",
                    Value = UserId == null ? Convert.DBNull : (object)(long)UserId,
                    SqlDbType = System.Data.SqlDbType.BigInt,
                },
                new SqlParameter
                {
                    ParameterName = "Noofdays",
                    Value = Noofdays == null ? Convert.DBNull : (object)(int)Noofdays,
                    SqlDbType = System.Data.SqlDbType.Int,
                },
                parameterreturnValue,
            };
            // Noofdays is passed unchanged, so 0, negative values or null go straight to the
            // procedure, which decides what window they mean.
            var _ = await _context.SqlQueryAsync<MELTAFEN.Models.spDashboardTripcountResult>("EXEC @returnValue = [dbo].[spDashboardTripcount] @UserId, @Noofdays", sqlParameters, cancellationToken);

            returnValue?.SetValue(parameterreturnValue.Value);

            return _;
        }

        /// <summary>
        /// Adds an optional branch filter to the user and day inputs. This method and the two after
        /// it share this exact parameter list and differ only in procedure name and result type.
        /// </summary>
        public virtual async System.Threading.Tasks.Task<List<spDashbookingbychanelResult>> spDashbookingbychanelAsync(long? UserId, int? Noofdays, long? Filterbranchid, OutputParameter<int> returnValue = null, System.Threading.CancellationToken cancellationToken = default)
        {
            SqlParameter parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int
            };

            var sqlParameters = new []
            {
                new SqlParameter
                {
                    ParameterName = "UserId",
                    Value = UserId == null ? Convert.DBNull : (object)(long)UserId,
                    SqlDbType = System.Data.SqlDbType.BigInt,
                },
                new SqlParameter
                {
                    ParameterName = "Noofdays",
                    Value = Noofdays == null ? Convert.DBNull : (object)(int)Noofdays,
                    SqlDbType = System.Data.SqlDbType.Int,
                },
                new SqlParameter
                {
                    ParameterName = "Filterbranchid",
                    Value = Filterbranchid == null ? Convert.DBNull : (object)(long)Filterbranchid,
                    SqlDbType = System.Data.SqlDbType.BigInt,
                },
                parameterreturnValue,
            };
            // A null Filterbranchid is sent as SQL NULL like the other inputs. Any meaning of
            // NULL, such as applying no branch filter, belongs to the procedure, not to this
            // method.
            var _ = await _context.SqlQueryAsync<MELTAFEN.Models.spDashbookingbychanelResult>("EXEC @returnValue = [dbo].[spDashbookingbychanel] @UserId, @Noofdays, @Filterbranchid", sqlParameters, cancellationToken);

            returnValue?.SetValue(parameterreturnValue.Value);

            return _;
        }

        /// <summary>
        /// Takes the same three inputs as spDashbookingbychanelAsync and forwards them to
        /// spDashbookingbyservice, mapping the rows to its own result type.
        /// </summary>
        public virtual async System.Threading.Tasks.Task<List<spDashbookingbyserviceResult>> spDashbookingbyserviceAsync(long? UserId, int? Noofdays, long? Filterbranchid, OutputParameter<int> returnValue = null, System.Threading.CancellationToken cancellationToken = default)
        {
            SqlParameter parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int
            };

            var sqlParameters = new []
            {
                new SqlParameter
                {
                    ParameterName = "UserId",
                    Value = UserId == null ? Convert.DBNull : (object)(long)UserId,
                    SqlDbType = System.Data.SqlDbType.BigInt,
                },
                new SqlParameter
                {
                    ParameterName = "Noofdays",
                    Value = Noofdays == null ? Convert.DBNull : (object)(int)Noofdays,
                    SqlDbType = System.Data.SqlDbType.Int,
                },
                new SqlParameter
                {
                    ParameterName = "Filterbranchid",
                    Value = Filterbranchid == null ? Convert.DBNull : (object)(long)Filterbranchid,
                    SqlDbType = System.Data.SqlDbType.BigInt,
                },
                parameterreturnValue,
            };
            // The generic type argument tells SqlQueryAsync which model to map rows into, so each
            // procedure here pairs with its own result class.
            var _ = await _context.SqlQueryAsync<MELTAFEN.Models.spDashbookingbyserviceResult>("EXEC @returnValue = [dbo].[spDashbookingbyservice] @UserId, @Noofdays, @Filterbranchid", sqlParameters, cancellationToken);

            returnValue?.SetValue(parameterreturnValue.Value);

            return _;
        }

        /// <summary>
        /// The third booking-dashboard variant, sending the same user, day and branch values to
        /// spDashbookingbysupplier.
        /// </summary>
        public virtual async System.Threading.Tasks.Task<List<spDashbookingbysupplierResult>> spDashbookingbysupplierAsync(long? UserId, int? Noofdays, long? Filterbranchid, OutputParameter<int> returnValue = null, System.Threading.CancellationToken cancellationToken = default)
        {
            SqlParameter parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int
            };

            var sqlParameters = new []
            {
                new SqlParameter
                {
                    ParameterName = "UserId",
                    Value = UserId == null ? Convert.DBNull : (object)(long)UserId,
                    SqlDbType = System.Data.SqlDbType.BigInt,
                },
                new SqlParameter
                {
                    ParameterName = "Noofdays",
                    Value = Noofdays == null ? Convert.DBNull : (object)(int)Noofdays,
                    SqlDbType = System.Data.SqlDbType.Int,
                },
                new SqlParameter
                {
                    ParameterName = "Filterbranchid",
                    Value = Filterbranchid == null ? Convert.DBNull : (object)(long)Filterbranchid,
                    SqlDbType = System.Data.SqlDbType.BigInt,
                },
                parameterreturnValue,
            };
            var _ = await _context.SqlQueryAsync<MELTAFEN.Models.spDashbookingbysupplierResult>("EXEC @returnValue = [dbo].[spDashbookingbysupplier] @UserId, @Noofdays, @Filterbranchid", sqlParameters, cancellationToken);

            // If the awaited call throws, this line never runs, and the caller's OutputParameter
            // is left untouched.
            returnValue?.SetValue(parameterreturnValue.Value);

            return _;
        }

        /// <summary>
        /// The quote dashboards take only the user id and day count, with no branch filter, unlike
        /// the booking ones above.
        /// </summary>
        public virtual async System.Threading.Tasks.Task<List<spDashquotebyserviceResult>> spDashquotebyserviceAsync(long? UserId, int? Noofdays, OutputParameter<int> returnValue = null, System.Threading.CancellationToken cancellationToken = default)
        {
            SqlParameter parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int
            };

            var sqlParameters = new []
            {
                new SqlParameter
                {
                    ParameterName = "UserId",
                    Value = UserId == null ? Convert.DBNull : (object)(long)UserId,
                    SqlDbType = System.Data.SqlDbType.BigInt,
                },
                new SqlParameter
                {
                    ParameterName = "Noofdays",
                    Value = Noofdays == null ? Convert.DBNull : (object)(int)Noofdays,
                    SqlDbType = System.Data.SqlDbType.Int,
                },
                parameterreturnValue,
            };
            var _ = await _context.SqlQueryAsync<MELTAFEN.Models.spDashquotebyserviceResult>("EXEC @returnValue = [dbo].[spDashquotebyservice] @UserId, @Noofdays", sqlParameters, cancellationToken);

            returnValue?.SetValue(parameterreturnValue.Value);

            return _;
        }

        /// <summary>
        /// Takes the same inputs as spDashquotebyserviceAsync and sends them to spDashquotecount.
        /// </summary>
        public virtual async System.Threading.Tasks.Task<List<spDashquotecountResult>> spDashquotecountAsync(long? UserId, int? Noofdays, OutputParameter<int> returnValue = null, System.Threading.CancellationToken cancellationToken = default)
        {
            SqlParameter parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int
            };

            var sqlParameters = new []
            {
                new SqlParameter
                {
                    ParameterName = "UserId",
                    Value = UserId == null ? Convert.DBNull : (object)(long)UserId,
                    SqlDbType = System.Data.SqlDbType.BigInt,
                },
                new SqlParameter
                {
                    ParameterName = "Noofdays",
                    Value = Noofdays == null ? Convert.DBNull : (object)(int)Noofdays,
                    SqlDbType = System.Data.SqlDbType.Int,
                },
                parameterreturnValue,
            };
            var _ = await _context.SqlQueryAsync<MELTAFEN.Models.spDashquotecountResult>("EXEC @returnValue = [dbo].[spDashquotecount] @UserId, @Noofdays", sqlParameters, cancellationToken);

            returnValue?.SetValue(parameterreturnValue.Value);

            return _;
        }

        /// <summary>
        /// Runs spExportTourDataCSV with a package name and three optional numeric filters, and
        /// returns only the affected-row count. Any data the procedure selects is not read back
        /// here.
        /// </summary>
        public virtual async System.Threading.Tasks.Task<int> spExportTourDataCSVAsync(string PackageName, int? TourType, int? DestinationID, int? CategoryID, OutputParameter<int> returnValue = null, System.Threading.CancellationToken cancellationToken = default)
        {
            SqlParameter parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int
            };

            var sqlParameters = new []
            {
                new SqlParameter
                {
                    // PackageName is NVarChar(510). Nulls in any of the four inputs become SQL
                    // NULL; for example, TourType 2 with the other three null sends NULL, 2, NULL,
                    // NULL.
                    ParameterName = "PackageName",
                    Size = 510,
                    Value =  PackageName ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                new SqlParameter
                {
                    ParameterName = "TourType",
                    Value = TourType == null ? Convert.DBNull : (object)(int)TourType,
                    SqlDbType = System.Data.SqlDbType.Int,
                },
                new SqlParameter
                {
                    ParameterName = "DestinationID",
                    Value = DestinationID == null ? Convert.DBNull : (object)(int)DestinationID,
                    SqlDbType = System.Data.SqlDbType.Int,
                },
                new SqlParameter
                {
                    ParameterName = "CategoryID",
                    Value = CategoryID == null ? Convert.DBNull : (object)(int)CategoryID,
                    SqlDbType = System.Data.SqlDbType.Int,
                },
                parameterreturnValue,
            };
            var _ = await _context.Database.ExecuteSqlRawAsync("EXEC @returnValue = [dbo].[spExportTourDataCSV] @PackageName, @TourType, @DestinationID, @CategoryID", sqlParameters, cancellationToken);

            returnValue?.SetValue(parameterreturnValue.Value);

            // The returned figure is the server's affected-row count and may be -1 when row
            // counting is off, so it cannot serve as a count of exported records.
            return _;
        }
    }
}
