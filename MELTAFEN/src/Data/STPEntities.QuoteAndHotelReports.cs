/*
 * Wraps seven SQL Server stored procedures that produce report data, exposing each as a method on
 * this partial context class. Every method follows the same path: it turns its nullable arguments
 * into typed SqlParameter objects, sending SQL NULL for any missing value. It adds an output
 * parameter that captures the procedure's integer return status, runs an EXEC statement through
 * the shared _context, and, if the caller asked for it, copies that status into the caller's
 * OutputParameter. Four methods read a result set and map its rows into public model types with
 * Mapster, while the other three only execute the procedure and return the row count that EF Core
 * reports. The methods share no state beyond _context, so they can be called in any order.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Data.Common;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq.Expressions;
using Microsoft.Data.SqlClient;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using System.Text.Json;
using Mapster;
using MELTAFEN.Models;

namespace MELTAFEN.Data
{
    public partial class STPEntities : RENLERIXContext
    {
        /// <param name="FromBookingDate">Parameter: FromBookingDate ; Type: System.DateTime </param>
        /// <param name="ToBookingDate">Parameter: ToBookingDate ; Type: System.DateTime </param>
        /// <param name="Branch">Parameter: @Branch ; Type: System.Int32 </param>
        /// <param name="CorporateList">Parameter: CorporateList ; Type: System.String </param>
        /// <param name="SubAgencyList">Parameter: SubAgencyList ; Type: System.String </param>
        /// <param name="Service">Parameter: Service ; Type: System.String(60) </param>
        /// <param name="Type">Parameter: @Type ; Type: System.String(60) </param>
        /// <param name="FilterUserID">Parameter: FilterUserID ; Type: System.String </param>
        /// <param name="UserId">Parameter: @UserId ; Type: System.Int32 </param>
        /// <param name="Currency">Parameter: Currency ; Type: System.Boolean </param>
        public virtual List<RPT_Dept_BreakDown_Result> RPT_Dept_BreakDown(Nullable<DateTime> FromBookingDate, Nullable<DateTime> ToBookingDate, Nullable<int> Branch, string CorporateList, string SubAgencyList, string Service, string Type, string FilterUserID, Nullable<int> UserId, Nullable<bool> Currency, OutputParameter<int> returnValue = null, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
        {
            // Holds the raw rows in the internal result shape; the Mapster step below converts
            // them to the public RPT_Dept_BreakDown_Result type.
            List<RPT_Dept_BreakDownResult> _res = new List<RPT_Dept_BreakDownResult>();
            // Receives the procedure's RETURN status, because the EXEC text below assigns it with
            // "@returnValue =". Its Value is read only after the query call has returned, and is
            // copied out only when the caller supplied an OutputParameter.
            var _returnValue = new SqlParameter { ParameterName = "returnValue", Direction = System.Data.ParameterDirection.Output, SqlDbType = System.Data.SqlDbType.Int };
            // A null argument becomes DBNull.Value through the cast and the ?? operator, so the
            // procedure gets SQL NULL for it; for example, a null Branch is sent as NULL instead
            // of 0. Size -1 sends the list and FilterUserID strings as max-length
            // VarChar/NVarChar, and Size 60 caps Service and Type at 60 characters. Currency is
            // sent as a Bit, so true becomes 1.
            var parameters = new[]
            {
                new SqlParameter { ParameterName = ("FromBookingDate") , Value = (Object)FromBookingDate?? DBNull.Value ?? Convert.DBNull, SqlDbType = System.Data.SqlDbType.DateTime },
                new SqlParameter { ParameterName = ("ToBookingDate") , Value = (Object)ToBookingDate?? DBNull.Value ?? Convert.DBNull, SqlDbType = System.Data.SqlDbType.DateTime },
                new SqlParameter { ParameterName = ("Branch") , Value = (Object)Branch?? DBNull.Value ?? Convert.DBNull, SqlDbType = System.Data.SqlDbType.Int },
                new SqlParameter { ParameterName = ("CorporateList") , Size = -1 , Value = (Object)CorporateList ?? DBNull.Value ?? Convert.DBNull , SqlDbType = System.Data.SqlDbType.VarChar },
                new SqlParameter { ParameterName = ("SubAgencyList") , Size = -1 , Value = (Object)SubAgencyList ?? DBNull.Value ?? Convert.DBNull , SqlDbType = System.Data.SqlDbType.VarChar },
                new SqlParameter { ParameterName = ("Service") , Size = 60 , Value = (Object)Service ?? DBNull.Value ?? Convert.DBNull , SqlDbType = System.Data.SqlDbType.NVarChar },
                new SqlParameter { ParameterName = ("Type") , Size = 60 , Value = (Object)Type ?? DBNull.Value ?? Convert.DBNull , SqlDbType = System.Data.SqlDbType.NVarChar },
                new SqlParameter { ParameterName = ("FilterUserID") , Size = -1 , Value = (Object)FilterUserID ?? DBNull.Value ?? Convert.DBNull , SqlDbType = System.Data.SqlDbType.NVarChar },
                new SqlParameter { ParameterName = ("UserId") , Value = (Object)UserId?? DBNull.Value ?? Convert.DBNull, SqlDbType = System.Data.SqlDbType.Int },
                new SqlParameter { ParameterName = ("Currency") , Value = (Object)Currency?? DBNull.Value ?? Convert.DBNull, SqlDbType = System.Data.SqlDbType.Bit },
                _returnValue
            };
            // The placeholders are matched to the SqlParameter objects by name, but EXEC passes
            // them to the procedure by position. Their order in this string must therefore match
            // the order in which the procedure declares its parameters, while the order of the
            // array above does not matter. Any change to the procedure's signature must be copied
            // into this text.
            _res = _context.SqlQuery<RPT_Dept_BreakDownResult>("EXEC @returnValue = [dbo].[RPT_Dept_BreakDown] @FromBookingDate, @ToBookingDate, @Branch, @CorporateList, @SubAgencyList, @Service, @Type, @FilterUserID, @UserId, @Currency"
                , parameters, cancellationToken);

            // The initial empty list is replaced on the next line by the mapped result.
            List<RPT_Dept_BreakDown_Result> _returnModel = new List<RPT_Dept_BreakDown_Result>();
            // Mapster copies each row into the public model type by matching member names, so
            // renaming a column in the result class without renaming it in the model leaves that
            // value unset.
            _returnModel = _res.Adapt<List<RPT_Dept_BreakDown_Result>>();
            // The return status is passed on only when the caller supplied an OutputParameter;
            // with the default null, the status is dropped.
            if (returnValue != null)
                returnValue.SetValue(_returnValue.Value);
            // Returns the mapped rows. If the procedure returns no rows, the list is empty.
            return _returnModel;
        }

        /// <param name="UserId">Parameter: UserId ; Type: System.Int32 </param>
        /// <param name="FromBookingDate">Parameter: FromBookingDate ; Type: System.DateTime </param>
        /// <param name="ToBookingDate">Parameter: ToBookingDate ; Type: System.DateTime </param>
        /// <param name="SubAgency">Parameter: SubAgency ; Type: System.String </param>
        /// <param name="Corporate">Parameter: Corporate ; Type: System.String </param>
        /// <param name="Service">Parameter: Service ; Type: System.String(60) </param>
        public virtual List<RPT_FailedDetail_Result> RPT_FailedDetail(Nullable<int> UserId, Nullable<DateTime> FromBookingDate, Nullable<DateTime> ToBookingDate, string SubAgency, string Corporate, string Service, OutputParameter<int> returnValue = null, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
        {
            // Raw rows of the failed-detail report. They are converted to RPT_FailedDetail_Result
            // before they are returned.
            List<RPT_FailedDetailResult> _res = new List<RPT_FailedDetailResult>();
            // Output parameter bound to "@returnValue =" in the EXEC text, so it receives the
            // procedure's integer return status.
            var _returnValue = new SqlParameter { ParameterName = "returnValue", Direction = System.Data.ParameterDirection.Output, SqlDbType = System.Data.SqlDbType.Int };
            // SubAgency and Corporate go as max-length VarChar (Size -1), and Service as NVarChar
            // capped at 60 characters. Any null argument is sent as SQL NULL through DBNull.Value.
            var parameters = new[]
            {
                new SqlParameter { ParameterName = ("UserId") , Value = (Object)UserId?? DBNull.Value ?? Convert.DBNull, SqlDbType = System.Data.SqlDbType.Int },
                new SqlParameter { ParameterName = ("FromBookingDate") , Value = (Object)FromBookingDate?? DBNull.Value ?? Convert.DBNull, SqlDbType = System.Data.SqlDbType.DateTime },
                new SqlParameter { ParameterName = ("ToBookingDate") , Value = (Object)ToBookingDate?? DBNull.Value ?? Convert.DBNull, SqlDbType = System.Data.SqlDbType.DateTime },
                new SqlParameter { ParameterName = ("SubAgency") , Size = -1 , Value = (Object)SubAgency ?? DBNull.Value ?? Convert.DBNull , SqlDbType = System.Data.SqlDbType.VarChar },
                new SqlParameter { ParameterName = ("Corporate") , Size = -1 , Value = (Object)Corporate ?? DBNull.Value ?? Convert.DBNull , SqlDbType = System.Data.SqlDbType.VarChar },
                new SqlParameter { ParameterName = ("Service") , Size = 60 , Value = (Object)Service ?? DBNull.Value ?? Convert.DBNull , SqlDbType = System.Data.SqlDbType.NVarChar },
                _returnValue
            };
            // The procedure takes UserId first, unlike the breakdown report, so the positional
            // order here must follow this procedure's own declaration and not the other methods.
            _res = _context.SqlQuery<RPT_FailedDetailResult>("EXEC @returnValue = [dbo].[RPT_FailedDetail] @UserId, @FromBookingDate, @ToBookingDate, @SubAgency, @Corporate, @Service"
                , parameters, cancellationToken);

            // Placeholder list, replaced by the Mapster result on the next line.
            List<RPT_FailedDetail_Result> _returnModel = new List<RPT_FailedDetail_Result>();
            // Maps each internal row to the public model by member name.
            _returnModel = _res.Adapt<List<RPT_FailedDetail_Result>>();
            // Copies the status only when the caller passed an OutputParameter holder.
            if (returnValue != null)
                returnValue.SetValue(_returnValue.Value);
            // Returns the mapped list, which is empty when the procedure yields no rows.
            return _returnModel;
        }

        /// <param name="FromRequestDate">Parameter: FromRequestDate ; Type: System.DateTime </param>
        /// <param name="ToRequestDate">Parameter: ToRequestDate ; Type: System.DateTime </param>
        /// <param name="Site">Parameter: Site ; Type: System.String(30) </param>
        /// <param name="TripType">Parameter: TripType ; Type: System.String(30) </param>
        /// <param name="Corporate">Parameter: Corporate ; Type: System.String(30) </param>
        /// <param name="CostCentre">Parameter: CostCentre ; Type: System.String(30) </param>
        public virtual int RPT_GetQuotedetails(Nullable<DateTime> FromRequestDate, Nullable<DateTime> ToRequestDate, string Site, string TripType, string Corporate, string CostCentre, OutputParameter<int> returnValue = null, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
        {
            // Receives the RETURN status of RPT_GetQuotedetails through the "@returnValue ="
            // assignment in the EXEC text.
            var _returnValue = new SqlParameter { ParameterName = "returnValue", Direction = System.Data.ParameterDirection.Output, SqlDbType = System.Data.SqlDbType.Int };
            // All four strings are VarChar capped at 30 characters, and a null date or string is
            // sent as SQL NULL.
            var parameters = new[]
            {
                new SqlParameter { ParameterName = ("FromRequestDate") , Value = (Object)FromRequestDate?? DBNull.Value ?? Convert.DBNull, SqlDbType = System.Data.SqlDbType.DateTime },
                new SqlParameter { ParameterName = ("ToRequestDate") , Value = (Object)ToRequestDate?? DBNull.Value ?? Convert.DBNull, SqlDbType = System.Data.SqlDbType.DateTime },
                new SqlParameter { ParameterName = ("Site") , Size = 30 , Value = (Object)Site ?? DBNull.Value ?? Convert.DBNull , SqlDbType = System.Data.SqlDbType.VarChar },
                new SqlParameter { ParameterName = ("TripType") , Size = 30 , Value = (Object)TripType ?? DBNull.Value ?? Convert.DBNull , SqlDbType = System.Data.SqlDbType.VarChar },
                new SqlParameter { ParameterName = ("Corporate") , Size = 30 , Value = (Object)Corporate ?? DBNull.Value ?? Convert.DBNull , SqlDbType = System.Data.SqlDbType.VarChar },
                new SqlParameter { ParameterName = ("CostCentre") , Size = 30 , Value = (Object)CostCentre ?? DBNull.Value ?? Convert.DBNull , SqlDbType = System.Data.SqlDbType.VarChar },
                _returnValue
            };
            // ExecuteSqlRaw runs the procedure without reading any rows it selects and returns the
            // rows-affected count that the server reports. This method therefore returns a count,
            // not report data. Placeholder order must match the procedure's declared parameter
            // order.
            var _result = _context.Database.ExecuteSqlRaw("EXEC @returnValue = [dbo].[RPT_GetQuotedetails] @FromRequestDate, @ToRequestDate, @Site, @TripType, @Corporate, @CostCentre"
                , parameters);

            // The status is available once ExecuteSqlRaw has completed, and is passed on only if
            // the caller asked for it.
            if (returnValue != null)
                returnValue.SetValue(_returnValue.Value);
            // Returns the affected-row count from ExecuteSqlRaw, not the procedure's return
            // status, which travels only through returnValue.
            return _result;
        }

        /// <param name="Site">Parameter: Site ; Type: System.String(60) </param>
        /// <param name="Corporate">Parameter: Corporate ; Type: System.String </param>
        /// <param name="TripType">Parameter: TripType ; Type: System.String(30) </param>
        /// <param name="CostCentre">Parameter: CostCentre ; Type: System.String(30) </param>
        /// <param name="FromRequestDate">Parameter: FromRequestDate ; Type: System.DateTime </param>
        /// <param name="ToRequestDate">Parameter: ToRequestDate ; Type: System.DateTime </param>
        public virtual int Rpt_GetQuotesummary(string Site, string Corporate, string TripType, string CostCentre, Nullable<DateTime> FromRequestDate, Nullable<DateTime> ToRequestDate, OutputParameter<int> returnValue = null, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
        {
            // Output parameter for the procedure's integer return status, filled after execution.
            var _returnValue = new SqlParameter { ParameterName = "returnValue", Direction = System.Data.ParameterDirection.Output, SqlDbType = System.Data.SqlDbType.Int };
            // Site is NVarChar capped at 60 characters and Corporate is max-length NVarChar.
            // TripType and CostCentre are VarChar capped at 30, so the same argument names use
            // different SQL types and limits than in RPT_GetQuotedetails.
            var parameters = new[]
            {
                new SqlParameter { ParameterName = ("Site") , Size = 60 , Value = (Object)Site ?? DBNull.Value ?? Convert.DBNull , SqlDbType = System.Data.SqlDbType.NVarChar },
                new SqlParameter { ParameterName = ("Corporate") , Size = -1 , Value = (Object)Corporate ?? DBNull.Value ?? Convert.DBNull , SqlDbType = System.Data.SqlDbType.NVarChar },
                new SqlParameter { ParameterName = ("TripType") , Size = 30 , Value = (Object)TripType ?? DBNull.Value ?? Convert.DBNull , SqlDbType = System.Data.SqlDbType.VarChar },
                new SqlParameter { ParameterName = ("CostCentre") , Size = 30 , Value = (Object)CostCentre ?? DBNull.Value ?? Convert.DBNull , SqlDbType = System.Data.SqlDbType.VarChar },
                new SqlParameter { ParameterName = ("FromRequestDate") , Value = (Object)FromRequestDate?? DBNull.Value ?? Convert.DBNull, SqlDbType = System.Data.SqlDbType.DateTime },
                new SqlParameter { ParameterName = ("ToRequestDate") , Value = (Object)ToRequestDate?? DBNull.Value ?? Convert.DBNull, SqlDbType = System.Data.SqlDbType.DateTime },
                _returnValue
            };
            // This procedure takes the string filters before the dates, so the placeholder order
            // differs from RPT_GetQuotedetails and must stay aligned with this procedure's own
            // declaration.
            var _result = _context.Database.ExecuteSqlRaw("EXEC @returnValue = [dbo].[Rpt_GetQuotesummary] @Site, @Corporate, @TripType, @CostCentre, @FromRequestDate, @ToRequestDate"
                , parameters);

            // Passes the return status to the caller only when a holder was provided.
            if (returnValue != null)
                returnValue.SetValue(_returnValue.Value);
            // Returns the rows-affected count from ExecuteSqlRaw; any rows the procedure selects
            // are not returned to the caller.
            return _result;
        }

        /// <param name="FromBookingDate">Parameter: FromBookingDate ; Type: System.DateTime </param>
        /// <param name="ToBookingDate">Parameter: ToBookingDate ; Type: System.DateTime </param>
        /// <param name="Branch">Parameter: @Branch ; Type: System.Int32 </param>
        /// <param name="CorporateList">Parameter: CorporateList ; Type: System.String </param>
        /// <param name="SubAgencyList">Parameter: SubAgencyList ; Type: System.String </param>
        /// <param name="Service">Parameter: Service ; Type: System.String(60) </param>
        /// <param name="Type">Parameter: @Type ; Type: System.String(60) </param>
        /// <param name="FilterUserID">Parameter: FilterUserID ; Type: System.String </param>
        /// <param name="UserId">Parameter: @UserId ; Type: System.Int32 </param>
        /// <param name="Currency">Parameter: Currency ; Type: System.Boolean </param>
        public virtual List<RPT_HotelSummary_By_City_Property_Result> RPT_HotelSummary_By_City_Property(Nullable<DateTime> FromBookingDate, Nullable<DateTime> ToBookingDate, Nullable<int> Branch, string CorporateList, string SubAgencyList, string Service, string Type, string FilterUserID, Nullable<int> UserId, Nullable<bool> Currency, OutputParameter<int> returnValue = null, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
        {
            // Raw hotel-summary rows, mapped to RPT_HotelSummary_By_City_Property_Result before
            // they are returned.
            List<RPT_HotelSummary_By_City_PropertyResult> _res = new List<RPT_HotelSummary_By_City_PropertyResult>();
            // Captures the procedure's RETURN status through the "@returnValue =" assignment.
            var _returnValue = new SqlParameter { ParameterName = "returnValue", Direction = System.Data.ParameterDirection.Output, SqlDbType = System.Data.SqlDbType.Int };
            // Same ten inputs, types and sizes as RPT_Dept_BreakDown. Nulls become SQL NULL, the
            // list strings and FilterUserID are max-length, Service and Type are capped at 60, and
            // Currency goes as a Bit.
            var parameters = new[]
            {
                new SqlParameter { ParameterName = ("FromBookingDate") , Value = (Object)FromBookingDate?? DBNull.Value ?? Convert.DBNull, SqlDbType = System.Data.SqlDbType.DateTime },
                new SqlParameter { ParameterName = ("ToBookingDate") , Value = (Object)ToBookingDate?? DBNull.Value ?? Convert.DBNull, SqlDbType = System.Data.SqlDbType.DateTime },
                new SqlParameter { ParameterName = ("Branch") , Value = (Object)Branch?? DBNull.Value ?? Convert.DBNull, SqlDbType = System.Data.SqlDbType.Int },
                new SqlParameter { ParameterName = ("CorporateList") , Size = -1 , Value = (Object)CorporateList ?? DBNull.Value ?? Convert.DBNull , SqlDbType = System.Data.SqlDbType.VarChar },
                new SqlParameter { ParameterName = ("SubAgencyList") , Size = -1 , Value = (Object)SubAgencyList ?? DBNull.Value ?? Convert.DBNull , SqlDbType = System.Data.SqlDbType.VarChar },
                new SqlParameter { ParameterName = ("Service") , Size = 60 , Value = (Object)Service ?? DBNull.Value ?? Convert.DBNull , SqlDbType = System.Data.SqlDbType.NVarChar },
                new SqlParameter { ParameterName = ("Type") , Size = 60 , Value = (Object)Type ?? DBNull.Value ?? Convert.DBNull , SqlDbType = System.Data.SqlDbType.NVarChar },
                new SqlParameter { ParameterName = ("FilterUserID") , Size = -1 , Value = (Object)FilterUserID ?? DBNull.Value ?? Convert.DBNull , SqlDbType = System.Data.SqlDbType.NVarChar },
                new SqlParameter { ParameterName = ("UserId") , Value = (Object)UserId?? DBNull.Value ?? Convert.DBNull, SqlDbType = System.Data.SqlDbType.Int },
                new SqlParameter { ParameterName = ("Currency") , Value = (Object)Currency?? DBNull.Value ?? Convert.DBNull, SqlDbType = System.Data.SqlDbType.Bit },
                _returnValue
            };
            // The placeholder order matches RPT_Dept_BreakDown, and must match this procedure's
            // declared parameter order, because EXEC binds the arguments by position.
            _res = _context.SqlQuery<RPT_HotelSummary_By_City_PropertyResult>("EXEC @returnValue = [dbo].[RPT_HotelSummary_By_City_Property] @FromBookingDate, @ToBookingDate, @Branch, @CorporateList, @SubAgencyList, @Service, @Type, @FilterUserID, @UserId, @Currency"
                , parameters, cancellationToken);

            // Empty placeholder, overwritten by the mapping on the next line.
            List<RPT_HotelSummary_By_City_Property_Result> _returnModel = new List<RPT_HotelSummary_By_City_Property_Result>();
            // Mapster copies the matching members of each row into the public model type.
            _returnModel = _res.Adapt<List<RPT_HotelSummary_By_City_Property_Result>>();
            // Copies the status out only when the caller supplied an OutputParameter.
            if (returnValue != null)
                returnValue.SetValue(_returnValue.Value);
            // Returns the mapped rows, which is an empty list when the procedure returns none.
            return _returnModel;
        }

        /// <param name="CorporateList">Parameter: CorporateList ; Type: System.String </param>
        /// <param name="FilterUserID">Parameter: FilterUserID ; Type: System.String </param>
        /// <param name="FromQuoteDate">Parameter: FromQuoteDate ; Type: System.DateTime </param>
        /// <param name="ToQuoteDate">Parameter: ToQuoteDate ; Type: System.DateTime </param>
        /// <param name="FromIssueDate">Parameter: FromIssueDate ; Type: System.DateTime </param>
        /// <param name="ToIssueDate">Parameter: ToIssueDate ; Type: System.DateTime </param>
        /// <param name="UserId">Parameter: UserId ; Type: System.Int32 </param>
        public virtual List<RPT_Quotation_Sale_Result> RPT_Quotation_Sale(string CorporateList, string FilterUserID, Nullable<DateTime> FromQuoteDate, Nullable<DateTime> ToQuoteDate, Nullable<DateTime> FromIssueDate, Nullable<DateTime> ToIssueDate, Nullable<int> UserId, OutputParameter<int> returnValue = null, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
        {
            // Raw quotation-sale rows, mapped to RPT_Quotation_Sale_Result before they are
            // returned.
            List<RPT_Quotation_SaleResult> _res = new List<RPT_Quotation_SaleResult>();
            // Receives the procedure's integer return status after execution.
            var _returnValue = new SqlParameter { ParameterName = "returnValue", Direction = System.Data.ParameterDirection.Output, SqlDbType = System.Data.SqlDbType.Int };
            // Two independent date ranges, for quote dates and issue dates, are sent, and any
            // bound left null goes as SQL NULL. CorporateList is max-length VarChar and
            // FilterUserID is max-length NVarChar.
            var parameters = new[]
            {
                new SqlParameter { ParameterName = ("CorporateList") , Size = -1 , Value = (Object)CorporateList ?? DBNull.Value ?? Convert.DBNull , SqlDbType = System.Data.SqlDbType.VarChar },
                new SqlParameter { ParameterName = ("FilterUserID") , Size = -1 , Value = (Object)FilterUserID ?? DBNull.Value ?? Convert.DBNull , SqlDbType = System.Data.SqlDbType.NVarChar },
                new SqlParameter { ParameterName = ("FromQuoteDate") , Value = (Object)FromQuoteDate?? DBNull.Value ?? Convert.DBNull, SqlDbType = System.Data.SqlDbType.DateTime },
                new SqlParameter { ParameterName = ("ToQuoteDate") , Value = (Object)ToQuoteDate?? DBNull.Value ?? Convert.DBNull, SqlDbType = System.Data.SqlDbType.DateTime },
                new SqlParameter { ParameterName = ("FromIssueDate") , Value = (Object)FromIssueDate?? DBNull.Value ?? Convert.DBNull, SqlDbType = System.Data.SqlDbType.DateTime },
                new SqlParameter { ParameterName = ("ToIssueDate") , Value = (Object)ToIssueDate?? DBNull.Value ?? Convert.DBNull, SqlDbType = System.Data.SqlDbType.DateTime },
                new SqlParameter { ParameterName = ("UserId") , Value = (Object)UserId?? DBNull.Value ?? Convert.DBNull, SqlDbType = System.Data.SqlDbType.Int },
                _returnValue
            };
            // The strings come first and UserId comes last here. This positional order must match
            // the procedure's declaration.
            _res = _context.SqlQuery<RPT_Quotation_SaleResult>("EXEC @returnValue = [dbo].[RPT_Quotation_Sale] @CorporateList, @FilterUserID, @FromQuoteDate, @ToQuoteDate, @FromIssueDate, @ToIssueDate, @UserId"
                , parameters, cancellationToken);

            // Placeholder list, replaced by the mapped result.
            List<RPT_Quotation_Sale_Result> _returnModel = new List<RPT_Quotation_Sale_Result>();
            // Maps each row by member name into the public model type.
            _returnModel = _res.Adapt<List<RPT_Quotation_Sale_Result>>();
            // The return status is set only when the caller asked for it.
            if (returnValue != null)
                returnValue.SetValue(_returnValue.Value);
            // Returns the mapped rows.
            return _returnModel;
        }

        /// <param name="FromBookingDate">Parameter: FromBookingDate ; Type: System.DateTime </param>
        /// <param name="ToBookingDate">Parameter: ToBookingDate ; Type: System.DateTime </param>
        /// <param name="FromCheckinDate">Parameter: FromCheckinDate ; Type: System.DateTime </param>
        /// <param name="ToCheckinDate">Parameter: ToCheckinDate ; Type: System.DateTime </param>
        /// <param name="Status">Parameter: Status ; Type: System.String(50) </param>
        public virtual int RPT_ReSaleHotelDetails(Nullable<DateTime> FromBookingDate, Nullable<DateTime> ToBookingDate, Nullable<DateTime> FromCheckinDate, Nullable<DateTime> ToCheckinDate, string Status, OutputParameter<int> returnValue = null, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
        {
            // Output parameter bound to the procedure's RETURN status.
            var _returnValue = new SqlParameter { ParameterName = "returnValue", Direction = System.Data.ParameterDirection.Output, SqlDbType = System.Data.SqlDbType.Int };
            // Two date ranges, for booking and check-in, plus a Status string sent as VarChar
            // capped at 50 characters. Null arguments become SQL NULL.
            var parameters = new[]
            {
                new SqlParameter { ParameterName = ("FromBookingDate") , Value = (Object)FromBookingDate?? DBNull.Value ?? Convert.DBNull, SqlDbType = System.Data.SqlDbType.DateTime },
                new SqlParameter { ParameterName = ("ToBookingDate") , Value = (Object)ToBookingDate?? DBNull.Value ?? Convert.DBNull, SqlDbType = System.Data.SqlDbType.DateTime },
                new SqlParameter { ParameterName = ("FromCheckinDate") , Value = (Object)FromCheckinDate?? DBNull.Value ?? Convert.DBNull, SqlDbType = System.Data.SqlDbType.DateTime },
                new SqlParameter { ParameterName = ("ToCheckinDate") , Value = (Object)ToCheckinDate?? DBNull.Value ?? Convert.DBNull, SqlDbType = System.Data.SqlDbType.DateTime },
                new SqlParameter { ParameterName = ("Status") , Size = 50 , Value = (Object)Status ?? DBNull.Value ?? Convert.DBNull , SqlDbType = System.Data.SqlDbType.VarChar },
                _returnValue
            };
            // Runs the procedure through ExecuteSqlRaw, so any rows it selects are discarded and
            // only the affected-row count comes back. Placeholder order must match the procedure's
            // parameters.
            var _result = _context.Database.ExecuteSqlRaw("EXEC @returnValue = [dbo].[RPT_ReSaleHotelDetails] @FromBookingDate, @ToBookingDate, @FromCheckinDate, @ToCheckinDate, @Status"
                , parameters);

            // Copies the return status to the caller's holder when one was passed.
            if (returnValue != null)
                returnValue.SetValue(_returnValue.Value);
            // Returns the rows-affected count, not report rows and not the procedure's return
            // status.
            return _result;
        }
    }
}
