/*
 * Wraps six SQL Server report stored procedures as async methods. Every method takes the same
 * path. It wraps each argument in a typed SqlParameter, and a null argument becomes DBNull so the
 * procedure receives SQL NULL. It adds an Output int parameter, and the EXEC text assigns the
 * procedure's RETURN value to it. It runs the batch through the class's _context. Finally it
 * passes that output value to the optional returnValue holder before returning. Four methods
 * return rows mapped to a result type, while the two quote methods return the integer from
 * ExecuteSqlRawAsync. The methods share no state besides _context, and nullable annotations are
 * off, so string arguments may be null without warnings.
 */
#nullable disable
#pragma warning disable 1591

using Microsoft.EntityFrameworkCore;
using MELTAFEN.Models;

namespace MELTAFEN.Data
{
    public partial class RENLERIXContextProcedures : IRENLERIXContextProcedures
    {
        /// <summary>
        /// Runs dbo.RPT_CustomerWise and returns its rows as RPT_CustomerWiseResult objects. Every
        /// argument is optional: a null date, id, string or flag reaches the procedure as SQL NULL,
        /// and the server decides how a NULL filter is treated. IsSummary is the only argument that
        /// RPT_Dept_BreakDownAsync does not also take. The cancellation token goes straight to the
        /// query call.
        /// </summary>
        public virtual async System.Threading.Tasks.Task<System.Collections.Generic.List<RPT_CustomerWiseResult>> RPT_CustomerWiseAsync(System.Nullable<System.DateTime> FromBookingDate, System.Nullable<System.DateTime> ToBookingDate, System.Nullable<int> Branch, string CorporateList, string SubAgencyList, string Service, string Type, string FilterUserID, System.Nullable<int> UserId, System.Nullable<bool> Currency, System.Nullable<bool> IsSummary, OutputParameter<int> returnValue = null, System.Threading.CancellationToken cancellationToken = default)
        {
            // Output parameter that receives the procedure's RETURN value through the EXEC
            // @returnValue = ... form, so it carries no input Value. It is read only after the
            // awaited query has completed, because SQL Server sends output values after the result
            // rows.
            var parameterreturnValue = new Microsoft.Data.SqlClient.SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            // Sent as SQL DateTime. The cast to object lets ?? combine a nullable DateTime with
            // DBNull.Value, since the two have no common type otherwise. For example,
            // FromBookingDate = null sends NULL, and a set value sends that date and time.
            var __FromBookingDate_Date = new Microsoft.Data.SqlClient.SqlParameter
            {
                ParameterName = "FromBookingDate",
                Value = FromBookingDate ?? (object)System.DBNull.Value,
                SqlDbType = System.Data.SqlDbType.DateTime,
            };

            var __ToBookingDate_Date = new Microsoft.Data.SqlClient.SqlParameter
            {
                ParameterName = "ToBookingDate",
                Value = ToBookingDate ?? (object)System.DBNull.Value,
                SqlDbType = System.Data.SqlDbType.DateTime,
            };

            var __Branch_Int = new Microsoft.Data.SqlClient.SqlParameter
            {
                ParameterName = "Branch",
                Value = Branch ?? (object)System.DBNull.Value,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            // Size -1 makes this an NVarChar(max) parameter, so a long list string is sent whole
            // and is not cut to a fixed length. The list travels as one string, with no splitting
            // or checking on this side.
            var __CorporateList_NVarChar = new Microsoft.Data.SqlClient.SqlParameter
            {
                ParameterName = "CorporateList",
                Size = -1,
                Value = CorporateList ?? (object)System.DBNull.Value,
                SqlDbType = System.Data.SqlDbType.NVarChar,
            };

            var __SubAgencyList_NVarChar = new Microsoft.Data.SqlClient.SqlParameter
            {
                ParameterName = "SubAgencyList",
                Size = -1,
                Value = SubAgencyList ?? (object)System.DBNull.Value,
                SqlDbType = System.Data.SqlDbType.NVarChar,
            };

            // Size 60 limits what SqlClient sends: a 70-character Service value arrives as its
            // first 60 characters, with no error raised.
            var __Service_NVarChar = new Microsoft.Data.SqlClient.SqlParameter
            {
                ParameterName = "Service",
                Size = 60,
                Value = Service ?? (object)System.DBNull.Value,
                SqlDbType = System.Data.SqlDbType.NVarChar,
            };

            var __Type_NVarChar = new Microsoft.Data.SqlClient.SqlParameter
            {
                ParameterName = "Type",
                Size = 60,
                Value = Type ?? (object)System.DBNull.Value,
                SqlDbType = System.Data.SqlDbType.NVarChar,
            };

            // FilterUserID is unbounded text while UserId below is an int; they are separate
            // arguments and both are always sent, as NULL when not given.
            var __FilterUserID_NVarChar = new Microsoft.Data.SqlClient.SqlParameter
            {
                ParameterName = "FilterUserID",
                Size = -1,
                Value = FilterUserID ?? (object)System.DBNull.Value,
                SqlDbType = System.Data.SqlDbType.NVarChar,
            };

            var __UserId_Int = new Microsoft.Data.SqlClient.SqlParameter
            {
                ParameterName = "UserId",
                Value = UserId ?? (object)System.DBNull.Value,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            // Bit parameter that sends true as 1, false as 0 and null as NULL, so the procedure
            // can tell an unset flag from false.
            var __Currency_Bit = new Microsoft.Data.SqlClient.SqlParameter
            {
                ParameterName = "Currency",
                Value = Currency ?? (object)System.DBNull.Value,
                SqlDbType = System.Data.SqlDbType.Bit,
            };

            var __IsSummary_Bit = new Microsoft.Data.SqlClient.SqlParameter
            {
                ParameterName = "IsSummary",
                Value = IsSummary ?? (object)System.DBNull.Value,
                SqlDbType = System.Data.SqlDbType.Bit,
            };

            // The placeholders are positional, so their order in the EXEC text must match the
            // procedure's declared parameter order. The order of the object array does not matter,
            // because each SqlParameter binds by its ParameterName. Moving a placeholder without
            // changing the procedure would send, say, the Branch value into a date slot.
            var _ret = await _context.SqlQueryAsync<RPT_CustomerWiseResult>("EXEC @returnValue = [dbo].[RPT_CustomerWise] @FromBookingDate, @ToBookingDate, @Branch, @CorporateList, @SubAgencyList, @Service, @Type, @FilterUserID, @UserId, @Currency, @IsSummary", new object[] { __FromBookingDate_Date, __ToBookingDate_Date, __Branch_Int, __CorporateList_NVarChar, __SubAgencyList_NVarChar, __Service_NVarChar, __Type_NVarChar, __FilterUserID_NVarChar, __UserId_Int, __Currency_Bit, __IsSummary_Bit, parameterreturnValue }, cancellationToken);
            // returnValue is optional, so the null-conditional call skips the copy when the caller
            // passes none. The copy follows the await, so it sees the value the server set.
            returnValue?.SetValue(parameterreturnValue.Value);
            return _ret;
        }

        /// <summary>
        /// Runs dbo.RPT_Dept_BreakDown with the same filters as RPT_CustomerWiseAsync except
        /// IsSummary, and returns RPT_Dept_BreakDownResult rows. The parameter handling and the
        /// returnValue copy work the same way as in that method.
        /// </summary>
        public virtual async System.Threading.Tasks.Task<System.Collections.Generic.List<RPT_Dept_BreakDownResult>> RPT_Dept_BreakDownAsync(System.Nullable<System.DateTime> FromBookingDate, System.Nullable<System.DateTime> ToBookingDate, System.Nullable<int> Branch, string CorporateList, string SubAgencyList, string Service, string Type, string FilterUserID, System.Nullable<int> UserId, System.Nullable<bool> Currency, OutputParameter<int> returnValue = null, System.Threading.CancellationToken cancellationToken = default)
        {
            var parameterreturnValue = new Microsoft.Data.SqlClient.SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            var __FromBookingDate_Date = new Microsoft.Data.SqlClient.SqlParameter
            {
                ParameterName = "FromBookingDate",
                Value = FromBookingDate ?? (object)System.DBNull.Value,
                SqlDbType = System.Data.SqlDbType.DateTime,
            };

            var __ToBookingDate_Date = new Microsoft.Data.SqlClient.SqlParameter
            {
                ParameterName = "ToBookingDate",
                Value = ToBookingDate ?? (object)System.DBNull.Value,
                SqlDbType = System.Data.SqlDbType.DateTime,
            };

            var __Branch_Int = new Microsoft.Data.SqlClient.SqlParameter
            {
                ParameterName = "Branch",
                Value = Branch ?? (object)System.DBNull.Value,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            // Unlike RPT_CustomerWiseAsync, this method sends both list filters as VarChar(max)
            // instead of NVarChar(max), so the server receives them as non-Unicode text.
            var __CorporateList_VarChar = new Microsoft.Data.SqlClient.SqlParameter
            {
                ParameterName = "CorporateList",
                Size = -1,
                Value = CorporateList ?? (object)System.DBNull.Value,
                SqlDbType = System.Data.SqlDbType.VarChar,
            };

            var __SubAgencyList_VarChar = new Microsoft.Data.SqlClient.SqlParameter
            {
                ParameterName = "SubAgencyList",
                Size = -1,
                Value = SubAgencyList ?? (object)System.DBNull.Value,
                SqlDbType = System.Data.SqlDbType.VarChar,
            };

            var __Service_NVarChar = new Microsoft.Data.SqlClient.SqlParameter
            {
                ParameterName = "Service",
                Size = 60,
                Value = Service ?? (object)System.DBNull.Value,
                SqlDbType = System.Data.SqlDbType.NVarChar,
            };

            var __Type_NVarChar = new Microsoft.Data.SqlClient.SqlParameter
            {
                ParameterName = "Type",
                Size = 60,
                Value = Type ?? (object)System.DBNull.Value,
                SqlDbType = System.Data.SqlDbType.NVarChar,
            };

            var __FilterUserID_NVarChar = new Microsoft.Data.SqlClient.SqlParameter
            {
                ParameterName = "FilterUserID",
                Size = -1,
                Value = FilterUserID ?? (object)System.DBNull.Value,
                SqlDbType = System.Data.SqlDbType.NVarChar,
            };

            var __UserId_Int = new Microsoft.Data.SqlClient.SqlParameter
            {
                ParameterName = "UserId",
                Value = UserId ?? (object)System.DBNull.Value,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            var __Currency_Bit = new Microsoft.Data.SqlClient.SqlParameter
            {
                ParameterName = "Currency",
                Value = Currency ?? (object)System.DBNull.Value,
                SqlDbType = System.Data.SqlDbType.Bit,
            };

            // Ten positional placeholders, in the order the procedure declares its parameters.
            // parameterreturnValue is last in the array, but that position has no effect because
            // binding is by name.
            var _ret = await _context.SqlQueryAsync<RPT_Dept_BreakDownResult>("EXEC @returnValue = [dbo].[RPT_Dept_BreakDown] @FromBookingDate, @ToBookingDate, @Branch, @CorporateList, @SubAgencyList, @Service, @Type, @FilterUserID, @UserId, @Currency", new object[] { __FromBookingDate_Date, __ToBookingDate_Date, __Branch_Int, __CorporateList_VarChar, __SubAgencyList_VarChar, __Service_NVarChar, __Type_NVarChar, __FilterUserID_NVarChar, __UserId_Int, __Currency_Bit, parameterreturnValue }, cancellationToken);
            // Copied only after the awaited list is back, as in the other report methods.
            returnValue?.SetValue(parameterreturnValue.Value);
            return _ret;
        }

        /// <summary>
        /// Runs dbo.RPT_FailedDetail and returns RPT_FailedDetailResult rows. Its argument order
        /// differs from the other report methods: UserId comes first, and the agency and corporate
        /// filters are named SubAgency and Corporate and are sent as VarChar(max).
        /// </summary>
        public virtual async System.Threading.Tasks.Task<System.Collections.Generic.List<RPT_FailedDetailResult>> RPT_FailedDetailAsync(System.Nullable<int> UserId, System.Nullable<System.DateTime> FromBookingDate, System.Nullable<System.DateTime> ToBookingDate, string SubAgency, string Corporate, string Service, OutputParameter<int> returnValue = null, System.Threading.CancellationToken cancellationToken = default)
        {
            var parameterreturnValue = new Microsoft.Data.SqlClient.SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            var __UserId_Int = new Microsoft.Data.SqlClient.SqlParameter
            {
                ParameterName = "UserId",
                Value = UserId ?? (object)System.DBNull.Value,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            var __FromBookingDate_DateTime = new Microsoft.Data.SqlClient.SqlParameter
            {
                ParameterName = "FromBookingDate",
                Value = FromBookingDate ?? (object)System.DBNull.Value,
                SqlDbType = System.Data.SqlDbType.DateTime,
            };

            var __ToBookingDate_DateTime = new Microsoft.Data.SqlClient.SqlParameter
            {
                ParameterName = "ToBookingDate",
                Value = ToBookingDate ?? (object)System.DBNull.Value,
                SqlDbType = System.Data.SqlDbType.DateTime,
            };

            var __SubAgency_VarChar = new Microsoft.Data.SqlClient.SqlParameter
            {
                ParameterName = "SubAgency",
                Size = -1,
                Value = SubAgency ?? (object)System.DBNull.Value,
                SqlDbType = System.Data.SqlDbType.VarChar,
            };

            var __Corporate_VarChar = new Microsoft.Data.SqlClient.SqlParameter
            {
                ParameterName = "Corporate",
                Size = -1,
                Value = Corporate ?? (object)System.DBNull.Value,
                SqlDbType = System.Data.SqlDbType.VarChar,
            };

            // Uses the same 60-character cap as the Service filter in the other report methods, so
            // longer values are truncated.
            var __Service_NVarChar = new Microsoft.Data.SqlClient.SqlParameter
            {
                ParameterName = "Service",
                Size = 60,
                Value = Service ?? (object)System.DBNull.Value,
                SqlDbType = System.Data.SqlDbType.NVarChar,
            };

            // UserId is first in the EXEC text, matching the C# argument order. Both orders must
            // follow the procedure's own parameter order, because these placeholders are
            // positional.
            var _ret = await _context.SqlQueryAsync<RPT_FailedDetailResult>("EXEC @returnValue = [dbo].[RPT_FailedDetail] @UserId, @FromBookingDate, @ToBookingDate, @SubAgency, @Corporate, @Service", new object[] { __UserId_Int, __FromBookingDate_DateTime, __ToBookingDate_DateTime, __SubAgency_VarChar, __Corporate_VarChar, __Service_NVarChar, parameterreturnValue }, cancellationToken);
            returnValue?.SetValue(parameterreturnValue.Value);
            return _ret;
        }

        /// <summary>
        /// Runs dbo.RPT_GetQuotedetails through ExecuteSqlRawAsync, so any rows the procedure
        /// selects are not read into objects. The method returns the affected-row count that EF
        /// Core reports for the batch, which is -1 when the procedure turns row counts off. The
        /// RETURN value is available only through returnValue.
        /// </summary>
        public virtual async System.Threading.Tasks.Task<int> RPT_GetQuotedetailsAsync(System.Nullable<System.DateTime> FromRequestDate, System.Nullable<System.DateTime> ToRequestDate, string Site, string TripType, string Corporate, string CostCentre, OutputParameter<int> returnValue = null, System.Threading.CancellationToken cancellationToken = default)
        {
            var parameterreturnValue = new Microsoft.Data.SqlClient.SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            var __FromRequestDate_DateTime = new Microsoft.Data.SqlClient.SqlParameter
            {
                ParameterName = "FromRequestDate",
                Value = FromRequestDate ?? (object)System.DBNull.Value,
                SqlDbType = System.Data.SqlDbType.DateTime,
            };

            var __ToRequestDate_DateTime = new Microsoft.Data.SqlClient.SqlParameter
            {
                ParameterName = "ToRequestDate",
                Value = ToRequestDate ?? (object)System.DBNull.Value,
                SqlDbType = System.Data.SqlDbType.DateTime,
            };

            // All four text filters in this method are VarChar with Size 30, so each value is cut
            // to 30 characters before it is sent. For example, a 35-character corporate code
            // arrives as its first 30 characters.
            var __Site_VarChar = new Microsoft.Data.SqlClient.SqlParameter
            {
                ParameterName = "Site",
                Size = 30,
                Value = Site ?? (object)System.DBNull.Value,
                SqlDbType = System.Data.SqlDbType.VarChar,
            };

            var __TripType_VarChar = new Microsoft.Data.SqlClient.SqlParameter
            {
                ParameterName = "TripType",
                Size = 30,
                Value = TripType ?? (object)System.DBNull.Value,
                SqlDbType = System.Data.SqlDbType.VarChar,
            };

            var __Corporate_VarChar = new Microsoft.Data.SqlClient.SqlParameter
            {
                ParameterName = "Corporate",
                Size = 30,
                Value = Corporate ?? (object)System.DBNull.Value,
                SqlDbType = System.Data.SqlDbType.VarChar,
            };

            var __CostCentre_VarChar = new Microsoft.Data.SqlClient.SqlParameter
            {
                ParameterName = "CostCentre",
                Size = 30,
                Value = CostCentre ?? (object)System.DBNull.Value,
                SqlDbType = System.Data.SqlDbType.VarChar,
            };

            // ExecuteSqlRawAsync runs the batch as a non-query. The output parameter is filled
            // once the await completes, which is why the returnValue copy comes after it.
            var _ = await _context.Database.ExecuteSqlRawAsync("EXEC @returnValue = [dbo].[RPT_GetQuotedetails] @FromRequestDate, @ToRequestDate, @Site, @TripType, @Corporate, @CostCentre", new object[] { __FromRequestDate_DateTime, __ToRequestDate_DateTime, __Site_VarChar, __TripType_VarChar, __Corporate_VarChar, __CostCentre_VarChar, parameterreturnValue }, cancellationToken);
            returnValue?.SetValue(parameterreturnValue.Value);
            // The integer returned here is the reported row count, not the procedure's RETURN
            // value; callers who need the RETURN value must pass returnValue.
            return _;
        }

        /// <summary>
        /// Runs dbo.Rpt_GetQuotesummary the same way as RPT_GetQuotedetailsAsync and returns the
        /// reported row count rather than rows. The arguments come in a different order, with Site
        /// first and the dates last, to match this procedure's positional placeholders.
        /// </summary>
        public virtual async System.Threading.Tasks.Task<int> Rpt_GetQuotesummaryAsync(string Site, string Corporate, string TripType, string CostCentre, System.Nullable<System.DateTime> FromRequestDate, System.Nullable<System.DateTime> ToRequestDate, OutputParameter<int> returnValue = null, System.Threading.CancellationToken cancellationToken = default)
        {
            var parameterreturnValue = new Microsoft.Data.SqlClient.SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            // This method sends Site as NVarChar with Size 60, while the details method sends it
            // as VarChar with Size 30, so the two calls truncate long values at different lengths.
            var __Site_NVarChar = new Microsoft.Data.SqlClient.SqlParameter
            {
                ParameterName = "Site",
                Size = 60,
                Value = Site ?? (object)System.DBNull.Value,
                SqlDbType = System.Data.SqlDbType.NVarChar,
            };

            // Corporate is unbounded NVarChar(max) here, compared with 30 characters in the
            // details method.
            var __Corporate_NVarChar = new Microsoft.Data.SqlClient.SqlParameter
            {
                ParameterName = "Corporate",
                Size = -1,
                Value = Corporate ?? (object)System.DBNull.Value,
                SqlDbType = System.Data.SqlDbType.NVarChar,
            };

            var __TripType_VarChar = new Microsoft.Data.SqlClient.SqlParameter
            {
                ParameterName = "TripType",
                Size = 30,
                Value = TripType ?? (object)System.DBNull.Value,
                SqlDbType = System.Data.SqlDbType.VarChar,
            };

            var __CostCentre_VarChar = new Microsoft.Data.SqlClient.SqlParameter
            {
                ParameterName = "CostCentre",
                Size = 30,
                Value = CostCentre ?? (object)System.DBNull.Value,
                SqlDbType = System.Data.SqlDbType.VarChar,
            };

            var __FromRequestDate_DateTime = new Microsoft.Data.SqlClient.SqlParameter
            {
                ParameterName = "FromRequestDate",
                Value = FromRequestDate ?? (object)System.DBNull.Value,
                SqlDbType = System.Data.SqlDbType.DateTime,
            };

            var __ToRequestDate_DateTime = new Microsoft.Data.SqlClient.SqlParameter
            {
                ParameterName = "ToRequestDate",
                Value = ToRequestDate ?? (object)System.DBNull.Value,
                SqlDbType = System.Data.SqlDbType.DateTime,
            };

            // The placeholder order is Site, Corporate, TripType, CostCentre, then the two dates.
            // Swapping two C# arguments of the same type, such as Site and Corporate, still
            // compiles but sends each value to the other's slot.
            var _ = await _context.Database.ExecuteSqlRawAsync("EXEC @returnValue = [dbo].[Rpt_GetQuotesummary] @Site, @Corporate, @TripType, @CostCentre, @FromRequestDate, @ToRequestDate", new object[] { __Site_NVarChar, __Corporate_NVarChar, __TripType_VarChar, __CostCentre_VarChar, __FromRequestDate_DateTime, __ToRequestDate_DateTime, parameterreturnValue }, cancellationToken);
            returnValue?.SetValue(parameterreturnValue.Value);
            return _;
        }

        /// <summary>
        /// Runs dbo.RPT_GetVisaReportByStatus and returns RPT_GetVisaReportByStatusResult rows. It
        /// takes the customer-wise filters except Service and IsSummary, and adds a Status string.
        /// </summary>
        public virtual async System.Threading.Tasks.Task<System.Collections.Generic.List<RPT_GetVisaReportByStatusResult>> RPT_GetVisaReportByStatusAsync(System.Nullable<System.DateTime> FromBookingDate, System.Nullable<System.DateTime> ToBookingDate, System.Nullable<int> Branch, string CorporateList, string SubAgencyList, string Type, string FilterUserID, System.Nullable<int> UserId, System.Nullable<bool> Currency, string Status, OutputParameter<int> returnValue = null, System.Threading.CancellationToken cancellationToken = default)
        {
            var parameterreturnValue = new Microsoft.Data.SqlClient.SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            var __FromBookingDate_Date = new Microsoft.Data.SqlClient.SqlParameter
            {
                ParameterName = "FromBookingDate",
                Value = FromBookingDate ?? (object)System.DBNull.Value,
                SqlDbType = System.Data.SqlDbType.DateTime,
            };

            var __ToBookingDate_Date = new Microsoft.Data.SqlClient.SqlParameter
            {
                ParameterName = "ToBookingDate",
                Value = ToBookingDate ?? (object)System.DBNull.Value,
                SqlDbType = System.Data.SqlDbType.DateTime,
            };

            var __Branch_Int = new Microsoft.Data.SqlClient.SqlParameter
            {
                ParameterName = "Branch",
                Value = Branch ?? (object)System.DBNull.Value,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            var __CorporateList_VarChar = new Microsoft.Data.SqlClient.SqlParameter
            {
                ParameterName = "CorporateList",
                Size = -1,
                Value = CorporateList ?? (object)System.DBNull.Value,
                SqlDbType = System.Data.SqlDbType.VarChar,
            };

            var __SubAgencyList_VarChar = new Microsoft.Data.SqlClient.SqlParameter
            {
                ParameterName = "SubAgencyList",
                Size = -1,
                Value = SubAgencyList ?? (object)System.DBNull.Value,
                SqlDbType = System.Data.SqlDbType.VarChar,
            };

            var __Type_NVarChar = new Microsoft.Data.SqlClient.SqlParameter
            {
                ParameterName = "Type",
                Size = 60,
                Value = Type ?? (object)System.DBNull.Value,
                SqlDbType = System.Data.SqlDbType.NVarChar,
            };

            var __FilterUserID_NVarChar = new Microsoft.Data.SqlClient.SqlParameter
            {
                ParameterName = "FilterUserID",
                Size = -1,
                Value = FilterUserID ?? (object)System.DBNull.Value,
                SqlDbType = System.Data.SqlDbType.NVarChar,
            };

            var __UserId_Int = new Microsoft.Data.SqlClient.SqlParameter
            {
                ParameterName = "UserId",
                Value = UserId ?? (object)System.DBNull.Value,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            var __Currency_Bit = new Microsoft.Data.SqlClient.SqlParameter
            {
                ParameterName = "Currency",
                Value = Currency ?? (object)System.DBNull.Value,
                SqlDbType = System.Data.SqlDbType.Bit,
            };

            // Size 100 caps Status, so a longer value is truncated to its first 100 characters
            // before it is sent.
            var __Status_NVarChar = new Microsoft.Data.SqlClient.SqlParameter
            {
                ParameterName = "Status",
                Size = 100,
                Value = Status ?? (object)System.DBNull.Value,
                SqlDbType = System.Data.SqlDbType.NVarChar,
            };

            // Unlike the other calls, this EXEC binds each argument by name (@Status = @Status).
            // The procedure therefore matches values by parameter name rather than position, and
            // the order in this text does not have to follow the procedure's declaration. A name
            // that the procedure does not declare makes the call fail on the server.
            var _ret = await _context.SqlQueryAsync<RPT_GetVisaReportByStatusResult>("EXEC @returnValue = [dbo].[RPT_GetVisaReportByStatus] @FromBookingDate = @FromBookingDate, @ToBookingDate = @ToBookingDate, @Branch = @Branch, @CorporateList = @CorporateList, @SubAgencyList = @SubAgencyList, @Type = @Type, @FilterUserID = @FilterUserID, @UserId = @UserId, @Currency = @Currency, @Status = @Status", new object[] { __FromBookingDate_Date, __ToBookingDate_Date, __Branch_Int, __CorporateList_VarChar, __SubAgencyList_VarChar, __Type_NVarChar, __FilterUserID_NVarChar, __UserId_Int, __Currency_Bit, __Status_NVarChar, parameterreturnValue }, cancellationToken);
            // Copied after the list is returned, as in the other report methods.
            returnValue?.SetValue(parameterreturnValue.Value);
            return _ret;
        }
    }
}
#pragma warning restore 1591
