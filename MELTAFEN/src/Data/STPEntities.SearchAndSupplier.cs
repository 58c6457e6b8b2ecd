/*
 * Exposes a set of SQL Server stored procedures as typed methods on the partial STPEntities
 * context, and each call follows the same sequence. It builds a new Int output parameter that
 * receives the procedure's RETURN status, builds the input parameters with C# null turned into SQL
 * NULL, and runs an "EXEC @returnValue = ..." text through _context. Ten methods read rows through
 * _context.SqlQuery and use Mapster's Adapt to copy them into a list of *_Result objects. The
 * other three (sp_TableColumn_Auz, SP_TableDetail, Sp_Usage) go through Database.ExecuteSqlRaw and
 * return its int. Calls share no state other than _context, and the status is copied into the
 * caller's OutputParameter only after execution.
 */
using System.Data;
using Mapster;
using Microsoft.Data.SqlClient;
using Microsoft.EntityFrameworkCore;
using MELTAFEN.Models;

namespace MELTAFEN.Data;

public partial class STPEntities : RENLERIXContext
{
    #region Sp_SearchCouponCode
    /// <summary>
    /// Calls Sp_SearchCouponCode and returns its rows as Sp_SearchCouponCode_Result objects. If the
    /// caller supplies an OutputParameter, it also receives the integer the procedure returns.
    /// Passing null for either string sends SQL NULL instead of leaving the argument out.
    /// </summary>
    public virtual List<Sp_SearchCouponCode_Result> Sp_SearchCouponCode(string CouponName, string ServiceType, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
    {
        // This parameter is the target of "EXEC @returnValue = ...", so it holds the procedure's
        // return status, not a result column. A new instance is built on every call because a
        // SqlParameter can belong to only one parameter collection at a time, and a shared
        // instance would throw on its second use.
        SqlParameter returnValueParameter = new SqlParameter
        {
            ParameterName = "returnValue",
            Direction = ParameterDirection.Output,
            SqlDbType = SqlDbType.Int
        };
        // The EXEC text passes its placeholders by position, so the order in the SQL string
        // decides which procedure argument each one fills. The entries here are matched to those
        // placeholders by ParameterName, so renaming one without changing the SQL text breaks the
        // call.
        var parameterList = new[]
        {
            new SqlParameter
            {
                // Size limits what is sent to 200 characters, so a 250-character name reaches the
                // procedure as its first 200. The (object) cast gives both sides of ?? a common
                // type. A plain C# null as Value would count as the parameter not being supplied
                // at all.
                ParameterName = "CouponName",
                Size = 200,
                Value = CouponName ?? (object)DBNull.Value,
                SqlDbType = SqlDbType.NVarChar,
            },
            new SqlParameter
            {
                ParameterName = "ServiceType",
                Size = 200,
                Value = ServiceType ?? (object)DBNull.Value,
                SqlDbType = SqlDbType.NVarChar,
            },
            returnValueParameter,
        };
        // Rows are read as Sp_SearchCouponCodeResult and converted afterwards, so the public
        // return type can differ from the type the query reads into.
        var _ = _context.SqlQuery<Sp_SearchCouponCodeResult>(@$"EXEC @returnValue = [dbo].[Sp_SearchCouponCode] @CouponName, @ServiceType", parameterList, cancellationToken);
        // Mapster builds a new list and copies members matched by name from each row. A
        // destination member with no matching source member keeps its default value.
        var ___ = _.Adapt<List<Sp_SearchCouponCode_Result>>();
        // This runs only after the query call has returned, because SQL Server sends the return
        // status after the result set and the parameter holds no value before the rows are read.
        // If the caller passed no OutputParameter, the status is dropped.
        returnValue?.SetValue(returnValueParameter.Value);
        return ___;
    }
    #endregion Sp_SearchCouponCode

    #region sp_SearchVisitor
    /// <summary>
    /// Sends one optional user id to sp_SearchVisitor and returns the mapped rows. How a NULL id
    /// affects the rows is decided inside the procedure.
    /// </summary>
    public virtual List<sp_SearchVisitor_Result> sp_SearchVisitor(int? UserID, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
    {
        SqlParameter returnValueParameter = new SqlParameter
        {
            ParameterName = "returnValue",
            Direction = ParameterDirection.Output,
            SqlDbType = SqlDbType.Int
        };
        var parameterList = new[]
        {
            new SqlParameter
            {
                // HasValue chooses between the int and DBNull, and the conditional takes object as
                // its type through the Value property. So 5 goes out as int 5 and null goes out as
                // SQL NULL.
                ParameterName = "UserID",
                Value = UserID.HasValue ? UserID.GetValueOrDefault() : DBNull.Value,
                SqlDbType = SqlDbType.Int
            },
            returnValueParameter,
        };
        var _ = _context.SqlQuery<sp_SearchVisitorResult>(@$"EXEC @returnValue = [dbo].[sp_SearchVisitor] @UserID", parameterList, cancellationToken);
        var ___ = _.Adapt<List<sp_SearchVisitor_Result>>();
        // The same order applies as in the coupon search: the status is read only once the query
        // has returned.
        returnValue?.SetValue(returnValueParameter.Value);
        return ___;
    }
    #endregion sp_SearchVisitor

    #region sp_SelectCityDetails
    /// <summary>
    /// Takes one supplier name and returns sp_SelectCityDetails_Result rows, using the same build,
    /// execute, map and status steps as the other row-returning methods.
    /// </summary>
    public virtual List<sp_SelectCityDetails_Result> sp_SelectCityDetails(string SupplierName, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
    {
        SqlParameter returnValueParameter = new SqlParameter
        {
            ParameterName = "returnValue",
            Direction = ParameterDirection.Output,
            SqlDbType = SqlDbType.Int
        };
        var parameterList = new[]
        {
            new SqlParameter
            {
                // Unlike the coupon search, this name is sent as VarChar limited to 50 characters.
                // Characters outside the database code page may not survive, and anything past 50
                // characters is cut off.
                ParameterName = "SupplierName",
                Size = 50,
                Value = SupplierName ?? (object)DBNull.Value,
                SqlDbType = SqlDbType.VarChar,
            },
            returnValueParameter,
        };
        var _ = _context.SqlQuery<sp_SelectCityDetailsResult>(@$"EXEC @returnValue = [dbo].[sp_SelectCityDetails] @SupplierName", parameterList, cancellationToken);
        var ___ = _.Adapt<List<sp_SelectCityDetails_Result>>();
        returnValue?.SetValue(returnValueParameter.Value);
        return ___;
    }
    #endregion sp_SelectCityDetails

    #region Sp_Supplier_Pobeda
    /// <summary>
    /// Sends six optional filters to Sp_Supplier_Pobeda, turning each null into SQL NULL. How NULL
    /// filters are handled is decided by the procedure.
    /// </summary>
    public virtual List<Sp_Supplier_Pobeda_Result> Sp_Supplier_Pobeda(DateTime? BeginDate, DateTime? EndDate, string DepartureDow, string DepartureStation, string ArrivalStation, string FlightNumber, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
    {
        SqlParameter returnValueParameter = new SqlParameter
        {
            ParameterName = "returnValue",
            Direction = ParameterDirection.Output,
            SqlDbType = SqlDbType.Int
        };
        var parameterList = new[]
        {
            new SqlParameter
            {
                // SqlDbType.Date sends only the calendar date, so the time-of-day part of
                // BeginDate and EndDate is discarded before the procedure sees it.
                ParameterName = "BeginDate",
                Value = BeginDate.HasValue ? BeginDate.GetValueOrDefault() : DBNull.Value,
                SqlDbType = SqlDbType.Date
            },
            new SqlParameter
            {
                ParameterName = "EndDate",
                Value = EndDate.HasValue ? EndDate.GetValueOrDefault() : DBNull.Value,
                SqlDbType = SqlDbType.Date
            },
            new SqlParameter
            {
                ParameterName = "DepartureDow",
                Size = 10,
                Value = DepartureDow ?? (object)DBNull.Value,
                SqlDbType = SqlDbType.VarChar,
            },
            new SqlParameter
            {
                ParameterName = "DepartureStation",
                Size = 100,
                Value = DepartureStation ?? (object)DBNull.Value,
                SqlDbType = SqlDbType.VarChar,
            },
            new SqlParameter
            {
                ParameterName = "ArrivalStation",
                Size = 100,
                Value = ArrivalStation ?? (object)DBNull.Value,
                SqlDbType = SqlDbType.VarChar,
            },
            new SqlParameter
            {
                ParameterName = "FlightNumber",
                Size = 100,
                Value = FlightNumber ?? (object)DBNull.Value,
                SqlDbType = SqlDbType.VarChar,
            },
            returnValueParameter,
        };
        // The six placeholders are positional, so their order here must follow the procedure's
        // declared parameter order.
        var _ = _context.SqlQuery<Sp_Supplier_PobedaResult>(@$"EXEC @returnValue = [dbo].[Sp_Supplier_Pobeda] @BeginDate, @EndDate, @DepartureDow, @DepartureStation, @ArrivalStation, @FlightNumber", parameterList, cancellationToken);
        var ___ = _.Adapt<List<Sp_Supplier_Pobeda_Result>>();
        returnValue?.SetValue(returnValueParameter.Value);
        return ___;
    }
    #endregion Sp_Supplier_Pobeda

    #region Sp_Supplier_Pobeda_V1
    /// <summary>
    /// Has the same signature and parameter list as Sp_Supplier_Pobeda; only the procedure called
    /// and the row and result types differ. A change to the filter set has to be made in both
    /// methods to keep them alike.
    /// </summary>
    public virtual List<Sp_Supplier_Pobeda_V1_Result> Sp_Supplier_Pobeda_V1(DateTime? BeginDate, DateTime? EndDate, string DepartureDow, string DepartureStation, string ArrivalStation, string FlightNumber, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
    {
        SqlParameter returnValueParameter = new SqlParameter
        {
            ParameterName = "returnValue",
            Direction = ParameterDirection.Output,
            SqlDbType = SqlDbType.Int
        };
        var parameterList = new[]
        {
            new SqlParameter
            {
                ParameterName = "BeginDate",
                Value = BeginDate.HasValue ? BeginDate.GetValueOrDefault() : DBNull.Value,
                SqlDbType = SqlDbType.Date
            },
            new SqlParameter
            {
                ParameterName = "EndDate",
                Value = EndDate.HasValue ? EndDate.GetValueOrDefault() : DBNull.Value,
                SqlDbType = SqlDbType.Date
            },
            new SqlParameter
            {
                ParameterName = "DepartureDow",
                Size = 10,
                Value = DepartureDow ?? (object)DBNull.Value,
                SqlDbType = SqlDbType.VarChar,
            },
            new SqlParameter
            {
                ParameterName = "DepartureStation",
                Size = 100,
                Value = DepartureStation ?? (object)DBNull.Value,
                SqlDbType = SqlDbType.VarChar,
            },
            new SqlParameter
            {
                ParameterName = "ArrivalStation",
                Size = 100,
                Value = ArrivalStation ?? (object)DBNull.Value,
                SqlDbType = SqlDbType.VarChar,
            },
            new SqlParameter
            {
                ParameterName = "FlightNumber",
                Size = 100,
                Value = FlightNumber ?? (object)DBNull.Value,
                SqlDbType = SqlDbType.VarChar,
            },
            returnValueParameter,
        };
        // Reads Sp_Supplier_Pobeda_V1Result rows and maps them to the V1 result type, so the two
        // Pobeda methods use separate row types.
        var _ = _context.SqlQuery<Sp_Supplier_Pobeda_V1Result>(@$"EXEC @returnValue = [dbo].[Sp_Supplier_Pobeda_V1] @BeginDate, @EndDate, @DepartureDow, @DepartureStation, @ArrivalStation, @FlightNumber", parameterList, cancellationToken);
        var ___ = _.Adapt<List<Sp_Supplier_Pobeda_V1_Result>>();
        returnValue?.SetValue(returnValueParameter.Value);
        return ___;
    }
    #endregion Sp_Supplier_Pobeda_V1

    #region Sp_Supplier_Usage
    /// <summary>
    /// Sends a date range to Sp_Supplier_Usage and returns the mapped rows. Either bound may be
    /// null and is then sent as SQL NULL.
    /// </summary>
    public virtual List<Sp_Supplier_Usage_Result> Sp_Supplier_Usage(DateTime? Fromdate, DateTime? ToDate, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
    {
        SqlParameter returnValueParameter = new SqlParameter
        {
            ParameterName = "returnValue",
            Direction = ParameterDirection.Output,
            SqlDbType = SqlDbType.Int
        };
        var parameterList = new[]
        {
            new SqlParameter
            {
                // Unlike the Pobeda filters, these dates are sent as DateTime, so the time of day
                // is kept. SQL datetime rounds to steps of about 3 ms, so 12:00:00.001 arrives as
                // 12:00:00.000.
                ParameterName = "Fromdate",
                Value = Fromdate.HasValue ? Fromdate.GetValueOrDefault() : DBNull.Value,
                SqlDbType = SqlDbType.DateTime
            },
            new SqlParameter
            {
                ParameterName = "ToDate",
                Value = ToDate.HasValue ? ToDate.GetValueOrDefault() : DBNull.Value,
                SqlDbType = SqlDbType.DateTime
            },
            returnValueParameter,
        };
        var _ = _context.SqlQuery<Sp_Supplier_UsageResult>(@$"EXEC @returnValue = [dbo].[Sp_Supplier_Usage] @Fromdate, @ToDate", parameterList, cancellationToken);
        var ___ = _.Adapt<List<Sp_Supplier_Usage_Result>>();
        returnValue?.SetValue(returnValueParameter.Value);
        return ___;
    }
    #endregion Sp_Supplier_Usage

    #region sp_SupplierCityMapping
    /// <summary>
    /// Sends a DataTable together with a supplier name and an Overwrite value to
    /// sp_SupplierCityMapping, then returns the mapped rows.
    /// </summary>
    public virtual List<sp_SupplierCityMapping_Result> sp_SupplierCityMapping(DataTable tblSupplier, string Supplier, int? Overwrite, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
    {
        SqlParameter returnValueParameter = new SqlParameter
        {
            ParameterName = "returnValue",
            Direction = ParameterDirection.Output,
            SqlDbType = SqlDbType.Int
        };
        var parameterList = new[]
        {
            new SqlParameter
            {
                // Sent as a table-valued parameter of type [dbo].[SupplierType]. The DataTable's
                // columns must line up with that type's columns by position.
                ParameterName = "tblSupplier",
                Value = tblSupplier ?? (object)DBNull.Value,
                SqlDbType = SqlDbType.Structured,
                TypeName = "[dbo].[SupplierType]"      
            },
            new SqlParameter
            {
                ParameterName = "Supplier",
                Size = 50,
                Value = Supplier ?? (object)DBNull.Value,
                SqlDbType = SqlDbType.VarChar,
            },
            new SqlParameter
            {
                ParameterName = "Overwrite",
                Value = Overwrite.HasValue ? Overwrite.GetValueOrDefault() : DBNull.Value,
                SqlDbType = SqlDbType.Int
            },
            returnValueParameter,
        };
        var _ = _context.SqlQuery<sp_SupplierCityMappingResult>(@$"EXEC @returnValue = [dbo].[sp_SupplierCityMapping] @tblSupplier, @Supplier, @Overwrite", parameterList, cancellationToken);
        var ___ = _.Adapt<List<sp_SupplierCityMapping_Result>>();
        returnValue?.SetValue(returnValueParameter.Value);
        return ___;
    }
    #endregion sp_SupplierCityMapping

    #region sp_SupplierCityMapping_old
    /// <summary>
    /// Works like sp_SupplierCityMapping without the table argument: only the supplier name and the
    /// Overwrite value are sent.
    /// </summary>
    public virtual List<sp_SupplierCityMapping_old_Result> sp_SupplierCityMapping_old(string Supplier, int? Overwrite, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
    {
        SqlParameter returnValueParameter = new SqlParameter
        {
            ParameterName = "returnValue",
            Direction = ParameterDirection.Output,
            SqlDbType = SqlDbType.Int
        };
        var parameterList = new[]
        {
            new SqlParameter
            {
                ParameterName = "Supplier",
                Size = 50,
                Value = Supplier ?? (object)DBNull.Value,
                SqlDbType = SqlDbType.VarChar,
            },
            new SqlParameter
            {
                ParameterName = "Overwrite",
                Value = Overwrite.HasValue ? Overwrite.GetValueOrDefault() : DBNull.Value,
                SqlDbType = SqlDbType.Int
            },
            returnValueParameter,
        };
        var _ = _context.SqlQuery<sp_SupplierCityMapping_oldResult>(@$"EXEC @returnValue = [dbo].[sp_SupplierCityMapping_old] @Supplier, @Overwrite", parameterList, cancellationToken);
        var ___ = _.Adapt<List<sp_SupplierCityMapping_old_Result>>();
        returnValue?.SetValue(returnValueParameter.Value);
        return ___;
    }
    #endregion sp_SupplierCityMapping_old

    #region SP_SupplierWiseLocationDetail
    /// <summary>
    /// Passes a whole DataTable to SP_SupplierWiseLocationDetail in one round trip and returns the
    /// mapped rows.
    /// </summary>
    public virtual List<SP_SupplierWiseLocationDetail_Result> SP_SupplierWiseLocationDetail(DataTable tblSupplier, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
    {
        SqlParameter returnValueParameter = new SqlParameter
        {
            ParameterName = "returnValue",
            Direction = ParameterDirection.Output,
            SqlDbType = SqlDbType.Int
        };
        var parameterList = new[]
        {
            new SqlParameter
            {
                // The DataTable's column layout must match the [dbo].[Supplier_Almenix] table type,
                // in the same order. A mismatch makes the server reject the call.
                ParameterName = "tblSupplier",
                Value = tblSupplier ?? (object)DBNull.Value,
                SqlDbType = SqlDbType.Structured,
                TypeName = "[dbo].[Supplier_Almenix]"
            },
            returnValueParameter,
        };
        var _ = _context.SqlQuery<SP_SupplierWiseLocationDetailResult>(@$"EXEC @returnValue = [dbo].[SP_SupplierWiseLocationDetail] @tblSupplier", parameterList, cancellationToken);
        var ___ = _.Adapt<List<SP_SupplierWiseLocationDetail_Result>>();
        returnValue?.SetValue(returnValueParameter.Value);
        return ___;
    }
    #endregion SP_SupplierWiseLocationDetail

    #region sp_TableColumn_Auz
    /// <summary>
    /// Runs sp_TableColumn_Auz and returns what ExecuteSqlRaw reports, which is the count of
    /// affected rows (-1 if the procedure reports no counts), not any rows it selects. The
    /// procedure's RETURN value is available only through returnValue.
    /// </summary>
    public virtual int sp_TableColumn_Auz(string DB1, string Value, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
    {
        SqlParameter returnValueParameter = new SqlParameter
        {
            ParameterName = "returnValue",
            Direction = ParameterDirection.Output,
            SqlDbType = SqlDbType.Int
        };
        var parameterList = new[]
        {
            new SqlParameter
            {
                // Both strings are sent as VarChar limited to 200 characters, so longer input is
                // cut off before it reaches the procedure.
                ParameterName = "DB1",
                Size = 200,
                Value = DB1 ?? (object)DBNull.Value,
                SqlDbType = SqlDbType.VarChar,
            },
            new SqlParameter
            {
                ParameterName = "Value",
                Size = 200,
                Value = Value ?? (object)DBNull.Value,
                SqlDbType = SqlDbType.VarChar,
            },
            returnValueParameter,
        };
        // This runs through Database instead of SqlQuery, so no rows are read back and any result
        // sets the procedure produces are discarded.
        var _ = _context.Database.ExecuteSqlRaw(@$"EXEC @returnValue = [dbo].[sp_TableColumn_Auz] @DB1, @Value", parameterList);
        // There is no result set to read first, so the status is ready as soon as ExecuteSqlRaw
        // returns.
        returnValue?.SetValue(returnValueParameter.Value);
        return _;
    }
    #endregion sp_TableColumn_Auz

    #region SP_TableDetail
    /// <summary>
    /// Sends one name to SP_TableDetail and returns the affected-row count from ExecuteSqlRaw. The
    /// procedure's own status is available only through returnValue.
    /// </summary>
    public virtual int SP_TableDetail(string DB1, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
    {
        SqlParameter returnValueParameter = new SqlParameter
        {
            ParameterName = "returnValue",
            Direction = ParameterDirection.Output,
            SqlDbType = SqlDbType.Int
        };
        var parameterList = new[]
        {
            new SqlParameter
            {
                ParameterName = "DB1",
                Size = 200,
                Value = DB1 ?? (object)DBNull.Value,
                SqlDbType = SqlDbType.VarChar,
            },
            returnValueParameter,
        };
        var _ = _context.Database.ExecuteSqlRaw(@$"EXEC @returnValue = [dbo].[SP_TableDetail] @DB1", parameterList);
        returnValue?.SetValue(returnValueParameter.Value);
        return _;
    }
    #endregion SP_TableDetail

    #region sp_Trigger_And_UserDefineTypes_Cyralia
    /// <summary>
    /// Unlike the two DB1 methods above, this one reads rows and maps them to
    /// sp_Trigger_And_UserDefineTypes_Cyralia_Result objects instead of returning a count.
    /// </summary>
    public virtual List<sp_Trigger_And_UserDefineTypes_Cyralia_Result> sp_Trigger_And_UserDefineTypes_Cyralia(string DB1, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
    {
        SqlParameter returnValueParameter = new SqlParameter
        {
            ParameterName = "returnValue",
            Direction = ParameterDirection.Output,
            SqlDbType = SqlDbType.Int
        };
        var parameterList = new[]
        {
            new SqlParameter
            {
                // DB1 is limited to 100 characters here, half of the 200 allowed by
                // sp_TableColumn_Auz and SP_TableDetail. The same string can reach those
                // procedures whole and reach this one cut short.
                ParameterName = "DB1",
                Size = 100,
                Value = DB1 ?? (object)DBNull.Value,
                SqlDbType = SqlDbType.VarChar,
            },
            returnValueParameter,
        };
        var _ = _context.SqlQuery<sp_Trigger_And_UserDefineTypes_CyraliaResult>(@$"EXEC @returnValue = [dbo].[sp_Trigger_And_UserDefineTypes_Cyralia] @DB1", parameterList, cancellationToken);
        var ___ = _.Adapt<List<sp_Trigger_And_UserDefineTypes_Cyralia_Result>>();
        returnValue?.SetValue(returnValueParameter.Value);
        return ___;
    }
    #endregion sp_Trigger_And_UserDefineTypes_Cyralia

    #region Sp_Usage
    /// <summary>
    /// Runs Sp_Usage with three strings and returns the affected-row count from ExecuteSqlRaw. The
    /// procedure's RETURN status is available only through the optional returnValue.
    /// </summary>
    public virtual int Sp_Usage(string UserName, string Password, string ServiceName, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
    {
        SqlParameter returnValueParameter = new SqlParameter
        {
            ParameterName = "returnValue",
            Direction = ParameterDirection.Output,
            SqlDbType = SqlDbType.Int
        };
        var parameterList = new[]
        {
            new SqlParameter
            {
                // All three strings are sent as NVarChar limited to 100 characters, so a longer
                // value reaches the procedure shortened.
                ParameterName = "UserName",
                Size = 100,
                Value = UserName ?? (object)DBNull.Value,
                SqlDbType = SqlDbType.NVarChar,
            },
            new SqlParameter
            {
                ParameterName = "Password",
                Size = 100,
                Value = Password ?? (object)DBNull.Value,
                SqlDbType = SqlDbType.NVarChar,
            },
            new SqlParameter
            {
                ParameterName = "ServiceName",
                Size = 100,
                Value = ServiceName ?? (object)DBNull.Value,
                SqlDbType = SqlDbType.NVarChar,
            },
            returnValueParameter,
        };
        var _ = _context.Database.ExecuteSqlRaw(@$"EXEC @returnValue = [dbo].[Sp_Usage] @UserName, @Password, @ServiceName", parameterList);
        // As with the other count-returning methods, the status is copied only after execution and
        // only when the caller supplied an OutputParameter.
        returnValue?.SetValue(returnValueParameter.Value);
        return _;
    }
    #endregion Sp_Usage
}
