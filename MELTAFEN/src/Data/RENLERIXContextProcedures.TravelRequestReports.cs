/*
 * Runs six reporting stored procedures on SQL Server and returns each one's rows as a typed list.
 * Every method follows the same path: it builds an output parameter for the procedure's integer
 * return code, wraps each argument in a typed SqlParameter with null turned into DBNull, then
 * awaits the shared _context's SqlQueryAsync with an EXEC command text. After the query completes,
 * it copies the return code into the caller's OutputParameter if one was given. The three Summary
 * methods also send a Currency bit; the three BreakDown methods take the same filters without it.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Data.SqlClient;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Storage;
using MELTAFEN.Models;

#nullable disable
namespace MELTAFEN.Data
{
    public partial class RENLERIXContextProcedures : IRENLERIXContextProcedures
    {
        /// <summary>
        /// Returns the rows of RPT_TravelRequest_Corporate_Summary for the given filters; any
        /// argument left null reaches the procedure as SQL NULL. The method is virtual, so a
        /// subclass can replace the database call.
        /// </summary>
        public virtual async Task<List<RPT_TravelRequest_Corporate_SummaryResult>> RPT_TravelRequest_Corporate_SummaryAsync(DateTime? FromBookingDate, DateTime? ToBookingDate, int? Branch, string CorporateList, string Service, string FilterUserID, int? UserId, bool? Currency, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            // Receives the procedure's integer return code, which the EXEC text assigns with
            // "@returnValue =". It has no Value because it is output only.
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            // Every name here must match a placeholder in the EXEC text below, because SqlClient
            // binds parameters by name. The array order itself does not affect binding.
            var sqlParameter = new SqlParameter[]
            {
                new SqlParameter
                {
                    // The null-coalescing to Convert.DBNull sends SQL NULL for a missing date;
                    // assigning a plain null Value would not send a NULL. Because the type is the
                    // legacy DateTime, dates before 1753 are rejected and times are rounded to
                    // about 3 ms.
                    ParameterName = "FromBookingDate",
                    Value = FromBookingDate ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.DateTime,
                },

                new SqlParameter
                {
                    ParameterName = "ToBookingDate",
                    Value = ToBookingDate ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.DateTime,
                },

                new SqlParameter
                {
                    ParameterName = "Branch",
                    Value = Branch ?? Convert.DBNull,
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
                    Value = UserId ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.Int,
                },

                new SqlParameter
                {
                    ParameterName = "Currency",
                    Value = Currency ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.Bit,
                },
                parameterreturnValue,
            };
            // The placeholders are positional in the EXEC, so their order must match the
            // procedure's own parameter order, not the array's. Reordering or inserting one here
            // shifts every later argument into the wrong procedure parameter. If cancellationToken
            // fires or the query throws, the exception propagates and the lines below never run.
            var _ = await _context.SqlQueryAsync<RPT_TravelRequest_Corporate_SummaryResult>("EXEC @returnValue = [dbo].[RPT_TravelRequest_Corporate_Summary] @FromBookingDate, @ToBookingDate, @Branch, @CorporateList, @Service, @FilterUserID, @UserId, @Currency", sqlParameter, cancellationToken);

            // Runs only after the awaited query has finished, so the return code is read once the
            // result rows have been consumed. With returnValue left at its default of null, the ?.
            // skips this step entirely.
            returnValue?.SetValue(parameterreturnValue.Value);

            // The list from SqlQueryAsync is passed back unchanged, with no filtering or sorting
            // added here.
            return _;
        }

        /// <summary>
        /// Same filter set as the corporate summary but with no Currency argument. The EXEC
        /// therefore carries seven input placeholders, and the procedure receives nothing for a
        /// currency choice.
        /// </summary>
        public virtual async Task<List<RPT_TravelRequest_CorporateBookingReason_BreakDownResult>> RPT_TravelRequest_CorporateBookingReason_BreakDownAsync(DateTime? FromBookingDate, DateTime? ToBookingDate, int? Branch, string CorporateList, string Service, string FilterUserID, int? UserId, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            // Each call creates its own output parameter, so concurrent calls never share this
            // object or overwrite each other's return code.
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            // A null string argument becomes DBNull rather than an empty string. So a
            // CorporateList of null and one of "" reach the procedure as different values.
            var sqlParameter = new SqlParameter[]
            {
                new SqlParameter
                {
                    // Example: FromBookingDate = null and ToBookingDate = 2020-01-31 send NULL and
                    // that date. Any open-ended range logic is left to the procedure.
                    ParameterName = "FromBookingDate",
                    Value = FromBookingDate ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.DateTime,
                },

                new SqlParameter
                {
                    ParameterName = "ToBookingDate",
                    Value = ToBookingDate ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.DateTime,
                },

                new SqlParameter
                {
                    ParameterName = "Branch",
                    Value = Branch ?? Convert.DBNull,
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
                    Value = UserId ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.Int,
                },
                parameterreturnValue,
            };
            // Passes seven inputs in the order FromBookingDate, ToBookingDate, Branch,
            // CorporateList, Service, FilterUserID, UserId, plus the output code. Adding a
            // parameter means updating the array, this text and the interface signature together.
            var _ = await _context.SqlQueryAsync<RPT_TravelRequest_CorporateBookingReason_BreakDownResult>("EXEC @returnValue = [dbo].[RPT_TravelRequest_CorporateBookingReason_BreakDown] @FromBookingDate, @ToBookingDate, @Branch, @CorporateList, @Service, @FilterUserID, @UserId", sqlParameter, cancellationToken);

            // The return code is copied out only when the call succeeded. A caller whose call
            // threw should not read returnValue.
            returnValue?.SetValue(parameterreturnValue.Value);

            // Returns the breakdown rows as materialised by SqlQueryAsync.
            return _;
        }

        /// <summary>
        /// Mirrors the corporate summary call but runs
        /// RPT_TravelRequest_CorporateBookingReason_Summary, with the same eight inputs including
        /// Currency.
        /// </summary>
        public virtual async Task<List<RPT_TravelRequest_CorporateBookingReason_SummaryResult>> RPT_TravelRequest_CorporateBookingReason_SummaryAsync(DateTime? FromBookingDate, DateTime? ToBookingDate, int? Branch, string CorporateList, string Service, string FilterUserID, int? UserId, bool? Currency, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            // SqlDbType Int matches the integer a T-SQL RETURN statement yields.
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            // Service is sent as NVarChar with Size 60, so a longer value is cut before sending.
            // For example, a 75-character string reaches the procedure as its first 60 characters.
            // CorporateList and FilterUserID use Size -1 (max), so they are sent without
            // truncation.
            var sqlParameter = new SqlParameter[]
            {
                new SqlParameter
                {
                    // Note that CorporateList in this array is VarChar, not NVarChar. It is sent
                    // as non-Unicode text, so characters outside the server's code page may not
                    // survive, unlike the NVarChar Service and FilterUserID.
                    ParameterName = "FromBookingDate",
                    Value = FromBookingDate ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.DateTime,
                },

                new SqlParameter
                {
                    ParameterName = "ToBookingDate",
                    Value = ToBookingDate ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.DateTime,
                },

                new SqlParameter
                {
                    ParameterName = "Branch",
                    Value = Branch ?? Convert.DBNull,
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
                    Value = UserId ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.Int,
                },

                new SqlParameter
                {
                    ParameterName = "Currency",
                    Value = Currency ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.Bit,
                },
                parameterreturnValue,
            };
            // Currency is the eighth positional argument, so it must stay last among the inputs in
            // both this text and the array names.
            var _ = await _context.SqlQueryAsync<RPT_TravelRequest_CorporateBookingReason_SummaryResult>("EXEC @returnValue = [dbo].[RPT_TravelRequest_CorporateBookingReason_Summary] @FromBookingDate, @ToBookingDate, @Branch, @CorporateList, @Service, @FilterUserID, @UserId, @Currency", sqlParameter, cancellationToken);

            // Forwards the procedure's return code; an OutputParameter passed by the caller
            // receives it through SetValue.
            returnValue?.SetValue(parameterreturnValue.Value);

            // An empty list means the procedure produced no rows for these filters.
            return _;
        }

        /// <summary>
        /// Runs RPT_TravelRequest_CorporateDepartment_BreakDown with the seven common filters and
        /// no Currency flag.
        /// </summary>
        public virtual async Task<List<RPT_TravelRequest_CorporateDepartment_BreakDownResult>> RPT_TravelRequest_CorporateDepartment_BreakDownAsync(DateTime? FromBookingDate, DateTime? ToBookingDate, int? Branch, string CorporateList, string Service, string FilterUserID, int? UserId, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            // Declared before the array so the same object can be read after the query to fetch
            // the return code.
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            // The Branch and UserId ints are nullable. A null in either one sends NULL rather than
            // 0, so 0 and null stay distinguishable to the procedure.
            var sqlParameter = new SqlParameter[]
            {
                new SqlParameter
                {
                    // The DateTime SqlDbType is set explicitly so a null value, sent as DBNull,
                    // still goes with a concrete type instead of one inferred from the value.
                    ParameterName = "FromBookingDate",
                    Value = FromBookingDate ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.DateTime,
                },

                new SqlParameter
                {
                    ParameterName = "ToBookingDate",
                    Value = ToBookingDate ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.DateTime,
                },

                new SqlParameter
                {
                    ParameterName = "Branch",
                    Value = Branch ?? Convert.DBNull,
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
                    Value = UserId ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.Int,
                },
                parameterreturnValue,
            };
            // Awaits the query with the caller's cancellation token. Results are typed as
            // RPT_TravelRequest_CorporateDepartment_BreakDownResult, whose members must line up
            // with the columns the procedure returns.
            var _ = await _context.SqlQueryAsync<RPT_TravelRequest_CorporateDepartment_BreakDownResult>("EXEC @returnValue = [dbo].[RPT_TravelRequest_CorporateDepartment_BreakDown] @FromBookingDate, @ToBookingDate, @Branch, @CorporateList, @Service, @FilterUserID, @UserId", sqlParameter, cancellationToken);

            // Runs after the rows are returned, keeping the same order used by every method here.
            returnValue?.SetValue(parameterreturnValue.Value);

            // The caller owns the returned list; nothing here keeps a reference to it.
            return _;
        }

        /// <summary>
        /// Runs RPT_TravelRequest_CorporateDepartment_Summary, adding the Currency bit to the
        /// common filters.
        /// </summary>
        public virtual async Task<List<RPT_TravelRequest_CorporateDepartment_SummaryResult>> RPT_TravelRequest_CorporateDepartment_SummaryAsync(DateTime? FromBookingDate, DateTime? ToBookingDate, int? Branch, string CorporateList, string Service, string FilterUserID, int? UserId, bool? Currency, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            // One output parameter per call; it is appended as the last element of the array
            // below.
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            // Only the eight input values vary between calls; names, types and sizes are fixed
            // here.
            var sqlParameter = new SqlParameter[]
            {
                new SqlParameter
                {
                    // FromBookingDate and ToBookingDate go through the same DBNull mapping, so
                    // either bound can be left open independently.
                    ParameterName = "FromBookingDate",
                    Value = FromBookingDate ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.DateTime,
                },

                new SqlParameter
                {
                    ParameterName = "ToBookingDate",
                    Value = ToBookingDate ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.DateTime,
                },

                new SqlParameter
                {
                    ParameterName = "Branch",
                    Value = Branch ?? Convert.DBNull,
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
                    Value = UserId ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.Int,
                },

                new SqlParameter
                {
                    ParameterName = "Currency",
                    Value = Currency ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.Bit,
                },
                parameterreturnValue,
            };
            // Currency true is sent as bit 1 and false as bit 0, while null sends NULL. The
            // procedure therefore sees three distinct states.
            var _ = await _context.SqlQueryAsync<RPT_TravelRequest_CorporateDepartment_SummaryResult>("EXEC @returnValue = [dbo].[RPT_TravelRequest_CorporateDepartment_Summary] @FromBookingDate, @ToBookingDate, @Branch, @CorporateList, @Service, @FilterUserID, @UserId, @Currency", sqlParameter, cancellationToken);

            // When no OutputParameter is supplied, the return code is discarded even though the
            // procedure still produces it.
            returnValue?.SetValue(parameterreturnValue.Value);

            // Returns the department summary rows.
            return _;
        }

        /// <summary>
        /// Runs RPT_TravelRequest_CorporateTraveller_BreakDown with the seven common filters and
        /// returns its rows.
        /// </summary>
        public virtual async Task<List<RPT_TravelRequest_CorporateTraveller_BreakDownResult>> RPT_TravelRequest_CorporateTraveller_BreakDownAsync(DateTime? FromBookingDate, DateTime? ToBookingDate, int? Branch, string CorporateList, string Service, string FilterUserID, int? UserId, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            // Output direction tells SqlClient to read a value back into this parameter after
            // execution instead of sending one.
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            // Same seven inputs as the other BreakDown methods, so a change to the shared filter
            // set must be repeated here.
            var sqlParameter = new SqlParameter[]
            {
                new SqlParameter
                {
                    // Example: FromBookingDate 2021-03-01 10:15:00.001 is stored as DateTime and
                    // rounds to .000, which can move a boundary row in or out of the range.
                    ParameterName = "FromBookingDate",
                    Value = FromBookingDate ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.DateTime,
                },

                new SqlParameter
                {
                    ParameterName = "ToBookingDate",
                    Value = ToBookingDate ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.DateTime,
                },

                new SqlParameter
                {
                    ParameterName = "Branch",
                    Value = Branch ?? Convert.DBNull,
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
                    Value = UserId ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.Int,
                },
                parameterreturnValue,
            };
            // The EXEC names the procedure with its dbo schema, so it resolves regardless of the
            // connection user's default schema.
            var _ = await _context.SqlQueryAsync<RPT_TravelRequest_CorporateTraveller_BreakDownResult>("EXEC @returnValue = [dbo].[RPT_TravelRequest_CorporateTraveller_BreakDown] @FromBookingDate, @ToBookingDate, @Branch, @CorporateList, @Service, @FilterUserID, @UserId", sqlParameter, cancellationToken);

            // Sets the caller's return code only after a successful query, as in the other five
            // methods.
            returnValue?.SetValue(parameterreturnValue.Value);

            // Returns the traveller breakdown rows from SqlQueryAsync unchanged.
            return _;
        }
    }
}
