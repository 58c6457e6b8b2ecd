/*
 * Exposes SQL Server stored procedures as async methods on the shared context-procedures class.
 * Every method follows the same path. It builds an Int output parameter for the procedure's return
 * code and maps each argument to a typed SqlParameter, sending null as DBNull. It then runs an
 * EXEC statement through the class's _context and copies the return code into the caller's
 * OutputParameter if one was passed. Methods that read rows materialize them through SqlQueryAsync
 * into a typed list. The rest use ExecuteSqlRawAsync and hand back its affected-row count. Nothing
 * is kept between calls except the shared _context.
 */
using Microsoft.Data.SqlClient;
using Microsoft.EntityFrameworkCore;
using MELTAFEN.Models;
using System;
using System.Collections.Generic;
using System.Data;
using System.Threading;
using System.Threading.Tasks;

#nullable disable

namespace MELTAFEN.Data
{
    public partial class RENLERIXContextProcedures : IRENLERIXContextProcedures
    {
        /// <summary>
        /// Runs the approved-order listing procedure with twenty-one filter arguments and returns
        /// its rows as Usp_ApprovedOrderList_NewResult objects. Every filter is optional: a null
        /// argument reaches the procedure as SQL NULL, and how NULL is treated is up to the
        /// procedure. The date-range filters arrive as strings rather than DateTime, so no date
        /// validation or formatting happens in this method; whatever text the caller gives is what
        /// the procedure receives.
        /// </summary>
        public virtual async Task<List<Usp_ApprovedOrderList_NewResult>> Usp_ApprovedOrderList_NewAsync(int? Userid, int? FilterType, string ApplyFromDate, string ApplyToDate, string ApplyFromTravelDate, string ApplyToTravelDate, string Corporate, int? TransNo, long? OrderNo, string ApprovedDate, string BookingType, string BookDate, string OrderedBy, string ApprovedBy, string Status, string TravelDate, string BookingDetail, string PaxDetail, string PNRNo, decimal? Total, string DocumentNo, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            // Captures the procedure's RETURN code. It is declared Output rather than ReturnValue
            // because the EXEC text assigns it explicitly with EXEC @returnValue = ..., which SQL
            // Server treats as an ordinary output variable.
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int
            };

            // Holds the input parameters plus the output parameter last. SqlClient binds these to
            // the placeholders by name, so array order is free, but the placeholder order in the
            // EXEC text must follow the procedure's declared parameter order because EXEC binds
            // positionally. Size caps each string: SqlClient truncates longer input, so a
            // 25-character ApplyFromDate reaches the procedure as its first 20 characters. Total
            // is decimal(10,2), so the largest value it carries is 99,999,999.99.
            var sqlParameters = new[]
            {
                new SqlParameter
                {
                    // The cast to object gives the ?? expression a common type with DBNull. Using
                    // DBNull.Value instead of null matters because SqlClient treats a parameter
                    // whose Value is null as not supplied, and the call then fails if the
                    // procedure has no default for it.
                    ParameterName = "Userid",
                    Value = Userid ?? (object)DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.Int
                },
                new SqlParameter
                {
                    ParameterName = "FilterType",
                    Value = FilterType ?? (object)DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.Int
                },
                new SqlParameter
                {
                    ParameterName = "ApplyFromDate",
                    Size = 20,
                    Value = ApplyFromDate ?? (object)DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.NVarChar
                },
                new SqlParameter
                {
                    ParameterName = "ApplyToDate",
                    Size = 20,
                    Value = ApplyToDate ?? (object)DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.NVarChar
                },
                new SqlParameter
                {
                    ParameterName = "ApplyFromTravelDate",
                    Size = 20,
                    Value = ApplyFromTravelDate ?? (object)DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.NVarChar
                },
                new SqlParameter
                {
                    ParameterName = "ApplyToTravelDate",
                    Size = 20,
                    Value = ApplyToTravelDate ?? (object)DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.NVarChar
                },
                new SqlParameter
                {
                    ParameterName = "Corporate",
                    Size = 200,
                    Value = Corporate ?? (object)DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.NVarChar
                },
                new SqlParameter
                {
                    ParameterName = "TransNo",
                    Value = TransNo ?? (object)DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.Int
                },
                new SqlParameter
                {
                    ParameterName = "OrderNo",
                    Value = OrderNo ?? (object)DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.BigInt
                },
                new SqlParameter
                {
                    ParameterName = "ApprovedDate",
                    Size = 200,
                    Value = ApprovedDate ?? (object)DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.NVarChar
                },
                new SqlParameter
                {
                    ParameterName = "BookingType",
                    Size = 200,
                    Value = BookingType ?? (object)DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.NVarChar
                },
                new SqlParameter
                {
                    ParameterName = "BookDate",
                    Size = 200,
                    Value = BookDate ?? (object)DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.NVarChar
                },
                new SqlParameter
                {
                    ParameterName = "OrderedBy",
                    Size = 200,
                    Value = OrderedBy ?? (object)DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.NVarChar
                },
                new SqlParameter
                {
                    ParameterName = "ApprovedBy",
                    Size = 200,
                    Value = ApprovedBy ?? (object)DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.NVarChar
                },
                new SqlParameter
                {
                    ParameterName = "Status",
                    Size = 200,
                    Value = Status ?? (object)DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.NVarChar
                },
                new SqlParameter
                {
                    ParameterName = "TravelDate",
                    Size = 200,
                    Value = TravelDate ?? (object)DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.NVarChar
                },
                new SqlParameter
                {
                    ParameterName = "BookingDetail",
                    Size = 200,
                    Value = BookingDetail ?? (object)DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.NVarChar
                },
                new SqlParameter
                {
                    ParameterName = "PaxDetail",
                    Size = 200,
                    Value = PaxDetail ?? (object)DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.NVarChar
                },
                new SqlParameter
                {
                    ParameterName = "PNRNo",
                    Size = 200,
                    Value = PNRNo ?? (object)DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.NVarChar
                },
                new SqlParameter
                {
                    ParameterName = "Total",
                    Precision = 10,
                    Scale = 2,
                    Value = Total ?? (object)DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.Decimal
                },
                new SqlParameter
                {
                    ParameterName = "DocumentNo",
                    Size = 100,
                    Value = DocumentNo ?? (object)DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.NVarChar
                },
                parameterreturnValue
            };

            // Rows come back through the context's SqlQueryAsync helper typed as
            // Usp_ApprovedOrderList_NewResult. The cancellation token is passed through, so a
            // cancelled call throws out of this await and the return-code copy below never runs.
            var _ = await _context.SqlQueryAsync<Usp_ApprovedOrderList_NewResult>("EXEC @returnValue = [dbo].[Usp_ApprovedOrderList_New] @Userid, @FilterType, @ApplyFromDate, @ApplyToDate, @ApplyFromTravelDate, @ApplyToTravelDate, @Corporate, @TransNo, @OrderNo, @ApprovedDate, @BookingType, @BookDate, @OrderedBy, @ApprovedBy, @Status, @TravelDate, @BookingDetail, @PaxDetail, @PNRNo, @Total, @DocumentNo", sqlParameters, cancellationToken);

            // Output parameter values are filled in only after the command has executed, so this
            // read has to stay after the await. When the caller passed no OutputParameter, the
            // return code is simply dropped.
            returnValue?.SetValue(parameterreturnValue.Value);

            // Returns the rows; the procedure's status code reaches the caller only through
            // returnValue.
            return _;
        }

        /// <summary>
        /// Takes the same filters as Usp_ApprovedOrderList_NewAsync minus the two travel-date
        /// bounds, and calls a different procedure. Because it goes through ExecuteSqlRawAsync, any
        /// rows the procedure selects are not read into objects. The int result is the affected-row
        /// count reported by the command, which can be -1 when the procedure runs with SET NOCOUNT
        /// ON.
        /// </summary>
        public virtual async Task<int> Usp_ApprovedOrderListtestAsync(int? Userid, int? FilterType, string ApplyFromDate, string ApplyToDate, string Corporate, int? TransNo, long? OrderNo, string ApprovedDate, string BookingType, string BookDate, string OrderedBy, string ApprovedBy, string Status, string TravelDate, string BookingDetail, string PaxDetail, string PNRNo, decimal? Total, string DocumentNo, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            // Same explicitly assigned return-code parameter as in the other methods, filled only
            // after execution.
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int
            };

            // Nineteen inputs plus the output. The placeholder list in the EXEC text below must
            // keep this procedure's declared order, which differs from the _New call by having no
            // travel-date pair between ApplyToDate and Corporate.
            var sqlParameters = new[]
            {
                new SqlParameter
                {
                    // Null filters are sent as DBNull.Value, so every parameter is always present
                    // on the command even when the caller leaves it empty.
                    ParameterName = "Userid",
                    Value = Userid ?? (object)DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.Int
                },
                new SqlParameter
                {
                    ParameterName = "FilterType",
                    Value = FilterType ?? (object)DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.Int
                },
                new SqlParameter
                {
                    ParameterName = "ApplyFromDate",
                    Size = 20,
                    Value = ApplyFromDate ?? (object)DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.NVarChar
                },
                new SqlParameter
                {
                    ParameterName = "ApplyToDate",
                    Size = 20,
                    Value = ApplyToDate ?? (object)DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.NVarChar
                },
                new SqlParameter
                {
                    ParameterName = "Corporate",
                    Size = 200,
                    Value = Corporate ?? (object)DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.NVarChar
                },
                new SqlParameter
                {
                    ParameterName = "TransNo",
                    Value = TransNo ?? (object)DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.Int
                },
                new SqlParameter
                {
                    ParameterName = "OrderNo",
                    Value = OrderNo ?? (object)DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.BigInt
                },
                new SqlParameter
                {
                    ParameterName = "ApprovedDate",
                    Size = 200,
                    Value = ApprovedDate ?? (object)DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.NVarChar
                },
                new SqlParameter
                {
                    ParameterName = "BookingType",
                    Size = 200,
                    Value = BookingType ?? (object)DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.NVarChar
                },
                new SqlParameter
                {
                    ParameterName = "BookDate",
                    Size = 200,
                    Value = BookDate ?? (object)DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.NVarChar
                },
                new SqlParameter
                {
                    ParameterName = "OrderedBy",
                    Size = 200,
                    Value = OrderedBy ?? (object)DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.NVarChar
                },
                new SqlParameter
                {
                    ParameterName = "ApprovedBy",
                    Size = 200,
                    Value = ApprovedBy ?? (object)DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.NVarChar
                },
                new SqlParameter
                {
                    ParameterName = "Status",
                    Size = 200,
                    Value = Status ?? (object)DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.NVarChar
                },
                new SqlParameter
                {
                    ParameterName = "TravelDate",
                    Size = 200,
                    Value = TravelDate ?? (object)DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.NVarChar
                },
                new SqlParameter
                {
                    ParameterName = "BookingDetail",
                    Size = 200,
                    Value = BookingDetail ?? (object)DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.NVarChar
                },
                new SqlParameter
                {
                    ParameterName = "PaxDetail",
                    Size = 200,
                    Value = PaxDetail ?? (object)DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.NVarChar
                },
                new SqlParameter
                {
                    ParameterName = "PNRNo",
                    Size = 200,
                    Value = PNRNo ?? (object)DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.NVarChar
                },
                new SqlParameter
                {
                    ParameterName = "Total",
                    Precision = 10,
                    Scale = 2,
                    Value = Total ?? (object)DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.Decimal
                },
                new SqlParameter
                {
                    ParameterName = "DocumentNo",
                    Size = 100,
                    Value = DocumentNo ?? (object)DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.NVarChar
                },
                parameterreturnValue
            };


            // ExecuteSqlRawAsync sends the EXEC as a non-query: no result set is read, and the
            // value stored in _ is a rows-affected count, not data.
            var _ = await _context.Database.ExecuteSqlRawAsync("EXEC @returnValue = [dbo].[Usp_ApprovedOrderListtest] @Userid, @FilterType, @ApplyFromDate, @ApplyToDate, @Corporate, @TransNo, @OrderNo, @ApprovedDate, @BookingType, @BookDate, @OrderedBy, @ApprovedBy, @Status, @TravelDate, @BookingDetail, @PaxDetail, @PNRNo, @Total, @DocumentNo", sqlParameters, cancellationToken);

            // Read after the await, because output values only exist once execution has finished.
            returnValue?.SetValue(parameterreturnValue.Value);

            // Callers that need the procedure's status code must pass returnValue; this int is
            // only the row count.
            return _;
        }

        /// <summary>
        /// Calls the next-order-number procedure for one corporate id and returns its rows as
        /// Usp_AutoGeneratedNextOrderNoResult. A null CorporateId is not rejected here; it is
        /// passed on as SQL NULL.
        /// </summary>
        public virtual async Task<List<Usp_AutoGeneratedNextOrderNoResult>> Usp_AutoGeneratedNextOrderNoAsync(int? CorporateId, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            // Receives the procedure's RETURN value through the EXEC @returnValue assignment.
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int
            };

            // One input plus the output parameter. A mismatch between these names and the EXEC
            // placeholders shows up at run time as a SQL Server "must declare the scalar variable"
            // error, not at compile time.
            var sqlParameters = new[]
            {
                new SqlParameter
                {
                    ParameterName = "CorporateId",
                    Value = CorporateId ?? (object)DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.Int
                },
                parameterreturnValue
            };

            // This method adds no locking, transaction or retry of its own, so any guarantee that
            // concurrent calls receive distinct numbers has to come from the procedure.
            var _ = await _context.SqlQueryAsync<Usp_AutoGeneratedNextOrderNoResult>("EXEC @returnValue = [dbo].[Usp_AutoGeneratedNextOrderNo] @CorporateId", sqlParameters, cancellationToken);

            // Copied after execution completes; skipped when the caller passes no OutputParameter.
            returnValue?.SetValue(parameterreturnValue.Value);

            // Returns the rows exactly as SqlQueryAsync produced them, with no filtering or
            // ordering applied here.
            return _;
        }

        /// <summary>
        /// Returns trip-history rows for one user between two booking dates. Unlike the string
        /// dates of the approved-order methods, these are typed DateTime, so SqlClient sends them
        /// as SQL datetime values rather than text.
        /// </summary>
        public virtual async Task<List<usp_B2CTripHistoryResult>> usp_B2CTripHistoryAsync(int? UserId, DateTime? FromBookingDate, DateTime? ToBookingDate, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int
            };

            // SqlDbType.DateTime is SQL Server's datetime type, whose range and precision are
            // narrower than .NET DateTime. DateTime.MinValue is out of range and makes the call
            // fail, and fractional seconds are rounded to datetime's roughly 3-millisecond steps.
            var sqlParameters = new[]
            {
                new SqlParameter
                {
                    ParameterName = "UserId",
                    Value = UserId ?? (object)DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.Int
                },
                new SqlParameter
                {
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
                parameterreturnValue
            };

            // Both bounds may be null; what an open bound means is decided by the procedure, not
            // here.
            var _ = await _context.SqlQueryAsync<usp_B2CTripHistoryResult>("EXEC @returnValue = [dbo].[usp_B2CTripHistory] @UserId, @FromBookingDate, @ToBookingDate", sqlParameters, cancellationToken);

            // Read only after the await, once the output value has been set by execution.
            returnValue?.SetValue(parameterreturnValue.Value);

            // Returns the typed history rows; the return code goes out through returnValue alone.
            return _;
        }

        /// <summary>
        /// Runs the multiple-payment procedure for a set of bookings passed as one string. This
        /// method neither splits nor checks the string, so any parsing is done by the procedure.
        /// The int result is the affected-row count from ExecuteSqlRawAsync, not a payment total or
        /// status.
        /// </summary>
        public virtual async Task<int> Usp_Booking_Multiple_PaymentAsync(string BookingIds, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int
            };

            // A single NVarChar input plus the output parameter.
            var sqlParameters = new[]
            {
                new SqlParameter
                {
                    // BookingIds is capped at 400 characters, so a longer list reaches the
                    // procedure cut off at that length by SqlClient.
                    ParameterName = "BookingIds",
                    Size = 400,
                    Value = BookingIds ?? (object)DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.NVarChar
                },
                parameterreturnValue
            };


            // Non-query execution: nothing the procedure selects is read back.
            var _ = await _context.Database.ExecuteSqlRawAsync("EXEC @returnValue = [dbo].[Usp_Booking_Multiple_Payment] @BookingIds", sqlParameters, cancellationToken);

            // The procedure's return code is available only through this copy, after execution.
            returnValue?.SetValue(parameterreturnValue.Value);

            // Returns the affected-row count, which can be -1 if the procedure suppresses row
            // counts.
            return _;
        }

        /// <summary>
        /// Sends BookingID, Voidby, VoidSF and VoidAmount to usp_CancelFlightTicket and returns the
        /// affected-row count. Any status change or amount calculation happens inside the
        /// procedure; this method only forwards the values, null ones as SQL NULL.
        /// </summary>
        public virtual async Task<int> usp_CancelFlightTicketAsync(int? BookingID, int? Voidby, decimal? VoidSF, decimal? VoidAmount, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int
            };

            // Both money amounts use decimal(18,2): up to 16 integer digits and two decimals, so
            // 1234.5 is sent as 1234.50.
            var sqlParameters = new[]
            {
                new SqlParameter
                {
                    ParameterName = "BookingID",
                    Value = BookingID ?? (object)DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.Int
                },
                new SqlParameter
                {
                    ParameterName = "Voidby",
                    Value = Voidby ?? (object)DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.Int
                },
                new SqlParameter
                {
                    ParameterName = "VoidSF",
                    Precision = 18,
                    Scale = 2,
                    Value = VoidSF ?? (object)DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.Decimal
                },
                new SqlParameter
                {
                    ParameterName = "VoidAmount",
                    Precision = 18,
                    Scale = 2,
                    Value = VoidAmount ?? (object)DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.Decimal
                },
                parameterreturnValue
            };


            // Runs as a non-query; the caller learns the outcome from the row count or from
            // returnValue.
            var _ = await _context.Database.ExecuteSqlRawAsync("EXEC @returnValue = [dbo].[usp_CancelFlightTicket] @BookingID, @Voidby, @VoidSF, @VoidAmount", sqlParameters, cancellationToken);

            // Copied only after execution, when SQL Server has set the output value.
            returnValue?.SetValue(parameterreturnValue.Value);

            // Returns the affected-row count rather than any booking data.
            return _;
        }

        /// <summary>
        /// Looks up supplier-location rows by location name and language id and returns them as
        /// Usp_CityCode_SupplierLocationResult. How the name is matched, exactly or partially, is
        /// decided by the procedure.
        /// </summary>
        public virtual async Task<List<Usp_CityCode_SupplierLocationResult>> Usp_CityCode_SupplierLocationAsync(string LocationName, short? LanguageId, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int
            };

            // Two inputs plus the output parameter, in the same order as the EXEC placeholders.
            var sqlParameters = new[]
            {
                new SqlParameter
                {
                    // LocationName is capped at 100 characters. LanguageId travels as smallint to
                    // match the short? argument, so out-of-range values are already stopped by the
                    // C# type.
                    ParameterName = "LocationName",
                    Size = 100,
                    Value = LocationName ?? (object)DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.NVarChar
                },
                new SqlParameter
                {
                    ParameterName = "LanguageId",
                    Value = LanguageId ?? (object)DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.SmallInt
                },
                parameterreturnValue
            };

            // Rows are mapped to Usp_CityCode_SupplierLocationResult by SqlQueryAsync.
            var _ = await _context.SqlQueryAsync<Usp_CityCode_SupplierLocationResult>("EXEC @returnValue = [dbo].[Usp_CityCode_SupplierLocation] @LocationName, @LanguageId", sqlParameters, cancellationToken);

            // Read after execution; dropped when no OutputParameter is supplied.
            returnValue?.SetValue(parameterreturnValue.Value);

            // Returns the lookup rows unchanged.
            return _;
        }

        /// <summary>
        /// Takes the same inputs as Usp_CityCode_SupplierLocationAsync but calls a different
        /// procedure and maps rows to Usp_CityName_SupplierLocationResult. The two lookups share
        /// their parameters while their result shapes stay independent.
        /// </summary>
        public virtual async Task<List<Usp_CityName_SupplierLocationResult>> Usp_CityName_SupplierLocationAsync(string LocationName, short? LanguageId, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int
            };

            // Same two inputs as the city-code lookup, with the output parameter last.
            var sqlParameters = new[]
            {
                new SqlParameter
                {
                    // Capped at 100 characters; longer names are truncated before they are sent.
                    ParameterName = "LocationName",
                    Size = 100,
                    Value = LocationName ?? (object)DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.NVarChar
                },
                new SqlParameter
                {
                    ParameterName = "LanguageId",
                    Value = LanguageId ?? (object)DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.SmallInt
                },
                parameterreturnValue
            };

            // Runs the city-name procedure and materializes its rows as
            // Usp_CityName_SupplierLocationResult.
            var _ = await _context.SqlQueryAsync<Usp_CityName_SupplierLocationResult>("EXEC @returnValue = [dbo].[Usp_CityName_SupplierLocation] @LocationName, @LanguageId", sqlParameters, cancellationToken);

            // Copied after the await so the output value is already populated.
            returnValue?.SetValue(parameterreturnValue.Value);

            // Returns the rows; the return code goes out only through returnValue.
            return _;
        }
    }
}
