/*
 * Wraps five SQL Server report procedures as async methods, each taking its filters as nullable
 * arguments. Each method builds one SqlParameter per argument, turning null into DBNull so the
 * procedure sees SQL NULL, and adds an Int output parameter that captures the procedure's return
 * code. It then runs an EXEC statement that passes the inputs by position. Four methods map the
 * result rows into a list of a model type through _context.SqlQueryAsync; RPT_CommonForDetail
 * instead uses Database.ExecuteSqlRawAsync and returns an affected-row count. Once the call
 * finishes, the return code is copied into the caller's OutputParameter when one was supplied;
 * since all calls share _context, they should be awaited one at a time.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Microsoft.Data.SqlClient;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;

using MELTAFEN.Models;
namespace MELTAFEN.Data
{
    public partial class RENLERIXContextProcedures : IRENLERIXContextProcedures
    {
        /// <summary>
        /// Runs dbo.Rpt_AirVolumebyClass and returns its rows as Rpt_AirVolumebyClassResult
        /// objects. Every filter is optional, and a null argument reaches the procedure as SQL
        /// NULL, so how an open range or missing list is treated depends on the procedure. The list
        /// arguments are single strings passed through unchanged, so their delimiter format is
        /// whatever the procedure parses.
        /// </summary>
        public virtual async Task<List<MELTAFEN.Models.Rpt_AirVolumebyClassResult>> Rpt_AirVolumebyClassAsync(int? UserId, DateTime? FromBookingDate, DateTime? ToBookingDate, DateTime? FromTravelDate, DateTime? ToTravelDate, string Applyto, string SubAgencyList, string CorporateList, string AirlineList, string Class, OutputParameter<int> returnValue = null, System.Threading.CancellationToken cancellationToken = default)
        {
            // The output parameter is built even when the caller passes no returnValue, because
            // the EXEC text always assigns to @returnValue and SQL Server rejects the batch if
            // that variable is not declared.
            var parameterreturnValue =
                returnValue != null ?
                new SqlParameter
                {
                    ParameterName = "returnValue",
                    SqlDbType = System.Data.SqlDbType.Int,
                    Direction = System.Data.ParameterDirection.Output
                } :
                new SqlParameter
                {
                    ParameterName = "returnValue",
                    SqlDbType = System.Data.SqlDbType.Int,
                    Direction = System.Data.ParameterDirection.Output
                };

            // Names, not array positions, bind these parameters to the placeholders in the EXEC
            // text, so the array order is free. What must match the procedure is the placeholder
            // order inside the EXEC text, because EXEC passes them positionally. Size 10 on
            // Applyto means a longer string is cut to 10 characters before it is sent; Size -1 on
            // the list and Class parameters sends them as varchar(max).
            var sqlParameters = new[]
            {
                new SqlParameter
                {
                    // Coalescing to DBNull.Value matters: a SqlParameter whose Value is null
                    // counts as not supplied, so the procedure would report a missing parameter,
                    // unless it declares a default, instead of receiving NULL.
                    ParameterName = "UserId",
                    SqlDbType = System.Data.SqlDbType.Int,
                    Value = UserId ?? (object)DBNull.Value,
                },
                new SqlParameter
                {
                    ParameterName = "FromBookingDate",
                    SqlDbType = System.Data.SqlDbType.DateTime,
                    Value = FromBookingDate ?? (object)DBNull.Value,
                },
                new SqlParameter
                {
                    ParameterName = "ToBookingDate",
                    SqlDbType = System.Data.SqlDbType.DateTime,
                    Value = ToBookingDate ?? (object)DBNull.Value,
                },
                new SqlParameter
                {
                    ParameterName = "FromTravelDate",
                    SqlDbType = System.Data.SqlDbType.DateTime,
                    Value = FromTravelDate ?? (object)DBNull.Value,
                },
                new SqlParameter
                {
                    ParameterName = "ToTravelDate",
                    SqlDbType = System.Data.SqlDbType.DateTime,
                    Value = ToTravelDate ?? (object)DBNull.Value,
                },
                new SqlParameter
                {
                    ParameterName = "Applyto",
                    Size = 10,
                    SqlDbType = System.Data.SqlDbType.VarChar,
                    Value = Applyto ?? (object)DBNull.Value,
                },
                new SqlParameter
                {
                    ParameterName = "SubAgencyList",
                    Size = -1,
                    SqlDbType = System.Data.SqlDbType.VarChar,
                    Value = SubAgencyList ?? (object)DBNull.Value,
                },
                new SqlParameter
                {
                    ParameterName = "CorporateList",
                    Size = -1,
                    SqlDbType = System.Data.SqlDbType.VarChar,
                    Value = CorporateList ?? (object)DBNull.Value,
                },
                new SqlParameter
                {
                    ParameterName = "AirlineList",
                    Size = -1,
                    SqlDbType = System.Data.SqlDbType.VarChar,
                    Value = AirlineList ?? (object)DBNull.Value,
                },
                new SqlParameter
                {
                    ParameterName = "Class",
                    Size = -1,
                    SqlDbType = System.Data.SqlDbType.VarChar,
                    Value = Class ?? (object)DBNull.Value,
                },
                parameterreturnValue,
            };
            // The EXEC text lists ten input placeholders, matching the ten inputs above in the
            // procedure's order. Output parameters reach the client only after the result rows
            // have been read, so the return code is taken after the awaited list is complete.
            var _ = await _context.SqlQueryAsync<MELTAFEN.Models.Rpt_AirVolumebyClassResult>("EXEC @returnValue = [dbo].[Rpt_AirVolumebyClass] @UserId, @FromBookingDate, @ToBookingDate, @FromTravelDate, @ToTravelDate, @Applyto, @SubAgencyList, @CorporateList, @AirlineList, @Class", sqlParameters, cancellationToken);

            // When no OutputParameter was given, the ?. skips this, and the return code is read by
            // SQL Server but never surfaced.
            returnValue?.SetValue(parameterreturnValue.Value);

            return _;
        }

        /// <summary>
        /// Follows the same flow as the by-class report but calls dbo.Rpt_AirVolumebyCustomer,
        /// which takes no Class argument. The caller can bound the booking dates and the travel
        /// dates separately, and any bound left null is sent as NULL.
        /// </summary>
        public virtual async Task<List<MELTAFEN.Models.Rpt_AirVolumebyCustomerResult>> Rpt_AirVolumebyCustomerAsync(int? UserId, DateTime? FromBookingDate, DateTime? ToBookingDate, DateTime? FromTravelDate, DateTime? ToTravelDate, string Applyto, string SubAgencyList, string CorporateList, string AirlineList, OutputParameter<int> returnValue = null, System.Threading.CancellationToken cancellationToken = default)
        {
            // Kept unconditional for the same reason as in the class report: the EXEC text always
            // assigns @returnValue.
            var parameterreturnValue =
                returnValue != null ?
                new SqlParameter
                {
                    ParameterName = "returnValue",
                    SqlDbType = System.Data.SqlDbType.Int,
                    Direction = System.Data.ParameterDirection.Output
                } :
                new SqlParameter
                {
                    ParameterName = "returnValue",
                    SqlDbType = System.Data.SqlDbType.Int,
                    Direction = System.Data.ParameterDirection.Output
                };

            // The date parameters use SqlDbType.DateTime, which keeps time only to about 1/300
            // second, so values are rounded on the way in. For example, a ToTravelDate of
            // 23:59:59.999 rounds up to midnight of the next day, which widens an end-of-day bound
            // by one day.
            var sqlParameters = new[]
            {
                new SqlParameter
                {
                    ParameterName = "UserId",
                    SqlDbType = System.Data.SqlDbType.Int,
                    Value = UserId ?? (object)DBNull.Value,
                },
                new SqlParameter
                {
                    ParameterName = "FromBookingDate",
                    SqlDbType = System.Data.SqlDbType.DateTime,
                    Value = FromBookingDate ?? (object)DBNull.Value,
                },
                new SqlParameter
                {
                    ParameterName = "ToBookingDate",
                    SqlDbType = System.Data.SqlDbType.DateTime,
                    Value = ToBookingDate ?? (object)DBNull.Value,
                },
                new SqlParameter
                {
                    ParameterName = "FromTravelDate",
                    SqlDbType = System.Data.SqlDbType.DateTime,
                    Value = FromTravelDate ?? (object)DBNull.Value,
                },
                new SqlParameter
                {
                    ParameterName = "ToTravelDate",
                    SqlDbType = System.Data.SqlDbType.DateTime,
                    Value = ToTravelDate ?? (object)DBNull.Value,
                },
                new SqlParameter
                {
                    ParameterName = "Applyto",
                    Size = 10,
                    SqlDbType = System.Data.SqlDbType.VarChar,
                    Value = Applyto ?? (object)DBNull.Value,
                },
                new SqlParameter
                {
                    ParameterName = "SubAgencyList",
                    Size = -1,
                    SqlDbType = System.Data.SqlDbType.VarChar,
                    Value = SubAgencyList ?? (object)DBNull.Value,
                },
                new SqlParameter
                {
                    ParameterName = "CorporateList",
                    Size = -1,
                    SqlDbType = System.Data.SqlDbType.VarChar,
                    Value = CorporateList ?? (object)DBNull.Value,
                },
                new SqlParameter
                {
                    ParameterName = "AirlineList",
                    Size = -1,
                    SqlDbType = System.Data.SqlDbType.VarChar,
                    Value = AirlineList ?? (object)DBNull.Value,
                },
                parameterreturnValue,
            };
            // Nine input placeholders follow @returnValue. Adding a parameter here means adding a
            // matching SqlParameter to the array and keeping the placeholder in the procedure's
            // declared position.
            var _ = await _context.SqlQueryAsync<MELTAFEN.Models.Rpt_AirVolumebyCustomerResult>("EXEC @returnValue = [dbo].[Rpt_AirVolumebyCustomer] @UserId, @FromBookingDate, @ToBookingDate, @FromTravelDate, @ToTravelDate, @Applyto, @SubAgencyList, @CorporateList, @AirlineList", sqlParameters, cancellationToken);

            // Read only after the rows are mapped, since SQL Server sends output values after the
            // result set.
            returnValue?.SetValue(parameterreturnValue.Value);

            return _;
        }

        /// <summary>
        /// Unlike the other methods, this returns the int from ExecuteSqlRawAsync, which is the row
        /// count SQL Server reports as affected, not the procedure's return code. That code arrives
        /// only through returnValue. If the procedure sets NOCOUNT ON, the count is -1, and any
        /// rows it selects are not read.
        /// </summary>
        public virtual async Task<int> RPT_CommonForDetailAsync(DateTime? FromBookingDate, DateTime? ToBookingDate, int? Branch, string CorporateList, string SubAgencyList, string Service, string Type, string FilterUserID, int? UserId, bool? Currency, string Tbl_Name, OutputParameter<int> returnValue = null, System.Threading.CancellationToken cancellationToken = default)
        {
            // Declared unconditionally so that @returnValue in the EXEC text always has a matching
            // parameter.
            var parameterreturnValue =
                returnValue != null ?
                new SqlParameter
                {
                    ParameterName = "returnValue",
                    SqlDbType = System.Data.SqlDbType.Int,
                    Direction = System.Data.ParameterDirection.Output
                } :
                new SqlParameter
                {
                    ParameterName = "returnValue",
                    SqlDbType = System.Data.SqlDbType.Int,
                    Direction = System.Data.ParameterDirection.Output
                };

            // Service and Type are nvarchar capped at 60 characters, and longer values are cut.
            // FilterUserID is unbounded nvarchar, and Tbl_Name is varchar capped at 100. Currency
            // maps a bool to bit, so true sends 1, false sends 0 and null sends NULL.
            var sqlParameters = new[] {
                new SqlParameter
                {
                    // This procedure takes only a booking-date range plus a Branch number, with no
                    // travel-date range, unlike the air-volume reports.
                    ParameterName = "FromBookingDate",
                    SqlDbType = System.Data.SqlDbType.DateTime,
                    Value = FromBookingDate ?? (object)DBNull.Value,
                },
                new SqlParameter
                {
                    ParameterName = "ToBookingDate",
                    SqlDbType = System.Data.SqlDbType.DateTime,
                    Value = ToBookingDate ?? (object)DBNull.Value,
                },
                new SqlParameter
                {
                    ParameterName = "Branch",
                    SqlDbType = System.Data.SqlDbType.Int,
                    Value = Branch ?? (object)DBNull.Value,
                },
                new SqlParameter
                {
                    ParameterName = "CorporateList",
                    Size = -1,
                    SqlDbType = System.Data.SqlDbType.VarChar,
                    Value = CorporateList ?? (object)DBNull.Value,
                },
                new SqlParameter
                {
                    ParameterName = "SubAgencyList",
                    Size = -1,
                    SqlDbType = System.Data.SqlDbType.VarChar,
                    Value = SubAgencyList ?? (object)DBNull.Value,
                },
                new SqlParameter
                {
                    ParameterName = "Service",
                    Size = 60,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                    Value = Service ?? (object)DBNull.Value,
                },
                new SqlParameter
                {
                    ParameterName = "Type",
                    Size = 60,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                    Value = Type ?? (object)DBNull.Value,
                },
                new SqlParameter
                {
                    ParameterName = "FilterUserID",
                    Size = -1,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                    Value = FilterUserID ?? (object)DBNull.Value,
                },
                new SqlParameter
                {
                    ParameterName = "UserId",
                    SqlDbType = System.Data.SqlDbType.Int,
                    Value = UserId ?? (object)DBNull.Value,
                },
                new SqlParameter
                {
                    ParameterName = "Currency",
                    SqlDbType = System.Data.SqlDbType.Bit,
                    Value = Currency ?? (object)DBNull.Value,
                },
                new SqlParameter
                {
                    ParameterName = "Tbl_Name",
                    Size = 100,
                    SqlDbType = System.Data.SqlDbType.VarChar,
                    Value = Tbl_Name ?? (object)DBNull.Value,
                },
                parameterreturnValue,
            };
            // Passing SqlParameter objects rather than plain values makes EF Core use them as
            // given, output direction included. As a result, parameterreturnValue.Value holds the
            // return code once this await completes.
            var _ = await _context.Database.ExecuteSqlRawAsync("EXEC @returnValue = [dbo].[RPT_CommonForDetail] @FromBookingDate, @ToBookingDate, @Branch, @CorporateList, @SubAgencyList, @Service, @Type, @FilterUserID, @UserId, @Currency, @Tbl_Name", sqlParameters, cancellationToken);

            // Copies the procedure's return code, which is separate from the row count held in the
            // variable _.
            returnValue?.SetValue(parameterreturnValue.Value);

            // This is the affected-row count described above; callers that need the procedure's
            // status must pass returnValue.
            return _;
        }

        /// <summary>
        /// Takes the same ten filters as RPT_CommonForDetail minus Tbl_Name, and maps the rows of
        /// dbo.RPT_Corporate_BreakDown into RPT_Corporate_BreakDownResult objects instead of
        /// returning a count.
        /// </summary>
        public virtual async Task<List<MELTAFEN.Models.RPT_Corporate_BreakDownResult>> RPT_Corporate_BreakDownAsync(DateTime? FromBookingDate, DateTime? ToBookingDate, int? Branch, string CorporateList, string SubAgencyList, string Service, string Type, string FilterUserID, int? UserId, bool? Currency, OutputParameter<int> returnValue = null, System.Threading.CancellationToken cancellationToken = default)
        {
            // Present in every call, so the EXEC assignment to @returnValue is always bound.
            var parameterreturnValue =
                returnValue != null ?
                new SqlParameter
                {
                    ParameterName = "returnValue",
                    SqlDbType = System.Data.SqlDbType.Int,
                    Direction = System.Data.ParameterDirection.Output
                } :
                new SqlParameter
                {
                    ParameterName = "returnValue",
                    SqlDbType = System.Data.SqlDbType.Int,
                    Direction = System.Data.ParameterDirection.Output
                };

            var sqlParameters = new[]
            {
                new SqlParameter
                {
                    // CorporateList and SubAgencyList are sent here as non-Unicode varchar(max).
                    // Characters outside the server's code page can therefore change in
                    // conversion, whereas RPT_CorporateSubAgency sends the same lists as nvarchar.
                    ParameterName = "FromBookingDate",
                    SqlDbType = System.Data.SqlDbType.DateTime,
                    Value = FromBookingDate ?? (object)DBNull.Value,
                },
                new SqlParameter
                {
                    ParameterName = "ToBookingDate",
                    SqlDbType = System.Data.SqlDbType.DateTime,
                    Value = ToBookingDate ?? (object)DBNull.Value,
                },
                new SqlParameter
                {
                    ParameterName = "Branch",
                    SqlDbType = System.Data.SqlDbType.Int,
                    Value = Branch ?? (object)DBNull.Value,
                },
                new SqlParameter
                {
                    ParameterName = "CorporateList",
                    Size = -1,
                    SqlDbType = System.Data.SqlDbType.VarChar,
                    Value = CorporateList ?? (object)DBNull.Value,
                },
                new SqlParameter
                {
                    ParameterName = "SubAgencyList",
                    Size = -1,
                    SqlDbType = System.Data.SqlDbType.VarChar,
                    Value = SubAgencyList ?? (object)DBNull.Value,
                },
                new SqlParameter
                {
                    ParameterName = "Service",
                    Size = 60,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                    Value = Service ?? (object)DBNull.Value,
                },
                new SqlParameter
                {
                    ParameterName = "Type",
                    Size = 60,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                    Value = Type ?? (object)DBNull.Value,
                },
                new SqlParameter
                {
                    ParameterName = "FilterUserID",
                    Size = -1,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                    Value = FilterUserID ?? (object)DBNull.Value,
                },
                new SqlParameter
                {
                    ParameterName = "UserId",
                    SqlDbType = System.Data.SqlDbType.Int,
                    Value = UserId ?? (object)DBNull.Value,
                },
                new SqlParameter
                {
                    ParameterName = "Currency",
                    SqlDbType = System.Data.SqlDbType.Bit,
                    Value = Currency ?? (object)DBNull.Value,
                },
                parameterreturnValue,
            };
            // Ten input placeholders, in the same order as the array and the procedure. A result
            // set is expected and mapped by column into RPT_Corporate_BreakDownResult.
            var _ = await _context.SqlQueryAsync<MELTAFEN.Models.RPT_Corporate_BreakDownResult>("EXEC @returnValue = [dbo].[RPT_Corporate_BreakDown] @FromBookingDate, @ToBookingDate, @Branch, @CorporateList, @SubAgencyList, @Service, @Type, @FilterUserID, @UserId, @Currency", sqlParameters, cancellationToken);

            // Set after the list is complete, so the value is the code the procedure finished
            // with.
            returnValue?.SetValue(parameterreturnValue.Value);

            return _;
        }

        /// <summary>
        /// Uses the same filter set as the corporate breakdown plus an IsSummary bit, whose three
        /// states, true, false and null, are passed through as 1, 0 and NULL. The rows come back as
        /// RPT_CorporateSubAgencyResult objects.
        /// </summary>
        public virtual async Task<List<MELTAFEN.Models.RPT_CorporateSubAgencyResult>> RPT_CorporateSubAgencyAsync(DateTime? FromBookingDate, DateTime? ToBookingDate, int? Branch, string CorporateList, string SubAgencyList, string Service, string Type, string FilterUserID, int? UserId, bool? Currency, bool? IsSummary, OutputParameter<int> returnValue = null, System.Threading.CancellationToken cancellationToken = default)
        {
            // Built on both paths so @returnValue is always bound, whether or not the caller wants
            // the code.
            var parameterreturnValue =
                returnValue != null ?
                new SqlParameter
                {
                    ParameterName = "returnValue",
                    SqlDbType = System.Data.SqlDbType.Int,
                    Direction = System.Data.ParameterDirection.Output
                } :
                new SqlParameter
                {
                    ParameterName = "returnValue",
                    SqlDbType = System.Data.SqlDbType.Int,
                    Direction = System.Data.ParameterDirection.Output
                };

            // CorporateList and SubAgencyList are nvarchar(max) here, so Unicode text in the lists
            // reaches the procedure unchanged. Service and Type keep the 60-character cap used by
            // the other corporate reports.
            var sqlParameters = new[] {
                new SqlParameter
                {
                    // The booking dates round to SQL datetime precision as in the other reports,
                    // and null leaves a side of the range as NULL.
                    ParameterName = "FromBookingDate",
                    SqlDbType = System.Data.SqlDbType.DateTime,
                    Value = FromBookingDate ?? (object)DBNull.Value,
                },
                new SqlParameter
                {
                    ParameterName = "ToBookingDate",
                    SqlDbType = System.Data.SqlDbType.DateTime,
                    Value = ToBookingDate ?? (object)DBNull.Value,
                },
                new SqlParameter
                {
                    ParameterName = "Branch",
                    SqlDbType = System.Data.SqlDbType.Int,
                    Value = Branch ?? (object)DBNull.Value,
                },
                new SqlParameter
                {
                    ParameterName = "CorporateList",
                    Size = -1,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                    Value = CorporateList ?? (object)DBNull.Value,
                },
                new SqlParameter
                {
                    ParameterName = "SubAgencyList",
                    Size = -1,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                    Value = SubAgencyList ?? (object)DBNull.Value,
                },
                new SqlParameter
                {
                    ParameterName = "Service",
                    Size = 60,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                    Value = Service ?? (object)DBNull.Value,
                },
                new SqlParameter
                {
                    ParameterName = "Type",
                    Size = 60,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                    Value = Type ?? (object)DBNull.Value,
                },
                new SqlParameter
                {
                    ParameterName = "FilterUserID",
                    Size = -1,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                    Value = FilterUserID ?? (object)DBNull.Value,
                },
                new SqlParameter
                {
                    ParameterName = "UserId",
                    SqlDbType = System.Data.SqlDbType.Int,
                    Value = UserId ?? (object)DBNull.Value,
                },
                new SqlParameter
                {
                    ParameterName = "Currency",
                    SqlDbType = System.Data.SqlDbType.Bit,
                    Value = Currency ?? (object)DBNull.Value,
                },
                new SqlParameter
                {
                    ParameterName = "IsSummary",
                    SqlDbType = System.Data.SqlDbType.Bit,
                    Value = IsSummary ?? (object)DBNull.Value,
                },
                parameterreturnValue,
            };
            // Eleven input placeholders, ending with @IsSummary. That value must stay last because
            // the procedure receives the inputs by position.
            var _ = await _context.SqlQueryAsync<MELTAFEN.Models.RPT_CorporateSubAgencyResult>("EXEC @returnValue = [dbo].[RPT_CorporateSubAgency] @FromBookingDate, @ToBookingDate, @Branch, @CorporateList, @SubAgencyList, @Service, @Type, @FilterUserID, @UserId, @Currency, @IsSummary", sqlParameters, cancellationToken);

            // Skipped when no OutputParameter was passed; otherwise it receives the procedure's
            // integer return code.
            returnValue?.SetValue(parameterreturnValue.Value);

            // Returns the mapped rows directly, with no filtering or ordering applied on the
            // client side.
            return _;
        }
    }
}
