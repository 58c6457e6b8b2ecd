/*
 * Runs stored procedures on the application's SQL Server database and returns their rows as lists
 * of result types, on a context that inherits every entity set from RENLERIXContext. Each wrapper
 * follows the same sequence. It builds SqlParameters from its arguments with nulls turned into
 * DBNull and adds an output parameter for the procedure's integer return status. It then executes
 * an EXEC statement through _context.SqlQuery, copies the rows into the _Result type with Mapster,
 * and only after that hands the status to the caller's optional OutputParameter. The methods are
 * synchronous; the cancellation token is only passed through to the query.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Microsoft.Data.SqlClient;
using MELTAFEN.Models;
using Mapster;

namespace MELTAFEN.Data
{
    public partial class STPEntities : RENLERIXContext
    {
		/// <summary>
		/// Passes type, Inputvalue and Corporateid to sp_getAttributeValue. A null argument reaches
		/// the procedure as SQL NULL, and what NULL means there depends on the procedure.
		/// </summary>
		public virtual List<sp_getAttributeValue_Result> sp_getAttributeValue(string type, string Inputvalue, int? Corporateid, OutputParameter<int> returnValue = null, System.Threading.CancellationToken cancellationToken = default)
        {
			// The name returnValue matches the @returnValue placeholder, where "EXEC @returnValue
			// = proc" stores the procedure's RETURN status in the variable. A procedure that ends
			// without a RETURN statement yields 0. The direction is Output rather than ReturnValue
			// because the batch text assigns the status itself.
			var returnValueParameter = new SqlParameter { ParameterName = "returnValue", Direction = ParameterDirection.Output, SqlDbType = SqlDbType.Int };
			// Null arguments are replaced with DBNull because SqlClient treats a parameter whose
			// Value is null as not supplied, which fails for a procedure parameter that has no
			// default; DBNull sends an explicit NULL instead. Size=100 caps each VarChar value, so
			// an Inputvalue of 150 characters is sent as its first 100 characters.
			SqlParameter[] parameters = 
			{
			new SqlParameter { ParameterName = "type", Size=100 ,  Value= type ?? System.Convert.DBNull, SqlDbType = SqlDbType.VarChar },
			new SqlParameter { ParameterName = "Inputvalue", Size=100 ,  Value= Inputvalue ?? System.Convert.DBNull, SqlDbType = SqlDbType.VarChar },
			new SqlParameter { ParameterName = "Corporateid",  Value= Corporateid ?? System.Convert.DBNull, SqlDbType = SqlDbType.Int },
			returnValueParameter
			};

			// SQL Server binds the parameters by name to the @ placeholders, but the EXEC passes
			// them to the procedure by position. The placeholder order must therefore follow the
			// procedure's declared parameter order, while the order of the array does not matter.
			var results = _context.SqlQuery<sp_getAttributeValueResult>("EXEC @returnValue = [dbo].[sp_getAttributeValue] @type, @Inputvalue, @Corporateid", parameters, cancellationToken);

			List<sp_getAttributeValue_Result> result = new List<sp_getAttributeValue_Result>();

			// Adapt builds a new list and maps each row to sp_getAttributeValue_Result by matching
			// member names; destination members with no matching source member keep their default
			// values. Doing this also enumerates every row before the status is read below.
			result = results.Adapt<List<sp_getAttributeValue_Result>>();

			// The null-conditional call skips this step when the caller passed no OutputParameter.
			// The status is read only after all rows are consumed, because SQL Server sends output
			// values after the result set.
			returnValue?.SetValue(returnValueParameter.Value);
			return result;
		}
		/// <summary>
		/// Sends ten optional filters to Sp_GetCBRReport. The date filters use SqlDbType.DateTime,
		/// so a value outside that type's range, such as DateTime.MinValue, fails when sent, and
		/// times are rounded to steps of about 3.33 milliseconds.
		/// </summary>
		public virtual List<Sp_GetCBRReport_Result> Sp_GetCBRReport(int? UserID, string Saptripid, string EmployeeNumber, string Status, DateTime? FromBookingDate, DateTime? ToBookingDate, DateTime? TravelFromDate, DateTime? TravelToDate, DateTime? TravelRequestFromDate, DateTime? TravelRequestToDate, OutputParameter<int> returnValue = null, System.Threading.CancellationToken cancellationToken = default)
        {
			var returnValueParameter = new SqlParameter { ParameterName = "returnValue", Direction = ParameterDirection.Output, SqlDbType = SqlDbType.Int };
			SqlParameter[] parameters = 
			{
			new SqlParameter { ParameterName = "UserID",  Value= UserID ?? System.Convert.DBNull, SqlDbType = SqlDbType.Int },
			new SqlParameter { ParameterName = "Saptripid", Size=50 ,  Value= Saptripid ?? System.Convert.DBNull, SqlDbType = SqlDbType.VarChar },
			new SqlParameter { ParameterName = "EmployeeNumber", Size=50 ,  Value= EmployeeNumber ?? System.Convert.DBNull, SqlDbType = SqlDbType.VarChar },
			new SqlParameter { ParameterName = "Status", Size=50 ,  Value= Status ?? System.Convert.DBNull, SqlDbType = SqlDbType.VarChar },
			new SqlParameter { ParameterName = "FromBookingDate",  Value= FromBookingDate ?? System.Convert.DBNull, SqlDbType = SqlDbType.DateTime },
			new SqlParameter { ParameterName = "ToBookingDate",  Value= ToBookingDate ?? System.Convert.DBNull, SqlDbType = SqlDbType.DateTime },
			new SqlParameter { ParameterName = "TravelFromDate",  Value= TravelFromDate ?? System.Convert.DBNull, SqlDbType = SqlDbType.DateTime },
			new SqlParameter { ParameterName = "TravelToDate",  Value= TravelToDate ?? System.Convert.DBNull, SqlDbType = SqlDbType.DateTime },
			new SqlParameter { ParameterName = "TravelRequestFromDate",  Value= TravelRequestFromDate ?? System.Convert.DBNull, SqlDbType = SqlDbType.DateTime },
			new SqlParameter { ParameterName = "TravelRequestToDate",  Value= TravelRequestToDate ?? System.Convert.DBNull, SqlDbType = SqlDbType.DateTime },
			returnValueParameter
			};

			// The ten placeholders appear in the same order as the method's parameters, and that
			// order must match Sp_GetCBRReport's declared parameter order.
			var results = _context.SqlQuery<Sp_GetCBRReportResult>("EXEC @returnValue = [dbo].[Sp_GetCBRReport] @UserID, @Saptripid, @EmployeeNumber, @Status, @FromBookingDate, @ToBookingDate, @TravelFromDate, @TravelToDate, @TravelRequestFromDate, @TravelRequestToDate", parameters, cancellationToken);

			List<Sp_GetCBRReport_Result> result = new List<Sp_GetCBRReport_Result>();

			result = results.Adapt<List<Sp_GetCBRReport_Result>>();

			returnValue?.SetValue(returnValueParameter.Value);
			return result;
		}
		/// <summary>
		/// Sp_GetCurrencyList takes no inputs, so the array holds only the status parameter and the
		/// EXEC text has no argument list.
		/// </summary>
		public virtual List<Sp_GetCurrencyList_Result> Sp_GetCurrencyList(OutputParameter<int> returnValue = null, System.Threading.CancellationToken cancellationToken = default)
        {
			var returnValueParameter = new SqlParameter { ParameterName = "returnValue", Direction = ParameterDirection.Output, SqlDbType = SqlDbType.Int };
			SqlParameter[] parameters = 
			{
			returnValueParameter
			};

			var results = _context.SqlQuery<Sp_GetCurrencyListResult>("EXEC @returnValue = [dbo].[Sp_GetCurrencyList]", parameters, cancellationToken);

			List<Sp_GetCurrencyList_Result> result = new List<Sp_GetCurrencyList_Result>();

			result = results.Adapt<List<Sp_GetCurrencyList_Result>>();

			returnValue?.SetValue(returnValueParameter.Value);
			return result;
		}
		/// <summary>
		/// Either date may be null and is then sent as SQL NULL.
		/// </summary>
		public virtual List<Sp_GetCustomerLimitExceeded_Result> Sp_GetCustomerLimitExceeded(DateTime? Fromdate, DateTime? ToDate, OutputParameter<int> returnValue = null, System.Threading.CancellationToken cancellationToken = default)
        {
			var returnValueParameter = new SqlParameter { ParameterName = "returnValue", Direction = ParameterDirection.Output, SqlDbType = SqlDbType.Int };
			SqlParameter[] parameters = 
			{
			new SqlParameter { ParameterName = "Fromdate",  Value= Fromdate ?? System.Convert.DBNull, SqlDbType = SqlDbType.DateTime },
			new SqlParameter { ParameterName = "ToDate",  Value= ToDate ?? System.Convert.DBNull, SqlDbType = SqlDbType.DateTime },
			returnValueParameter
			};

			var results = _context.SqlQuery<Sp_GetCustomerLimitExceededResult>("EXEC @returnValue = [dbo].[Sp_GetCustomerLimitExceeded] @Fromdate, @ToDate", parameters, cancellationToken);

			List<Sp_GetCustomerLimitExceeded_Result> result = new List<Sp_GetCustomerLimitExceeded_Result>();

			result = results.Adapt<List<Sp_GetCustomerLimitExceeded_Result>>();

			returnValue?.SetValue(returnValueParameter.Value);
			return result;
		}
		/// <summary>
		/// Has the same signature and flow as sp_GetPackagesByCategory further down but executes a
		/// different procedure and maps to its own result type, so changes to one do not carry over
		/// to the other.
		/// </summary>
		public virtual List<sp_GetDestinationPackagesByCategory_Result> sp_GetDestinationPackagesByCategory(int? CategoryId, int? TypeId, OutputParameter<int> returnValue = null, System.Threading.CancellationToken cancellationToken = default)
        {
			var returnValueParameter = new SqlParameter { ParameterName = "returnValue", Direction = ParameterDirection.Output, SqlDbType = SqlDbType.Int };
			SqlParameter[] parameters = 
			{
			new SqlParameter { ParameterName = "CategoryId",  Value= CategoryId ?? System.Convert.DBNull, SqlDbType = SqlDbType.Int },
			new SqlParameter { ParameterName = "TypeId",  Value= TypeId ?? System.Convert.DBNull, SqlDbType = SqlDbType.Int },
			returnValueParameter
			};

			var results = _context.SqlQuery<sp_GetDestinationPackagesByCategoryResult>("EXEC @returnValue = [dbo].[sp_GetDestinationPackagesByCategory] @CategoryId, @TypeId", parameters, cancellationToken);

			List<sp_GetDestinationPackagesByCategory_Result> result = new List<sp_GetDestinationPackagesByCategory_Result>();

			result = results.Adapt<List<sp_GetDestinationPackagesByCategory_Result>>();

			returnValue?.SetValue(returnValueParameter.Value);
			return result;
		}
		/// <summary>
		/// userId is sent as Int. A null userId is sent as NULL rather than being left out, so the
		/// procedure always receives the argument.
		/// </summary>
		public virtual List<Sp_GetLpoNo_Result> Sp_GetLpoNo(int? userId, OutputParameter<int> returnValue = null, System.Threading.CancellationToken cancellationToken = default)
        {
			var returnValueParameter = new SqlParameter { ParameterName = "returnValue", Direction = ParameterDirection.Output, SqlDbType = SqlDbType.Int };
			SqlParameter[] parameters = 
			{
			new SqlParameter { ParameterName = "userId",  Value= userId ?? System.Convert.DBNull, SqlDbType = SqlDbType.Int },
			returnValueParameter
			};

			var results = _context.SqlQuery<Sp_GetLpoNoResult>("EXEC @returnValue = [dbo].[Sp_GetLpoNo] @userId", parameters, cancellationToken);

			List<Sp_GetLpoNo_Result> result = new List<Sp_GetLpoNo_Result>();

			result = results.Adapt<List<Sp_GetLpoNo_Result>>();

			returnValue?.SetValue(returnValueParameter.Value);
			return result;
		}
		public virtual List<sp_GetManualSearchDetails_Result> sp_GetManualSearchDetails(OutputParameter<int> returnValue = null, System.Threading.CancellationToken cancellationToken = default)
        {
			var returnValueParameter = new SqlParameter { ParameterName = "returnValue", Direction = ParameterDirection.Output, SqlDbType = SqlDbType.Int };
			SqlParameter[] parameters = 
			{
			returnValueParameter
			};

			var results = _context.SqlQuery<sp_GetManualSearchDetailsResult>("EXEC @returnValue = [dbo].[sp_GetManualSearchDetails]", parameters, cancellationToken);

			List<sp_GetManualSearchDetails_Result> result = new List<sp_GetManualSearchDetails_Result>();

			result = results.Adapt<List<sp_GetManualSearchDetails_Result>>();

			returnValue?.SetValue(returnValueParameter.Value);
			return result;
		}
		/// <summary>
		/// Customer is sent as NVarChar so Unicode text reaches the procedure unchanged, whereas
		/// Supplier and StatusMode are VarChar and capped at 20 characters. A 25-character Supplier
		/// is therefore sent as its first 20 characters.
		/// </summary>
		public virtual List<sp_GetManualTemplate_Result> sp_GetManualTemplate(DateTime? FromManualDate, DateTime? ToManualDate, string Supplier, string Customer, string StatusMode, OutputParameter<int> returnValue = null, System.Threading.CancellationToken cancellationToken = default)
        {
			var returnValueParameter = new SqlParameter { ParameterName = "returnValue", Direction = ParameterDirection.Output, SqlDbType = SqlDbType.Int };
			SqlParameter[] parameters = 
			{
			new SqlParameter { ParameterName = "FromManualDate",  Value= FromManualDate ?? System.Convert.DBNull, SqlDbType = SqlDbType.DateTime },
			new SqlParameter { ParameterName = "ToManualDate",  Value= ToManualDate ?? System.Convert.DBNull, SqlDbType = SqlDbType.DateTime },
			new SqlParameter { ParameterName = "Supplier", Size=20 ,  Value= Supplier ?? System.Convert.DBNull, SqlDbType = SqlDbType.VarChar },
			new SqlParameter { ParameterName = "Customer", Size=40 ,  Value= Customer ?? System.Convert.DBNull, SqlDbType = SqlDbType.NVarChar },
			new SqlParameter { ParameterName = "StatusMode", Size=20 ,  Value= StatusMode ?? System.Convert.DBNull, SqlDbType = SqlDbType.VarChar },
			returnValueParameter
			};

			var results = _context.SqlQuery<sp_GetManualTemplateResult>("EXEC @returnValue = [dbo].[sp_GetManualTemplate] @FromManualDate, @ToManualDate, @Supplier, @Customer, @StatusMode", parameters, cancellationToken);

			List<sp_GetManualTemplate_Result> result = new List<sp_GetManualTemplate_Result>();

			result = results.Adapt<List<sp_GetManualTemplate_Result>>();

			returnValue?.SetValue(returnValueParameter.Value);
			return result;
		}
		public virtual List<sp_GetPackagesByCategory_Result> sp_GetPackagesByCategory(int? CategoryId, int? TypeId, OutputParameter<int> returnValue = null, System.Threading.CancellationToken cancellationToken = default)
        {
			var returnValueParameter = new SqlParameter { ParameterName = "returnValue", Direction = ParameterDirection.Output, SqlDbType = SqlDbType.Int };
			SqlParameter[] parameters = 
			{
			new SqlParameter { ParameterName = "CategoryId",  Value= CategoryId ?? System.Convert.DBNull, SqlDbType = SqlDbType.Int },
			new SqlParameter { ParameterName = "TypeId",  Value= TypeId ?? System.Convert.DBNull, SqlDbType = SqlDbType.Int },
			returnValueParameter
			};

			var results = _context.SqlQuery<sp_GetPackagesByCategoryResult>("EXEC @returnValue = [dbo].[sp_GetPackagesByCategory] @CategoryId, @TypeId", parameters, cancellationToken);

			List<sp_GetPackagesByCategory_Result> result = new List<sp_GetPackagesByCategory_Result>();

			result = results.Adapt<List<sp_GetPackagesByCategory_Result>>();

			returnValue?.SetValue(returnValueParameter.Value);
			return result;
		}
		/// <summary>
		/// A null IsSubAgency is sent as NULL, not as false; only true and false become Bit 1 and
		/// 0.
		/// </summary>
		public virtual List<Sp_GetQuotationNo_Result> Sp_GetQuotationNo(bool? IsSubAgency, OutputParameter<int> returnValue = null, System.Threading.CancellationToken cancellationToken = default)
        {
			var returnValueParameter = new SqlParameter { ParameterName = "returnValue", Direction = ParameterDirection.Output, SqlDbType = SqlDbType.Int };
			SqlParameter[] parameters = 
			{
			new SqlParameter { ParameterName = "IsSubAgency",  Value= IsSubAgency ?? System.Convert.DBNull, SqlDbType = SqlDbType.Bit },
			returnValueParameter
			};

			var results = _context.SqlQuery<Sp_GetQuotationNoResult>("EXEC @returnValue = [dbo].[Sp_GetQuotationNo] @IsSubAgency", parameters, cancellationToken);

			List<Sp_GetQuotationNo_Result> result = new List<Sp_GetQuotationNo_Result>();

			result = results.Adapt<List<Sp_GetQuotationNo_Result>>();

			returnValue?.SetValue(returnValueParameter.Value);
			return result;
		}
		public virtual List<sp_GetResellFlightDetails_Result> sp_GetResellFlightDetails(OutputParameter<int> returnValue = null, System.Threading.CancellationToken cancellationToken = default)
        {
			var returnValueParameter = new SqlParameter { ParameterName = "returnValue", Direction = ParameterDirection.Output, SqlDbType = SqlDbType.Int };
			SqlParameter[] parameters = 
			{
			returnValueParameter
			};

			var results = _context.SqlQuery<sp_GetResellFlightDetailsResult>("EXEC @returnValue = [dbo].[sp_GetResellFlightDetails]", parameters, cancellationToken);

			List<sp_GetResellFlightDetails_Result> result = new List<sp_GetResellFlightDetails_Result>();

			result = results.Adapt<List<sp_GetResellFlightDetails_Result>>();

			returnValue?.SetValue(returnValueParameter.Value);
			return result;
		}
		/// <summary>
		/// UserId is a long, so it is sent as BigInt; an Int parameter type would not hold values
		/// above 2147483647.
		/// </summary>
		public virtual List<Sp_GetSupplierList_Result> Sp_GetSupplierList(long? UserId, OutputParameter<int> returnValue = null, System.Threading.CancellationToken cancellationToken = default)
        {
			var returnValueParameter = new SqlParameter { ParameterName = "returnValue", Direction = ParameterDirection.Output, SqlDbType = SqlDbType.Int };
			SqlParameter[] parameters = 
			{
			new SqlParameter { ParameterName = "UserId",  Value= UserId ?? System.Convert.DBNull, SqlDbType = SqlDbType.BigInt },
			returnValueParameter
			};

			var results = _context.SqlQuery<Sp_GetSupplierListResult>("EXEC @returnValue = [dbo].[Sp_GetSupplierList] @UserId", parameters, cancellationToken);

			List<Sp_GetSupplierList_Result> result = new List<Sp_GetSupplierList_Result>();

			result = results.Adapt<List<Sp_GetSupplierList_Result>>();

			// The status is copied only after the rows have been adapted, following the same order
			// as in every wrapper above.
			returnValue?.SetValue(returnValueParameter.Value);
			return result;
		}
	}
}
