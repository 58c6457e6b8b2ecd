/*
 * Exposes a set of SQL Server stored procedures as typed methods on the STPEntities partial class.
 * Every method follows the same path. It builds a SqlParameter array in which a null argument
 * becomes DBNull, appends an Int output parameter bound through "EXEC @returnValue =", and then
 * runs the EXEC text. Row-returning procedures go through _context.SqlQuery, and their rows are
 * mapped by Mapster into a List. The others go through Database.ExecuteSqlRaw, which returns an
 * int. The procedure's RETURN status is then copied into the optional OutputParameter. The methods
 * share nothing but _context and need no call order.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using Microsoft.Data.SqlClient;
using System.Data;
using MELTAFEN.Models;
using Mapster;

namespace MELTAFEN.Data;
public partial class STPEntities : RENLERIXContext
{
    /// <summary>
    /// Runs the approved-order listing procedure with twenty-one optional inputs and returns its
    /// rows. A null argument is sent as an explicit SQL NULL, and in T-SQL that replaces any
    /// default the procedure declares for that parameter. returnValue is optional. When it is
    /// given, it receives the procedure's integer RETURN status, not a row count.
    /// </summary>
    public virtual List<Usp_ApprovedOrderList_New_Result> Usp_ApprovedOrderList_New(int? Userid, int? FilterType, string ApplyFromDate, string ApplyToDate, string ApplyFromTravelDate, string ApplyToTravelDate, string Corporate, int? TransNo, long? OrderNo, string ApprovedDate, string BookingType, string BookDate, string OrderedBy, string ApprovedBy, string Status, string TravelDate, string BookingDetail, string PaxDetail, string PNRNo, decimal? Total, string DocumentNo, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default) { var returnValueParameter = new SqlParameter() { ParameterName = "returnValue", Direction = ParameterDirection.Output, SqlDbType = SqlDbType.Int };
// The four Apply date bounds travel as NVarChar(20) strings, not DateTime, so the caller decides
// their text format. SqlClient cuts input strings longer than a parameter's Size, so 25 characters
// of date text would reach the procedure as its first 20. Total is decimal(10,2), which allows up
// to eight digits before the point and two after.
var parameterreturn = new SqlParameter[] 
{ new SqlParameter { ParameterName = "Userid", Value = Userid ?? Convert.DBNull, SqlDbType = SqlDbType.Int },
 new SqlParameter { ParameterName = "FilterType", Value = FilterType ?? Convert.DBNull, SqlDbType = SqlDbType.Int },
 new SqlParameter { ParameterName = "ApplyFromDate", Size = 20, Value = ApplyFromDate ?? Convert.DBNull, SqlDbType = SqlDbType.NVarChar },
 new SqlParameter { ParameterName = "ApplyToDate", Size = 20, Value = ApplyToDate ?? Convert.DBNull, SqlDbType = SqlDbType.NVarChar },
 new SqlParameter { ParameterName = "ApplyFromTravelDate", Size = 20, Value = ApplyFromTravelDate ?? Convert.DBNull, SqlDbType = SqlDbType.NVarChar },
 new SqlParameter { ParameterName = "ApplyToTravelDate", Size = 20, Value = ApplyToTravelDate ?? Convert.DBNull, SqlDbType = SqlDbType.NVarChar },
 new SqlParameter { ParameterName = "Corporate", Size = 200, Value = Corporate ?? Convert.DBNull, SqlDbType = SqlDbType.NVarChar },
 new SqlParameter { ParameterName = "TransNo", Value = TransNo ?? Convert.DBNull, SqlDbType = SqlDbType.Int },
 new SqlParameter { ParameterName = "OrderNo", Value = OrderNo ?? Convert.DBNull, SqlDbType = SqlDbType.BigInt },
 new SqlParameter { ParameterName = "ApprovedDate", Size = 200, Value = ApprovedDate ?? Convert.DBNull, SqlDbType = SqlDbType.NVarChar },
 new SqlParameter { ParameterName = "BookingType", Size = 200, Value = BookingType ?? Convert.DBNull, SqlDbType = SqlDbType.NVarChar },
 new SqlParameter { ParameterName = "BookDate", Size = 200, Value = BookDate ?? Convert.DBNull, SqlDbType = SqlDbType.NVarChar },
 new SqlParameter { ParameterName = "OrderedBy", Size = 200, Value = OrderedBy ?? Convert.DBNull, SqlDbType = SqlDbType.NVarChar },
 new SqlParameter { ParameterName = "ApprovedBy", Size = 200, Value = ApprovedBy ?? Convert.DBNull, SqlDbType = SqlDbType.NVarChar },
 new SqlParameter { ParameterName = "Status", Size = 200, Value = Status ?? Convert.DBNull, SqlDbType = SqlDbType.NVarChar },
 new SqlParameter { ParameterName = "TravelDate", Size = 200, Value = TravelDate ?? Convert.DBNull, SqlDbType = SqlDbType.NVarChar },
 new SqlParameter { ParameterName = "BookingDetail", Size = 200, Value = BookingDetail ?? Convert.DBNull, SqlDbType = SqlDbType.NVarChar },
 new SqlParameter { ParameterName = "PaxDetail", Size = 200, Value = PaxDetail ?? Convert.DBNull, SqlDbType = SqlDbType.NVarChar },
 new SqlParameter { ParameterName = "PNRNo", Size = 200, Value = PNRNo ?? Convert.DBNull, SqlDbType = SqlDbType.NVarChar },
 new SqlParameter { ParameterName = "Total", Precision = 10, Scale = 2, Value = Total ?? Convert.DBNull, SqlDbType = SqlDbType.Decimal },
 new SqlParameter { ParameterName = "DocumentNo", Size = 100, Value = DocumentNo ?? Convert.DBNull, SqlDbType = SqlDbType.NVarChar },
 returnValueParameter
 };
// The EXEC argument list is positional, so its order must follow the procedure's declared
// parameter order. The @names only bind each slot to the SqlParameter with the same ParameterName,
// so the order of the array itself does not matter. Adding a filter means adding both a
// SqlParameter and a placeholder at the right position. cancellationToken is forwarded to the
// query call.
var sqlQuery = _context.SqlQuery<Usp_ApprovedOrderList_NewResult>(@"EXEC @returnValue = [dbo].[Usp_ApprovedOrderList_New] @Userid, @FilterType, @ApplyFromDate, @ApplyToDate, @ApplyFromTravelDate, @ApplyToTravelDate, @Corporate, @TransNo, @OrderNo, @ApprovedDate, @BookingType, @BookDate, @OrderedBy, @ApprovedBy, @Status, @TravelDate, @BookingDetail, @PaxDetail, @PNRNo, @Total, @DocumentNo", 
parameterreturn, cancellationToken); 
// Mapster copies each Usp_ApprovedOrderList_NewResult row into the public
// Usp_ApprovedOrderList_New_Result type by matching member names, so renaming a member on either
// side silently stops that value from being copied.
var result = sqlQuery.Adapt<List<Usp_ApprovedOrderList_New_Result>>();
// The status is read only after the query call, because the output parameter is filled by the
// execution. With no returnValue argument, the status is dropped.
returnValue?.SetValue(returnValueParameter.Value); 
return result; 
}


		/// <summary>
		/// Takes the same filters as Usp_ApprovedOrderList_New minus the two travel-date bounds,
		/// but runs them as a non-query. Any rows the procedure produces are not read. The method
		/// returns the affected-row count that ExecuteSqlRaw reports, and the RETURN status goes
		/// only to returnValue.
		/// </summary>
		public virtual int Usp_ApprovedOrderListtest(int? Userid, int? FilterType, string ApplyFromDate, string ApplyToDate, string Corporate, int? TransNo, long? OrderNo, string ApprovedDate, string BookingType, string BookDate, string OrderedBy, string ApprovedBy, string Status, string TravelDate, string BookingDetail, string PaxDetail, string PNRNo, decimal? Total, string DocumentNo, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default) { var returnValueParameter = new SqlParameter() { ParameterName = "returnValue", Direction = ParameterDirection.Output, SqlDbType = SqlDbType.Int };
var parameterreturn = new SqlParameter[] 
{ new SqlParameter { ParameterName = "Userid", Value = Userid ?? Convert.DBNull, SqlDbType = SqlDbType.Int },
 new SqlParameter { ParameterName = "FilterType", Value = FilterType ?? Convert.DBNull, SqlDbType = SqlDbType.Int },
 new SqlParameter { ParameterName = "ApplyFromDate", Size = 20, Value = ApplyFromDate ?? Convert.DBNull, SqlDbType = SqlDbType.NVarChar },
 new SqlParameter { ParameterName = "ApplyToDate", Size = 20, Value = ApplyToDate ?? Convert.DBNull, SqlDbType = SqlDbType.NVarChar },
 new SqlParameter { ParameterName = "Corporate", Size = 200, Value = Corporate ?? Convert.DBNull, SqlDbType = SqlDbType.NVarChar },
 new SqlParameter { ParameterName = "TransNo", Value = TransNo ?? Convert.DBNull, SqlDbType = SqlDbType.Int },
 new SqlParameter { ParameterName = "OrderNo", Value = OrderNo ?? Convert.DBNull, SqlDbType = SqlDbType.BigInt },
 new SqlParameter { ParameterName = "ApprovedDate", Size = 200, Value = ApprovedDate ?? Convert.DBNull, SqlDbType = SqlDbType.NVarChar },
 new SqlParameter { ParameterName = "BookingType", Size = 200, Value = BookingType ?? Convert.DBNull, SqlDbType = SqlDbType.NVarChar },
 new SqlParameter { ParameterName = "BookDate", Size = 200, Value = BookDate ?? Convert.DBNull, SqlDbType = SqlDbType.NVarChar },
 new SqlParameter { ParameterName = "OrderedBy", Size = 200, Value = OrderedBy ?? Convert.DBNull, SqlDbType = SqlDbType.NVarChar },
 new SqlParameter { ParameterName = "ApprovedBy", Size = 200, Value = ApprovedBy ?? Convert.DBNull, SqlDbType = SqlDbType.NVarChar },
 new SqlParameter { ParameterName = "Status", Size = 200, Value = Status ?? Convert.DBNull, SqlDbType = SqlDbType.NVarChar },
 new SqlParameter { ParameterName = "TravelDate", Size = 200, Value = TravelDate ?? Convert.DBNull, SqlDbType = SqlDbType.NVarChar },
 new SqlParameter { ParameterName = "BookingDetail", Size = 200, Value = BookingDetail ?? Convert.DBNull, SqlDbType = SqlDbType.NVarChar },
 new SqlParameter { ParameterName = "PaxDetail", Size = 200, Value = PaxDetail ?? Convert.DBNull, SqlDbType = SqlDbType.NVarChar },
 new SqlParameter { ParameterName = "PNRNo", Size = 200, Value = PNRNo ?? Convert.DBNull, SqlDbType = SqlDbType.NVarChar },
 new SqlParameter { ParameterName = "Total", Precision = 10, Scale = 2, Value = Total ?? Convert.DBNull, SqlDbType = SqlDbType.Decimal },
 new SqlParameter { ParameterName = "DocumentNo", Size = 100, Value = DocumentNo ?? Convert.DBNull, SqlDbType = SqlDbType.NVarChar },
 returnValueParameter
 };
// This EXEC list has nineteen placeholders, two fewer than the list method's, so it must follow
// this procedure's own parameter order rather than be copied from the other method.
var _ = _context.Database.ExecuteSqlRaw(@"EXEC @returnValue = [dbo].[Usp_ApprovedOrderListtest] @Userid, @FilterType, @ApplyFromDate, @ApplyToDate, @Corporate, @TransNo, @OrderNo, @ApprovedDate, @BookingType, @BookDate, @OrderedBy, @ApprovedBy, @Status, @TravelDate, @BookingDetail, @PaxDetail, @PNRNo, @Total, @DocumentNo", 
parameterreturn); 
returnValue?.SetValue(returnValueParameter.Value); 
// Callers who need the procedure's status rather than the row count must pass returnValue.
return _; 
}


		/// <summary>
		/// Runs the next order number procedure for a single corporate id and returns its rows as a
		/// list. A null id is still sent, as SQL NULL, so the procedure runs either way.
		/// </summary>
		public virtual List<Usp_AutoGeneratedNextOrderNo_Result> Usp_AutoGeneratedNextOrderNo(int? CorporateId, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default) { var returnValueParameter = new SqlParameter() { ParameterName = "returnValue", Direction = ParameterDirection.Output, SqlDbType = SqlDbType.Int };
var parameterreturn = new SqlParameter[] 
{ new SqlParameter { ParameterName = "CorporateId", Value = CorporateId ?? Convert.DBNull, SqlDbType = SqlDbType.Int },
 returnValueParameter
 };
var sqlQuery = _context.SqlQuery<Usp_AutoGeneratedNextOrderNoResult>(@"EXEC @returnValue = [dbo].[Usp_AutoGeneratedNextOrderNo] @CorporateId", 
parameterreturn, cancellationToken); 
// The internal row type is mapped to the public Usp_AutoGeneratedNextOrderNo_Result, so callers
// never see the SqlQuery type.
var result = sqlQuery.Adapt<List<Usp_AutoGeneratedNextOrderNo_Result>>();
returnValue?.SetValue(returnValueParameter.Value); 
return result; 
}


		/// <summary>
		/// Returns trip history rows for one user within a booking-date window. Unlike the order
		/// list, the bounds here are typed DateTime and sent as SqlDbType.DateTime, so no string
		/// format is involved. Either bound may be null.
		/// </summary>
		public virtual List<usp_B2CTripHistory_Result> usp_B2CTripHistory(int? UserId, DateTime? FromBookingDate, DateTime? ToBookingDate, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default) { var returnValueParameter = new SqlParameter() { ParameterName = "returnValue", Direction = ParameterDirection.Output, SqlDbType = SqlDbType.Int };
// The SQL datetime type covers a narrower range than .NET DateTime, so a value such as
// DateTime.MinValue cannot be sent in either bound.
var parameterreturn = new SqlParameter[] 
{ new SqlParameter { ParameterName = "UserId", Value = UserId ?? Convert.DBNull, SqlDbType = SqlDbType.Int },
 new SqlParameter { ParameterName = "FromBookingDate", Value = FromBookingDate ?? Convert.DBNull, SqlDbType = SqlDbType.DateTime },
 new SqlParameter { ParameterName = "ToBookingDate", Value = ToBookingDate ?? Convert.DBNull, SqlDbType = SqlDbType.DateTime },
 returnValueParameter
 };
var sqlQuery = _context.SqlQuery<usp_B2CTripHistoryResult>(@"EXEC @returnValue = [dbo].[usp_B2CTripHistory] @UserId, @FromBookingDate, @ToBookingDate", 
parameterreturn, cancellationToken); 
// Rows arrive as usp_B2CTripHistoryResult and leave as usp_B2CTripHistory_Result. Only members
// whose names match on both types carry values across.
var result = sqlQuery.Adapt<List<usp_B2CTripHistory_Result>>();
returnValue?.SetValue(returnValueParameter.Value); 
return result; 
}


		/// <summary>
		/// Sends every booking id as one NVarChar(400) string and returns the affected-row count.
		/// How the ids are separated inside the string is left to the procedure.
		/// </summary>
		public virtual int Usp_Booking_Multiple_Payment(string BookingIds, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default) { var returnValueParameter = new SqlParameter() { ParameterName = "returnValue", Direction = ParameterDirection.Output, SqlDbType = SqlDbType.Int };
// SqlClient cuts text beyond 400 characters, so a long id list reaches the procedure without its
// tail.
var parameterreturn = new SqlParameter[] 
{ new SqlParameter { ParameterName = "BookingIds", Size = 400, Value = BookingIds ?? Convert.DBNull, SqlDbType = SqlDbType.NVarChar },
 returnValueParameter
 };
// Runs as a non-query, so the procedure's outcome is visible only through the returned count and
// returnValue.
var _ = _context.Database.ExecuteSqlRaw(@"EXEC @returnValue = [dbo].[Usp_Booking_Multiple_Payment] @BookingIds", 
parameterreturn); 
returnValue?.SetValue(returnValueParameter.Value); 
return _; 
}


		/// <summary>
		/// Looks up supplier location rows by location text and language id. LocationName is
		/// limited to 100 characters, and LanguageId travels as SmallInt to match the short
		/// argument.
		/// </summary>
		public virtual List<Usp_CityCode_SupplierLocation_Result> Usp_CityCode_SupplierLocation(string LocationName, short? LanguageId, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default) { var returnValueParameter = new SqlParameter() { ParameterName = "returnValue", Direction = ParameterDirection.Output, SqlDbType = SqlDbType.Int };
var parameterreturn = new SqlParameter[] 
{ new SqlParameter { ParameterName = "LocationName", Size = 100, Value = LocationName ?? Convert.DBNull, SqlDbType = SqlDbType.NVarChar },
 new SqlParameter { ParameterName = "LanguageId", Value = LanguageId ?? Convert.DBNull, SqlDbType = SqlDbType.SmallInt },
 returnValueParameter
 };
// Both arguments are positional in the EXEC text, so LocationName must stay before LanguageId.
var sqlQuery = _context.SqlQuery<Usp_CityCode_SupplierLocationResult>(@"EXEC @returnValue = [dbo].[Usp_CityCode_SupplierLocation] @LocationName, @LanguageId", 
parameterreturn, cancellationToken); 
var result = sqlQuery.Adapt<List<Usp_CityCode_SupplierLocation_Result>>();
returnValue?.SetValue(returnValueParameter.Value); 
return result; 
}


		/// <summary>
		/// Takes the same two inputs as Usp_CityCode_SupplierLocation but calls a different
		/// procedure. Its rows map to their own result type, so the two lists cannot be swapped
		/// without a conversion.
		/// </summary>
		public virtual List<Usp_CityName_SupplierLocation_Result> Usp_CityName_SupplierLocation(string LocationName, short? LanguageId, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default) { var returnValueParameter = new SqlParameter() { ParameterName = "returnValue", Direction = ParameterDirection.Output, SqlDbType = SqlDbType.Int };
var parameterreturn = new SqlParameter[] 
{ new SqlParameter { ParameterName = "LocationName", Size = 100, Value = LocationName ?? Convert.DBNull, SqlDbType = SqlDbType.NVarChar },
 new SqlParameter { ParameterName = "LanguageId", Value = LanguageId ?? Convert.DBNull, SqlDbType = SqlDbType.SmallInt },
 returnValueParameter
 };
var sqlQuery = _context.SqlQuery<Usp_CityName_SupplierLocationResult>(@"EXEC @returnValue = [dbo].[Usp_CityName_SupplierLocation] @LocationName, @LanguageId", 
parameterreturn, cancellationToken); 
var result = sqlQuery.Adapt<List<Usp_CityName_SupplierLocation_Result>>();
// As in the other query methods, the status is read after the rows have been fetched and mapped.
returnValue?.SetValue(returnValueParameter.Value); 
return result; 
}


		/// <summary>
		/// Single-input lookup that returns cross-sale country rows for a location name of at most
		/// 100 characters. A null name is sent as SQL NULL.
		/// </summary>
		public virtual List<Usp_CrossSale_Country_Result> Usp_CrossSale_Country(string LocationName, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default) { var returnValueParameter = new SqlParameter() { ParameterName = "returnValue", Direction = ParameterDirection.Output, SqlDbType = SqlDbType.Int };
var parameterreturn = new SqlParameter[] 
{ new SqlParameter { ParameterName = "LocationName", Size = 100, Value = LocationName ?? Convert.DBNull, SqlDbType = SqlDbType.NVarChar },
 returnValueParameter
 };
var sqlQuery = _context.SqlQuery<Usp_CrossSale_CountryResult>(@"EXEC @returnValue = [dbo].[Usp_CrossSale_Country] @LocationName", 
parameterreturn, cancellationToken); 
// Mapster builds the returned list from the SqlQuery rows by matching member names.
var result = sqlQuery.Adapt<List<Usp_CrossSale_Country_Result>>();
returnValue?.SetValue(returnValueParameter.Value); 
return result; 
}


		/// <summary>
		/// Runs the operator delete procedure for one Guid, sent as UniqueIdentifier. A null id
		/// still executes the procedure with SQL NULL.
		/// </summary>
		public virtual int USP_DeleteOperator(Guid? OperatorId, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default) { var returnValueParameter = new SqlParameter() { ParameterName = "returnValue", Direction = ParameterDirection.Output, SqlDbType = SqlDbType.Int };
var parameterreturn = new SqlParameter[] 
{ new SqlParameter { ParameterName = "OperatorId", Value = OperatorId ?? Convert.DBNull, SqlDbType = SqlDbType.UniqueIdentifier },
 returnValueParameter
 };
// ExecuteSqlRaw returns the affected-row count reported by the database, which is what this method
// returns. The procedure's RETURN status reaches the caller only through returnValue.
var _ = _context.Database.ExecuteSqlRaw(@"EXEC @returnValue = [dbo].[USP_DeleteOperator] @OperatorId", 
parameterreturn); 
returnValue?.SetValue(returnValueParameter.Value); 
return _; 
}

    }
