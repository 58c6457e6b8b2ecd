/*
 * Runs five reporting stored procedures on SQL Server through the shared `_context` and hands
 * their results back to callers. Each method follows the same path: it maps every nullable
 * argument to a typed `SqlParameter`, using SQL NULL where the argument is null. It adds an output
 * parameter that receives the procedure's integer RETURN code and executes an `EXEC @returnValue =
 * ...` statement. After the await it copies that code into the caller's optional
 * `OutputParameter<int>`. Four methods use `SqlQueryAsync` and return typed row lists, while the
 * carrier method uses `ExecuteSqlRawAsync` and returns an int. No state is kept between calls;
 * each call builds fresh parameter objects.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using System.Data;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.Data.SqlClient;
using MELTAFEN.Models;

#nullable disable

namespace MELTAFEN.Data
{
    public partial class RENLERIXContextProcedures : IRENLERIXContextProcedures
    {
        /// <summary>
        /// Executes `RPT_ActivityFareAndPassengerSummary` with a booking-date range, a travel-date
        /// range and three string filters, and returns the rows mapped to the result type. Any null
        /// argument reaches the procedure as SQL NULL rather than being skipped, so the procedure's
        /// own NULL handling decides what an absent filter means.
        /// </summary>
        public virtual async Task<List<RPT_ActivityFareAndPassengerSummaryResult>> RPT_ActivityFareAndPassengerSummaryAsync(DateTime? FromBookingDate, DateTime? ToBookingDate, DateTime? FromTravelDate, DateTime? ToTravelDate, string Applyto, string SubAgencyList, string CorporateList, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
// Because the statement text is `EXEC @returnValue = ...`, SQL Server writes the procedure's
// RETURN integer into this output parameter. Its `Value` is only filled once execution has
// finished, which is why it is read after the await.
var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            // SqlClient binds these parameters by `ParameterName`, so their order in the array
            // does not matter. Every name must still appear in the EXEC text. `Applyto` is sent as
            // `varchar(10)`, so at most 10 characters go to the server. The two list filters use
            // `Size = -1`, which means `varchar(max)`.
            var sqlParameters = new []
            {
                new SqlParameter
                {
                    // The `(object)` cast lets `??` pick between a boxed `DateTime` and
                    // `DBNull.Value`. `SqlDbType.DateTime` maps to SQL `datetime`, which rounds
                    // times to about 3 ms steps and rejects values below its minimum.
                    ParameterName = "FromBookingDate",
                    Value = (object)FromBookingDate ?? DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.DateTime,
                },
                new SqlParameter
                {
                    ParameterName = "ToBookingDate",
                    Value = (object)ToBookingDate ?? DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.DateTime,
                },
                new SqlParameter
                {
                    ParameterName = "FromTravelDate",
                    Value = (object)FromTravelDate ?? DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.DateTime,
                },
                new SqlParameter
                {
                    ParameterName = "ToTravelDate",
                    Value = (object)ToTravelDate ?? DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.DateTime,
                },
                new SqlParameter
                {
                    ParameterName = "Applyto",
                    Size = 10,
                    Value = Applyto ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.VarChar,
                },
                new SqlParameter
                {
                    ParameterName = "SubAgencyList",
                    Size = -1,
                    Value = SubAgencyList ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.VarChar,
                },
                new SqlParameter
                {
                    ParameterName = "CorporateList",
                    Size = -1,
                    Value = CorporateList ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.VarChar,
                },
                parameterreturnValue,
            };
            // The parameter names after the procedure are positional arguments, so their order
            // here must match the procedure's declared parameter order. Reordering them would pass
            // values to the wrong parameters even though the names still bind.
            var _ = await _context.SqlQueryAsync<RPT_ActivityFareAndPassengerSummaryResult>("EXEC @returnValue = [dbo].[RPT_ActivityFareAndPassengerSummary] @FromBookingDate, @ToBookingDate, @FromTravelDate, @ToTravelDate, @Applyto, @SubAgencyList, @CorporateList", sqlParameters, cancellationToken);

            // The `?.` skips the copy when the caller passed no `OutputParameter`. Otherwise the
            // caller gets the procedure's RETURN code alongside the rows.
            returnValue?.SetValue(parameterreturnValue.Value);

            // The list from `SqlQueryAsync` is returned as is, so an empty result set yields
            // whatever that helper produces for no rows.
            return _;
        }

        /// <summary>
        /// Executes `RPT_AirVolume_ByAdvancePurchaseDays` with a booking-date range, branch, list
        /// filters, service, type, user filters, a currency flag and two extra integers, and
        /// returns typed rows. `IntervalDiff` and `MaxGroup` are passed through with no range
        /// checks here, so zero, negative or null values are left to the procedure.
        /// </summary>
        public virtual async Task<List<RPT_AirVolume_ByAdvancePurchaseDaysResult>> RPT_AirVolume_ByAdvancePurchaseDaysAsync(DateTime? FromBookingDate, DateTime? ToBookingDate, int? Branch, string CorporateList, string SubAgencyList, string Service, string Type, string FilterUserID, int? UserId, bool? Currency, int? IntervalDiff, int? MaxGroup, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
// Captures the procedure's RETURN integer through the `EXEC @returnValue =` form, the same way as
// in the other methods.
var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            // Twelve input parameters plus the return slot. `Service` and `Type` are
            // `nvarchar(60)`, so longer strings are cut to 60 characters. The agency and corporate
            // lists are `varchar(max)`, so non-ASCII characters in them are converted to the
            // database code page. `FilterUserID` is `nvarchar(max)`.
            var sqlParameters = new []
            {
                new SqlParameter
                {
                    // A null date becomes SQL NULL. `Currency` further down is sent as `bit`, so
                    // true becomes 1, false becomes 0 and null becomes NULL.
                    ParameterName = "FromBookingDate",
                    Value = (object)FromBookingDate ?? DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.DateTime,
                },
                new SqlParameter
                {
                    ParameterName = "ToBookingDate",
                    Value = (object)ToBookingDate ?? DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.DateTime,
                },
                new SqlParameter
                {
                    ParameterName = "Branch",
                    Value = (object)Branch ?? DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.Int,
                },
                new SqlParameter
                {
                    ParameterName = "CorporateList",
                    Size = -1,
                    Value = CorporateList ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.VarChar,
                },
                new SqlParameter
                {
                    ParameterName = "SubAgencyList",
                    Size = -1,
                    Value = SubAgencyList ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.VarChar,
                },
                new SqlParameter
                {
                    ParameterName = "Service",
                    Size = 60,
                    Value = Service ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                new SqlParameter
                {
                    ParameterName = "Type",
                    Size = 60,
                    Value = Type ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                new SqlParameter
                {
                    ParameterName = "FilterUserID",
                    Size = -1,
                    Value = FilterUserID ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                new SqlParameter
                {
                    ParameterName = "UserId",
                    Value = (object)UserId ?? DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.Int,
                },
                new SqlParameter
                {
                    ParameterName = "Currency",
                    Value = (object)Currency ?? DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.Bit,
                },
                new SqlParameter
                {
                    ParameterName = "IntervalDiff",
                    Value = (object)IntervalDiff ?? DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.Int,
                },
                new SqlParameter
                {
                    ParameterName = "MaxGroup",
                    Value = (object)MaxGroup ?? DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.Int,
                },
                parameterreturnValue,
            };
            // The argument order in this text must match the declared order of
            // `RPT_AirVolume_ByAdvancePurchaseDays`. It runs from the dates through `@MaxGroup`,
            // twelve values in all.
            var _ = await _context.SqlQueryAsync<RPT_AirVolume_ByAdvancePurchaseDaysResult>("EXEC @returnValue = [dbo].[RPT_AirVolume_ByAdvancePurchaseDays] @FromBookingDate, @ToBookingDate, @Branch, @CorporateList, @SubAgencyList, @Service, @Type, @FilterUserID, @UserId, @Currency, @IntervalDiff, @MaxGroup", sqlParameters, cancellationToken);

            // Runs only after the rows have been read, so the output parameter already holds the
            // RETURN code when it is copied.
            returnValue?.SetValue(parameterreturnValue.Value);

            // Returns the mapped rows. The RETURN code reaches the caller only through
            // `returnValue`.
            return _;
        }

        /// <summary>
        /// Unlike its siblings, this method returns the int from `ExecuteSqlRawAsync`. That value
        /// is the affected-row count reported by the server, not the procedure's RETURN code and
        /// not report rows. Any result set the procedure selects is not read, so callers needing
        /// the RETURN code must pass `returnValue`.
        /// </summary>
        public virtual async Task<int> RPT_AirVolume_ByCarrierAsync(DateTime? FromBookingDate, DateTime? ToBookingDate, int? Branch, string CorporateList, string SubAgencyList, string Service, string FilterUserID, int? UserId, bool? Currency, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
// This output parameter is the only way the procedure's RETURN integer reaches the caller, because
// the method's own result is a row count.
var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            // Nine input parameters plus the return slot, with no `Type` parameter, unlike the
            // segment and advance-purchase methods. Sizes follow the same scheme: `nvarchar(60)`
            // for `Service`, and `max` for the lists and `FilterUserID`.
            var sqlParameters = new []
            {
                new SqlParameter
                {
                    // Nullable dates become SQL NULL through the `(object)` cast and `??`.
                    ParameterName = "FromBookingDate",
                    Value = (object)FromBookingDate ?? DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.DateTime,
                },
                new SqlParameter
                {
                    ParameterName = "ToBookingDate",
                    Value = (object)ToBookingDate ?? DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.DateTime,
                },
                new SqlParameter
                {
                    ParameterName = "Branch",
                    Value = (object)Branch ?? DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.Int,
                },
                new SqlParameter
                {
                    ParameterName = "CorporateList",
                    Size = -1,
                    Value = CorporateList ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.VarChar,
                },
                new SqlParameter
                {
                    ParameterName = "SubAgencyList",
                    Size = -1,
                    Value = SubAgencyList ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.VarChar,
                },
                new SqlParameter
                {
                    ParameterName = "Service",
                    Size = 60,
                    Value = Service ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                new SqlParameter
                {
                    ParameterName = "FilterUserID",
                    Size = -1,
                    Value = FilterUserID ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                new SqlParameter
                {
                    ParameterName = "UserId",
                    Value = (object)UserId ?? DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.Int,
                },
                new SqlParameter
                {
                    ParameterName = "Currency",
                    Value = (object)Currency ?? DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.Bit,
                },
                parameterreturnValue,
            };
            // `ExecuteSqlRawAsync` takes the parameters as an object sequence and binds them by
            // name. The EXEC text fixes the positional order the procedure receives: dates,
            // branch, lists, service, user filter, user id, currency.
            var _ = await _context.Database.ExecuteSqlRawAsync("EXEC @returnValue = [dbo].[RPT_AirVolume_ByCarrier] @FromBookingDate, @ToBookingDate, @Branch, @CorporateList, @SubAgencyList, @Service, @FilterUserID, @UserId, @Currency", sqlParameters, cancellationToken);

            // Copies the RETURN code only when the caller supplied an `OutputParameter`. A null
            // `returnValue` leaves the code unread.
            returnValue?.SetValue(parameterreturnValue.Value);

            // Returns the affected-row count from `ExecuteSqlRawAsync`, not any report data.
            return _;
        }

        /// <summary>
        /// Executes `RPT_AirVolume_BySegment` and returns typed rows. Its arguments match the
        /// advance-purchase method without `IntervalDiff` and `MaxGroup`, and null arguments are
        /// again sent as SQL NULL.
        /// </summary>
        public virtual async Task<List<RPT_AirVolume_BySegmentResult>> RPT_AirVolume_BySegmentAsync(DateTime? FromBookingDate, DateTime? ToBookingDate, int? Branch, string CorporateList, string SubAgencyList, string Service, string Type, string FilterUserID, int? UserId, bool? Currency, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
// Output slot for the procedure's RETURN integer, filled by the `EXEC @returnValue =` assignment.
var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            // Ten input parameters plus the return slot. `Service` and `Type` are capped at 60
            // characters, and the lists and `FilterUserID` are sent as `max` strings.
            var sqlParameters = new []
            {
                new SqlParameter
                {
                    // The `(object)` cast makes the `??` fallback to `DBNull.Value` type-check for
                    // nullable structs.
                    ParameterName = "FromBookingDate",
                    Value = (object)FromBookingDate ?? DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.DateTime,
                },
                new SqlParameter
                {
                    ParameterName = "ToBookingDate",
                    Value = (object)ToBookingDate ?? DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.DateTime,
                },
                new SqlParameter
                {
                    ParameterName = "Branch",
                    Value = (object)Branch ?? DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.Int,
                },
                new SqlParameter
                {
                    ParameterName = "CorporateList",
                    Size = -1,
                    Value = CorporateList ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.VarChar,
                },
                new SqlParameter
                {
                    ParameterName = "SubAgencyList",
                    Size = -1,
                    Value = SubAgencyList ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.VarChar,
                },
                new SqlParameter
                {
                    ParameterName = "Service",
                    Size = 60,
                    Value = Service ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                new SqlParameter
                {
                    ParameterName = "Type",
                    Size = 60,
                    Value = Type ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                new SqlParameter
                {
                    ParameterName = "FilterUserID",
                    Size = -1,
                    Value = FilterUserID ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                new SqlParameter
                {
                    ParameterName = "UserId",
                    Value = (object)UserId ?? DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.Int,
                },
                new SqlParameter
                {
                    ParameterName = "Currency",
                    Value = (object)Currency ?? DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.Bit,
                },
                parameterreturnValue,
            };
            // The EXEC argument order must follow `RPT_AirVolume_BySegment`'s declared parameter
            // order. Adding a procedure parameter means adding it here, in place, and to the
            // array.
            var _ = await _context.SqlQueryAsync<RPT_AirVolume_BySegmentResult>("EXEC @returnValue = [dbo].[RPT_AirVolume_BySegment] @FromBookingDate, @ToBookingDate, @Branch, @CorporateList, @SubAgencyList, @Service, @Type, @FilterUserID, @UserId, @Currency", sqlParameters, cancellationToken);

            // The RETURN code is available only after the await, so it is copied here.
            returnValue?.SetValue(parameterreturnValue.Value);

            // Returns the segment rows produced by `SqlQueryAsync`.
            return _;
        }

        /// <summary>
        /// Executes `Rpt_AirVolumebyCarrier`, which takes `UserId` first and adds travel-date
        /// bounds, `Typ` and `Airline`, and returns typed rows. It is a different procedure from
        /// `RPT_AirVolume_ByCarrier`, which the method above runs as a non-query.
        /// </summary>
        public virtual async Task<List<Rpt_AirVolumebyCarrierResult>> Rpt_AirVolumebyCarrierAsync(int? UserId, DateTime? FromBookingDate, DateTime? ToBookingDate, DateTime? FromTravelDate, DateTime? ToTravelDate, string SubAgencyList, string CorporateList, string Typ, string Airline, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
// Receives the procedure's RETURN integer through the `EXEC @returnValue =` form.
var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            // Nine input parameters plus the return slot. `Typ` is `nvarchar(60)`. `Airline` and
            // both lists are `varchar(max)`, so non-ASCII text in them is converted to the
            // database code page.
            var sqlParameters = new []
            {
                new SqlParameter
                {
                    // A null `UserId` is sent as SQL NULL rather than 0, so the procedure can tell
                    // "no user" apart from a user id of zero.
                    ParameterName = "UserId",
                    Value = (object)UserId ?? DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.Int,
                },
                new SqlParameter
                {
                    ParameterName = "FromBookingDate",
                    Value = (object)FromBookingDate ?? DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.DateTime,
                },
                new SqlParameter
                {
                    ParameterName = "ToBookingDate",
                    Value = (object)ToBookingDate ?? DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.DateTime,
                },
                new SqlParameter
                {
                    ParameterName = "FromTravelDate",
                    Value = (object)FromTravelDate ?? DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.DateTime,
                },
                new SqlParameter
                {
                    ParameterName = "ToTravelDate",
                    Value = (object)ToTravelDate ?? DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.DateTime,
                },
                new SqlParameter
                {
                    ParameterName = "SubAgencyList",
                    Size = -1,
                    Value = SubAgencyList ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.VarChar,
                },
                new SqlParameter
                {
                    ParameterName = "CorporateList",
                    Size = -1,
                    Value = CorporateList ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.VarChar,
                },
                new SqlParameter
                {
                    ParameterName = "Typ",
                    Size = 60,
                    Value = Typ ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                new SqlParameter
                {
                    ParameterName = "Airline",
                    Size = -1,
                    Value = Airline ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.VarChar,
                },
                parameterreturnValue,
            };
            // Positional order here (user id, booking dates, travel dates, lists, `Typ`,
            // `Airline`) must match the procedure's declaration. The array order does not affect
            // binding.
            var _ = await _context.SqlQueryAsync<Rpt_AirVolumebyCarrierResult>("EXEC @returnValue = [dbo].[Rpt_AirVolumebyCarrier] @UserId, @FromBookingDate, @ToBookingDate, @FromTravelDate, @ToTravelDate, @SubAgencyList, @CorporateList, @Typ, @Airline", sqlParameters, cancellationToken);

            // Fills the caller's `OutputParameter` after the rows are read. A null `returnValue`
            // simply skips the copy.
            returnValue?.SetValue(parameterreturnValue.Value);

            // Returns the carrier rows. The RETURN code travels only through `returnValue`.
            return _;
        }
    }
}
