/*
 * Adds four report calls to the STPEntities context, each running one SQL Server stored procedure
 * and returning its rows as a list. Every method follows the same path. It wraps each argument in
 * a typed SqlParameter and sends DBNull.Value wherever the argument is null. It runs an EXEC
 * statement through _context.SqlQuery with those parameters and the caller's cancellation token,
 * then maps the rows with Mapster's Adapt into the public _Result type. Last, it copies the
 * procedure's integer return status into the optional OutputParameter. The three Association
 * methods share one nine-argument signature, while QCdetail adds service, transaction,
 * payment-type and supplier filters.
 */
using Mapster;
using Microsoft.Data.SqlClient;
using MELTAFEN.Models;
namespace MELTAFEN.Data;

public partial class STPEntities:RENLERIXContext
{
/// <summary>
/// Runs the Hotel association accounts report and returns one mapped row per result row. Any filter
/// argument may be null, and it then reaches the procedure as SQL NULL rather than being left out.
/// What the procedure does with a NULL filter is decided in SQL, not here. Passing a returnValue
/// holder is optional, and without one the procedure's return status is discarded.
/// </summary>
public virtual List<RPT_AccountsReport_Association_Hotel_Result> RPT_AccountsReport_Association_Hotel(
			DateTime? FromBookingDate,
			DateTime? ToBookingDate, 
			int? Branch,
			string CorporateList, 
			string SubAgencyList, 
			string Type,
			string FilterUserID,
			int? UserId,
			bool? Currency, 
			OutputParameter<int> returnValue = null, 
			CancellationToken cancellationToken = default)
{
    // The array order matters only for the output parameter, which must stay last at index 9
    // because it is read back by position below. The inputs bind by name to the @-placeholders in
    // the EXEC text.
    var parameters = new[]
    {
            new SqlParameter
            {
                // The cast to object is what lets the null-coalescing operator mix a DateTime?
                // with DBNull. A null FromBookingDate therefore becomes DBNull.Value, so the
                // procedure receives NULL for that bound.
                ParameterName = "FromBookingDate",
                Value = FromBookingDate ?? (object)DBNull.Value,
                SqlDbType = System.Data.SqlDbType.DateTime
            },
            new SqlParameter
            {
                ParameterName = "ToBookingDate",
                Value = ToBookingDate ?? (object)DBNull.Value,
                SqlDbType = System.Data.SqlDbType.DateTime
            },
            new SqlParameter
            {
                ParameterName = "Branch",
                Value = Branch ?? (object)DBNull.Value,
                SqlDbType = System.Data.SqlDbType.Int
            },
            new SqlParameter
            {
                ParameterName = "CorporateList",
                Size = -1,
                Value = CorporateList ?? (object)DBNull.Value,
                SqlDbType = System.Data.SqlDbType.VarChar
            },
            new SqlParameter
            {
                ParameterName = "SubAgencyList",
                Size = -1,
                Value = SubAgencyList ?? (object)DBNull.Value,
                SqlDbType = System.Data.SqlDbType.VarChar
            },
            new SqlParameter
            {
                ParameterName = "Type",
                Size = 60,
                Value = Type ?? (object)DBNull.Value,
                SqlDbType = System.Data.SqlDbType.NVarChar
            },
            new SqlParameter
            {
                ParameterName = "FilterUserID",
                Size = -1,
                Value = FilterUserID ?? (object)DBNull.Value,
                SqlDbType = System.Data.SqlDbType.NVarChar
            },
            new SqlParameter
            {
                ParameterName = "UserId",
                Value = UserId ?? (object)DBNull.Value,
                SqlDbType = System.Data.SqlDbType.Int
            },
            new SqlParameter
            {
                ParameterName = "Currency",
                Value = Currency ?? (object)DBNull.Value,
                SqlDbType = System.Data.SqlDbType.Bit
            },
            new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int
            },
           
    };
    // The EXEC passes arguments positionally, so this placeholder list must follow the procedure's
    // own parameter order. For example, swapping @Branch and @Type here would send the branch
    // number into the procedure's third slot under the wrong meaning. The leading @returnValue
    // assignment captures the procedure's RETURN status into the output parameter.
    var objResult = _context.SqlQuery<RPT_AccountsReport_Association_HotelResult>(
	    "EXEC @returnValue = [dbo].[RPT_AccountsReport_Association_Hotel] @FromBookingDate, @ToBookingDate, @Branch, @CorporateList, @SubAgencyList, @Type, @FilterUserID, @UserId, @Currency",
	    parameters, cancellationToken);
    // Adapt copies the query rows into RPT_AccountsReport_Association_Hotel_Result objects,
    // matching members by name. A column whose name has no counterpart on the target type is
    // therefore not carried over. The list built on the first line is replaced by the Adapt result
    // on the next.
    var mappedResults = new List<RPT_AccountsReport_Association_Hotel_Result>();
    mappedResults = objResult.Adapt<List<RPT_AccountsReport_Association_Hotel_Result>>();
    // This reads the output parameter only after the query call has run. When no holder is passed,
    // the null-conditional call is skipped entirely.
    returnValue?.SetValue(parameters[9].Value);
    return mappedResults;
}
/// <summary>
/// Same flow as the Hotel report, but it runs the Insurance association procedure and maps into the
/// Insurance result type. The argument list and parameter types match the Hotel method one for one,
/// so a change to one signature usually needs the same change in all three Association methods.
/// </summary>
public virtual List<RPT_AccountsReport_Association_Insurance_Result> RPT_AccountsReport_Association_Insurance(
			DateTime? FromBookingDate,
			DateTime? ToBookingDate, 
			int? Branch,
			string CorporateList, 
			string SubAgencyList, 
			string Type,
			string FilterUserID,
			int? UserId,
			bool? Currency, 
			OutputParameter<int> returnValue = null, 
			CancellationToken cancellationToken = default)
{
    // The string filters use Size = -1, which SqlClient treats as a max-length varchar or
    // nvarchar, so long comma-style lists are not cut short. Type is the exception: it is limited
    // to 60 nvarchar characters, and SqlClient sends only that many characters of a longer input
    // value.
    var parameters = new[]
    {
            new SqlParameter
            {
                // Each SqlDbType is set explicitly rather than inferred from the CLR value. The
                // parameter keeps its declared type even when its value is DBNull.Value, a value
                // from which no type could be inferred.
                ParameterName = "FromBookingDate",
                Value = FromBookingDate ?? (object)DBNull.Value,
                SqlDbType = System.Data.SqlDbType.DateTime
            },
            new SqlParameter
            {
                ParameterName = "ToBookingDate",
                Value = ToBookingDate ?? (object)DBNull.Value,
                SqlDbType = System.Data.SqlDbType.DateTime
            },
            new SqlParameter
            {
                ParameterName = "Branch",
                Value = Branch ?? (object)DBNull.Value,
                SqlDbType = System.Data.SqlDbType.Int
            },
            new SqlParameter
            {
                ParameterName = "CorporateList",
                Size = -1,
                Value = CorporateList ?? (object)DBNull.Value,
                SqlDbType = System.Data.SqlDbType.VarChar
            },
            new SqlParameter
            {
                ParameterName = "SubAgencyList",
                Size = -1,
                Value = SubAgencyList ?? (object)DBNull.Value,
                SqlDbType = System.Data.SqlDbType.VarChar
            },
            new SqlParameter
            {
                ParameterName = "Type",
                Size = 60,
                Value = Type ?? (object)DBNull.Value,
                SqlDbType = System.Data.SqlDbType.NVarChar
            },
            new SqlParameter
            {
                ParameterName = "FilterUserID",
                Size = -1,
                Value = FilterUserID ?? (object)DBNull.Value,
                SqlDbType = System.Data.SqlDbType.NVarChar
            },
            new SqlParameter
            {
                ParameterName = "UserId",
                Value = UserId ?? (object)DBNull.Value,
                SqlDbType = System.Data.SqlDbType.Int
            },
            new SqlParameter
            {
                ParameterName = "Currency",
                Value = Currency ?? (object)DBNull.Value,
                SqlDbType = System.Data.SqlDbType.Bit
            },
            new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int
            },
           
    };
    // The procedure name and the row type RPT_AccountsReport_Association_InsuranceResult are the
    // only parts of this call that differ from the Hotel method.
    var objResult = _context.SqlQuery<RPT_AccountsReport_Association_InsuranceResult>(
	    "EXEC @returnValue = [dbo].[RPT_AccountsReport_Association_Insurance] @FromBookingDate, @ToBookingDate, @Branch, @CorporateList, @SubAgencyList, @Type, @FilterUserID, @UserId, @Currency",
	    parameters, cancellationToken);
    // Mapping into the _Result type keeps the raw query row type out of the method's public
    // signature.
    var mappedResults = new List<RPT_AccountsReport_Association_Insurance_Result>();
    mappedResults = objResult.Adapt<List<RPT_AccountsReport_Association_Insurance_Result>>();
    // Index 9 points to returnValue only while the array holds exactly nine inputs before it.
    // Inserting a new input anywhere would shift that position and read the wrong parameter.
    returnValue?.SetValue(parameters[9].Value);
    return mappedResults;
}
/// <summary>
/// Runs the MeetGreet association report with the same nine filters as the Hotel and Insurance
/// methods. Like them, it returns the mapped rows and, on request, the procedure's return status.
/// </summary>
public virtual List<RPT_AccountsReport_Association_MeetGreet_Result> RPT_AccountsReport_Association_MeetGreet(
			DateTime? FromBookingDate,
			DateTime? ToBookingDate, 
			int? Branch,
			string CorporateList, 
			string SubAgencyList, 
			string Type,
			string FilterUserID,
			int? UserId,
			bool? Currency, 
			OutputParameter<int> returnValue = null, 
			CancellationToken cancellationToken = default)
{
    // CorporateList and SubAgencyList are sent as max-length varchar rather than nvarchar.
    // Characters outside the database code page may therefore not survive the trip, unlike
    // FilterUserID, which is sent as nvarchar here.
    var parameters = new[]
    {
            new SqlParameter
            {
                // The DateTime bounds are typed SqlDbType.DateTime, the older SQL Server date
                // type. A value outside that type's range makes the call fail rather than being
                // clamped.
                ParameterName = "FromBookingDate",
                Value = FromBookingDate ?? (object)DBNull.Value,
                SqlDbType = System.Data.SqlDbType.DateTime
            },
            new SqlParameter
            {
                ParameterName = "ToBookingDate",
                Value = ToBookingDate ?? (object)DBNull.Value,
                SqlDbType = System.Data.SqlDbType.DateTime
            },
            new SqlParameter
            {
                ParameterName = "Branch",
                Value = Branch ?? (object)DBNull.Value,
                SqlDbType = System.Data.SqlDbType.Int
            },
            new SqlParameter
            {
                ParameterName = "CorporateList",
                Size = -1,
                Value = CorporateList ?? (object)DBNull.Value,
                SqlDbType = System.Data.SqlDbType.VarChar
            },
            new SqlParameter
            {
                ParameterName = "SubAgencyList",
                Size = -1,
                Value = SubAgencyList ?? (object)DBNull.Value,
                SqlDbType = System.Data.SqlDbType.VarChar
            },
            new SqlParameter
            {
                ParameterName = "Type",
                Size = 60,
                Value = Type ?? (object)DBNull.Value,
                SqlDbType = System.Data.SqlDbType.NVarChar
            },
            new SqlParameter
            {
                ParameterName = "FilterUserID",
                Size = -1,
                Value = FilterUserID ?? (object)DBNull.Value,
                SqlDbType = System.Data.SqlDbType.NVarChar
            },
            new SqlParameter
            {
                ParameterName = "UserId",
                Value = UserId ?? (object)DBNull.Value,
                SqlDbType = System.Data.SqlDbType.Int
            },
            new SqlParameter
            {
                ParameterName = "Currency",
                Value = Currency ?? (object)DBNull.Value,
                SqlDbType = System.Data.SqlDbType.Bit
            },
            new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int
            },
           
    };
    // The query text, the row type, and the procedure it names must be kept in step with one
    // another. Mapping the wrong row type would leave members unmatched by Adapt.
    var objResult = _context.SqlQuery<RPT_AccountsReport_Association_MeetGreetResult>(
	    "EXEC @returnValue = [dbo].[RPT_AccountsReport_Association_MeetGreet] @FromBookingDate, @ToBookingDate, @Branch, @CorporateList, @SubAgencyList, @Type, @FilterUserID, @UserId, @Currency",
	    parameters, cancellationToken);
    // The returned list is the only thing the caller gets back apart from the optional status, and
    // it is always non-null as long as Adapt returns a list.
    var mappedResults = new List<RPT_AccountsReport_Association_MeetGreet_Result>();
    mappedResults = objResult.Adapt<List<RPT_AccountsReport_Association_MeetGreet_Result>>();
    // The status is copied unconverted from the parameter's Value. OutputParameter<int>.SetValue
    // is therefore what handles a DBNull or boxed int.
    returnValue?.SetValue(parameters[9].Value);
    return mappedResults;
}
/// <summary>
/// Runs the QC detail accounts report. It has twenty filter inputs: the common date, branch, list,
/// user and currency filters, plus Service, TransactionType, eight payment or document-kind bit
/// flags, and Supplier. Each bool? flag sends 1, 0, or NULL, so a caller can tell "not set" apart
/// from false.
/// </summary>
public virtual List<RPT_AccountsReport_QCdetail_Result> RPT_AccountsReport_QCdetail(
			DateTime? FromBookingDate,
			DateTime? ToBookingDate, 
			int? Branch,
			string CorporateList, 
			string SubAgencyList, 
			string Service,
			string Type,
			string FilterUserID,
			int? UserId,
			bool? Currency,
			string TransactionType,
			bool? CashPayment,
			bool? ChequePayment,
			bool? OfflineCC,
			bool? UCCFCustomer,
			bool? UCCFAgency,
			bool? B2C,
			bool? Invoice,
			bool? CrVoucher,
			string Supplier, 
			OutputParameter<int> returnValue = null, 
			CancellationToken cancellationToken = default)
{
    // Here the output parameter is the twenty-first entry, at index 20, and the same rule applies:
    // it must remain last for the read-back below to find it.
    var parameters = new[]
    {
            new SqlParameter
            {
                // Unlike the Association methods, Type is varchar limited to 30 characters, and
                // FilterUserID is varchar rather than nvarchar. Values must fit these narrower
                // settings, because a 40-character Type would reach the procedure with only its
                // first 30 characters.
                ParameterName = "FromBookingDate",
                Value = FromBookingDate ?? (object)DBNull.Value,
                SqlDbType = System.Data.SqlDbType.DateTime
            },
            new SqlParameter
            {
                ParameterName = "ToBookingDate",
                Value = ToBookingDate ?? (object)DBNull.Value,
                SqlDbType = System.Data.SqlDbType.DateTime
            },
            new SqlParameter
            {
                ParameterName = "Branch",
                Value = Branch ?? (object)DBNull.Value,
                SqlDbType = System.Data.SqlDbType.Int
            },
            new SqlParameter
            {
                ParameterName = "CorporateList",
                Size = -1,
                Value = CorporateList ?? (object)DBNull.Value,
                SqlDbType = System.Data.SqlDbType.VarChar
            },
            new SqlParameter
            {
                ParameterName = "SubAgencyList",
                Size = -1,
                Value = SubAgencyList ?? (object)DBNull.Value,
                SqlDbType = System.Data.SqlDbType.VarChar
            },
            new SqlParameter
            {
                ParameterName = "Service",
                Size = 30,
                Value = Service ?? (object)DBNull.Value,
                SqlDbType = System.Data.SqlDbType.VarChar
            },
            new SqlParameter
            {
                ParameterName = "Type",
                Size = 30,
                Value = Type ?? (object)DBNull.Value,
                SqlDbType = System.Data.SqlDbType.VarChar
            },
            new SqlParameter
            {
                ParameterName = "FilterUserID",
                Size = -1,
                Value = FilterUserID ?? (object)DBNull.Value,
                SqlDbType = System.Data.SqlDbType.VarChar
            },
            new SqlParameter
            {
                ParameterName = "UserId",
                Value = UserId ?? (object)DBNull.Value,
                SqlDbType = System.Data.SqlDbType.Int
            },
            new SqlParameter
            {
                ParameterName = "Currency",
                Value = Currency ?? (object)DBNull.Value,
                SqlDbType = System.Data.SqlDbType.Bit
            },
            new SqlParameter
            {
                ParameterName = "TransactionType",
                Size = 30,
                Value = TransactionType ?? (object)DBNull.Value,
                SqlDbType = System.Data.SqlDbType.VarChar
            },
            new SqlParameter
            {
                ParameterName = "CashPayment",
                Value = CashPayment ?? (object)DBNull.Value,
                SqlDbType = System.Data.SqlDbType.Bit
            },
            new SqlParameter
            {
                ParameterName = "ChequePayment",
                Value = ChequePayment ?? (object)DBNull.Value,
                SqlDbType = System.Data.SqlDbType.Bit
            },
            new SqlParameter
            {
                ParameterName = "OfflineCC",
                Value = OfflineCC ?? (object)DBNull.Value,
                SqlDbType = System.Data.SqlDbType.Bit
            },
            new SqlParameter
            {
                ParameterName = "UCCFCustomer",
                Value = UCCFCustomer ?? (object)DBNull.Value,
                SqlDbType = System.Data.SqlDbType.Bit
            },
            new SqlParameter
            {
                ParameterName = "UCCFAgency",
                Value = UCCFAgency ?? (object)DBNull.Value,
                SqlDbType = System.Data.SqlDbType.Bit
            },
            new SqlParameter
            {
                ParameterName = "B2C",
                Value = B2C ?? (object)DBNull.Value,
                SqlDbType = System.Data.SqlDbType.Bit
            },
            new SqlParameter
            {
                ParameterName = "Invoice",
                Value = Invoice ?? (object)DBNull.Value,
                SqlDbType = System.Data.SqlDbType.Bit
            },
            new SqlParameter
            {
                ParameterName = "CrVoucher",
                Value = CrVoucher ?? (object)DBNull.Value,
                SqlDbType = System.Data.SqlDbType.Bit
            },
            new SqlParameter
            {
                ParameterName = "Supplier",
                Size = 30,
                Value = Supplier ?? (object)DBNull.Value,
                SqlDbType = System.Data.SqlDbType.VarChar
            },
            new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int
            },
           
    };
    // The twenty placeholders must appear in the procedure's declared order. For instance, the
    // eight bit flags from @CashPayment to @CrVoucher are positional, so reordering any two would
    // silently swap which payment filter each bit controls.
    var objResult = _context.SqlQuery<RPT_AccountsReport_QCdetailResult>(
	    "EXEC @returnValue = [dbo].[RPT_AccountsReport_QCdetail] @FromBookingDate, @ToBookingDate, @Branch, @CorporateList, @SubAgencyList, @Service, @Type, @FilterUserID, @UserId, @Currency, @TransactionType, @CashPayment, @ChequePayment, @OfflineCC, @UCCFCustomer, @UCCFAgency, @B2C, @Invoice, @CrVoucher, @Supplier",
	    parameters, cancellationToken);
    // Adapt maps each QC detail row into RPT_AccountsReport_QCdetail_Result by member name. A
    // report with no matching rows yields an empty list.
    var mappedResults = new List<RPT_AccountsReport_QCdetail_Result>();
    mappedResults = objResult.Adapt<List<RPT_AccountsReport_QCdetail_Result>>();
    // The index here is 20, not 9 as in the Association methods, because the output parameter
    // follows twenty inputs. It must be updated whenever an input is added to or removed from this
    // array.
    returnValue?.SetValue(parameters[20].Value);
    return mappedResults;
}
}
