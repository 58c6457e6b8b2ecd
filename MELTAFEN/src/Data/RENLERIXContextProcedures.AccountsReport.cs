/*
 * Each method calls one SQL Server stored procedure through the EF Core context held in _context
 * and returns its result to the caller. Every method follows the same sequence. It builds an
 * output parameter for the procedure's integer return status and builds the input parameters,
 * mapping nulls to DBNull. It then runs an EXEC statement that binds those parameters and copies
 * the return status into the caller's OutputParameter when one was passed. The four methods
 * returning a list go through _context.SqlQueryAsync with a result model type, while the two
 * returning int go through Database.ExecuteSqlRawAsync and hand back its affected-row count.
 */
using Microsoft.Data.SqlClient;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using MELTAFEN.Models;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Threading;
using System.Threading.Tasks;

namespace MELTAFEN.Data
{
    public partial class RENLERIXContextProcedures : IRENLERIXContextProcedures
    {
        /// <summary>
        /// Fetches rules filtered by a type string and an optional id. Either may be null, which
        /// reaches the procedure as SQL NULL. The caller gets the rows as a list and, if asked for,
        /// the procedure's return status through returnValue.
        /// </summary>
        public virtual async Task<List<GetFilteredAirlineRulesResult>> GetFilteredAirlineRulesAsync(string ApplyToType, int? ApplyToId, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken))
        {
            // Receives the value of the procedure's RETURN statement through the EXEC @returnValue
            // = form below. It must stay in the array passed to the call, or the @returnValue
            // placeholder has no binding and the command fails.
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };
            // Each ParameterName must match an @name in the EXEC text. SqlClient binds text
            // parameters by name, so the order of this array need not follow the order in the
            // text.
            var sqlParameters = new SqlParameter[]
            {
                new Microsoft.Data.SqlClient.SqlParameter
                {
                    // Size 20 caps the varchar input, and SqlClient sends at most that many
                    // characters, so a 25-character ApplyToType arrives as its first 20. A null
                    // string becomes DBNull because SqlClient treats a parameter whose Value is
                    // null as not supplied.
                    ParameterName = "ApplyToType",
                    Size = 20,
                    Value = ApplyToType ?? System.Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.VarChar,
                },
                new Microsoft.Data.SqlClient.SqlParameter
                {
                    ParameterName = "ApplyToId",
                    Value = ApplyToId ?? System.Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.Int,
                },
                parameterreturnValue,
            };
            // This EXEC names each argument (@ApplyToType = @ApplyToType), so the mapping does not
            // depend on the order in which the procedure declares its parameters, unlike the
            // positional EXEC strings in the other methods. Rows are mapped to
            // GetFilteredAirlineRulesResult.
            var _ = await _context.SqlQueryAsync<GetFilteredAirlineRulesResult>("EXEC @returnValue = [dbo].[GetFilteredAirlineRules] @ApplyToType = @ApplyToType, @ApplyToId = @ApplyToId", sqlParameters, cancellationToken);

            // Read only after the awaited call has finished, since an output parameter holds no
            // server value before execution completes. When the caller passed null for
            // returnValue, the status is dropped.
            returnValue?.SetValue(parameterreturnValue.Value);

            // The local named _ is an ordinary variable holding the list, returned unchanged.
            return _;
        }
        /// <summary>
        /// Passes a booking id, an acting user id and two amounts to a cancel procedure. It returns
        /// no rows, only the count from ExecuteSqlRawAsync plus the optional return status.
        /// </summary>
        public virtual async Task<int> PobedaCancelFlightTicketAsync(int? BookingID, int? Voidby, decimal? VoidSF, decimal? VoidAmount, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken))
        {
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };
            // The two amount parameters are typed decimal with precision 18 and scale 2, the same
            // shape as a decimal(18,2) column.
            var sqlParameters = new SqlParameter[]
            {
                new Microsoft.Data.SqlClient.SqlParameter
                {
                    // Every argument is nullable, and nothing here rejects a null id or amount;
                    // each is sent as SQL NULL exactly as given.
                    ParameterName = "BookingID",
                    Value = BookingID ?? System.Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.Int,
                },
                new Microsoft.Data.SqlClient.SqlParameter
                {
                    ParameterName = "Voidby",
                    Value = Voidby ?? System.Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.Int,
                },
                new Microsoft.Data.SqlClient.SqlParameter
                {
                    ParameterName = "VoidSF",
                    Precision = 18,
                    Scale = 2,
                    Value = VoidSF ?? System.Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.Decimal,
                },
                new Microsoft.Data.SqlClient.SqlParameter
                {
                    ParameterName = "VoidAmount",
                    Precision = 18,
                    Scale = 2,
                    Value = VoidAmount ?? System.Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.Decimal,
                },
                parameterreturnValue,
            };
            // The arguments are positional, so @BookingID, @Voidby, @VoidSF, @VoidAmount must
            // appear in the order the procedure declares them. Swapping the two decimal amounts
            // here would raise no error but would put each value into the other's slot.
            // ExecuteSqlRawAsync returns the rows-affected count reported by the server, not the
            // procedure's return status.
            var _ = await _context.Database.ExecuteSqlRawAsync("EXEC @returnValue = [dbo].[PobedaCancelFlightTicket] @BookingID, @Voidby, @VoidSF, @VoidAmount", sqlParameters, cancellationToken);

            // The procedure's own status code travels separately, so a caller who needs it must
            // pass an OutputParameter.
            returnValue?.SetValue(parameterreturnValue.Value);

            // Returns the affected-row count, which a caller should not read as the procedure's
            // status.
            return _;
        }
        /// <summary>
        /// Passes a name, a type string and an int to a configuration procedure. Like the cancel
        /// method, it returns the affected-row count from ExecuteSqlRawAsync.
        /// </summary>
        public virtual async Task<int> RobotMaster_ConfigAsync(string RobatName, string RobotType, int? QType, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken))
        {
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };
            var sqlParameters = new SqlParameter[]
            {
                new Microsoft.Data.SqlClient.SqlParameter
                {
                    // Size -1 declares this value as nvarchar(max), so it has no length cap, while
                    // RobotType below is capped at 40 characters. The parameter keeps the spelling
                    // RobatName, which must match the @RobatName placeholder in the EXEC text.
                    ParameterName = "RobatName",
                    Size = -1,
                    Value = RobatName ?? System.Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                new Microsoft.Data.SqlClient.SqlParameter
                {
                    ParameterName = "RobotType",
                    Size = 40,
                    Value = RobotType ?? System.Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                new Microsoft.Data.SqlClient.SqlParameter
                {
                    ParameterName = "QType",
                    Value = QType ?? System.Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.Int,
                },
                parameterreturnValue,
            };
            // Positional arguments again: the order in this string, not in the array, decides
            // which procedure parameter each value fills.
            var _ = await _context.Database.ExecuteSqlRawAsync("EXEC @returnValue = [dbo].[RobotMaster_Config] @RobatName, @RobotType, @QType", sqlParameters, cancellationToken);

            // Set only when the caller supplied a holder, and only after execution has finished.
            returnValue?.SetValue(parameterreturnValue.Value);

            // Hands back the affected-row count as reported by the server.
            return _;
        }
        /// <summary>
        /// Passes twenty-one nullable filter arguments straight to the report procedure and returns
        /// the mapped rows. No filtering, checking or defaulting of the filters happens in this
        /// method.
        /// </summary>
        public virtual async Task<List<RPT_AccountsReportResult>> RPT_AccountsReportAsync(System.DateTime? FromBookingDate, System.DateTime? ToBookingDate, int? Branch, string CorporateList, string SubAgencyList, string Service, string Type, string FilterUserID, int? UserId, bool? Currency, string TransactionType, bool? CashPayment, bool? ChequePayment, bool? OfflineCC, bool? UCCFCustomer, bool? UCCFAgency, bool? B2C, bool? Invoice, bool? CrVoucher, string Supplier, string PseudoCityCode, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken))
        {
            // The same return-status holder as in the other methods. It is the 22nd entry in the
            // array and the only one with Output direction.
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };
            // The flags use SqlDbType.Bit, so true goes as 1, false as 0 and null as NULL, letting
            // a caller leave a flag unset rather than forcing it off. The text filters are
            // varchar, a non-Unicode type. The list and user-id filters use Size -1
            // (varchar(max)); the others have fixed caps, such as 30 for Service and 15 for
            // PseudoCityCode.
            var sqlParameters = new SqlParameter[]
            {
                new Microsoft.Data.SqlClient.SqlParameter
                {
                    // SqlDbType.DateTime maps to SQL Server datetime, whose range starts at
                    // 1753-01-01. A value earlier than that, such as DateTime.MinValue, cannot be
                    // sent and the call fails, whereas null is sent as NULL.
                    ParameterName = "FromBookingDate",
                    Value = FromBookingDate ?? System.Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.DateTime,
                },
                new Microsoft.Data.SqlClient.SqlParameter
                {
                    ParameterName = "ToBookingDate",
                    Value = ToBookingDate ?? System.Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.DateTime,
                },
                new Microsoft.Data.SqlClient.SqlParameter
                {
                    ParameterName = "Branch",
                    Value = Branch ?? System.Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.Int,
                },
                new Microsoft.Data.SqlClient.SqlParameter
                {
                    ParameterName = "CorporateList",
                    Size = -1,
                    Value = CorporateList ?? System.Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.VarChar,
                },
                new Microsoft.Data.SqlClient.SqlParameter
                {
                    ParameterName = "SubAgencyList",
                    Size = -1,
                    Value = SubAgencyList ?? System.Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.VarChar,
                },
                new Microsoft.Data.SqlClient.SqlParameter
                {
                    ParameterName = "Service",
                    Size = 30,
                    Value = Service ?? System.Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.VarChar,
                },
                new Microsoft.Data.SqlClient.SqlParameter
                {
                    ParameterName = "Type",
                    Size = 30,
                    Value = Type ?? System.Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.VarChar,
                },
                new Microsoft.Data.SqlClient.SqlParameter
                {
                    ParameterName = "FilterUserID",
                    Size = -1,
                    Value = FilterUserID ?? System.Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.VarChar,
                },
                new Microsoft.Data.SqlClient.SqlParameter
                {
                    ParameterName = "UserId",
                    Value = UserId ?? System.Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.Int,
                },
                new Microsoft.Data.SqlClient.SqlParameter
                {
                    ParameterName = "Currency",
                    Value = Currency ?? System.Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.Bit,
                },
                new Microsoft.Data.SqlClient.SqlParameter
                {
                    ParameterName = "TransactionType",
                    Size = 30,
                    Value = TransactionType ?? System.Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.VarChar,
                },
                new Microsoft.Data.SqlClient.SqlParameter
                {
                    ParameterName = "CashPayment",
                    Value = CashPayment ?? System.Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.Bit,
                },
                new Microsoft.Data.SqlClient.SqlParameter
                {
                    ParameterName = "ChequePayment",
                    Value = ChequePayment ?? System.Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.Bit,
                },
                new Microsoft.Data.SqlClient.SqlParameter
                {
                    ParameterName = "OfflineCC",
                    Value = OfflineCC ?? System.Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.Bit,
                },
                new Microsoft.Data.SqlClient.SqlParameter
                {
                    ParameterName = "UCCFCustomer",
                    Value = UCCFCustomer ?? System.Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.Bit,
                },
                new Microsoft.Data.SqlClient.SqlParameter
                {
                    ParameterName = "UCCFAgency",
                    Value = UCCFAgency ?? System.Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.Bit,
                },
                new Microsoft.Data.SqlClient.SqlParameter
                {
                    ParameterName = "B2C",
                    Value = B2C ?? System.Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.Bit,
                },
                new Microsoft.Data.SqlClient.SqlParameter
                {
                    ParameterName = "Invoice",
                    Value = Invoice ?? System.Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.Bit,
                },
                new Microsoft.Data.SqlClient.SqlParameter
                {
                    ParameterName = "CrVoucher",
                    Value = CrVoucher ?? System.Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.Bit,
                },
                new Microsoft.Data.SqlClient.SqlParameter
                {
                    ParameterName = "Supplier",
                    Size = 30,
                    Value = Supplier ?? System.Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.VarChar,
                },
                new Microsoft.Data.SqlClient.SqlParameter
                {
                    ParameterName = "PseudoCityCode",
                    Size = 15,
                    Value = PseudoCityCode ?? System.Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.VarChar,
                },
                parameterreturnValue,
            };
            // All 21 inputs are bound positionally in this order. Adding or reordering a parameter
            // in the procedure means editing this string, the array and the method signature
            // together. Rows are materialized as RPT_AccountsReportResult.
            var _ = await _context.SqlQueryAsync<RPT_AccountsReportResult>("EXEC @returnValue = [dbo].[RPT_AccountsReport] @FromBookingDate, @ToBookingDate, @Branch, @CorporateList, @SubAgencyList, @Service, @Type, @FilterUserID, @UserId, @Currency, @TransactionType, @CashPayment, @ChequePayment, @OfflineCC, @UCCFCustomer, @UCCFAgency, @B2C, @Invoice, @CrVoucher, @Supplier, @PseudoCityCode", sqlParameters, cancellationToken);

            // Status copied only after the report query has completed.
            returnValue?.SetValue(parameterreturnValue.Value);

            return _;
        }
        /// <summary>
        /// Takes nine of the main report's filters (no service, transaction type, payment flags,
        /// supplier or pseudo-city code) and returns rows as
        /// RPT_AccountsReport_Association_FlightResult.
        /// </summary>
        public virtual async Task<List<RPT_AccountsReport_Association_FlightResult>> RPT_AccountsReport_Association_FlightAsync(System.DateTime? FromBookingDate, System.DateTime? ToBookingDate, int? Branch, string CorporateList, string SubAgencyList, string Type, string FilterUserID, int? UserId, bool? Currency, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken))
        {
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };
            // Unlike the main report, Type is nvarchar capped at 60 and FilterUserID is
            // nvarchar(max), so Unicode text passes unchanged in these two. The two list
            // parameters stay varchar(max).
            var sqlParameters = new SqlParameter[]
            {
                new Microsoft.Data.SqlClient.SqlParameter
                {
                    // Same datetime mapping and null handling as in the main report.
                    ParameterName = "FromBookingDate",
                    Value = FromBookingDate ?? System.Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.DateTime,
                },
                new Microsoft.Data.SqlClient.SqlParameter
                {
                    ParameterName = "ToBookingDate",
                    Value = ToBookingDate ?? System.Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.DateTime,
                },
                new Microsoft.Data.SqlClient.SqlParameter
                {
                    ParameterName = "Branch",
                    Value = Branch ?? System.Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.Int,
                },
                new Microsoft.Data.SqlClient.SqlParameter
                {
                    ParameterName = "CorporateList",
                    Size = -1,
                    Value = CorporateList ?? System.Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.VarChar,
                },
                new Microsoft.Data.SqlClient.SqlParameter
                {
                    ParameterName = "SubAgencyList",
                    Size = -1,
                    Value = SubAgencyList ?? System.Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.VarChar,
                },
                new Microsoft.Data.SqlClient.SqlParameter
                {
                    ParameterName = "Type",
                    Size = 60,
                    Value = Type ?? System.Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                new Microsoft.Data.SqlClient.SqlParameter
                {
                    ParameterName = "FilterUserID",
                    Size = -1,
                    Value = FilterUserID ?? System.Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                new Microsoft.Data.SqlClient.SqlParameter
                {
                    ParameterName = "UserId",
                    Value = UserId ?? System.Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.Int,
                },
                new Microsoft.Data.SqlClient.SqlParameter
                {
                    ParameterName = "Currency",
                    Value = Currency ?? System.Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.Bit,
                },
                parameterreturnValue,
            };
            // Nine positional arguments, which must follow the procedure's declared parameter
            // order.
            var _ = await _context.SqlQueryAsync<RPT_AccountsReport_Association_FlightResult>("EXEC @returnValue = [dbo].[RPT_AccountsReport_Association_Flight] @FromBookingDate, @ToBookingDate, @Branch, @CorporateList, @SubAgencyList, @Type, @FilterUserID, @UserId, @Currency", sqlParameters, cancellationToken);

            returnValue?.SetValue(parameterreturnValue.Value);

            return _;
        }
        /// <summary>
        /// Hotel counterpart of the flight method: identical parameter list, types and sizes,
        /// differing only in the procedure called and the result type.
        /// </summary>
        public virtual async Task<List<RPT_AccountsReport_Association_HotelResult>> RPT_AccountsReport_Association_HotelAsync(System.DateTime? FromBookingDate, System.DateTime? ToBookingDate, int? Branch, string CorporateList, string SubAgencyList, string Type, string FilterUserID, int? UserId, bool? Currency, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken))
        {
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };
            var sqlParameters = new SqlParameter[]
            {
                new Microsoft.Data.SqlClient.SqlParameter
                {
                    // Nothing here checks that FromBookingDate falls before ToBookingDate; both
                    // values are sent as given.
                    ParameterName = "FromBookingDate",
                    Value = FromBookingDate ?? System.Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.DateTime,
                },
                new Microsoft.Data.SqlClient.SqlParameter
                {
                    ParameterName = "ToBookingDate",
                    Value = ToBookingDate ?? System.Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.DateTime,
                },
                new Microsoft.Data.SqlClient.SqlParameter
                {
                    ParameterName = "Branch",
                    Value = Branch ?? System.Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.Int,
                },
                new Microsoft.Data.SqlClient.SqlParameter
                {
                    ParameterName = "CorporateList",
                    Size = -1,
                    Value = CorporateList ?? System.Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.VarChar,
                },
                new Microsoft.Data.SqlClient.SqlParameter
                {
                    ParameterName = "SubAgencyList",
                    Size = -1,
                    Value = SubAgencyList ?? System.Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.VarChar,
                },
                new Microsoft.Data.SqlClient.SqlParameter
                {
                    ParameterName = "Type",
                    Size = 60,
                    Value = Type ?? System.Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                new Microsoft.Data.SqlClient.SqlParameter
                {
                    ParameterName = "FilterUserID",
                    Size = -1,
                    Value = FilterUserID ?? System.Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                new Microsoft.Data.SqlClient.SqlParameter
                {
                    ParameterName = "UserId",
                    Value = UserId ?? System.Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.Int,
                },
                new Microsoft.Data.SqlClient.SqlParameter
                {
                    ParameterName = "Currency",
                    Value = Currency ?? System.Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.Bit,
                },
                parameterreturnValue,
            };
            // Runs through SqlQueryAsync and maps rows to
            // RPT_AccountsReport_Association_HotelResult. The same call fills parameterreturnValue
            // with the return status.
            var _ = await _context.SqlQueryAsync<RPT_AccountsReport_Association_HotelResult>("EXEC @returnValue = [dbo].[RPT_AccountsReport_Association_Hotel] @FromBookingDate, @ToBookingDate, @Branch, @CorporateList, @SubAgencyList, @Type, @FilterUserID, @UserId, @Currency", sqlParameters, cancellationToken);

            // Copies that status to the caller's holder if one was given.
            returnValue?.SetValue(parameterreturnValue.Value);

            // Returns the list from SqlQueryAsync as is, with no further filtering or sorting.
            return _;
        }
    }
}
