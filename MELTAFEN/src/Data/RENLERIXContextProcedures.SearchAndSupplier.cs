/*
 * Wraps SQL Server stored procedures as async methods on a partial procedures class, and every
 * method follows one pattern. It builds typed SqlParameters from the arguments, sending null
 * arguments as database NULL, and adds an output parameter that receives the procedure's integer
 * return status. It then runs an EXEC statement through the shared _context and passes that status
 * to the caller's optional OutputParameter. Row-returning procedures go through
 * _context.SqlQueryAsync and yield a list of result models; the last two go through
 * Database.ExecuteSqlRawAsync and yield the count EF Core reports. The methods keep no state of
 * their own beyond _context and need no particular call order.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Data.SqlClient;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Storage;
using MELTAFEN.Models;

namespace MELTAFEN.Data
{
    public partial class RENLERIXContextProcedures : IRENLERIXContextProcedures
    {
        /// <summary>
        /// Runs sp_SearchA2AFlight with a route, a departure time, three passenger counts and a
        /// group-id string, and returns the rows mapped to sp_SearchA2AFlightResult. Any argument
        /// may be null; it is then sent as SQL NULL, and what a NULL count or location means is
        /// decided by the procedure, not here.
        /// </summary>
        public virtual async Task<List<sp_SearchA2AFlightResult>> sp_SearchA2AFlightAsync(string DepartureLocation, string ArrivalLocation, DateTime? DepartureOn, int? ADTCount, int? CHDCount, int? INFCount, string GroupIds, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            // Receives the integer the procedure hands back with RETURN, because the EXEC text
            // below assigns it with EXEC @returnValue = .... It carries no input Value since its
            // direction is Output only.
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            // The names here must match the @placeholders in the EXEC text. EXEC passes those
            // placeholders by position, so their order in the command string, not the order of
            // this array, decides which procedure parameter each value reaches.
            var sqlParameters = new[]
            {
                new SqlParameter
                {
                    // Size -1 sends the string as nvarchar(max), so long location or group-id
                    // strings are not cut. A null string becomes Convert.DBNull, which is the same
                    // DBNull.Value the nullable fields use.
                    ParameterName = "DepartureLocation",
                    Size = -1,
                    Value = DepartureLocation ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                new SqlParameter
                {
                    ParameterName = "ArrivalLocation",
                    Size = -1,
                    Value = ArrivalLocation ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                new SqlParameter
                {
                    ParameterName = "DepartureOn",
                    Value =
                    DepartureOn == null ?
                    DBNull.Value :
                    (object)DepartureOn.Value,
                    SqlDbType = System.Data.SqlDbType.DateTime,
                },
                new SqlParameter
                {
                    ParameterName = "ADTCount",
                    Value =
                    ADTCount == null ?
                    DBNull.Value :
                    (object)ADTCount.Value,
                    SqlDbType = System.Data.SqlDbType.Int,
                },
                new SqlParameter
                {
                    ParameterName = "CHDCount",
                    Value =
                    CHDCount == null ?
                    DBNull.Value :
                    (object)CHDCount.Value,
                    SqlDbType = System.Data.SqlDbType.Int,
                },
                new SqlParameter
                {
                    ParameterName = "INFCount",
                    Value =
                    INFCount == null ?
                    DBNull.Value :
                    (object)INFCount.Value,
                    SqlDbType = System.Data.SqlDbType.Int,
                },
                new SqlParameter
                {
                    ParameterName = "GroupIds",
                    Size = -1,
                    Value = GroupIds ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                parameterreturnValue,
            };
            // SqlQueryAsync hands back the finished list, and ADO.NET only fills output parameters
            // once the reader over the result set is closed, so the status can only be read after
            // this await. DepartureOn is typed DateTime, so a value outside SQL Server datetime's
            // range fails on the client instead of being clamped.
            var _ = await _context.SqlQueryAsync<MELTAFEN.Models.sp_SearchA2AFlightResult>("EXEC @returnValue = [dbo].[sp_SearchA2AFlight] @DepartureLocation, @ArrivalLocation, @DepartureOn, @ADTCount, @CHDCount, @INFCount, @GroupIds", sqlParameters, cancellationToken);

            // With no holder passed, the status is simply dropped. Otherwise the untyped Value
            // object is handed to the caller's OutputParameter.
            returnValue?.SetValue(parameterreturnValue.Value);

            // Despite the discard-style name, _ holds the real result: the mapped rows of the
            // procedure's result set.
            return _;
        }

        /// <summary>
        /// Looks up coupon rows by name and service type through Sp_SearchCouponCode. It returns
        /// them as Sp_SearchCouponCodeResult items, with the same status handling as the other
        /// methods.
        /// </summary>
        public virtual async Task<List<Sp_SearchCouponCodeResult>> Sp_SearchCouponCodeAsync(string CouponName, string ServiceType, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            // This parameter must stay in the array even when the caller passes no returnValue,
            // because @returnValue appears in the EXEC text and SQL Server rejects an undeclared
            // variable.
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            var sqlParameters = new[]
            {
                new SqlParameter
                {
                    // Size 200 caps what SqlClient sends for this nvarchar value. A 250-character
                    // coupon name reaches the procedure as its first 200 characters, which can
                    // make a search match a different coupon.
                    ParameterName = "CouponName",
                    Size = 200,
                    Value = CouponName ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                new SqlParameter
                {
                    ParameterName = "ServiceType",
                    Size = 200,
                    Value = ServiceType ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                parameterreturnValue,
            };
            // Both string parameters are bound by name to @CouponName and @ServiceType, so their
            // text is passed as data and never spliced into the command string.
            var _ = await _context.SqlQueryAsync<MELTAFEN.Models.Sp_SearchCouponCodeResult>("EXEC @returnValue = [dbo].[Sp_SearchCouponCode] @CouponName, @ServiceType", sqlParameters, cancellationToken);

            // Set only after the awaited query has read all rows, for the same reader-close reason
            // as in sp_SearchA2AFlightAsync.
            returnValue?.SetValue(parameterreturnValue.Value);

            // The list holds one item per row the procedure selected for the given name and
            // service type.
            return _;
        }

        /// <summary>
        /// Runs SP_SearchDynamicPackage with an optional departure location id and destination id
        /// and returns the rows as SP_SearchDynamicPackageResult items. Either id may be null and
        /// is then sent as NULL.
        /// </summary>
        public virtual async Task<List<SP_SearchDynamicPackageResult>> SP_SearchDynamicPackageAsync(int? DepartureLocationID, int? DestinationId, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            // Output-only status parameter, read back after the query completes.
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            var sqlParameters = new[]
            {
                new SqlParameter
                {
                    // The (object) cast lets the conditional operator mix DBNull.Value and a boxed
                    // int in one expression; without it the two branches have no common type and
                    // the code does not compile.
                    ParameterName = "DepartureLocationID",
                    Value =
                    DepartureLocationID == null ?
                    DBNull.Value :
                    (object)DepartureLocationID.Value,
                    SqlDbType = System.Data.SqlDbType.Int,
                },
                new SqlParameter
                {
                    ParameterName = "DestinationId",
                    Value =
                    DestinationId == null ?
                    DBNull.Value :
                    (object)DestinationId.Value,
                    SqlDbType = System.Data.SqlDbType.Int,
                },
                parameterreturnValue,
            };
            // Both ids are int, so they map to the procedure's int parameters without conversion.
            var _ = await _context.SqlQueryAsync<MELTAFEN.Models.SP_SearchDynamicPackageResult>("EXEC @returnValue = [dbo].[SP_SearchDynamicPackage] @DepartureLocationID, @DestinationId", sqlParameters, cancellationToken);

            // The status is copied only when the caller asked for it.
            returnValue?.SetValue(parameterreturnValue.Value);

            // Returns the package rows for the given pair of ids.
            return _;
        }

        /// <summary>
        /// Runs sp_SearchVisitor for one optional user id and returns the rows as
        /// sp_SearchVisitorResult items. A null id is sent as NULL rather than being omitted.
        /// </summary>
        public virtual async Task<List<sp_SearchVisitorResult>> sp_SearchVisitorAsync(int? UserID, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            // Receives the procedure's RETURN value through EXEC @returnValue.
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            var sqlParameters = new[]
            {
                new SqlParameter
                {
                    // The nullable UserID is unwrapped with .Value only on the non-null branch, so
                    // a null argument never throws here.
                    ParameterName = "UserID",
                    Value =
                    UserID == null ?
                    DBNull.Value :
                    (object)UserID.Value,
                    SqlDbType = System.Data.SqlDbType.Int,
                },
                parameterreturnValue,
            };
            // A single placeholder follows the procedure name, matching the one input parameter in
            // the array.
            var _ = await _context.SqlQueryAsync<MELTAFEN.Models.sp_SearchVisitorResult>("EXEC @returnValue = [dbo].[sp_SearchVisitor] @UserID", sqlParameters, cancellationToken);

            // The status is available only now, after the rows have been read.
            returnValue?.SetValue(parameterreturnValue.Value);

            // Returns whatever visitor rows the procedure selected.
            return _;
        }

        /// <summary>
        /// Runs sp_SelectCityDetails filtered by a supplier name and returns the rows as
        /// sp_SelectCityDetailsResult items.
        /// </summary>
        public virtual async Task<List<sp_SelectCityDetailsResult>> sp_SelectCityDetailsAsync(string SupplierName, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            // Same output status parameter as in every method of this class.
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            var sqlParameters = new[]
            {
                new SqlParameter
                {
                    // Sent as varchar(50), not nvarchar: the text is converted to the server
                    // column's code page, so characters outside it may not arrive intact, and
                    // names over 50 characters are cut to 50.
                    ParameterName = "SupplierName",
                    Size = 50,
                    Value = SupplierName ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.VarChar,
                },
                parameterreturnValue,
            };
            // The supplier name is bound as @SupplierName, so it travels as a parameter value.
            var _ = await _context.SqlQueryAsync<MELTAFEN.Models.sp_SelectCityDetailsResult>("EXEC @returnValue = [dbo].[sp_SelectCityDetails] @SupplierName", sqlParameters, cancellationToken);

            // The status is passed on after the result list is complete.
            returnValue?.SetValue(parameterreturnValue.Value);

            // Returns the city detail rows for the supplier.
            return _;
        }

        /// <summary>
        /// Runs Sp_Supplier_Pobeda with a date range, a day-of-week string, two station codes and a
        /// flight number, and returns the rows as Sp_Supplier_PobedaResult items. Any of the six
        /// may be null.
        /// </summary>
        public virtual async Task<List<Sp_Supplier_PobedaResult>> Sp_Supplier_PobedaAsync(DateTime? BeginDate, DateTime? EndDate, string DepartureDow, string DepartureStation, string ArrivalStation, string FlightNumber, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            // Output-only parameter for the procedure's integer RETURN status.
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            var sqlParameters = new[]
            {
                new SqlParameter
                {
                    // SqlDbType.Date sends only the calendar part of each DateTime, so a BeginDate
                    // or EndDate holding a 14:30 time reaches the procedure as the same day with
                    // no time. DepartureDow is limited to 10 characters, and the station and
                    // flight strings to 100.
                    ParameterName = "BeginDate",
                    Value =
                    BeginDate == null ?
                    DBNull.Value :
                    (object)BeginDate.Value,
                    SqlDbType = System.Data.SqlDbType.Date,
                },
                new SqlParameter
                {
                    ParameterName = "EndDate",
                    Value =
                    EndDate == null ?
                    DBNull.Value :
                    (object)EndDate.Value,
                    SqlDbType = System.Data.SqlDbType.Date,
                },
                new SqlParameter
                {
                    ParameterName = "DepartureDow",
                    Size = 10,
                    Value = DepartureDow ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.VarChar,
                },
                new SqlParameter
                {
                    ParameterName = "DepartureStation",
                    Size = 100,
                    Value = DepartureStation ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.VarChar,
                },
                new SqlParameter
                {
                    ParameterName = "ArrivalStation",
                    Size = 100,
                    Value = ArrivalStation ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.VarChar,
                },
                new SqlParameter
                {
                    ParameterName = "FlightNumber",
                    Size = 100,
                    Value = FlightNumber ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.VarChar,
                },
                parameterreturnValue,
            };
            // The six placeholders follow the same order as the array, which in turn must match
            // the order the procedure declares its parameters.
            var _ = await _context.SqlQueryAsync<MELTAFEN.Models.Sp_Supplier_PobedaResult>("EXEC @returnValue = [dbo].[Sp_Supplier_Pobeda] @BeginDate, @EndDate, @DepartureDow, @DepartureStation, @ArrivalStation, @FlightNumber", sqlParameters, cancellationToken);

            // The status is read only after the rows are materialized.
            returnValue?.SetValue(parameterreturnValue.Value);

            // Returns the schedule-style rows the procedure selected for the filters.
            return _;
        }

        /// <summary>
        /// Same parameter list as Sp_Supplier_PobedaAsync, including Date typing and sizes, but
        /// runs Sp_Supplier_Pobeda_V1 and maps to Sp_Supplier_Pobeda_V1Result. A change to either
        /// procedure's signature must be mirrored only in its own method.
        /// </summary>
        public virtual async Task<List<Sp_Supplier_Pobeda_V1Result>> Sp_Supplier_Pobeda_V1Async(DateTime? BeginDate, DateTime? EndDate, string DepartureDow, string DepartureStation, string ArrivalStation, string FlightNumber, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            // Receives the RETURN value of Sp_Supplier_Pobeda_V1.
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            var sqlParameters = new[]
            {
                new SqlParameter
                {
                    // Time of day on these DateTimes is dropped by the Date type, as in the
                    // sibling method.
                    ParameterName = "BeginDate",
                    Value =
                    BeginDate == null ?
                    DBNull.Value :
                    (object)BeginDate.Value,
                    SqlDbType = System.Data.SqlDbType.Date,
                },
                new SqlParameter
                {
                    ParameterName = "EndDate",
                    Value =
                    EndDate == null ?
                    DBNull.Value :
                    (object)EndDate.Value,
                    SqlDbType = System.Data.SqlDbType.Date,
                },
                new SqlParameter
                {
                    ParameterName = "DepartureDow",
                    Size = 10,
                    Value = DepartureDow ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.VarChar,
                },
                new SqlParameter
                {
                    ParameterName = "DepartureStation",
                    Size = 100,
                    Value = DepartureStation ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.VarChar,
                },
                new SqlParameter
                {
                    ParameterName = "ArrivalStation",
                    Size = 100,
                    Value = ArrivalStation ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.VarChar,
                },
                new SqlParameter
                {
                    ParameterName = "FlightNumber",
                    Size = 100,
                    Value = FlightNumber ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.VarChar,
                },
                parameterreturnValue,
            };
            // Only the procedure name and result type differ from the Sp_Supplier_Pobeda call.
            var _ = await _context.SqlQueryAsync<MELTAFEN.Models.Sp_Supplier_Pobeda_V1Result>("EXEC @returnValue = [dbo].[Sp_Supplier_Pobeda_V1] @BeginDate, @EndDate, @DepartureDow, @DepartureStation, @ArrivalStation, @FlightNumber", sqlParameters, cancellationToken);

            // The status is copied after the result list is complete.
            returnValue?.SetValue(parameterreturnValue.Value);

            // Returns the rows of the V1 procedure.
            return _;
        }

        /// <summary>
        /// Runs Sp_Supplier_Usage for an optional date range and returns the rows as
        /// Sp_Supplier_UsageResult items.
        /// </summary>
        public virtual async Task<List<Sp_Supplier_UsageResult>> Sp_Supplier_UsageAsync(DateTime? Fromdate, DateTime? ToDate, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            // Output-only status parameter.
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            var sqlParameters = new[]
            {
                new SqlParameter
                {
                    // Unlike the Pobeda methods, these are typed DateTime, so the time of day is
                    // kept, rounded to SQL Server datetime's roughly 3 ms steps. Values outside
                    // that type's range fail on the client.
                    ParameterName = "Fromdate",
                    Value =
                    Fromdate == null ?
                    DBNull.Value :
                    (object)Fromdate.Value,
                    SqlDbType = System.Data.SqlDbType.DateTime,
                },
                new SqlParameter
                {
                    ParameterName = "ToDate",
                    Value =
                    ToDate == null ?
                    DBNull.Value :
                    (object)ToDate.Value,
                    SqlDbType = System.Data.SqlDbType.DateTime,
                },
                parameterreturnValue,
            };
            // Fromdate and ToDate are passed in that order to the procedure's first two
            // parameters.
            var _ = await _context.SqlQueryAsync<MELTAFEN.Models.Sp_Supplier_UsageResult>("EXEC @returnValue = [dbo].[Sp_Supplier_Usage] @Fromdate, @ToDate", sqlParameters, cancellationToken);

            // The status is set once the rows are read.
            returnValue?.SetValue(parameterreturnValue.Value);

            // Returns the usage rows for the range.
            return _;
        }

        /// <summary>
        /// Runs sp_SupplierCityMapping with a table of supplier rows, a supplier name and an
        /// Overwrite flag, and returns the rows as sp_SupplierCityMappingResult items. Overwrite is
        /// an int, and what its values mean is decided by the procedure.
        /// </summary>
        public virtual async Task<List<sp_SupplierCityMappingResult>> sp_SupplierCityMappingAsync(DataTable tblSupplier, string Supplier, int? Overwrite, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            // Receives the procedure's RETURN status.
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            var sqlParameters = new[]
            {
                new SqlParameter
                {
                    // A Structured parameter needs TypeName to name the server table type. The
                    // DataTable's columns are matched to that type's columns by position, not by
                    // name, so their order and types must follow [dbo].[SupplierType].
                    ParameterName = "tblSupplier",
                    Value = tblSupplier ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.Structured,
                    TypeName = "[dbo].[SupplierType]",
                },
                new SqlParameter
                {
                    ParameterName = "Supplier",
                    Size = 50,
                    Value = Supplier ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.VarChar,
                },
                new SqlParameter
                {
                    ParameterName = "Overwrite",
                    Value =
                    Overwrite == null ?
                    DBNull.Value :
                    (object)Overwrite.Value,
                    SqlDbType = System.Data.SqlDbType.Int,
                },
                parameterreturnValue,
            };
            // The table, name and flag are passed in one call, so the procedure sees the whole
            // table at once.
            var _ = await _context.SqlQueryAsync<MELTAFEN.Models.sp_SupplierCityMappingResult>("EXEC @returnValue = [dbo].[sp_SupplierCityMapping] @tblSupplier, @Supplier, @Overwrite", sqlParameters, cancellationToken);

            // Set only after the result rows are fully read.
            returnValue?.SetValue(parameterreturnValue.Value);

            // Returns the rows the mapping procedure selected.
            return _;
        }

        /// <summary>
        /// Runs sp_SupplierCityMapping_old with only a supplier name and the Overwrite flag,
        /// without a table parameter, and returns the rows as sp_SupplierCityMapping_oldResult
        /// items.
        /// </summary>
        public virtual async Task<List<sp_SupplierCityMapping_oldResult>> sp_SupplierCityMapping_oldAsync(string Supplier, int? Overwrite, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            // Output-only status parameter.
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            var sqlParameters = new[]
            {
                new SqlParameter
                {
                    // varchar(50), so the same 50-character cut and code-page conversion as in
                    // sp_SelectCityDetailsAsync apply.
                    ParameterName = "Supplier",
                    Size = 50,
                    Value = Supplier ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.VarChar,
                },
                new SqlParameter
                {
                    ParameterName = "Overwrite",
                    Value =
                    Overwrite == null ?
                    DBNull.Value :
                    (object)Overwrite.Value,
                    SqlDbType = System.Data.SqlDbType.Int,
                },
                parameterreturnValue,
            };
            // Two placeholders, matching the two inputs in the array.
            var _ = await _context.SqlQueryAsync<MELTAFEN.Models.sp_SupplierCityMapping_oldResult>("EXEC @returnValue = [dbo].[sp_SupplierCityMapping_old] @Supplier, @Overwrite", sqlParameters, cancellationToken);

            // The status is handed on after the call completes.
            returnValue?.SetValue(parameterreturnValue.Value);

            // Returns the rows this procedure selected.
            return _;
        }

        /// <summary>
        /// Runs SP_SupplierWiseLocationDetail with a table of supplier rows as its only input and
        /// returns the rows as SP_SupplierWiseLocationDetailResult items.
        /// </summary>
        public virtual async Task<List<SP_SupplierWiseLocationDetailResult>> SP_SupplierWiseLocationDetailAsync(DataTable tblSupplier, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            // Receives the procedure's RETURN status.
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            var sqlParameters = new[]
            {
                new SqlParameter
                {
                    // This table-valued parameter is bound to [dbo].[Supplier_Almenix], a different
                    // type from the one used by sp_SupplierCityMappingAsync, so the same DataTable
                    // shape cannot be assumed to fit both.
                    ParameterName = "tblSupplier",
                    Value = tblSupplier ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.Structured,
                    TypeName = "[dbo].[Supplier_Almenix]",
                },
                parameterreturnValue,
            };
            // The whole DataTable is streamed to the server as one table-valued argument.
            var _ = await _context.SqlQueryAsync<MELTAFEN.Models.SP_SupplierWiseLocationDetailResult>("EXEC @returnValue = [dbo].[SP_SupplierWiseLocationDetail] @tblSupplier", sqlParameters, cancellationToken);

            // Copied after all rows are read.
            returnValue?.SetValue(parameterreturnValue.Value);

            // Returns the location detail rows.
            return _;
        }

        /// <summary>
        /// Runs sp_TableColumn_Auz with two varchar(200) strings as a non-query. It returns the int
        /// EF Core reports as rows affected, which is -1 when the procedure turns row counts off,
        /// and any result sets the procedure produces are discarded.
        /// </summary>
        public virtual async Task<int> sp_TableColumn_AuzAsync(string DB1, string Value, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            // The procedure's status comes back here, separately from the affected-row count this
            // method returns.
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            var sqlParameters = new[]
            {
                new SqlParameter
                {
                    // Each string longer than 200 characters is cut to 200 before it is sent.
                    ParameterName = "DB1",
                    Size = 200,
                    Value = DB1 ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.VarChar,
                },
                new SqlParameter
                {
                    ParameterName = "Value",
                    Size = 200,
                    Value = Value ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.VarChar,
                },
                parameterreturnValue,
            };
            // ExecuteSqlRawAsync binds the array by the names used in the command text, so DB1 and
            // Value go as parameters and are not concatenated into the SQL.
            var _ = await _context.Database.ExecuteSqlRawAsync("EXEC @returnValue = [dbo].[sp_TableColumn_Auz] @DB1, @Value", sqlParameters, cancellationToken);

            // Output parameters of a non-query are filled when the command completes, so the
            // status is ready here.
            returnValue?.SetValue(parameterreturnValue.Value);

            // This is the affected-row count, not the RETURN status; callers who need the status
            // must pass an OutputParameter.
            return _;
        }

        /// <summary>
        /// Runs SP_TableDetail with one varchar(200) string as a non-query and returns the
        /// affected-row count EF Core reports.
        /// </summary>
        public virtual async Task<int> SP_TableDetailAsync(string DB1, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            // Receives the procedure's RETURN value.
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            var sqlParameters = new[]
            {
                new SqlParameter
                {
                    // A null DB1 is sent as NULL, and longer strings are cut to 200 characters.
                    ParameterName = "DB1",
                    Size = 200,
                    Value = DB1 ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.VarChar,
                },
                parameterreturnValue,
            };
            // Any rows the procedure selects are not read back; only the count is kept.
            var _ = await _context.Database.ExecuteSqlRawAsync("EXEC @returnValue = [dbo].[SP_TableDetail] @DB1", sqlParameters, cancellationToken);

            // The status is copied only if the caller supplied a holder.
            returnValue?.SetValue(parameterreturnValue.Value);

            // As in sp_TableColumn_AuzAsync, the int returned is the row count, which may be -1.
            return _;
        }
    }
}
