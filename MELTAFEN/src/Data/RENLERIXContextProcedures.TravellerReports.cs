/*
 * Five async methods each run one SQL Server report procedure and return its rows as a list of a
 * model type. Each method follows the same path: build an output parameter for the procedure's
 * return code, build one typed input parameter per argument with null turned into SQL NULL, await
 * _context.SqlQueryAsync with an EXEC text that names those parameters, then copy the return code
 * into the caller's OutputParameter if one was passed. The methods share only the _context field
 * and keep no state between calls, so they can be called in any order.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.Data.SqlClient;
using System;
using System.Collections.Generic;
using System.Data;
using System.Threading;
using System.Threading.Tasks;

namespace MELTAFEN.Data
{
    public partial class RENLERIXContextProcedures : IRENLERIXContextProcedures
    {
        /// <summary>
        /// Runs dbo.RPT_TAC with eleven filter arguments and returns its rows as RPT_TACResult
        /// objects. It is the only method here that passes IsSummary, and the only one that
        /// declares the two list parameters as NVarChar rather than VarChar. Every argument may be
        /// null and is then sent as SQL NULL; the procedure itself decides what a NULL filter
        /// means. The procedure's integer return code reaches the caller only through returnValue.
        /// </summary>
        public virtual async Task<List<Models.RPT_TACResult>> RPT_TACAsync(DateTime? FromBookingDate, DateTime? ToBookingDate, int? Branch, string CorporateList, string SubAgencyList, string Service, string Type, string FilterUserID, int? UserId, bool? Currency, bool? IsSummary, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken))
        {
            // Output-only Int parameter with no input Value. The EXEC text assigns the procedure's
            // RETURN code to @returnValue, and this object receives it. It is also added to the
            // array below so SqlClient binds it with the inputs.
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };


            // SqlClient binds these parameters by name against the @names in the EXEC text, so
            // their order in this array does not matter. The order of the names inside the EXEC
            // text does matter, because there they are passed by position and must follow the
            // procedure's declared parameter order.
            var parameters = new[]
            {
                new SqlParameter
                {
                    // Casting the nullable to object before ?? is needed because a null DateTime?
                    // boxes to a null object, which then falls through to DBNull.Value. For
                    // example, FromBookingDate = null is sent as SQL NULL, while a set value is
                    // sent as a datetime. The same pattern is used for every int? and bool?
                    // argument below.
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
                    Value = CorporateList ?? System.Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },

                new SqlParameter
                {
                    ParameterName = "SubAgencyList",
                    Size = -1,
                    Value = SubAgencyList ?? System.Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },

                new SqlParameter
                {
                    ParameterName = "Service",
                    Size = 60,
                    Value = Service ?? System.Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },

                new SqlParameter
                {
                    ParameterName = "Type",
                    Size = 60,
                    Value = Type ?? System.Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },

                new SqlParameter
                {
                    ParameterName = "FilterUserID",
                    Size = -1,
                    Value = FilterUserID ?? System.Convert.DBNull,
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
                    ParameterName = "IsSummary",
                    Value = (object)IsSummary ?? DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.Bit,
                },
                parameterreturnValue,
            };
            // Executes the procedure and waits for the whole result list, passing the token so the
            // query can be cancelled. Each result column is mapped onto RPT_TACResult. String
            // lists go as nvarchar(max) because Size is -1, while Service and Type are declared
            // nvarchar(60). Currency and IsSummary go as bit: true becomes 1, false becomes 0, and
            // null becomes NULL. Convert.DBNull is the same value as DBNull.Value, so null strings
            // also arrive as SQL NULL.
            var _ = await _context.SqlQueryAsync<MELTAFEN.Models.RPT_TACResult>("EXEC @returnValue = [dbo].[RPT_TAC] @FromBookingDate, @ToBookingDate, @Branch, @CorporateList, @SubAgencyList, @Service, @Type, @FilterUserID, @UserId, @Currency, @IsSummary", parameters, cancellationToken);

            // The output parameter is read only after the query has been awaited and the list
            // returned, because its value is filled when the command has finished. When the caller
            // passes no OutputParameter, the return code is dropped.
            if (returnValue != null)
                returnValue.SetValue(parameterreturnValue.Value);


            // Returns the list produced by SqlQueryAsync unchanged. No filtering or sorting
            // happens in C#.
            return _;
        }

        /// <summary>
        /// Runs dbo.RPT_Traveller_BreakDown with the same filters as RPT_TACAsync minus IsSummary,
        /// so ten inputs plus the return code. Its rows are mapped onto
        /// RPT_Traveller_BreakDownResult. Null arguments become SQL NULL exactly as in the method
        /// above.
        /// </summary>
        public virtual async Task<List<Models.RPT_Traveller_BreakDownResult>> RPT_Traveller_BreakDownAsync(DateTime? FromBookingDate, DateTime? ToBookingDate, int? Branch, string CorporateList, string SubAgencyList, string Service, string Type, string FilterUserID, int? UserId, bool? Currency, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken))
        {
            // Receives the procedure's RETURN code through the @returnValue assignment in the EXEC
            // text below. Its Value is read only after the query has finished.
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };


            // Parameters are matched by name, not by position in this array. CorporateList and
            // SubAgencyList are declared VarChar with Size -1, so they travel as non-Unicode
            // varchar(max), unlike the NVarChar lists in RPT_TACAsync.
            var parameters = new[]
            {
                new SqlParameter
                {
                    // The nullable DateTime is boxed before ??, so a missing date becomes
                    // DBNull.Value and reaches the procedure as NULL.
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
                    Value = CorporateList ?? System.Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.VarChar,
                },

                new SqlParameter
                {
                    ParameterName = "SubAgencyList",
                    Size = -1,
                    Value = SubAgencyList ?? System.Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.VarChar,
                },

                new SqlParameter
                {
                    ParameterName = "Service",
                    Size = 60,
                    Value = Service ?? System.Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },

                new SqlParameter
                {
                    ParameterName = "Type",
                    Size = 60,
                    Value = Type ?? System.Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },

                new SqlParameter
                {
                    ParameterName = "FilterUserID",
                    Size = -1,
                    Value = FilterUserID ?? System.Convert.DBNull,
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
            // The names in this EXEC text must match the ParameterName values above. Their order
            // must match the procedure's parameter order, because the values are passed
            // positionally inside EXEC.
            var _ = await _context.SqlQueryAsync<MELTAFEN.Models.RPT_Traveller_BreakDownResult>("EXEC @returnValue = [dbo].[RPT_Traveller_BreakDown] @FromBookingDate, @ToBookingDate, @Branch, @CorporateList, @SubAgencyList, @Service, @Type, @FilterUserID, @UserId, @Currency", parameters, cancellationToken);

            // Copies the return code into the caller's holder only when one was supplied.
            // Otherwise the value is read by no one.
            if (returnValue != null)
                returnValue.SetValue(parameterreturnValue.Value);


            // The list from SqlQueryAsync is handed back as is.
            return _;
        }

        /// <summary>
        /// Runs dbo.RPT_TravelMgt_Hotel_Summary with the same ten inputs and types as
        /// RPT_Traveller_BreakDownAsync, and maps its rows onto RPT_TravelMgt_Hotel_SummaryResult.
        /// Only the procedure name and the result type differ from that method.
        /// </summary>
        public virtual async Task<List<Models.RPT_TravelMgt_Hotel_SummaryResult>> RPT_TravelMgt_Hotel_SummaryAsync(DateTime? FromBookingDate, DateTime? ToBookingDate, int? Branch, string CorporateList, string SubAgencyList, string Service, string Type, string FilterUserID, int? UserId, bool? Currency, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken))
        {
            // Output Int parameter that the EXEC statement fills with the procedure's RETURN code.
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };


            // The lists are again varchar(max), while Service and Type are nvarchar(60) and
            // FilterUserID is nvarchar(max). A null string in any slot is sent as SQL NULL through
            // Convert.DBNull.
            var parameters = new[]
            {
                new SqlParameter
                {
                    // Boxing the DateTime? lets a null date fall through ?? to DBNull.Value.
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
                    Value = CorporateList ?? System.Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.VarChar,
                },

                new SqlParameter
                {
                    ParameterName = "SubAgencyList",
                    Size = -1,
                    Value = SubAgencyList ?? System.Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.VarChar,
                },

                new SqlParameter
                {
                    ParameterName = "Service",
                    Size = 60,
                    Value = Service ?? System.Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },

                new SqlParameter
                {
                    ParameterName = "Type",
                    Size = 60,
                    Value = Type ?? System.Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },

                new SqlParameter
                {
                    ParameterName = "FilterUserID",
                    Size = -1,
                    Value = FilterUserID ?? System.Convert.DBNull,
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
            // Awaits the complete list before returning. Cancelling the token stops the wait for
            // the query.
            var _ = await _context.SqlQueryAsync<MELTAFEN.Models.RPT_TravelMgt_Hotel_SummaryResult>("EXEC @returnValue = [dbo].[RPT_TravelMgt_Hotel_Summary] @FromBookingDate, @ToBookingDate, @Branch, @CorporateList, @SubAgencyList, @Service, @Type, @FilterUserID, @UserId, @Currency", parameters, cancellationToken);

            // The return code is available only after the awaited query has completed. It is
            // copied only when the caller asked for it.
            if (returnValue != null)
                returnValue.SetValue(parameterreturnValue.Value);


            // Returns the mapped rows with no further processing.
            return _;
        }

        /// <summary>
        /// Runs dbo.RPT_TravelRequest_Corporate_BreakDown with seven inputs and maps its rows onto
        /// RPT_TravelRequest_Corporate_BreakDownResult. It takes no SubAgencyList, Type or Currency
        /// argument, so none of those is sent to the procedure.
        /// </summary>
        public virtual async Task<List<Models.RPT_TravelRequest_Corporate_BreakDownResult>> RPT_TravelRequest_Corporate_BreakDownAsync(DateTime? FromBookingDate, DateTime? ToBookingDate, int? Branch, string CorporateList, string Service, string FilterUserID, int? UserId, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken))
        {
            // Receives the RETURN code from the @returnValue assignment in the EXEC text.
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };


            // Seven inputs plus the output parameter. CorporateList is varchar(max), Service is
            // nvarchar(60), and FilterUserID is nvarchar(max).
            var parameters = new[]
            {
                new SqlParameter
                {
                    // A null FromBookingDate boxes to null and is replaced with DBNull.Value, so
                    // the procedure gets NULL.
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
                    Value = CorporateList ?? System.Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.VarChar,
                },

                new SqlParameter
                {
                    ParameterName = "Service",
                    Size = 60,
                    Value = Service ?? System.Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },

                new SqlParameter
                {
                    ParameterName = "FilterUserID",
                    Size = -1,
                    Value = FilterUserID ?? System.Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },

                new SqlParameter
                {
                    ParameterName = "UserId",
                    Value = (object)UserId ?? DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.Int,
                },
                parameterreturnValue,
            };
            // Lists exactly the seven input names in procedure order. Adding or removing an
            // argument means changing both this text and the array above, or the names will not
            // line up.
            var _ = await _context.SqlQueryAsync<MELTAFEN.Models.RPT_TravelRequest_Corporate_BreakDownResult>("EXEC @returnValue = [dbo].[RPT_TravelRequest_Corporate_BreakDown] @FromBookingDate, @ToBookingDate, @Branch, @CorporateList, @Service, @FilterUserID, @UserId", parameters, cancellationToken);

            // Sets the caller's holder from the output parameter after the query has completed.
            // With no holder, the return code is dropped.
            if (returnValue != null)
                returnValue.SetValue(parameterreturnValue.Value);


            // Returns the list from SqlQueryAsync unchanged.
            return _;
        }

        /// <summary>
        /// Runs dbo.RPT_TravelRequest_Corporate_Detail with the same seven inputs as the breakdown
        /// method plus Currency. Its rows are mapped onto RPT_TravelRequest_Corporate_DetailResult.
        /// </summary>
        public virtual async Task<List<Models.RPT_TravelRequest_Corporate_DetailResult>> RPT_TravelRequest_Corporate_DetailAsync(DateTime? FromBookingDate, DateTime? ToBookingDate, int? Branch, string CorporateList, string Service, string FilterUserID, int? UserId, bool? Currency, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken))
        {
            // Output Int parameter for the procedure's RETURN code, filled during the EXEC.
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };


            // Eight inputs plus the output parameter, bound by name. Currency is a bit that
            // carries 1 for true, 0 for false, and NULL when the caller passes null.
            var parameters = new[]
            {
                new SqlParameter
                {
                    // Boxing the nullable date before ?? turns null into DBNull.Value, so the
                    // procedure receives NULL.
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
                    Value = CorporateList ?? System.Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.VarChar,
                },

                new SqlParameter
                {
                    ParameterName = "Service",
                    Size = 60,
                    Value = Service ?? System.Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },

                new SqlParameter
                {
                    ParameterName = "FilterUserID",
                    Size = -1,
                    Value = FilterUserID ?? System.Convert.DBNull,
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
            // The EXEC text adds @Currency as the last positional argument, after @UserId, in the
            // procedure's parameter order. Each column of the result is mapped onto the Detail
            // result type.
            var _ = await _context.SqlQueryAsync<MELTAFEN.Models.RPT_TravelRequest_Corporate_DetailResult>("EXEC @returnValue = [dbo].[RPT_TravelRequest_Corporate_Detail] @FromBookingDate, @ToBookingDate, @Branch, @CorporateList, @Service, @FilterUserID, @UserId, @Currency", parameters, cancellationToken);

            // Copies the return code only when the caller supplied an OutputParameter, and only
            // after the query has completed.
            if (returnValue != null)
                returnValue.SetValue(parameterreturnValue.Value);


            // Returns the list of mapped rows with no further filtering or sorting.
            return _;
        }
    }
}
