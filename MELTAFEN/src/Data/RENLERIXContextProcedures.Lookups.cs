/*
 * Wraps SQL Server stored procedures as async methods on the partial RENLERIXContextProcedures
 * class, each turning its arguments into typed SqlParameter objects and running one fixed EXEC
 * statement through _context. Every method takes the same path: declare an Int output parameter
 * named returnValue, wrap each argument in an input parameter with C# null turned into DBNull,
 * await the command, then copy the procedure's RETURN status into the caller's optional
 * OutputParameter. Methods returning a list read rows through _context.SqlQueryAsync, while those
 * returning int run through Database.ExecuteSqlRawAsync and yield its affected-row count. The
 * methods share no state besides _context, and the output value is read only after the await
 * completes.
 */
#nullable disable
using System;
using System.Collections.Generic;
using System.Data;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Data.SqlClient;
using Microsoft.EntityFrameworkCore;
using MELTAFEN.Models;

namespace MELTAFEN.Data
{
    public partial class RENLERIXContextProcedures
    {
        /// <summary>
        /// Runs one procedure with a single string argument and returns its rows as a list. The
        /// returnValue argument is optional: when the caller passes an OutputParameter it receives
        /// the procedure's integer RETURN status, and when it is null that status is dropped. A
        /// SqlException or a cancelled token propagates out of the await, so on failure the
        /// caller's OutputParameter is never set and nothing is returned.
        /// </summary>
        public virtual async Task<List<SP_DownloadVisaBookingResult>> SP_DownloadVisaBookingAsync(string RobatName, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            // Receives the procedure's RETURN status. It must be an Output parameter because the
            // EXEC text assigns into it with "@returnValue =", and it must stay SqlDbType.Int
            // because SQL Server return statuses are always int.
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            // Array order does not decide binding: SqlClient matches each SqlParameter to the
            // placeholder with the same ParameterName in the EXEC text. Every name here must
            // appear in the text, and every placeholder in the text must have a parameter here, or
            // the command fails.
            var sqlParameters = new []
            {
                new SqlParameter
                {
                    // Size -1 sends the string as nvarchar(max), so long values are never cut to a
                    // declared length. A null RobatName becomes DBNull and reaches the procedure
                    // as SQL NULL; a plain C# null left in Value would make SqlClient treat the
                    // parameter as not supplied at all.
                    ParameterName = "RobatName",
                    Size = -1,
                    Value = RobatName ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                parameterreturnValue,
            };
            // The placeholders after the procedure name bind by position: @RobatName fills the
            // procedure's first declared parameter whatever it is called on the server side.
            // Reordering placeholders without changing the procedure would move values into the
            // wrong slots with no error.
            var _ = await _context.SqlQueryAsync<SP_DownloadVisaBookingResult>("EXEC @returnValue = [dbo].[SP_DownloadVisaBooking] @RobatName", sqlParameters, cancellationToken);

            // This has to come after the await. Output parameter values are filled in only once
            // the command has finished and its result rows have been read, so reading
            // parameterreturnValue.Value before that would give the unset value.
            returnValue?.SetValue(parameterreturnValue.Value);

            // The awaited list is handed back as is; no filtering or mapping happens here.
            return _;
        }

        /// <summary>
        /// Same pattern with no input arguments: the only parameter sent is the output slot for the
        /// RETURN status, and the rows come back typed as
        /// SpGetWebServiceSupplierWiseLocationResult.
        /// </summary>
        public virtual async Task<List<SpGetWebServiceSupplierWiseLocationResult>> SpGetWebServiceSupplierWiseLocationAsync(OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            // The array is still needed with no inputs, because the EXEC text refers to
            // @returnValue and the server rejects a statement that uses an undeclared variable.
            var sqlParameters = new []
            {
                parameterreturnValue,
            };
            // With nothing after the procedure name, the procedure runs with its own defaults for
            // any parameters it declares.
            var _ = await _context.SqlQueryAsync<SpGetWebServiceSupplierWiseLocationResult>("EXEC @returnValue = [dbo].[SpGetWebServiceSupplierWiseLocation]", sqlParameters, cancellationToken);

            // When the caller passed no OutputParameter the null-conditional call is skipped, so
            // the status is read from the parameter but goes nowhere.
            returnValue?.SetValue(parameterreturnValue.Value);

            return _;
        }

        /// <summary>
        /// Takes an optional date range. Each bound left null is sent as SQL NULL, so what an open
        /// bound means is decided by the procedure, not by this method.
        /// </summary>
        public virtual async Task<List<Sp_Customer_UsageResult>> Sp_Customer_UsageAsync(System.DateTime? Fromdate, System.DateTime? ToDate, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            var sqlParameters = new []
            {
                new SqlParameter
                {
                    // Fromdate.HasValue ? Fromdate : Convert.DBNull boxes the DateTime when
                    // present. SqlDbType.DateTime is the older SQL type: it only accepts years
                    // from 1753 on, so DateTime.MinValue fails when sent, and times are rounded to
                    // steps of about 3.33 ms.
                    ParameterName = "Fromdate",
                    Value = Fromdate.HasValue ? Fromdate : Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.DateTime,
                },
                new SqlParameter
                {
                    ParameterName = "ToDate",
                    Value = ToDate.HasValue ? ToDate : Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.DateTime,
                },
                parameterreturnValue,
            };
            // Fromdate and ToDate fill the procedure's first and second parameters in that order;
            // swapping the placeholders would silently swap the range.
            var _ = await _context.SqlQueryAsync<Sp_Customer_UsageResult>("EXEC @returnValue = [dbo].[Sp_Customer_Usage] @Fromdate, @ToDate", sqlParameters, cancellationToken);

            // The status is copied after the rows are in; on a thrown error this line is never
            // reached.
            returnValue?.SetValue(parameterreturnValue.Value);

            return _;
        }

        /// <summary>
        /// Three independent optional filters, one int id and two dates. For example RoomPricingId
        /// = 7 with both dates null is sent as 7, NULL, NULL.
        /// </summary>
        public virtual async Task<List<Sp_DateWise_RoomPriceResult>> Sp_DateWise_RoomPriceAsync(int? RoomPricingId, System.DateTime? FromDate, System.DateTime? ToDate, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            var sqlParameters = new []
            {
                new SqlParameter
                {
                    // A null id goes as SQL NULL rather than 0, so the procedure can tell no id
                    // apart from id zero; any int value fits the Int type without conversion.
                    ParameterName = "RoomPricingId",
                    Value = RoomPricingId.HasValue ? RoomPricingId : Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.Int,
                },
                new SqlParameter
                {
                    ParameterName = "FromDate",
                    Value = FromDate.HasValue ? FromDate : Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.DateTime,
                },
                new SqlParameter
                {
                    ParameterName = "ToDate",
                    Value = ToDate.HasValue ? ToDate : Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.DateTime,
                },
                parameterreturnValue,
            };
            // Three positional arguments follow the procedure name, in the same order as the
            // method's own parameters.
            var _ = await _context.SqlQueryAsync<Sp_DateWise_RoomPriceResult>("EXEC @returnValue = [dbo].[Sp_DateWise_RoomPrice] @RoomPricingId, @FromDate, @ToDate", sqlParameters, cancellationToken);

            returnValue?.SetValue(parameterreturnValue.Value);

            return _;
        }

        /// <summary>
        /// Sends one optional language id and returns the rows typed as Sp_DealsResult.
        /// </summary>
        public virtual async Task<List<Sp_DealsResult>> Sp_DealsAsync(int? LanguageId, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            var sqlParameters = new []
            {
                new SqlParameter
                {
                    // LanguageId is int? here and goes as Int. Several methods further down take a
                    // short? LanguageId and send it as SmallInt, so the two kinds of signature are
                    // not interchangeable without changing the SqlDbType as well.
                    ParameterName = "LanguageId",
                    Value = LanguageId.HasValue ? LanguageId : Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.Int,
                },
                parameterreturnValue,
            };
            // Only one placeholder follows the procedure name; any further parameters the
            // procedure declares fall back to their server-side defaults.
            var _ = await _context.SqlQueryAsync<Sp_DealsResult>("EXEC @returnValue = [dbo].[Sp_Deals] @LanguageId", sqlParameters, cancellationToken);

            returnValue?.SetValue(parameterreturnValue.Value);

            return _;
        }

        /// <summary>
        /// Runs a procedure with no arguments as a non-query through Database.ExecuteSqlRawAsync,
        /// so no rows are mapped. The Task result is the affected-row count the server reports,
        /// which is -1 when the procedure turns row counts off with SET NOCOUNT ON.
        /// </summary>
        public virtual async Task<int> Sp_DeleteSupplierData_PobedaAsync(OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            // The output slot is the only entry, just as in the argument-free query methods.
            var sqlParameters = new []
            {
                parameterreturnValue,
            };
            // ExecuteSqlRawAsync takes the same SqlParameter array as the query methods, so
            // @returnValue is filled the same way once the command completes.
            var _ = await _context.Database.ExecuteSqlRawAsync("EXEC @returnValue = [dbo].[Sp_DeleteSupplierData_Pobeda]", sqlParameters, cancellationToken);

            returnValue?.SetValue(parameterreturnValue.Value);

            // Two separate integers reach the caller: this returned row count, and the RETURN
            // status through returnValue. Neither is derived from the other.
            return _;
        }

        /// <summary>
        /// Two optional int filters, TypeId then LanguageId, both sent as Int.
        /// </summary>
        public virtual async Task<List<Sp_FeaturedCategoryResult>> Sp_FeaturedCategoryAsync(int? TypeId, int? LanguageId, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            var sqlParameters = new []
            {
                new SqlParameter
                {
                    // A null TypeId becomes DBNull; a value such as 3 is boxed and sent as int 3.
                    ParameterName = "TypeId",
                    Value = TypeId.HasValue ? TypeId : Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.Int,
                },
                new SqlParameter
                {
                    ParameterName = "LanguageId",
                    Value = LanguageId.HasValue ? LanguageId : Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.Int,
                },
                parameterreturnValue,
            };
            // @TypeId is bound to the procedure's first parameter and @LanguageId to its second.
            var _ = await _context.SqlQueryAsync<Sp_FeaturedCategoryResult>("EXEC @returnValue = [dbo].[Sp_FeaturedCategory] @TypeId, @LanguageId", sqlParameters, cancellationToken);

            returnValue?.SetValue(parameterreturnValue.Value);

            return _;
        }

        /// <summary>
        /// Single optional LanguageId input; the rows are returned typed as
        /// Sp_FeaturedDestinationResult.
        /// </summary>
        public virtual async Task<List<Sp_FeaturedDestinationResult>> Sp_FeaturedDestinationAsync(int? LanguageId, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            var sqlParameters = new []
            {
                new SqlParameter
                {
                    // Null means no value for the procedure, not language zero: LanguageId = 0 is
                    // sent as int 0, while null is sent as SQL NULL.
                    ParameterName = "LanguageId",
                    Value = LanguageId.HasValue ? LanguageId : Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.Int,
                },
                parameterreturnValue,
            };
            var _ = await _context.SqlQueryAsync<Sp_FeaturedDestinationResult>("EXEC @returnValue = [dbo].[Sp_FeaturedDestination] @LanguageId", sqlParameters, cancellationToken);

            // Returns no status when returnValue is null; the rows are still returned either way.
            returnValue?.SetValue(parameterreturnValue.Value);

            return _;
        }

        /// <summary>
        /// Sends one string, ServiceType, and returns the matching rows as
        /// Sp_FetchCouponCodeResult.
        /// </summary>
        public virtual async Task<List<Sp_FetchCouponCodeResult>> Sp_FetchCouponCodeAsync(string ServiceType, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            var sqlParameters = new []
            {
                new SqlParameter
                {
                    // The string goes as nvarchar(max) with no trimming or case change, so the
                    // procedure receives exactly what the caller passed, including surrounding
                    // spaces; an empty string is sent as an empty string, not as NULL.
                    ParameterName = "ServiceType",
                    Size = -1,
                    Value = ServiceType ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                parameterreturnValue,
            };
            // The SQL text is a constant; ServiceType travels only as a parameter value and never
            // becomes part of the statement text.
            var _ = await _context.SqlQueryAsync<Sp_FetchCouponCodeResult>("EXEC @returnValue = [dbo].[Sp_FetchCouponCode] @ServiceType", sqlParameters, cancellationToken);

            returnValue?.SetValue(parameterreturnValue.Value);

            return _;
        }

        /// <summary>
        /// Takes the same nullable date pair as Sp_Customer_UsageAsync and returns rows typed as
        /// Sp_GetCustomerLimitExceededResult.
        /// </summary>
        public virtual async Task<List<Sp_GetCustomerLimitExceededResult>> Sp_GetCustomerLimitExceededAsync(System.DateTime? Fromdate, System.DateTime? ToDate, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            var sqlParameters = new []
            {
                new SqlParameter
                {
                    // The parameter names Fromdate and ToDate use different casing; they only have
                    // to match their placeholders in the EXEC text below, which they do.
                    ParameterName = "Fromdate",
                    Value = Fromdate.HasValue ? Fromdate : Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.DateTime,
                },
                new SqlParameter
                {
                    ParameterName = "ToDate",
                    Value = ToDate.HasValue ? ToDate : Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.DateTime,
                },
                parameterreturnValue,
            };
            // Runs as a query, so the caller gets rows back; Usp_GetCustomerLimitExceededAsync
            // further down runs as a non-query and returns a count instead.
            var _ = await _context.SqlQueryAsync<Sp_GetCustomerLimitExceededResult>("EXEC @returnValue = [dbo].[Sp_GetCustomerLimitExceeded] @Fromdate, @ToDate", sqlParameters, cancellationToken);

            returnValue?.SetValue(parameterreturnValue.Value);

            return _;
        }

        /// <summary>
        /// One optional user id sent as Int, rows returned typed as Sp_GetLpoNoResult.
        /// </summary>
        public virtual async Task<List<Sp_GetLpoNoResult>> Sp_GetLpoNoAsync(int? userId, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            var sqlParameters = new []
            {
                new SqlParameter
                {
                    // userId is lower-case here; the placeholder in the EXEC text below uses the
                    // same casing.
                    ParameterName = "userId",
                    Value = userId.HasValue ? userId : Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.Int,
                },
                parameterreturnValue,
            };
            // The single positional argument fills the procedure's first declared parameter.
            var _ = await _context.SqlQueryAsync<Sp_GetLpoNoResult>("EXEC @returnValue = [dbo].[Sp_GetLpoNo] @userId", sqlParameters, cancellationToken);

            returnValue?.SetValue(parameterreturnValue.Value);

            return _;
        }

        /// <summary>
        /// One optional flag. It is a bool?, so there are three distinct inputs: true is sent as
        /// bit 1, false as bit 0, and null as SQL NULL.
        /// </summary>
        public virtual async Task<List<Sp_GetQuotationNoResult>> Sp_GetQuotationNoAsync(bool? IsSubAgency, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            var sqlParameters = new []
            {
                new SqlParameter
                {
                    // SqlDbType.Bit carries the boxed bool; null is kept distinct from false by
                    // substituting DBNull instead of defaulting.
                    ParameterName = "IsSubAgency",
                    Value = IsSubAgency.HasValue ? IsSubAgency : Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.Bit,
                },
                parameterreturnValue,
            };
            // The rows come back typed as Sp_GetQuotationNoResult.
            var _ = await _context.SqlQueryAsync<Sp_GetQuotationNoResult>("EXEC @returnValue = [dbo].[Sp_GetQuotationNo] @IsSubAgency", sqlParameters, cancellationToken);

            returnValue?.SetValue(parameterreturnValue.Value);

            return _;
        }

        /// <summary>
        /// The user id here is a long? and goes as BigInt, so values above int.MaxValue such as
        /// 3000000000 pass without overflow.
        /// </summary>
        public virtual async Task<List<Sp_GetSupplierListResult>> Sp_GetSupplierListAsync(long? UserId, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            var sqlParameters = new []
            {
                new SqlParameter
                {
                    // BigInt matches the long argument; sending it as Int would fail for values
                    // outside the 32-bit range.
                    ParameterName = "UserId",
                    Value = UserId.HasValue ? UserId : Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.BigInt,
                },
                parameterreturnValue,
            };
            // The placeholder @UserId must keep this casing to match the ParameterName above.
            var _ = await _context.SqlQueryAsync<Sp_GetSupplierListResult>("EXEC @returnValue = [dbo].[Sp_GetSupplierList] @UserId", sqlParameters, cancellationToken);

            returnValue?.SetValue(parameterreturnValue.Value);

            return _;
        }

        /// <summary>
        /// No inputs; returns rows typed as Usp_FetchDynamicUDIDMasterListResult along with the
        /// optional RETURN status.
        /// </summary>
        public virtual async Task<List<Usp_FetchDynamicUDIDMasterListResult>> Usp_FetchDynamicUDIDMasterListAsync(OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            var sqlParameters = new []
            {
                parameterreturnValue,
            };
            // The procedure name is bracket-quoted with its schema, so the statement does not
            // depend on the connection's default schema.
            var _ = await _context.SqlQueryAsync<Usp_FetchDynamicUDIDMasterListResult>("EXEC @returnValue = [dbo].[Usp_FetchDynamicUDIDMasterList]", sqlParameters, cancellationToken);

            returnValue?.SetValue(parameterreturnValue.Value);

            return _;
        }

        /// <summary>
        /// Six string filters, all sent as nvarchar(max). BookFromDate and BookToDate are strings
        /// here, not DateTime, so their format is whatever the caller sends and is interpreted by
        /// the procedure, not checked in C#.
        /// </summary>
        public virtual async Task<List<Usp_GetBookingDetailsResult>> Usp_GetBookingDetailsAsync(string BookingType, string BookFromDate, string BookToDate, string PaymentType, string PaymentStatus, string TicketIssueStatus, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            var sqlParameters = new []
            {
                new SqlParameter
                {
                    // Each of the six string parameters follows the same rule: null becomes
                    // DBNull, any other value, including an empty string, is sent unchanged.
                    ParameterName = "BookingType",
                    Size = -1,
                    Value = BookingType ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                new SqlParameter
                {
                    ParameterName = "BookFromDate",
                    Size = -1,
                    Value = BookFromDate ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                new SqlParameter
                {
                    ParameterName = "BookToDate",
                    Size = -1,
                    Value = BookToDate ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                new SqlParameter
                {
                    ParameterName = "PaymentType",
                    Size = -1,
                    Value = PaymentType ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                new SqlParameter
                {
                    ParameterName = "PaymentStatus",
                    Size = -1,
                    Value = PaymentStatus ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                new SqlParameter
                {
                    ParameterName = "TicketIssueStatus",
                    Size = -1,
                    Value = TicketIssueStatus ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                parameterreturnValue,
            };
            // The six placeholders bind by position in the order BookingType, BookFromDate,
            // BookToDate, PaymentType, PaymentStatus, TicketIssueStatus, which must match the
            // procedure's declared order.
            var _ = await _context.SqlQueryAsync<Usp_GetBookingDetailsResult>("EXEC @returnValue = [dbo].[Usp_GetBookingDetails] @BookingType, @BookFromDate, @BookToDate, @PaymentType, @PaymentStatus, @TicketIssueStatus", sqlParameters, cancellationToken);

            // Set after all rows are read, since the output value only arrives once the result set
            // has been consumed.
            returnValue?.SetValue(parameterreturnValue.Value);

            return _;
        }

        /// <summary>
        /// Ten inputs: two optional ints, BookingBy and BookingForSubAgency, and eight strings. The
        /// dates again travel as strings, so no range or format check happens in C#.
        /// </summary>
        public virtual async Task<List<Usp_GetBookingDetails_NewResult>> Usp_GetBookingDetails_NewAsync(int? BookingBy, string BookingForCorporate, int? BookingForSubAgency, string BookingType, string BookFromDate, string BookToDate, string PaymentType, string PaymentStatus, string BookingStatus, string BookingDetail, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            var sqlParameters = new []
            {
                new SqlParameter
                {
                    // BookingBy is int? and sent as Int; null becomes SQL NULL.
                    ParameterName = "BookingBy",
                    Value = BookingBy.HasValue ? BookingBy : Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.Int,
                },
                new SqlParameter
                {
                    ParameterName = "BookingForCorporate",
                    Size = -1,
                    Value = BookingForCorporate ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                new SqlParameter
                {
                    ParameterName = "BookingForSubAgency",
                    Value = BookingForSubAgency.HasValue ? BookingForSubAgency : Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.Int,
                },
                new SqlParameter
                {
                    ParameterName = "BookingType",
                    Size = -1,
                    Value = BookingType ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                new SqlParameter
                {
                    ParameterName = "BookFromDate",
                    Size = -1,
                    Value = BookFromDate ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                new SqlParameter
                {
                    ParameterName = "BookToDate",
                    Size = -1,
                    Value = BookToDate ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                new SqlParameter
                {
                    ParameterName = "PaymentType",
                    Size = -1,
                    Value = PaymentType ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                new SqlParameter
                {
                    ParameterName = "PaymentStatus",
                    Size = -1,
                    Value = PaymentStatus ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                new SqlParameter
                {
                    ParameterName = "BookingStatus",
                    Size = -1,
                    Value = BookingStatus ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                new SqlParameter
                {
                    ParameterName = "BookingDetail",
                    Size = -1,
                    Value = BookingDetail ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                parameterreturnValue,
            };
            // Ten positional placeholders; their order is the contract with the procedure. Adding
            // a parameter means adding both a SqlParameter above and a placeholder here in the
            // matching slot, or the command fails or values shift.
            var _ = await _context.SqlQueryAsync<Usp_GetBookingDetails_NewResult>("EXEC @returnValue = [dbo].[Usp_GetBookingDetails_New] @BookingBy, @BookingForCorporate, @BookingForSubAgency, @BookingType, @BookFromDate, @BookToDate, @PaymentType, @PaymentStatus, @BookingStatus, @BookingDetail", sqlParameters, cancellationToken);

            returnValue?.SetValue(parameterreturnValue.Value);

            // The list is returned as read; no post-filtering on the C# side.
            return _;
        }

        /// <summary>
        /// Four optional filters run as a non-query through ExecuteSqlRawAsync. The caller gets the
        /// affected-row count, not rows, so any SELECT output of the procedure is not read here.
        /// </summary>
        public virtual async Task<int> Usp_GetBookingsAsync(int? UserId, System.DateTime? FromDate, System.DateTime? ToDate, int? ApplyToId, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            var sqlParameters = new []
            {
                new SqlParameter
                {
                    // UserId here is int? and sent as Int, unlike the long? UserId in
                    // Sp_GetSupplierListAsync.
                    ParameterName = "UserId",
                    Value = UserId.HasValue ? UserId : Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.Int,
                },
                new SqlParameter
                {
                    ParameterName = "FromDate",
                    Value = FromDate.HasValue ? FromDate : Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.DateTime,
                },
                new SqlParameter
                {
                    ParameterName = "ToDate",
                    Value = ToDate.HasValue ? ToDate : Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.DateTime,
                },
                new SqlParameter
                {
                    ParameterName = "ApplyToId",
                    Value = ApplyToId.HasValue ? ApplyToId : Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.Int,
                },
                parameterreturnValue,
            };
            // Four positional arguments in the order UserId, FromDate, ToDate, ApplyToId.
            var _ = await _context.Database.ExecuteSqlRawAsync("EXEC @returnValue = [dbo].[Usp_GetBookings] @UserId, @FromDate, @ToDate, @ApplyToId", sqlParameters, cancellationToken);

            returnValue?.SetValue(parameterreturnValue.Value);

            // The count is -1 when the procedure suppresses row counts; it is independent of the
            // RETURN status.
            return _;
        }

        /// <summary>
        /// No inputs; returns rows typed as Usp_GetBrokenTransactionResult.
        /// </summary>
        public virtual async Task<List<Usp_GetBrokenTransactionResult>> Usp_GetBrokenTransactionAsync(OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            var sqlParameters = new []
            {
                parameterreturnValue,
            };
            // Runs through SqlQueryAsync, so rows are read before the status is copied below.
            var _ = await _context.SqlQueryAsync<Usp_GetBrokenTransactionResult>("EXEC @returnValue = [dbo].[Usp_GetBrokenTransaction]", sqlParameters, cancellationToken);

            returnValue?.SetValue(parameterreturnValue.Value);

            return _;
        }

        /// <summary>
        /// Takes a search term and an optional user id and returns rows typed as
        /// Usp_GetCompanyNameResult.
        /// </summary>
        public virtual async Task<List<Usp_GetCompanyNameResult>> Usp_GetCompanyNameAsync(string Term, int? Userid, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            var sqlParameters = new []
            {
                new SqlParameter
                {
                    // Term is sent as typed: no wildcard characters are added in C#, so any
                    // partial matching is done inside the procedure.
                    ParameterName = "Term",
                    Size = -1,
                    Value = Term ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                new SqlParameter
                {
                    ParameterName = "Userid",
                    Value = Userid.HasValue ? Userid : Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.Int,
                },
                parameterreturnValue,
            };
            // @Term comes first and @Userid second in the positional list.
            var _ = await _context.SqlQueryAsync<Usp_GetCompanyNameResult>("EXEC @returnValue = [dbo].[Usp_GetCompanyName] @Term, @Userid", sqlParameters, cancellationToken);

            returnValue?.SetValue(parameterreturnValue.Value);

            return _;
        }

        /// <summary>
        /// No inputs and run as a non-query, returning the affected-row count rather than rows.
        /// </summary>
        public virtual async Task<int> Usp_GetCustomerLimitExceededAsync(OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            var sqlParameters = new []
            {
                parameterreturnValue,
            };
            // Unlike Sp_GetCustomerLimitExceededAsync this takes no date range and reads no result
            // set.
            var _ = await _context.Database.ExecuteSqlRawAsync("EXEC @returnValue = [dbo].[Usp_GetCustomerLimitExceeded]", sqlParameters, cancellationToken);

            returnValue?.SetValue(parameterreturnValue.Value);

            // The count is returned; the RETURN status only reaches the caller through
            // returnValue.
            return _;
        }

        /// <summary>
        /// No inputs; returns rows typed as Usp_GetFailTransactionResult.
        /// </summary>
        public virtual async Task<List<Usp_GetFailTransactionResult>> Usp_GetFailTransactionAsync(OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            var sqlParameters = new []
            {
                parameterreturnValue,
            };
            // The output parameter is the only entry in sqlParameters, so the EXEC text can
            // reference nothing but @returnValue.
            var _ = await _context.SqlQueryAsync<Usp_GetFailTransactionResult>("EXEC @returnValue = [dbo].[Usp_GetFailTransaction]", sqlParameters, cancellationToken);

            returnValue?.SetValue(parameterreturnValue.Value);

            return _;
        }

        /// <summary>
        /// Three optional inputs: user id, trip type id and a decimal amount. For example userid =
        /// 5, TripTypeId = 2, amount = 1250.75m is sent as 5, 2 and 1250.75.
        /// </summary>
        public virtual async Task<List<Usp_getApprovalrulemngResult>> Usp_getApprovalrulemngAsync(int? userid, int? TripTypeId, decimal? amount, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            var sqlParameters = new []
            {
                new SqlParameter
                {
                    // userid is lower-case and must stay that way to match its placeholder.
                    ParameterName = "userid",
                    Value = userid.HasValue ? userid : Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.Int,
                },
                new SqlParameter
                {
                    ParameterName = "TripTypeId",
                    Value = TripTypeId.HasValue ? TripTypeId : Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.Int,
                },
                new SqlParameter
                {
                    ParameterName = "amount",
                    Value = amount.HasValue ? amount : Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.Decimal,
                },
                parameterreturnValue,
            };
            // Three positional placeholders in the order userid, TripTypeId, amount.
            var _ = await _context.SqlQueryAsync<Usp_getApprovalrulemngResult>("EXEC @returnValue = [dbo].[Usp_getApprovalrulemng] @userid, @TripTypeId, @amount", sqlParameters, cancellationToken);

            returnValue?.SetValue(parameterreturnValue.Value);

            return _;
        }

        /// <summary>
        /// Takes a departure date-time, two code strings and a group type; returns rows typed as
        /// spGetOldBookingsFromPaxDetailsResult.
        /// </summary>
        public virtual async Task<List<spGetOldBookingsFromPaxDetailsResult>> spGetOldBookingsFromPaxDetailsAsync(System.DateTime? DeptDateTime, string DeptCode, string ArrivalCode, string GroupType, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            var sqlParameters = new []
            {
                new SqlParameter
                {
                    // DeptDateTime goes as the older DateTime type, so its time part is rounded to
                    // about 3.33 ms steps on the server, which matters if the procedure compares
                    // it for equality.
                    ParameterName = "DeptDateTime",
                    Value = DeptDateTime.HasValue ? DeptDateTime : Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.DateTime,
                },
                new SqlParameter
                {
                    ParameterName = "DeptCode",
                    Size = -1,
                    Value = DeptCode ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                new SqlParameter
                {
                    ParameterName = "ArrivalCode",
                    Size = -1,
                    Value = ArrivalCode ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                new SqlParameter
                {
                    ParameterName = "GroupType",
                    Size = -1,
                    Value = GroupType ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                parameterreturnValue,
            };
            // The codes and group type are positional arguments two to four after the date.
            var _ = await _context.SqlQueryAsync<spGetOldBookingsFromPaxDetailsResult>("EXEC @returnValue = [dbo].[spGetOldBookingsFromPaxDetails] @DeptDateTime, @DeptCode, @ArrivalCode, @GroupType", sqlParameters, cancellationToken);

            returnValue?.SetValue(parameterreturnValue.Value);

            return _;
        }

        /// <summary>
        /// One optional quotation id, sent as Int; rows come back typed as
        /// spGetQuotationBookingDetailResult.
        /// </summary>
        public virtual async Task<List<spGetQuotationBookingDetailResult>> spGetQuotationBookingDetailAsync(int? QuotationId, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            var sqlParameters = new []
            {
                new SqlParameter
                {
                    // A null QuotationId is sent as SQL NULL, not 0.
                    ParameterName = "QuotationId",
                    Value = QuotationId.HasValue ? QuotationId : Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.Int,
                },
                parameterreturnValue,
            };
            // Single positional argument after the procedure name.
            var _ = await _context.SqlQueryAsync<spGetQuotationBookingDetailResult>("EXEC @returnValue = [dbo].[spGetQuotationBookingDetail] @QuotationId", sqlParameters, cancellationToken);

            returnValue?.SetValue(parameterreturnValue.Value);

            return _;
        }

        /// <summary>
        /// One optional batch version number sent as Int. The same single-argument shape is
        /// repeated by spGetRegisteredCompaniesAsync, spGetRegisteredUsersAsync, spGetServicesAsync
        /// and spGetWebServiceUsageAsync, each with its own procedure and result type.
        /// </summary>
        public virtual async Task<List<spGetQuoteResult>> spGetQuoteAsync(int? BatchVersionNo, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            var sqlParameters = new []
            {
                new SqlParameter
                {
                    // BatchVersionNo null reaches the procedure as SQL NULL; 0 is sent as 0.
                    ParameterName = "BatchVersionNo",
                    Value = BatchVersionNo.HasValue ? BatchVersionNo : Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.Int,
                },
                parameterreturnValue,
            };
            // Rows come back typed as spGetQuoteResult.
            var _ = await _context.SqlQueryAsync<spGetQuoteResult>("EXEC @returnValue = [dbo].[spGetQuote] @BatchVersionNo", sqlParameters, cancellationToken);

            returnValue?.SetValue(parameterreturnValue.Value);

            return _;
        }

        /// <summary>
        /// Optional int LanguageId; rows typed as spGetReasonforBookingResult.
        /// </summary>
        public virtual async Task<List<spGetReasonforBookingResult>> spGetReasonforBookingAsync(int? LanguageId, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            var sqlParameters = new []
            {
                new SqlParameter
                {
                    ParameterName = "LanguageId",
                    Value = LanguageId.HasValue ? LanguageId : Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.Int,
                },
                parameterreturnValue,
            };
            // Bound to the procedure's first parameter by position.
            var _ = await _context.SqlQueryAsync<spGetReasonforBookingResult>("EXEC @returnValue = [dbo].[spGetReasonforBooking] @LanguageId", sqlParameters, cancellationToken);

            returnValue?.SetValue(parameterreturnValue.Value);

            return _;
        }

        /// <summary>
        /// Optional BatchVersionNo filter; rows typed as spGetRegisteredCompaniesResult.
        /// </summary>
        public virtual async Task<List<spGetRegisteredCompaniesResult>> spGetRegisteredCompaniesAsync(int? BatchVersionNo, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            var sqlParameters = new []
            {
                new SqlParameter
                {
                    ParameterName = "BatchVersionNo",
                    Value = BatchVersionNo.HasValue ? BatchVersionNo : Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.Int,
                },
                parameterreturnValue,
            };
            // Each call builds new SqlParameter objects, so nothing is carried over between calls.
            var _ = await _context.SqlQueryAsync<spGetRegisteredCompaniesResult>("EXEC @returnValue = [dbo].[spGetRegisteredCompanies] @BatchVersionNo", sqlParameters, cancellationToken);

            returnValue?.SetValue(parameterreturnValue.Value);

            return _;
        }

        /// <summary>
        /// Optional BatchVersionNo filter; rows typed as spGetRegisteredUsersResult.
        /// </summary>
        public virtual async Task<List<spGetRegisteredUsersResult>> spGetRegisteredUsersAsync(int? BatchVersionNo, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            var sqlParameters = new []
            {
                new SqlParameter
                {
                    ParameterName = "BatchVersionNo",
                    Value = BatchVersionNo.HasValue ? BatchVersionNo : Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.Int,
                },
                parameterreturnValue,
            };
            // The status is copied into the caller's OutputParameter only after this await
            // finishes.
            var _ = await _context.SqlQueryAsync<spGetRegisteredUsersResult>("EXEC @returnValue = [dbo].[spGetRegisteredUsers] @BatchVersionNo", sqlParameters, cancellationToken);

            returnValue?.SetValue(parameterreturnValue.Value);

            return _;
        }

        /// <summary>
        /// No inputs; rows typed as spGetSearchByServiceResult.
        /// </summary>
        public virtual async Task<List<spGetSearchByServiceResult>> spGetSearchByServiceAsync(OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            var sqlParameters = new []
            {
                parameterreturnValue,
            };
            // The output parameter is the only one sent.
            var _ = await _context.SqlQueryAsync<spGetSearchByServiceResult>("EXEC @returnValue = [dbo].[spGetSearchByService]", sqlParameters, cancellationToken);

            returnValue?.SetValue(parameterreturnValue.Value);

            return _;
        }

        /// <summary>
        /// Optional BatchVersionNo filter; rows typed as spGetServicesResult.
        /// </summary>
        public virtual async Task<List<spGetServicesResult>> spGetServicesAsync(int? BatchVersionNo, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            var sqlParameters = new []
            {
                new SqlParameter
                {
                    ParameterName = "BatchVersionNo",
                    Value = BatchVersionNo.HasValue ? BatchVersionNo : Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.Int,
                },
                parameterreturnValue,
            };
            // One positional argument after the procedure name.
            var _ = await _context.SqlQueryAsync<spGetServicesResult>("EXEC @returnValue = [dbo].[spGetServices] @BatchVersionNo", sqlParameters, cancellationToken);

            returnValue?.SetValue(parameterreturnValue.Value);

            return _;
        }

        /// <summary>
        /// Seven filters: three optional longs sent as BigInt, two optional dates and two strings.
        /// For example UserId = 10, MasterPNRNo = null and both dates null sends 10 and four NULLs
        /// alongside the two strings.
        /// </summary>
        public virtual async Task<List<spGetSuperPNRAllBookingResult>> spGetSuperPNRAllBookingAsync(long? UserId, long? Travellerid, System.DateTime? FromBookingDate, System.DateTime? ToBookingDate, string Status, string DynamicStatus, long? MasterPNRNo, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            var sqlParameters = new []
            {
                new SqlParameter
                {
                    // UserId, Travellerid and MasterPNRNo are long? and go as BigInt, so 64-bit
                    // values pass unchanged.
                    ParameterName = "UserId",
                    Value = UserId.HasValue ? UserId : Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.BigInt,
                },
                new SqlParameter
                {
                    ParameterName = "Travellerid",
                    Value = Travellerid.HasValue ? Travellerid : Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.BigInt,
                },
                new SqlParameter
                {
                    ParameterName = "FromBookingDate",
                    Value = FromBookingDate.HasValue ? FromBookingDate : Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.DateTime,
                },
                new SqlParameter
                {
                    ParameterName = "ToBookingDate",
                    Value = ToBookingDate.HasValue ? ToBookingDate : Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.DateTime,
                },
                new SqlParameter
                {
                    ParameterName = "Status",
                    Size = -1,
                    Value = Status ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                new SqlParameter
                {
                    ParameterName = "DynamicStatus",
                    Size = -1,
                    Value = DynamicStatus ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                new SqlParameter
                {
                    ParameterName = "MasterPNRNo",
                    Value = MasterPNRNo.HasValue ? MasterPNRNo : Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.BigInt,
                },
                parameterreturnValue,
            };
            // Seven placeholders in the order UserId, Travellerid, FromBookingDate, ToBookingDate,
            // Status, DynamicStatus, MasterPNRNo; the procedure must declare its parameters in
            // that same order.
            var _ = await _context.SqlQueryAsync<spGetSuperPNRAllBookingResult>("EXEC @returnValue = [dbo].[spGetSuperPNRAllBooking] @UserId, @Travellerid, @FromBookingDate, @ToBookingDate, @Status, @DynamicStatus, @MasterPNRNo", sqlParameters, cancellationToken);

            returnValue?.SetValue(parameterreturnValue.Value);

            return _;
        }

        /// <summary>
        /// Three strings, Email, GroupType and UserName, each sent as nvarchar(max); rows typed as
        /// spGetUserbyEmailandGroupTypeResult.
        /// </summary>
        public virtual async Task<List<spGetUserbyEmailandGroupTypeResult>> spGetUserbyEmailandGroupTypeAsync(string Email, string GroupType, string UserName, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            var sqlParameters = new []
            {
                new SqlParameter
                {
                    // No lower-casing or trimming happens here, so whether the email comparison
                    // ignores case depends on the procedure and the database collation.
                    ParameterName = "Email",
                    Size = -1,
                    Value = Email ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                new SqlParameter
                {
                    ParameterName = "GroupType",
                    Size = -1,
                    Value = GroupType ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                new SqlParameter
                {
                    ParameterName = "UserName",
                    Size = -1,
                    Value = UserName ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                parameterreturnValue,
            };
            // Three positional placeholders in the order Email, GroupType, UserName.
            var _ = await _context.SqlQueryAsync<spGetUserbyEmailandGroupTypeResult>("EXEC @returnValue = [dbo].[spGetUserbyEmailandGroupType] @Email, @GroupType, @UserName", sqlParameters, cancellationToken);

            returnValue?.SetValue(parameterreturnValue.Value);

            return _;
        }

        /// <summary>
        /// No inputs; rows typed as spGetWSUsageResult.
        /// </summary>
        public virtual async Task<List<spGetWSUsageResult>> spGetWSUsageAsync(OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            var sqlParameters = new []
            {
                parameterreturnValue,
            };
            // Runs through SqlQueryAsync like the other argument-free readers.
            var _ = await _context.SqlQueryAsync<spGetWSUsageResult>("EXEC @returnValue = [dbo].[spGetWSUsage]", sqlParameters, cancellationToken);

            returnValue?.SetValue(parameterreturnValue.Value);

            return _;
        }

        /// <summary>
        /// Optional BatchVersionNo filter; rows typed as spGetWebServiceUsageResult.
        /// </summary>
        public virtual async Task<List<spGetWebServiceUsageResult>> spGetWebServiceUsageAsync(int? BatchVersionNo, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            var sqlParameters = new []
            {
                new SqlParameter
                {
                    ParameterName = "BatchVersionNo",
                    Value = BatchVersionNo.HasValue ? BatchVersionNo : Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.Int,
                },
                parameterreturnValue,
            };
            // One positional argument.
            var _ = await _context.SqlQueryAsync<spGetWebServiceUsageResult>("EXEC @returnValue = [dbo].[spGetWebServiceUsage] @BatchVersionNo", sqlParameters, cancellationToken);

            returnValue?.SetValue(parameterreturnValue.Value);

            return _;
        }

        /// <summary>
        /// Takes two strings: lstLocaleStringResourceID and ResourceType. The first is sent as a
        /// single nvarchar(max) value, so any list it holds is passed as one string and split, if
        /// at all, inside the procedure.
        /// </summary>
        public virtual async Task<List<spLocaleStringResourceExportResult>> spLocaleStringResourceExportAsync(string lstLocaleStringResourceID, string ResourceType, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            var sqlParameters = new []
            {
                new SqlParameter
                {
                    // Size -1 lets a long list of ids pass without truncation.
                    ParameterName = "lstLocaleStringResourceID",
                    Size = -1,
                    Value = lstLocaleStringResourceID ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                new SqlParameter
                {
                    ParameterName = "ResourceType",
                    Size = -1,
                    Value = ResourceType ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                parameterreturnValue,
            };
            // Rows come back typed as spLocaleStringResourceExportResult.
            var _ = await _context.SqlQueryAsync<spLocaleStringResourceExportResult>("EXEC @returnValue = [dbo].[spLocaleStringResourceExport] @lstLocaleStringResourceID, @ResourceType", sqlParameters, cancellationToken);

            returnValue?.SetValue(parameterreturnValue.Value);

            return _;
        }

        /// <summary>
        /// Sends a whole DataTable as one table-valued parameter and runs the procedure as a
        /// non-query, returning the affected-row count.
        /// </summary>
        public virtual async Task<int> spLocaleStringResourceImportAsync(DataTable LstLocalStringResource, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            var sqlParameters = new []
            {
                new SqlParameter
                {
                    // SqlDbType.Structured with TypeName marks this as a table-valued parameter.
                    // TypeName must name the server's user-defined table type exactly, and the
                    // DataTable's columns map to that type's columns by position, so their order
                    // and types must line up; a null table is swapped for DBNull.
                    ParameterName = "LstLocalStringResource",
                    Value = LstLocalStringResource ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.Structured,
                    TypeName = "[dbo].[LocaleStringResourceType]",
                },
                parameterreturnValue,
            };
            // The table goes in one round trip instead of one call per row.
            var _ = await _context.Database.ExecuteSqlRawAsync("EXEC @returnValue = [dbo].[spLocaleStringResourceImport] @LstLocalStringResource", sqlParameters, cancellationToken);

            returnValue?.SetValue(parameterreturnValue.Value);

            // The count reported is the server's affected-row total for the whole import, or -1
            // with row counts off.
            return _;
        }

        /// <summary>
        /// One optional SearchId sent as Int; rows typed as spManualTemplateDetailsExportResult.
        /// </summary>
        public virtual async Task<List<spManualTemplateDetailsExportResult>> spManualTemplateDetailsExportAsync(int? SearchId, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            var sqlParameters = new []
            {
                new SqlParameter
                {
                    ParameterName = "SearchId",
                    Value = SearchId.HasValue ? SearchId : Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.Int,
                },
                parameterreturnValue,
            };
            // One positional argument.
            var _ = await _context.SqlQueryAsync<spManualTemplateDetailsExportResult>("EXEC @returnValue = [dbo].[spManualTemplateDetailsExport] @SearchId", sqlParameters, cancellationToken);

            returnValue?.SetValue(parameterreturnValue.Value);

            return _;
        }

        /// <summary>
        /// Two optional longs, UserId and CorporateId, sent as BigInt; rows typed as
        /// sp_CBRQuotationCountingByDepartmentResult.
        /// </summary>
        public virtual async Task<List<sp_CBRQuotationCountingByDepartmentResult>> sp_CBRQuotationCountingByDepartmentAsync(long? UserId, long? CorporateId, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            var sqlParameters = new []
            {
                new SqlParameter
                {
                    // Each id is independently nullable, so one can be NULL while the other
                    // carries a value.
                    ParameterName = "UserId",
                    Value = UserId.HasValue ? UserId : Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.BigInt,
                },
                new SqlParameter
                {
                    ParameterName = "CorporateId",
                    Value = CorporateId.HasValue ? CorporateId : Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.BigInt,
                },
                parameterreturnValue,
            };
            // @UserId first, @CorporateId second.
            var _ = await _context.SqlQueryAsync<sp_CBRQuotationCountingByDepartmentResult>("EXEC @returnValue = [dbo].[sp_CBRQuotationCountingByDepartment] @UserId, @CorporateId", sqlParameters, cancellationToken);

            returnValue?.SetValue(parameterreturnValue.Value);

            return _;
        }

        /// <summary>
        /// Same two BigInt ids as the department variant plus a quotetype string.
        /// </summary>
        public virtual async Task<List<sp_CBRQuotationCountingByMonthResult>> sp_CBRQuotationCountingByMonthAsync(long? UserId, long? CorporateId, string quotetype, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            var sqlParameters = new []
            {
                new SqlParameter
                {
                    // Both ids are long? so values beyond the 32-bit range pass unchanged.
                    ParameterName = "UserId",
                    Value = UserId.HasValue ? UserId : Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.BigInt,
                },
                new SqlParameter
                {
                    ParameterName = "CorporateId",
                    Value = CorporateId.HasValue ? CorporateId : Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.BigInt,
                },
                new SqlParameter
                {
                    ParameterName = "quotetype",
                    Size = -1,
                    Value = quotetype ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                parameterreturnValue,
            };
            // quotetype is the third positional argument and is sent as nvarchar(max).
            var _ = await _context.SqlQueryAsync<sp_CBRQuotationCountingByMonthResult>("EXEC @returnValue = [dbo].[sp_CBRQuotationCountingByMonth] @UserId, @CorporateId, @quotetype", sqlParameters, cancellationToken);

            returnValue?.SetValue(parameterreturnValue.Value);

            return _;
        }

        /// <summary>
        /// Same two BigInt ids as the department variant; rows typed as
        /// sp_CBRQuotationCountingByStatusResult.
        /// </summary>
        public virtual async Task<List<sp_CBRQuotationCountingByStatusResult>> sp_CBRQuotationCountingByStatusAsync(long? UserId, long? CorporateId, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            var sqlParameters = new []
            {
                new SqlParameter
                {
                    ParameterName = "UserId",
                    Value = UserId.HasValue ? UserId : Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.BigInt,
                },
                new SqlParameter
                {
                    ParameterName = "CorporateId",
                    Value = CorporateId.HasValue ? CorporateId : Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.BigInt,
                },
                parameterreturnValue,
            };
            // Two positional placeholders in the order UserId, CorporateId.
            var _ = await _context.SqlQueryAsync<sp_CBRQuotationCountingByStatusResult>("EXEC @returnValue = [dbo].[sp_CBRQuotationCountingByStatus] @UserId, @CorporateId", sqlParameters, cancellationToken);

            returnValue?.SetValue(parameterreturnValue.Value);

            return _;
        }

        /// <summary>
        /// Five inputs: four optional ints and a PNRNo string. For example SearchId = 12,
        /// A2ASearchId = 4, TotalPax = 3, ManualTemplateID = null and PNRNo = null sends 12, 4, 3,
        /// NULL, NULL.
        /// </summary>
        public virtual async Task<List<sp_CheckA2AFlightAvailabilityAndLockResult>> sp_CheckA2AFlightAvailabilityAndLockAsync(int? SearchId, int? A2ASearchId, int? TotalPax, int? ManualTemplateID, string PNRNo, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            var sqlParameters = new []
            {
                new SqlParameter
                {
                    // The four ints are each sent as Int with null becoming SQL NULL, so a missing
                    // TotalPax is distinct from a TotalPax of 0.
                    ParameterName = "SearchId",
                    Value = SearchId.HasValue ? SearchId : Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.Int,
                },
                new SqlParameter
                {
                    ParameterName = "A2ASearchId",
                    Value = A2ASearchId.HasValue ? A2ASearchId : Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.Int,
                },
                new SqlParameter
                {
                    ParameterName = "TotalPax",
                    Value = TotalPax.HasValue ? TotalPax : Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.Int,
                },
                new SqlParameter
                {
                    ParameterName = "ManualTemplateID",
                    Value = ManualTemplateID.HasValue ? ManualTemplateID : Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.Int,
                },
                new SqlParameter
                {
                    ParameterName = "PNRNo",
                    Size = -1,
                    Value = PNRNo ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                parameterreturnValue,
            };
            // Runs as a query, so the caller receives rows; any changes the procedure makes are
            // committed or not according to the server's own handling, since no transaction is
            // opened here.
            var _ = await _context.SqlQueryAsync<sp_CheckA2AFlightAvailabilityAndLockResult>("EXEC @returnValue = [dbo].[sp_CheckA2AFlightAvailabilityAndLock] @SearchId, @A2ASearchId, @TotalPax, @ManualTemplateID, @PNRNo", sqlParameters, cancellationToken);

            returnValue?.SetValue(parameterreturnValue.Value);

            // The RETURN status through returnValue is separate from the rows returned.
            return _;
        }

        /// <summary>
        /// Two optional int filters, CategoryId then TypeId; rows typed as
        /// sp_GetDestinationPackagesByCategoryResult.
        /// </summary>
        public virtual async Task<List<sp_GetDestinationPackagesByCategoryResult>> sp_GetDestinationPackagesByCategoryAsync(int? CategoryId, int? TypeId, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            var sqlParameters = new []
            {
                new SqlParameter
                {
                    // Null ids are sent as SQL NULL, not 0.
                    ParameterName = "CategoryId",
                    Value = CategoryId.HasValue ? CategoryId : Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.Int,
                },
                new SqlParameter
                {
                    ParameterName = "TypeId",
                    Value = TypeId.HasValue ? TypeId : Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.Int,
                },
                parameterreturnValue,
            };
            // Same argument order as sp_GetPackagesByCategoryAsync below, but a different
            // procedure and result type.
            var _ = await _context.SqlQueryAsync<sp_GetDestinationPackagesByCategoryResult>("EXEC @returnValue = [dbo].[sp_GetDestinationPackagesByCategory] @CategoryId, @TypeId", sqlParameters, cancellationToken);

            returnValue?.SetValue(parameterreturnValue.Value);

            return _;
        }

        /// <summary>
        /// No inputs; rows typed as sp_GetManualSearchDetailsResult.
        /// </summary>
        public virtual async Task<List<sp_GetManualSearchDetailsResult>> sp_GetManualSearchDetailsAsync(OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            var sqlParameters = new []
            {
                parameterreturnValue,
            };
            // Only @returnValue is bound.
            var _ = await _context.SqlQueryAsync<sp_GetManualSearchDetailsResult>("EXEC @returnValue = [dbo].[sp_GetManualSearchDetails]", sqlParameters, cancellationToken);

            returnValue?.SetValue(parameterreturnValue.Value);

            return _;
        }

        /// <summary>
        /// Two optional dates and four strings. The dates go as DateTime, so values before the year
        /// 1753 fail when sent.
        /// </summary>
        public virtual async Task<List<sp_GetManualTemplateResult>> sp_GetManualTemplateAsync(System.DateTime? FromManualDate, System.DateTime? ToManualDate, string Supplier, string Customer, string StatusMode, string TemplateType, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            var sqlParameters = new []
            {
                new SqlParameter
                {
                    // FromManualDate and ToManualDate are each independently nullable.
                    ParameterName = "FromManualDate",
                    Value = FromManualDate.HasValue ? FromManualDate : Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.DateTime,
                },
                new SqlParameter
                {
                    ParameterName = "ToManualDate",
                    Value = ToManualDate.HasValue ? ToManualDate : Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.DateTime,
                },
                new SqlParameter
                {
                    ParameterName = "Supplier",
                    Size = -1,
                    Value = Supplier ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                new SqlParameter
                {
                    ParameterName = "Customer",
                    Size = -1,
                    Value = Customer ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                new SqlParameter
                {
                    ParameterName = "StatusMode",
                    Size = -1,
                    Value = StatusMode ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                new SqlParameter
                {
                    ParameterName = "TemplateType",
                    Size = -1,
                    Value = TemplateType ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                parameterreturnValue,
            };
            // Six placeholders in the order FromManualDate, ToManualDate, Supplier, Customer,
            // StatusMode, TemplateType.
            var _ = await _context.SqlQueryAsync<sp_GetManualTemplateResult>("EXEC @returnValue = [dbo].[sp_GetManualTemplate] @FromManualDate, @ToManualDate, @Supplier, @Customer, @StatusMode, @TemplateType", sqlParameters, cancellationToken);

            returnValue?.SetValue(parameterreturnValue.Value);

            return _;
        }

        /// <summary>
        /// Two optional int filters, CategoryId then TypeId; rows typed as
        /// sp_GetPackagesByCategoryResult.
        /// </summary>
        public virtual async Task<List<sp_GetPackagesByCategoryResult>> sp_GetPackagesByCategoryAsync(int? CategoryId, int? TypeId, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            var sqlParameters = new []
            {
                new SqlParameter
                {
                    ParameterName = "CategoryId",
                    Value = CategoryId.HasValue ? CategoryId : Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.Int,
                },
                new SqlParameter
                {
                    ParameterName = "TypeId",
                    Value = TypeId.HasValue ? TypeId : Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.Int,
                },
                parameterreturnValue,
            };
            // Binding order matches sp_GetDestinationPackagesByCategoryAsync above.
            var _ = await _context.SqlQueryAsync<sp_GetPackagesByCategoryResult>("EXEC @returnValue = [dbo].[sp_GetPackagesByCategory] @CategoryId, @TypeId", sqlParameters, cancellationToken);

            returnValue?.SetValue(parameterreturnValue.Value);

            return _;
        }

        /// <summary>
        /// No inputs; rows typed as sp_GetResellFlightDetailsResult.
        /// </summary>
        public virtual async Task<List<sp_GetResellFlightDetailsResult>> sp_GetResellFlightDetailsAsync(OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            var sqlParameters = new []
            {
                parameterreturnValue,
            };
            // Read through SqlQueryAsync, then the status is copied.
            var _ = await _context.SqlQueryAsync<sp_GetResellFlightDetailsResult>("EXEC @returnValue = [dbo].[sp_GetResellFlightDetails]", sqlParameters, cancellationToken);

            returnValue?.SetValue(parameterreturnValue.Value);

            return _;
        }

        /// <summary>
        /// Five inputs: three strings, an optional int VisaGroupType and an optional bool
        /// AllDocuments.
        /// </summary>
        public virtual async Task<List<sp_GetVisaDocumentListResult>> sp_GetVisaDocumentListAsync(string Type, string DestinationCountry, string ResidenceCountry, int? VisaGroupType, bool? AllDocuments, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            var sqlParameters = new []
            {
                new SqlParameter
                {
                    // The parameter name Type is a C# identifier here, not System.Type; it is sent
                    // as nvarchar(max).
                    ParameterName = "Type",
                    Size = -1,
                    Value = Type ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                new SqlParameter
                {
                    ParameterName = "DestinationCountry",
                    Size = -1,
                    Value = DestinationCountry ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                new SqlParameter
                {
                    ParameterName = "ResidenceCountry",
                    Size = -1,
                    Value = ResidenceCountry ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                new SqlParameter
                {
                    ParameterName = "VisaGroupType",
                    Value = VisaGroupType.HasValue ? VisaGroupType : Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.Int,
                },
                new SqlParameter
                {
                    ParameterName = "AllDocuments",
                    Value = AllDocuments.HasValue ? AllDocuments : Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.Bit,
                },
                parameterreturnValue,
            };
            // Five positional placeholders in the order Type, DestinationCountry,
            // ResidenceCountry, VisaGroupType, AllDocuments.
            var _ = await _context.SqlQueryAsync<sp_GetVisaDocumentListResult>("EXEC @returnValue = [dbo].[sp_GetVisaDocumentList] @Type, @DestinationCountry, @ResidenceCountry, @VisaGroupType, @AllDocuments", sqlParameters, cancellationToken);

            returnValue?.SetValue(parameterreturnValue.Value);

            return _;
        }

        /// <summary>
        /// Two optional ints and a string, each prefixed with p in both the method and the EXEC
        /// text.
        /// </summary>
        public virtual async Task<List<sp_GetVisaTypeDetailsResult>> sp_GetVisaTypeDetailsAsync(int? pNationalityGroupID, int? pVisaGroupType, string pSupplierType, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            var sqlParameters = new []
            {
                new SqlParameter
                {
                    // The names keep the p prefix so they match their placeholders exactly.
                    ParameterName = "pNationalityGroupID",
                    Value = pNationalityGroupID.HasValue ? pNationalityGroupID : Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.Int,
                },
                new SqlParameter
                {
                    ParameterName = "pVisaGroupType",
                    Value = pVisaGroupType.HasValue ? pVisaGroupType : Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.Int,
                },
                new SqlParameter
                {
                    ParameterName = "pSupplierType",
                    Size = -1,
                    Value = pSupplierType ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                parameterreturnValue,
            };
            // Order: pNationalityGroupID, pVisaGroupType, pSupplierType.
            var _ = await _context.SqlQueryAsync<sp_GetVisaTypeDetailsResult>("EXEC @returnValue = [dbo].[sp_GetVisaTypeDetails] @pNationalityGroupID, @pVisaGroupType, @pSupplierType", sqlParameters, cancellationToken);

            returnValue?.SetValue(parameterreturnValue.Value);

            return _;
        }

        /// <summary>
        /// Two strings, DB1 and value, run as a non-query; the result is the affected-row count.
        /// </summary>
        public virtual async Task<int> sp_Index_AzuAsync(string DB1, string value, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            var sqlParameters = new []
            {
                new SqlParameter
                {
                    // Both strings go as nvarchar(max) parameters; their content never becomes
                    // part of the EXEC text.
                    ParameterName = "DB1",
                    Size = -1,
                    Value = DB1 ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                new SqlParameter
                {
                    ParameterName = "value",
                    Size = -1,
                    Value = value ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                parameterreturnValue,
            };
            // ExecuteSqlRawAsync, so no rows are read back.
            var _ = await _context.Database.ExecuteSqlRawAsync("EXEC @returnValue = [dbo].[sp_Index_Azu] @DB1, @value", sqlParameters, cancellationToken);

            returnValue?.SetValue(parameterreturnValue.Value);

            return _;
        }

        /// <summary>
        /// Eight inputs run as a non-query. CreatedOn is taken from the caller, not from a clock
        /// here, so a null CreatedOn is sent as SQL NULL.
        /// </summary>
        public virtual async Task<int> sp_InsertCustomerWiseWebServiceCallAsync(int? SubagencyId, int? CorporateId, int? CustomerId, string Supplier, string TrType, System.DateTime? CreatedOn, string ServiceName, string SearchFrom, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            var sqlParameters = new []
            {
                new SqlParameter
                {
                    // SubagencyId, CorporateId and CustomerId are each optional ints, sent as Int.
                    ParameterName = "SubagencyId",
                    Value = SubagencyId.HasValue ? SubagencyId : Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.Int,
                },
                new SqlParameter
                {
                    ParameterName = "CorporateId",
                    Value = CorporateId.HasValue ? CorporateId : Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.Int,
                },
                new SqlParameter
                {
                    ParameterName = "CustomerId",
                    Value = CustomerId.HasValue ? CustomerId : Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.Int,
                },
                new SqlParameter
                {
                    ParameterName = "Supplier",
                    Size = -1,
                    Value = Supplier ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                new SqlParameter
                {
                    ParameterName = "TrType",
                    Size = -1,
                    Value = TrType ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                new SqlParameter
                {
                    ParameterName = "CreatedOn",
                    Value = CreatedOn.HasValue ? CreatedOn : Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.DateTime,
                },
                new SqlParameter
                {
                    ParameterName = "ServiceName",
                    Size = -1,
                    Value = ServiceName ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                new SqlParameter
                {
                    ParameterName = "SearchFrom",
                    Size = -1,
                    Value = SearchFrom ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                parameterreturnValue,
            };
            // Eight positional placeholders in the order SubagencyId, CorporateId, CustomerId,
            // Supplier, TrType, CreatedOn, ServiceName, SearchFrom.
            var _ = await _context.Database.ExecuteSqlRawAsync("EXEC @returnValue = [dbo].[sp_InsertCustomerWiseWebServiceCall] @SubagencyId, @CorporateId, @CustomerId, @Supplier, @TrType, @CreatedOn, @ServiceName, @SearchFrom", sqlParameters, cancellationToken);

            returnValue?.SetValue(parameterreturnValue.Value);

            // The count returned is -1 if the procedure suppresses row counts.
            return _;
        }

        /// <summary>
        /// Two strings, Supplier then Country; rows typed as
        /// usp_FetchAllSupplierCityBySupplierAndCountryResult.
        /// </summary>
        public virtual async Task<List<usp_FetchAllSupplierCityBySupplierAndCountryResult>> usp_FetchAllSupplierCityBySupplierAndCountryAsync(string Supplier, string Country, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            var sqlParameters = new []
            {
                new SqlParameter
                {
                    ParameterName = "Supplier",
                    Size = -1,
                    Value = Supplier ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                new SqlParameter
                {
                    ParameterName = "Country",
                    Size = -1,
                    Value = Country ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                parameterreturnValue,
            };
            // Two positional placeholders.
            var _ = await _context.SqlQueryAsync<usp_FetchAllSupplierCityBySupplierAndCountryResult>("EXEC @returnValue = [dbo].[usp_FetchAllSupplierCityBySupplierAndCountry] @Supplier, @Country", sqlParameters, cancellationToken);

            returnValue?.SetValue(parameterreturnValue.Value);

            return _;
        }

        /// <summary>
        /// A country name string and an optional short LanguageId.
        /// </summary>
        public virtual async Task<List<usp_FetchAlmosafer_CountryCodeResult>> usp_FetchAlmosafer_CountryCodeAsync(string CountryName, short? LanguageId, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            var sqlParameters = new []
            {
                new SqlParameter
                {
                    ParameterName = "CountryName",
                    Size = -1,
                    Value = CountryName ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                new SqlParameter
                {
                    ParameterName = "LanguageId",
                    Value = LanguageId.HasValue ? LanguageId : Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.SmallInt,
                },
                parameterreturnValue,
            };
            // CountryName first, LanguageId second.
            var _ = await _context.SqlQueryAsync<usp_FetchAlmosafer_CountryCodeResult>("EXEC @returnValue = [dbo].[usp_FetchAlmosafer_CountryCode] @CountryName, @LanguageId", sqlParameters, cancellationToken);

            returnValue?.SetValue(parameterreturnValue.Value);

            return _;
        }

        /// <summary>
        /// One string, CityName, sent as nvarchar(max).
        /// </summary>
        public virtual async Task<List<usp_FetchDOTWCountryCodeResult>> usp_FetchDOTWCountryCodeAsync(string CityName, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            var sqlParameters = new []
            {
                new SqlParameter
                {
                    ParameterName = "CityName",
                    Size = -1,
                    Value = CityName ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                parameterreturnValue,
            };
            // Single positional argument.
            var _ = await _context.SqlQueryAsync<usp_FetchDOTWCountryCodeResult>("EXEC @returnValue = [dbo].[usp_FetchDOTWCountryCode] @CityName", sqlParameters, cancellationToken);

            returnValue?.SetValue(parameterreturnValue.Value);

            return _;
        }

        /// <summary>
        /// Same country-name and SmallInt language pair as the earlier country-code method, but a
        /// different procedure and result type.
        /// </summary>
        public virtual async Task<List<usp_FetchGRN_CountryCodeResult>> usp_FetchGRN_CountryCodeAsync(string CountryName, short? LanguageId, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            var sqlParameters = new []
            {
                new SqlParameter
                {
                    ParameterName = "CountryName",
                    Size = -1,
                    Value = CountryName ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                new SqlParameter
                {
                    ParameterName = "LanguageId",
                    Value = LanguageId.HasValue ? LanguageId : Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.SmallInt,
                },
                parameterreturnValue,
            };
            // Two positional placeholders.
            var _ = await _context.SqlQueryAsync<usp_FetchGRN_CountryCodeResult>("EXEC @returnValue = [dbo].[usp_FetchGRN_CountryCode] @CountryName, @LanguageId", sqlParameters, cancellationToken);

            returnValue?.SetValue(parameterreturnValue.Value);

            return _;
        }

        /// <summary>
        /// One string id, GiataHotelId, sent as nvarchar(max) rather than as a number, so leading
        /// zeros or non-digit characters pass unchanged.
        /// </summary>
        public virtual async Task<List<usp_FetchGiataHotelByGiataHotelIdResult>> usp_FetchGiataHotelByGiataHotelIdAsync(string GiataHotelId, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            var sqlParameters = new []
            {
                new SqlParameter
                {
                    ParameterName = "GiataHotelId",
                    Size = -1,
                    Value = GiataHotelId ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                parameterreturnValue,
            };
            // Single positional argument.
            var _ = await _context.SqlQueryAsync<usp_FetchGiataHotelByGiataHotelIdResult>("EXEC @returnValue = [dbo].[usp_FetchGiataHotelByGiataHotelId] @GiataHotelId", sqlParameters, cancellationToken);

            returnValue?.SetValue(parameterreturnValue.Value);

            return _;
        }

        /// <summary>
        /// CountryId is a string here, not an int, so it is sent as nvarchar(max) along with
        /// CountryName.
        /// </summary>
        public virtual async Task<List<usp_FetchHotelAllCountryResult>> usp_FetchHotelAllCountryAsync(string CountryId, string CountryName, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            var sqlParameters = new []
            {
                new SqlParameter
                {
                    ParameterName = "CountryId",
                    Size = -1,
                    Value = CountryId ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                new SqlParameter
                {
                    ParameterName = "CountryName",
                    Size = -1,
                    Value = CountryName ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                parameterreturnValue,
            };
            // CountryId first, CountryName second.
            var _ = await _context.SqlQueryAsync<usp_FetchHotelAllCountryResult>("EXEC @returnValue = [dbo].[usp_FetchHotelAllCountry] @CountryId, @CountryName", sqlParameters, cancellationToken);

            returnValue?.SetValue(parameterreturnValue.Value);

            return _;
        }

        /// <summary>
        /// A city name and an optional int LanguageId sent as Int, unlike the SmallInt language ids
        /// used nearby.
        /// </summary>
        public virtual async Task<List<usp_FetchHotelCityResult>> usp_FetchHotelCityAsync(string CityName, int? LanguageId, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            var sqlParameters = new []
            {
                new SqlParameter
                {
                    ParameterName = "CityName",
                    Size = -1,
                    Value = CityName ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                new SqlParameter
                {
                    ParameterName = "LanguageId",
                    Value = LanguageId.HasValue ? LanguageId : Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.Int,
                },
                parameterreturnValue,
            };
            // CityName first, LanguageId second.
            var _ = await _context.SqlQueryAsync<usp_FetchHotelCityResult>("EXEC @returnValue = [dbo].[usp_FetchHotelCity] @CityName, @LanguageId", sqlParameters, cancellationToken);

            returnValue?.SetValue(parameterreturnValue.Value);

            return _;
        }

        /// <summary>
        /// CountryId here is an int?, sent as Int.
        /// </summary>
        public virtual async Task<List<usp_FetchHotelCityByCountryIdResult>> usp_FetchHotelCityByCountryIdAsync(int? CountryId, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            var sqlParameters = new []
            {
                new SqlParameter
                {
                    ParameterName = "CountryId",
                    Value = CountryId.HasValue ? CountryId : Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.Int,
                },
                parameterreturnValue,
            };
            // Single positional argument.
            var _ = await _context.SqlQueryAsync<usp_FetchHotelCityByCountryIdResult>("EXEC @returnValue = [dbo].[usp_FetchHotelCityByCountryId] @CountryId", sqlParameters, cancellationToken);

            returnValue?.SetValue(parameterreturnValue.Value);

            return _;
        }

        /// <summary>
        /// A country name string plus a short LanguageId sent as SmallInt.
        /// </summary>
        public virtual async Task<List<usp_FetchHotelCityByCountryNameResult>> usp_FetchHotelCityByCountryNameAsync(string CountryName, short? LanguageId, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            var sqlParameters = new []
            {
                new SqlParameter
                {
                    ParameterName = "CountryName",
                    Size = -1,
                    Value = CountryName ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                new SqlParameter
                {
                    ParameterName = "LanguageId",
                    Value = LanguageId.HasValue ? LanguageId : Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.SmallInt,
                },
                parameterreturnValue,
            };
            // CountryName first, LanguageId second.
            var _ = await _context.SqlQueryAsync<usp_FetchHotelCityByCountryNameResult>("EXEC @returnValue = [dbo].[usp_FetchHotelCityByCountryName] @CountryName, @LanguageId", sqlParameters, cancellationToken);

            returnValue?.SetValue(parameterreturnValue.Value);

            return _;
        }

        /// <summary>
        /// CityId is a string here, sent as nvarchar(max), unlike the int CityId in
        /// usp_FetchHotelCodesAsync.
        /// </summary>
        public virtual async Task<List<usp_FetchHotelCityByIdResult>> usp_FetchHotelCityByIdAsync(string CityId, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            var sqlParameters = new []
            {
                new SqlParameter
                {
                    ParameterName = "CityId",
                    Size = -1,
                    Value = CityId ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                parameterreturnValue,
            };
            // Single positional argument.
            var _ = await _context.SqlQueryAsync<usp_FetchHotelCityByIdResult>("EXEC @returnValue = [dbo].[usp_FetchHotelCityById] @CityId", sqlParameters, cancellationToken);

            returnValue?.SetValue(parameterreturnValue.Value);

            return _;
        }

        /// <summary>
        /// CityId is int? and sent as Int.
        /// </summary>
        public virtual async Task<List<usp_FetchHotelCodesResult>> usp_FetchHotelCodesAsync(int? CityId, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            var sqlParameters = new []
            {
                new SqlParameter
                {
                    ParameterName = "CityId",
                    Value = CityId.HasValue ? CityId : Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.Int,
                },
                parameterreturnValue,
            };
            // Single positional argument.
            var _ = await _context.SqlQueryAsync<usp_FetchHotelCodesResult>("EXEC @returnValue = [dbo].[usp_FetchHotelCodes] @CityId", sqlParameters, cancellationToken);

            returnValue?.SetValue(parameterreturnValue.Value);

            return _;
        }

        /// <summary>
        /// Only an optional short LanguageId, sent as SmallInt.
        /// </summary>
        public virtual async Task<List<usp_FetchHotelCountryResult>> usp_FetchHotelCountryAsync(short? LanguageId, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            var sqlParameters = new []
            {
                new SqlParameter
                {
                    ParameterName = "LanguageId",
                    Value = LanguageId.HasValue ? LanguageId : Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.SmallInt,
                },
                parameterreturnValue,
            };
            // Single positional argument.
            var _ = await _context.SqlQueryAsync<usp_FetchHotelCountryResult>("EXEC @returnValue = [dbo].[usp_FetchHotelCountry] @LanguageId", sqlParameters, cancellationToken);

            returnValue?.SetValue(parameterreturnValue.Value);

            return _;
        }

        /// <summary>
        /// Two strings, CityName then CountryName.
        /// </summary>
        public virtual async Task<List<usp_GetCityCountryIdResult>> usp_GetCityCountryIdAsync(string CityName, string CountryName, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            var sqlParameters = new []
            {
                new SqlParameter
                {
                    ParameterName = "CityName",
                    Size = -1,
                    Value = CityName ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                new SqlParameter
                {
                    ParameterName = "CountryName",
                    Size = -1,
                    Value = CountryName ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                parameterreturnValue,
            };
            // Two positional placeholders.
            var _ = await _context.SqlQueryAsync<usp_GetCityCountryIdResult>("EXEC @returnValue = [dbo].[usp_GetCityCountryId] @CityName, @CountryName", sqlParameters, cancellationToken);

            returnValue?.SetValue(parameterreturnValue.Value);

            return _;
        }

        /// <summary>
        /// One string, AirportCode, sent as typed with no case change.
        /// </summary>
        public virtual async Task<List<usp_GetCountryCityZoneId_ByAirportCodeResult>> usp_GetCountryCityZoneId_ByAirportCodeAsync(string AirportCode, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            var sqlParameters = new []
            {
                new SqlParameter
                {
                    ParameterName = "AirportCode",
                    Size = -1,
                    Value = AirportCode ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                parameterreturnValue,
            };
            // Single positional argument.
            var _ = await _context.SqlQueryAsync<usp_GetCountryCityZoneId_ByAirportCodeResult>("EXEC @returnValue = [dbo].[usp_GetCountryCityZoneId_ByAirportCode] @AirportCode", sqlParameters, cancellationToken);

            returnValue?.SetValue(parameterreturnValue.Value);

            return _;
        }

        /// <summary>
        /// One optional SearchId sent as Int.
        /// </summary>
        public virtual async Task<List<usp_GetCrossSaleListResult>> usp_GetCrossSaleListAsync(int? SearchId, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            var sqlParameters = new []
            {
                new SqlParameter
                {
                    ParameterName = "SearchId",
                    Value = SearchId.HasValue ? SearchId : Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.Int,
                },
                parameterreturnValue,
            };
            // Single positional argument.
            var _ = await _context.SqlQueryAsync<usp_GetCrossSaleListResult>("EXEC @returnValue = [dbo].[usp_GetCrossSaleList] @SearchId", sqlParameters, cancellationToken);

            returnValue?.SetValue(parameterreturnValue.Value);

            return _;
        }

        /// <summary>
        /// One optional UserId sent as Int.
        /// </summary>
        public virtual async Task<List<usp_GetFamilyMemberResult>> usp_GetFamilyMemberAsync(int? UserId, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            var sqlParameters = new []
            {
                new SqlParameter
                {
                    ParameterName = "UserId",
                    Value = UserId.HasValue ? UserId : Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.Int,
                },
                parameterreturnValue,
            };
            // Single positional argument.
            var _ = await _context.SqlQueryAsync<usp_GetFamilyMemberResult>("EXEC @returnValue = [dbo].[usp_GetFamilyMember] @UserId", sqlParameters, cancellationToken);

            returnValue?.SetValue(parameterreturnValue.Value);

            return _;
        }

        /// <summary>
        /// Five strings: Supplier, Airline, TransType, FlightType and Country, each sent as
        /// nvarchar(max) with null becoming SQL NULL.
        /// </summary>
        public virtual async Task<List<usp_GetOptionalFlightFieldsResult>> usp_GetOptionalFlightFieldsAsync(string Supplier, string Airline, string TransType, string FlightType, string Country, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            var sqlParameters = new []
            {
                new SqlParameter
                {
                    ParameterName = "Supplier",
                    Size = -1,
                    Value = Supplier ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                new SqlParameter
                {
                    ParameterName = "Airline",
                    Size = -1,
                    Value = Airline ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                new SqlParameter
                {
                    ParameterName = "TransType",
                    Size = -1,
                    Value = TransType ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                new SqlParameter
                {
                    ParameterName = "FlightType",
                    Size = -1,
                    Value = FlightType ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                new SqlParameter
                {
                    ParameterName = "Country",
                    Size = -1,
                    Value = Country ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                parameterreturnValue,
            };
            // Five positional placeholders in that order.
            var _ = await _context.SqlQueryAsync<usp_GetOptionalFlightFieldsResult>("EXEC @returnValue = [dbo].[usp_GetOptionalFlightFields] @Supplier, @Airline, @TransType, @FlightType, @Country", sqlParameters, cancellationToken);

            returnValue?.SetValue(parameterreturnValue.Value);

            return _;
        }

        /// <summary>
        /// Three strings: CityCode, Rating and SearchHotelName. Rating is a string, so any numeric
        /// meaning is left to the procedure.
        /// </summary>
        public virtual async Task<List<usp_fetchAlmosaferHotelDetailsResult>> usp_fetchAlmosaferHotelDetailsAsync(string CityCode, string Rating, string SearchHotelName, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            var sqlParameters = new []
            {
                new SqlParameter
                {
                    ParameterName = "CityCode",
                    Size = -1,
                    Value = CityCode ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                new SqlParameter
                {
                    ParameterName = "Rating",
                    Size = -1,
                    Value = Rating ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                new SqlParameter
                {
                    ParameterName = "SearchHotelName",
                    Size = -1,
                    Value = SearchHotelName ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                parameterreturnValue,
            };
            // CityCode, Rating, SearchHotelName in that order.
            var _ = await _context.SqlQueryAsync<usp_fetchAlmosaferHotelDetailsResult>("EXEC @returnValue = [dbo].[usp_fetchAlmosaferHotelDetails] @CityCode, @Rating, @SearchHotelName", sqlParameters, cancellationToken);

            returnValue?.SetValue(parameterreturnValue.Value);

            return _;
        }

        /// <summary>
        /// One string, CityCode.
        /// </summary>
        public virtual async Task<List<usp_fetchExpediaHotelCodeResult>> usp_fetchExpediaHotelCodeAsync(string CityCode, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            var sqlParameters = new []
            {
                new SqlParameter
                {
                    ParameterName = "CityCode",
                    Size = -1,
                    Value = CityCode ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                parameterreturnValue,
            };
            // Single positional argument.
            var _ = await _context.SqlQueryAsync<usp_fetchExpediaHotelCodeResult>("EXEC @returnValue = [dbo].[usp_fetchExpediaHotelCode] @CityCode", sqlParameters, cancellationToken);

            returnValue?.SetValue(parameterreturnValue.Value);

            return _;
        }

        /// <summary>
        /// Same three string inputs as usp_fetchAlmosaferHotelDetailsAsync, for a different
        /// procedure.
        /// </summary>
        public virtual async Task<List<usp_fetchGRNHotelDetailsResult>> usp_fetchGRNHotelDetailsAsync(string CityCode, string Rating, string SearchHotelName, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            var sqlParameters = new []
            {
                new SqlParameter
                {
                    ParameterName = "CityCode",
                    Size = -1,
                    Value = CityCode ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                new SqlParameter
                {
                    ParameterName = "Rating",
                    Size = -1,
                    Value = Rating ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                new SqlParameter
                {
                    ParameterName = "SearchHotelName",
                    Size = -1,
                    Value = SearchHotelName ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                parameterreturnValue,
            };
            // CityCode, Rating, SearchHotelName in that order.
            var _ = await _context.SqlQueryAsync<usp_fetchGRNHotelDetailsResult>("EXEC @returnValue = [dbo].[usp_fetchGRNHotelDetails] @CityCode, @Rating, @SearchHotelName", sqlParameters, cancellationToken);

            returnValue?.SetValue(parameterreturnValue.Value);

            return _;
        }

        /// <summary>
        /// A string CityCode and an optional int ZoneCode sent as Int.
        /// </summary>
        public virtual async Task<List<usp_fetchHotelBedsHotelCodeResult>> usp_fetchHotelBedsHotelCodeAsync(string CityCode, int? ZoneCode, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            var sqlParameters = new []
            {
                new SqlParameter
                {
                    ParameterName = "CityCode",
                    Size = -1,
                    Value = CityCode ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                new SqlParameter
                {
                    ParameterName = "ZoneCode",
                    Value = ZoneCode.HasValue ? ZoneCode : Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.Int,
                },
                parameterreturnValue,
            };
            // CityCode first, ZoneCode second; a null ZoneCode reaches the procedure as SQL NULL.
            var _ = await _context.SqlQueryAsync<usp_fetchHotelBedsHotelCodeResult>("EXEC @returnValue = [dbo].[usp_fetchHotelBedsHotelCode] @CityCode, @ZoneCode", sqlParameters, cancellationToken);

            returnValue?.SetValue(parameterreturnValue.Value);

            return _;
        }
    }
}
