using Microsoft.Data.SqlClient;
using Microsoft.EntityFrameworkCore;
using MELTAFEN.Models;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Threading;
using System.Threading.Tasks;

namespace MELTAFEN.Data
{
    /// <inheritdoc cref="IRENLERIXContextProcedures" />
    public partial class RENLERIXContextProcedures : IRENLERIXContextProcedures
    {
        /// <param name="fromBookingDate">SqlParameter with mssql type datetime nullable </param>
        /// <param name="toBookingDate">SqlParameter with mssql type datetime nullable </param>
        /// <param name="branch">SqlParameter with mssql type int nullable </param>
        /// <param name="corporateList">SqlParameter with mssql type varchar(-1) nullable </param>
        /// <param name="subAgencyList">SqlParameter with mssql type varchar(-1) nullable </param>
        /// <param name="service">SqlParameter with mssql type nvarchar(60) nullable </param>
        /// <param name="type">SqlParameter with mssql type nvarchar(60) nullable </param>
        /// <param name="filterUserID">SqlParameter with mssql type nvarchar(-1) nullable </param>
        /// <param name="userId">SqlParameter with mssql type int nullable </param>
        /// <param name="currency">SqlParameter with mssql type bit nullable </param>
        /// <param name="returnValue">
        /// Required Parameter
        /// </param>
        /// <param name="cancellationToken">A <see cref="CancellationToken" /> to observe while waiting for the task to complete.</param>
        public virtual async Task<List<RPT_HotelSummary_By_City_PropertyResult>> RPT_HotelSummary_By_City_PropertyAsync(System.DateTime? fromBookingDate, System.DateTime? toBookingDate, int? branch, string corporateList, string subAgencyList, string service, string type, string filterUserID, int? userId, bool? currency, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            // Output parameter that receives the procedure's integer return status. It is created
            // outside the call so its Value can be read once the query has finished.
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };
    
            // The EXEC text passes arguments by position, so the placeholder order must follow the
            // declared parameter order of RPT_HotelSummary_By_City_Property. The SqlParameter
            // objects bind by name, so their order in this list does not matter. Any null argument
            // is sent as DBNull, because a SqlParameter whose Value is null counts as not supplied
            // and the call would fail. CorporateList and SubAgencyList go as varchar(max) (Size
            // -1), while FilterUserID goes as nvarchar(max). Service and Type are nvarchar(60), so
            // longer text does not fit the declared size.
            var _ = await _context.SqlQueryAsync<RPT_HotelSummary_By_City_PropertyResult>("EXEC @returnValue = [dbo].[RPT_HotelSummary_By_City_Property] @FromBookingDate, @ToBookingDate, @Branch, @CorporateList, @SubAgencyList, @Service, @Type, @FilterUserID, @UserId, @Currency",
                new SqlParameter
                {
                    ParameterName = "FromBookingDate",
                    Value = fromBookingDate ?? (object)DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.DateTime,
                },
                new SqlParameter
                {
                    ParameterName = "ToBookingDate",
                    Value = toBookingDate ?? (object)DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.DateTime,
                },
                new SqlParameter
                {
                    ParameterName = "Branch",
                    Value = branch ?? (object)DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.Int,
                },
                new SqlParameter
                {
                    ParameterName = "CorporateList",
                    Size = -1,
                    Value = corporateList ?? (object)DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.VarChar,
                },
                new SqlParameter
                {
                    ParameterName = "SubAgencyList",
                    Size = -1,
                    Value = subAgencyList ?? (object)DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.VarChar,
                },
                new SqlParameter
                {
                    ParameterName = "Service",
                    Size = 60,
                    Value = service ?? (object)DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                new SqlParameter
                {
                    ParameterName = "Type",
                    Size = 60,
                    Value = type ?? (object)DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                new SqlParameter
                {
                    ParameterName = "FilterUserID",
                    Size = -1,
                    Value = filterUserID ?? (object)DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                new SqlParameter
                {
                    ParameterName = "UserId",
                    Value = userId ?? (object)DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.Int,
                },
                new SqlParameter
                {
                    ParameterName = "Currency",
                    Value = currency ?? (object)DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.Bit,
                },
                parameterreturnValue
                , cancellationToken);
    
            // The return status is read only after the await, once the result set has been
            // produced into the list. If the caller passes no OutputParameter, the status is
            // dropped and the rows are still returned.
            returnValue?.SetValue(parameterreturnValue.Value);
            
    
            // The rows come back as the query produced them, and an empty result gives an empty
            // list.
            return _;
        }
        
        /// <param name="corporateList">SqlParameter with mssql type varchar(-1) nullable </param>
        /// <param name="filterUserID">SqlParameter with mssql type nvarchar(-1) nullable </param>
        /// <param name="fromQuoteDate">SqlParameter with mssql type datetime nullable </param>
        /// <param name="toQuoteDate">SqlParameter with mssql type datetime nullable </param>
        /// <param name="fromIssueDate">SqlParameter with mssql type datetime nullable </param>
        /// <param name="toIssueDate">SqlParameter with mssql type datetime nullable </param>
        /// <param name="userId">SqlParameter with mssql type int nullable </param>
        /// <param name="returnValue">
        /// Required Parameter
        /// </param>
        /// <param name="cancellationToken">A <see cref="CancellationToken" /> to observe while waiting for the task to complete.</param>
        public virtual async Task<List<RPT_Quotation_SaleResult>> RPT_Quotation_SaleAsync(string corporateList, string filterUserID, System.DateTime? fromQuoteDate, System.DateTime? toQuoteDate, System.DateTime? fromIssueDate, System.DateTime? toIssueDate, int? userId, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            // Holds the integer return status of RPT_Quotation_Sale. It must be the same instance
            // that goes into the query below, or the value read afterwards will not reflect the
            // call.
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };
    
            // The argument order in the EXEC text is CorporateList, FilterUserID, then the
            // quote-date pair and the issue-date pair, then UserId. Because arguments are passed
            // by position, this order must match the procedure's declaration. Each date range can
            // be left open by passing null, which becomes DBNull. Any filtering on those bounds is
            // left to the procedure.
            var _ = await _context.SqlQueryAsync<RPT_Quotation_SaleResult>("EXEC @returnValue = [dbo].[RPT_Quotation_Sale] @CorporateList, @FilterUserID, @FromQuoteDate, @ToQuoteDate, @FromIssueDate, @ToIssueDate, @UserId",
                new SqlParameter
                {
                    ParameterName = "CorporateList",
                    Size = -1,
                    Value = corporateList ?? (object)DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.VarChar,
                },
                new SqlParameter
                {
                    ParameterName = "FilterUserID",
                    Size = -1,
                    Value = filterUserID ?? (object)DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                new SqlParameter
                {
                    ParameterName = "FromQuoteDate",
                    Value = fromQuoteDate ?? (object)DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.DateTime,
                },
                new SqlParameter
                {
                    ParameterName = "ToQuoteDate",
                    Value = toQuoteDate ?? (object)DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.DateTime,
                },
                new SqlParameter
                {
                    ParameterName = "FromIssueDate",
                    Value = fromIssueDate ?? (object)DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.DateTime,
                },
                new SqlParameter
                {
                    ParameterName = "ToIssueDate",
                    Value = toIssueDate ?? (object)DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.DateTime,
                },
                new SqlParameter
                {
                    ParameterName = "UserId",
                    Value = userId ?? (object)DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.Int,
                },
                parameterreturnValue
                , cancellationToken);
    
            // Copied out only after the awaited query has completed, and only when the caller
            // supplied an OutputParameter to receive it.
            returnValue?.SetValue(parameterreturnValue.Value);
            
    
            // Returns the rows as produced; no rows gives an empty list.
            return _;
        }
        
        /// <param name="fromBookingDate">SqlParameter with mssql type datetime nullable </param>
        /// <param name="toBookingDate">SqlParameter with mssql type datetime nullable </param>
        /// <param name="fromCheckinDate">SqlParameter with mssql type datetime nullable </param>
        /// <param name="toCheckinDate">SqlParameter with mssql type datetime nullable </param>
        /// <param name="status">SqlParameter with mssql type varchar(50) nullable </param>
        /// <param name="returnValue">
        /// Required Parameter
        /// </param>
        /// <param name="cancellationToken">A <see cref="CancellationToken" /> to observe while waiting for the task to complete.</param>
        public virtual async Task<List<RPT_ReSaleHotelDetailsResult>> RPT_ReSaleHotelDetailsAsync(System.DateTime? fromBookingDate, System.DateTime? toBookingDate, System.DateTime? fromCheckinDate, System.DateTime? toCheckinDate, string status, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            // Integer status holder for RPT_ReSaleHotelDetails. It is read after execution
            // finishes.
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };
    
            // Two independent date windows are sent: one on booking date and one on check-in date.
            // Null on either end is sent as DBNull. Status is varchar(50), not nvarchar, so the
            // caller's string is sent as non-Unicode text. The EXEC placeholder order must match
            // the procedure's positional parameters.
            var _ = await _context.SqlQueryAsync<RPT_ReSaleHotelDetailsResult>("EXEC @returnValue = [dbo].[RPT_ReSaleHotelDetails] @FromBookingDate, @ToBookingDate, @FromCheckinDate, @ToCheckinDate, @Status",
                new SqlParameter
                {
                    ParameterName = "FromBookingDate",
                    Value = fromBookingDate ?? (object)DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.DateTime,
                },
                new SqlParameter
                {
                    ParameterName = "ToBookingDate",
                    Value = toBookingDate ?? (object)DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.DateTime,
                },
                new SqlParameter
                {
                    ParameterName = "FromCheckinDate",
                    Value = fromCheckinDate ?? (object)DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.DateTime,
                },
                new SqlParameter
                {
                    ParameterName = "ToCheckinDate",
                    Value = toCheckinDate ?? (object)DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.DateTime,
                },
                new SqlParameter
                {
                    ParameterName = "Status",
                    Size = 50,
                    Value = status ?? (object)DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.VarChar,
                },
                parameterreturnValue
                , cancellationToken);
    
            // The status is available only after the call has returned its rows, which is why this
            // line comes after the await.
            returnValue?.SetValue(parameterreturnValue.Value);
            
    
            // The result list may be empty when no rows match.
            return _;
        }
        
        /// <param name="fromBookingDate">SqlParameter with mssql type datetime nullable </param>
        /// <param name="toBookingDate">SqlParameter with mssql type datetime nullable </param>
        /// <param name="branch">SqlParameter with mssql type int nullable </param>
        /// <param name="corporateList">SqlParameter with mssql type nvarchar(-1) nullable </param>
        /// <param name="subAgencyList">SqlParameter with mssql type nvarchar(-1) nullable </param>
        /// <param name="service">SqlParameter with mssql type nvarchar(60) nullable </param>
        /// <param name="type">SqlParameter with mssql type nvarchar(60) nullable </param>
        /// <param name="filterUserID">SqlParameter with mssql type nvarchar(-1) nullable </param>
        /// <param name="userId">SqlParameter with mssql type int nullable </param>
        /// <param name="currency">SqlParameter with mssql type bit nullable </param>
        /// <param name="isSummary">SqlParameter with mssql type bit nullable </param>
        /// <param name="returnValue">
        /// Required Parameter
        /// </param>
        /// <param name="cancellationToken">A <see cref="CancellationToken" /> to observe while waiting for the task to complete.</param>
        public virtual async Task<List<RPT_ServiceWiseResult>> RPT_ServiceWiseAsync(System.DateTime? fromBookingDate, System.DateTime? toBookingDate, int? branch, string corporateList, string subAgencyList, string service, string type, string filterUserID, int? userId, bool? currency, bool? isSummary, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            // Integer status holder for RPT_ServiceWise.
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };
    
            // The argument list matches RPT_HotelSummary_By_City_Property except for the trailing
            // IsSummary flag. Here CorporateList and SubAgencyList are sent as nvarchar(max)
            // rather than varchar(max), so each parameter's declared type should be kept in step
            // with its own procedure. Copying a parameter block from a sibling method could change
            // the type that is sent. Currency and IsSummary are bit values, and null sends DBNull
            // instead of false.
            var _ = await _context.SqlQueryAsync<RPT_ServiceWiseResult>("EXEC @returnValue = [dbo].[RPT_ServiceWise] @FromBookingDate, @ToBookingDate, @Branch, @CorporateList, @SubAgencyList, @Service, @Type, @FilterUserID, @UserId, @Currency, @IsSummary",
                new SqlParameter
                {
                    ParameterName = "FromBookingDate",
                    Value = fromBookingDate ?? (object)DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.DateTime,
                },
                new SqlParameter
                {
                    ParameterName = "ToBookingDate",
                    Value = toBookingDate ?? (object)DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.DateTime,
                },
                new SqlParameter
                {
                    ParameterName = "Branch",
                    Value = branch ?? (object)DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.Int,
                },
                new SqlParameter
                {
                    ParameterName = "CorporateList",
                    Size = -1,
                    Value = corporateList ?? (object)DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                new SqlParameter
                {
                    ParameterName = "SubAgencyList",
                    Size = -1,
                    Value = subAgencyList ?? (object)DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                new SqlParameter
                {
                    ParameterName = "Service",
                    Size = 60,
                    Value = service ?? (object)DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                new SqlParameter
                {
                    ParameterName = "Type",
                    Size = 60,
                    Value = type ?? (object)DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                new SqlParameter
                {
                    ParameterName = "FilterUserID",
                    Size = -1,
                    Value = filterUserID ?? (object)DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                new SqlParameter
                {
                    ParameterName = "UserId",
                    Value = userId ?? (object)DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.Int,
                },
                new SqlParameter
                {
                    ParameterName = "Currency",
                    Value = currency ?? (object)DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.Bit,
                },
                new SqlParameter
                {
                    ParameterName = "IsSummary",
                    Value = isSummary ?? (object)DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.Bit,
                },
                parameterreturnValue
                , cancellationToken);
    
            // Status copied back only after execution, and only if an OutputParameter was given.
            returnValue?.SetValue(parameterreturnValue.Value);
            
    
            // Returns the rows in the shape RPT_ServiceWiseResult; an empty result gives an empty
            // list.
            return _;
        }
        
        /// <param name="fromBookingDate">SqlParameter with mssql type datetime nullable </param>
        /// <param name="toBookingDate">SqlParameter with mssql type datetime nullable </param>
        /// <param name="branch">SqlParameter with mssql type int nullable </param>
        /// <param name="corporateList">SqlParameter with mssql type varchar(-1) nullable </param>
        /// <param name="subAgencyList">SqlParameter with mssql type varchar(-1) nullable </param>
        /// <param name="service">SqlParameter with mssql type nvarchar(60) nullable </param>
        /// <param name="type">SqlParameter with mssql type nvarchar(60) nullable </param>
        /// <param name="filterUserID">SqlParameter with mssql type nvarchar(-1) nullable </param>
        /// <param name="userId">SqlParameter with mssql type int nullable </param>
        /// <param name="currency">SqlParameter with mssql type bit nullable </param>
        /// <param name="returnValue">
        /// Required Parameter
        /// </param>
        /// <param name="cancellationToken">A <see cref="CancellationToken" /> to observe while waiting for the task to complete.</param>
        public virtual async Task<List<RPT_ServiceWiseMonthlySummary_BreakDownResult>> RPT_ServiceWiseMonthlySummary_BreakDownAsync(System.DateTime? fromBookingDate, System.DateTime? toBookingDate, int? branch, string corporateList, string subAgencyList, string service, string type, string filterUserID, int? userId, bool? currency, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            // Integer status holder for RPT_ServiceWiseMonthlySummary_BreakDown.
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };
    
            // The same ten arguments, in the same order, as the hotel summary call, with the list
            // filters typed varchar(max). Because the arguments are positional, adding or
            // reordering a procedure parameter means editing this EXEC text as well as the
            // parameter objects. Null filters are sent as DBNull.
            var _ = await _context.SqlQueryAsync<RPT_ServiceWiseMonthlySummary_BreakDownResult>("EXEC @returnValue = [dbo].[RPT_ServiceWiseMonthlySummary_BreakDown] @FromBookingDate, @ToBookingDate, @Branch, @CorporateList, @SubAgencyList, @Service, @Type, @FilterUserID, @UserId, @Currency",
                new SqlParameter
                {
                    ParameterName = "FromBookingDate",
                    Value = fromBookingDate ?? (object)DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.DateTime,
                },
                new SqlParameter
                {
                    ParameterName = "ToBookingDate",
                    Value = toBookingDate ?? (object)DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.DateTime,
                },
                new SqlParameter
                {
                    ParameterName = "Branch",
                    Value = branch ?? (object)DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.Int,
                },
                new SqlParameter
                {
                    ParameterName = "CorporateList",
                    Size = -1,
                    Value = corporateList ?? (object)DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.VarChar,
                },
                new SqlParameter
                {
                    ParameterName = "SubAgencyList",
                    Size = -1,
                    Value = subAgencyList ?? (object)DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.VarChar,
                },
                new SqlParameter
                {
                    ParameterName = "Service",
                    Size = 60,
                    Value = service ?? (object)DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                new SqlParameter
                {
                    ParameterName = "Type",
                    Size = 60,
                    Value = type ?? (object)DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                new SqlParameter
                {
                    ParameterName = "FilterUserID",
                    Size = -1,
                    Value = filterUserID ?? (object)DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                new SqlParameter
                {
                    ParameterName = "UserId",
                    Value = userId ?? (object)DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.Int,
                },
                new SqlParameter
                {
                    ParameterName = "Currency",
                    Value = currency ?? (object)DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.Bit,
                },
                parameterreturnValue
                , cancellationToken);
    
            // Read after the awaited query, because the output value is set only once the call has
            // completed.
            returnValue?.SetValue(parameterreturnValue.Value);
            
    
            // Returns the monthly breakdown rows; no rows gives an empty list.
            return _;
        }
        
    }
}
