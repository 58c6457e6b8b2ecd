/*
 * Runs SQL Server stored procedures as async C# methods with typed arguments. Each method takes
 * the same path: it builds an output SqlParameter for the procedure's return code, builds one
 * typed input parameter per argument with C# null mapped to database NULL, and runs an EXEC batch
 * that assigns the return code to that output parameter. It then copies the return code into the
 * caller's optional holder before returning. Eight procedures go through _context.SqlQueryAsync
 * and come back as a list of their result type; Usp_Air_GetAirResultDetails and
 * Usp_Air_GetServiceFee go through EF Core's ExecuteSqlRawAsync and return only a row count. Every
 * call builds its own parameter objects, so no SqlParameter is shared between calls.
 */
using Microsoft.Data.SqlClient;
using Microsoft.EntityFrameworkCore;
using MELTAFEN.Models;
using System;
using System.Collections.Generic;
using System.Data;
using System.Threading.Tasks;

namespace MELTAFEN.Data
{
    public partial class RENLERIXContextProcedures : IRENLERIXContextProcedures
    {
        /// <summary>
        /// Sends eight location strings and a language id to Usp_Air_CheckSearchRules and returns
        /// the selected rows as Usp_Air_CheckSearchRulesResult objects. Any location left null
        /// reaches the procedure as NULL, so a caller using fewer locations passes null for the
        /// rest. LanguageId here is int? sent as Int, unlike the short? SmallInt LanguageId of the
        /// search methods below.
        /// </summary>
        public virtual async Task<List<Usp_Air_CheckSearchRulesResult>> Usp_Air_CheckSearchRulesAsync(string Location1, string Location2, string Location3, string Location4, string Location5, string Location6, string Location7, string Location8, int? LanguageId, OutputParameter<int> returnValue = null, System.Threading.CancellationToken cancellationToken = default)
        {
            // Kept in its own variable as well as in the array because its Value is read back
            // after the query; Direction Output lets the server write the procedure's RETURN value
            // into it through the "EXEC @returnValue =" assignment in the query text.
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            // Each ParameterName must match an @ name used in the EXEC text below; the whole
            // array, output parameter included, goes to the query call.
            var sqlParameters = new []
            {
                new SqlParameter
                {
                    // Size 400 caps each location at 400 characters, and SqlClient cuts longer
                    // input strings to that length. Convert.DBNull is needed because a Value of
                    // plain C# null counts as a parameter not supplied, and the batch would fail
                    // instead of passing NULL.
                    ParameterName = "Location1",
                    Size = 400,
                    Value = Location1 ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                new SqlParameter
                {
                    ParameterName = "Location2",
                    Size = 400,
                    Value = Location2 ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                new SqlParameter
                {
                    ParameterName = "Location3",
                    Size = 400,
                    Value = Location3 ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                new SqlParameter
                {
                    ParameterName = "Location4",
                    Size = 400,
                    Value = Location4 ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                new SqlParameter
                {
                    ParameterName = "Location5",
                    Size = 400,
                    Value = Location5 ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                new SqlParameter
                {
                    ParameterName = "Location6",
                    Size = 400,
                    Value = Location6 ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                new SqlParameter
                {
                    ParameterName = "Location7",
                    Size = 400,
                    Value = Location7 ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                new SqlParameter
                {
                    ParameterName = "Location8",
                    Size = 400,
                    Value = Location8 ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                new SqlParameter
                {
                    ParameterName = "LanguageId",
                    Value = LanguageId.HasValue ? (object)LanguageId.Value : Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.Int,
                },
                parameterreturnValue,
            };


            // Arguments are positional in this EXEC text, so their order must follow the
            // procedure's declared parameter order, not the array order. For example, swapping
            // @Location1 and @Location2 here would swap them inside the procedure while the C#
            // signature stays the same.
            var _ret = await _context.SqlQueryAsync<MELTAFEN.Models.Usp_Air_CheckSearchRulesResult>("EXEC @returnValue = [dbo].[Usp_Air_CheckSearchRules] @Location1, @Location2, @Location3, @Location4, @Location5, @Location6, @Location7, @Location8, @LanguageId", sqlParameters, cancellationToken);

            // Read only after the await, once the batch has finished and the server has filled the
            // output parameter. When the caller passes no holder, the ?. skips the copy and the
            // return code is dropped.
            returnValue?.SetValue(parameterreturnValue.Value);
                        
            // The list holds only the procedure's rows; the return code travels through
            // returnValue and never appears in it.
            return _ret;
        }

        /// <summary>
        /// Passes LocationName and LanguageId to Usp_Air_FlightDeals_SearchLocation and returns its
        /// rows. LanguageId is short?, so values outside -32768..32767 cannot reach this SmallInt
        /// parameter at all.
        /// </summary>
        public virtual async Task<List<Usp_Air_FlightDeals_SearchLocationResult>> Usp_Air_FlightDeals_SearchLocationAsync(string LocationName, short? LanguageId, OutputParameter<int> returnValue = null, System.Threading.CancellationToken cancellationToken = default)
        {
            // Built fresh on every call, so two concurrent calls never write into the same output
            // slot.
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            // Two inputs followed by the output parameter. The names must match @LocationName,
            // @LanguageId and @returnValue in the query text.
            var sqlParameters = new []
            {
                new SqlParameter
                {
                    // Size 100: a 150-character name would reach the procedure as its first 100
                    // characters.
                    ParameterName = "LocationName",
                    Size = 100,
                    Value = LocationName ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                new SqlParameter
                {
                    ParameterName = "LanguageId",
                    Value = LanguageId.HasValue ? (object)LanguageId.Value : Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.SmallInt,
                },
                parameterreturnValue,
            };


            // The EXEC text binds @LocationName first and @LanguageId second, matching the
            // procedure's positional order.
            var _ret = await _context.SqlQueryAsync<MELTAFEN.Models.Usp_Air_FlightDeals_SearchLocationResult>("EXEC @returnValue = [dbo].[Usp_Air_FlightDeals_SearchLocation] @LocationName, @LanguageId", sqlParameters, cancellationToken);

            // The return code is copied out only when the caller supplied a holder.
            returnValue?.SetValue(parameterreturnValue.Value);
                        
            // Returns the list as SqlQueryAsync produced it.
            return _ret;
        }

        /// <summary>
        /// Unlike the list methods, this one runs the procedure through ExecuteSqlRawAsync. Any
        /// rows the procedure selects are not read, and the Task yields only the count that call
        /// returns.
        /// </summary>
        public virtual async Task<int> Usp_Air_GetAirResultDetailsAsync(string AirlinesList, string AirportCodeList, OutputParameter<int> returnValue = null, System.Threading.CancellationToken cancellationToken = default)
        {
            // The same output-parameter pattern as the list methods. It is the only way this
            // method exposes the procedure's RETURN value.
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            // Both list strings go as nvarchar inputs. Their separator and format are read by the
            // procedure, not checked here.
            var sqlParameters = new []
            {
                new SqlParameter
                {
                    // Size -1 declares nvarchar(max), so the client sets no length cap on the
                    // list, unlike the fixed sizes used for names elsewhere in this class.
                    ParameterName = "AirlinesList",
                    Size = -1,
                    Value = AirlinesList ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                new SqlParameter
                {
                    ParameterName = "AirportCodeList",
                    Size = -1,
                    Value = AirportCodeList ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                parameterreturnValue,
            };


            // ExecuteSqlRawAsync returns the row count SQL Server reports for the batch, which is
            // -1 when the procedure sets NOCOUNT ON. That count is not the procedure's return
            // code, which comes back through parameterreturnValue.
            var _ret = await _context.Database.ExecuteSqlRawAsync("EXEC @returnValue = [dbo].[Usp_Air_GetAirResultDetails] @AirlinesList, @AirportCodeList", sqlParameters, cancellationToken);

            // Output values are in place once ExecuteSqlRawAsync completes, because the command
            // runs as a non-query with no reader left open.
            returnValue?.SetValue(parameterreturnValue.Value);
                        
            // Callers wanting the procedure's RETURN value must pass a returnValue holder; this
            // count alone does not carry it.
            return _ret;
        }

        /// <summary>
        /// Sends a single XMLTable string to Usp_Air_GetServiceFee through ExecuteSqlRawAsync, so
        /// as with Usp_Air_GetAirResultDetails, the Task yields a row count and any selected rows
        /// are discarded.
        /// </summary>
        public virtual async Task<int> Usp_Air_GetServiceFeeAsync(string XMLTable, OutputParameter<int> returnValue = null, System.Threading.CancellationToken cancellationToken = default)
        {
            // Receives the procedure's integer return code.
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            // The only input is the XMLTable text.
            var sqlParameters = new []
            {
                new SqlParameter
                {
                    // Typed NVarChar(max), not SqlDbType.Xml, so the string is sent as plain text
                    // and any XML parsing happens inside the procedure. A malformed document is
                    // not caught on the C# side.
                    ParameterName = "XMLTable",
                    Size = -1,
                    Value = XMLTable ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                parameterreturnValue,
            };


            // The single argument is positional, so it binds to the procedure's first parameter
            // whatever its name there.
            var _ret = await _context.Database.ExecuteSqlRawAsync("EXEC @returnValue = [dbo].[Usp_Air_GetServiceFee] @XMLTable", sqlParameters, cancellationToken);

            // Copied only after the non-query has completed.
            returnValue?.SetValue(parameterreturnValue.Value);
                        
            // The affected-row count, not the return code.
            return _ret;
        }

        /// <summary>
        /// Sends AirLineName and LanguageId to Usp_Air_Line_List and returns its rows as
        /// Usp_Air_Line_ListResult objects.
        /// </summary>
        public virtual async Task<List<Usp_Air_Line_ListResult>> Usp_Air_Line_ListAsync(string AirLineName, short? LanguageId, OutputParameter<int> returnValue = null, System.Threading.CancellationToken cancellationToken = default)
        {
            // Output slot for the return code, filled by the EXEC assignment.
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            // The name parameter is spelled AirLineName, and the text below uses the same
            // @AirLineName.
            var sqlParameters = new []
            {
                new SqlParameter
                {
                    // Capped at 100 characters, like the location names.
                    ParameterName = "AirLineName",
                    Size = 100,
                    Value = AirLineName ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                new SqlParameter
                {
                    ParameterName = "LanguageId",
                    Value = LanguageId.HasValue ? (object)LanguageId.Value : Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.SmallInt,
                },
                parameterreturnValue,
            };


            // SqlQueryAsync maps the result set into Usp_Air_Line_ListResult; the return code is
            // assigned separately by the EXEC.
            var _ret = await _context.SqlQueryAsync<MELTAFEN.Models.Usp_Air_Line_ListResult>("EXEC @returnValue = [dbo].[Usp_Air_Line_List] @AirLineName, @LanguageId", sqlParameters, cancellationToken);

            // Skipped when returnValue is null.
            returnValue?.SetValue(parameterreturnValue.Value);
                        
            // Returns the mapped rows.
            return _ret;
        }

        /// <summary>
        /// Sends keyWord with optional subAgentId and corporateId to Usp_Air_ListPaxWithPNR. A null
        /// id reaches the procedure as NULL, and the procedure decides what NULL means for that
        /// filter.
        /// </summary>
        public virtual async Task<List<Usp_Air_ListPaxWithPNRResult>> Usp_Air_ListPaxWithPNRAsync(string keyWord, int? subAgentId, int? corporateId, OutputParameter<int> returnValue = null, System.Threading.CancellationToken cancellationToken = default)
        {
            // Return-code output parameter.
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            // Three inputs: keyWord, subAgentId and corporateId, in the same order as the EXEC
            // text below.
            var sqlParameters = new []
            {
                new SqlParameter
                {
                    // keyWord allows 200 characters, twice the limit of the name searches.
                    ParameterName = "keyWord",
                    Size = 200,
                    Value = keyWord ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                new SqlParameter
                {
                    ParameterName = "subAgentId",
                    Value = subAgentId.HasValue ? (object)subAgentId.Value : Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.Int,
                },
                new SqlParameter
                {
                    ParameterName = "corporateId",
                    Value = corporateId.HasValue ? (object)corporateId.Value : Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.Int,
                },
                parameterreturnValue,
            };


            // The positional order keyWord, subAgentId, corporateId must match the procedure's
            // declaration.
            var _ret = await _context.SqlQueryAsync<MELTAFEN.Models.Usp_Air_ListPaxWithPNRResult>("EXEC @returnValue = [dbo].[Usp_Air_ListPaxWithPNR] @keyWord, @subAgentId, @corporateId", sqlParameters, cancellationToken);

            // Copies the return code only after the rows have been read.
            returnValue?.SetValue(parameterreturnValue.Value);
                        
            // Returns the rows; an empty result gives an empty list, not null, if SqlQueryAsync
            // builds one from the reader.
            return _ret;
        }

        /// <summary>
        /// Same shape as Usp_Air_FlightDeals_SearchLocationAsync: LocationName and SmallInt
        /// LanguageId go to Usp_Air_SearchLocation, and the rows come back as
        /// Usp_Air_SearchLocationResult.
        /// </summary>
        public virtual async Task<List<Usp_Air_SearchLocationResult>> Usp_Air_SearchLocationAsync(string LocationName, short? LanguageId, OutputParameter<int> returnValue = null, System.Threading.CancellationToken cancellationToken = default)
        {
            // Output parameter for the procedure's RETURN value.
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            // The name and language inputs plus the output parameter.
            var sqlParameters = new []
            {
                new SqlParameter
                {
                    // A name over 100 characters is cut to 100 before it is sent.
                    ParameterName = "LocationName",
                    Size = 100,
                    Value = LocationName ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                new SqlParameter
                {
                    ParameterName = "LanguageId",
                    Value = LanguageId.HasValue ? (object)LanguageId.Value : Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.SmallInt,
                },
                parameterreturnValue,
            };


            // Only the procedure name and the result type differ from the flight-deals search.
            var _ret = await _context.SqlQueryAsync<MELTAFEN.Models.Usp_Air_SearchLocationResult>("EXEC @returnValue = [dbo].[Usp_Air_SearchLocation] @LocationName, @LanguageId", sqlParameters, cancellationToken);

            // Copied when a holder was given.
            returnValue?.SetValue(parameterreturnValue.Value);
                        
            // Returns the rows.
            return _ret;
        }

        /// <summary>
        /// Sends LocationName and LanguageId to Usp_Air_SearchLocation_ForHotel; the inputs are
        /// built exactly as in the other location searches, so a change to one usually belongs in
        /// all three.
        /// </summary>
        public virtual async Task<List<Usp_Air_SearchLocation_ForHotelResult>> Usp_Air_SearchLocation_ForHotelAsync(string LocationName, short? LanguageId, OutputParameter<int> returnValue = null, System.Threading.CancellationToken cancellationToken = default)
        {
            // Receives the return code.
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            // The inputs match @LocationName and @LanguageId in the text below.
            var sqlParameters = new []
            {
                new SqlParameter
                {
                    // NVarChar(100), the same cap as the other location searches.
                    ParameterName = "LocationName",
                    Size = 100,
                    Value = LocationName ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                new SqlParameter
                {
                    ParameterName = "LanguageId",
                    Value = LanguageId.HasValue ? (object)LanguageId.Value : Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.SmallInt,
                },
                parameterreturnValue,
            };


            // Rows are mapped to Usp_Air_SearchLocation_ForHotelResult.
            var _ret = await _context.SqlQueryAsync<MELTAFEN.Models.Usp_Air_SearchLocation_ForHotelResult>("EXEC @returnValue = [dbo].[Usp_Air_SearchLocation_ForHotel] @LocationName, @LanguageId", sqlParameters, cancellationToken);

            // Read after the await, when the output value has been set.
            returnValue?.SetValue(parameterreturnValue.Value);
                        
            // Returns the rows.
            return _ret;
        }

        public virtual async Task<List<Usp_Airline_SupplierLocationResult>> Usp_Airline_SupplierLocationAsync(string AirlineName, short? LanguageId, OutputParameter<int> returnValue = null, System.Threading.CancellationToken cancellationToken = default)
        {
            // Output parameter for the return code.
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            // The two inputs and the output parameter.
            var sqlParameters = new []
            {
                new SqlParameter
                {
                    // Up to 100 characters.
                    ParameterName = "AirlineName",
                    Size = 100,
                    Value = AirlineName ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                new SqlParameter
                {
                    ParameterName = "LanguageId",
                    Value = LanguageId.HasValue ? (object)LanguageId.Value : Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.SmallInt,
                },
                parameterreturnValue,
            };


            // Positional order: AirlineName, then LanguageId.
            var _ret = await _context.SqlQueryAsync<MELTAFEN.Models.Usp_Airline_SupplierLocationResult>("EXEC @returnValue = [dbo].[Usp_Airline_SupplierLocation] @AirlineName, @LanguageId", sqlParameters, cancellationToken);

            // Only when returnValue was passed.
            returnValue?.SetValue(parameterreturnValue.Value);
                        
            // Returns the rows.
            return _ret;
        }

        /// <summary>
        /// Sends 19 filter values to Usp_ApprovedOrderList and returns its rows. Every date arrives
        /// as a string (ApplyFromDate and ApplyToDate as NVarChar(20), the others as
        /// NVarChar(200)), so no date is parsed in C#; the procedure reads the format. Any argument
        /// can be null and then reaches the procedure as NULL.
        /// </summary>
        public virtual async Task<List<Usp_ApprovedOrderListResult>> Usp_ApprovedOrderListAsync(int? Userid, int? FilterType, string ApplyFromDate, string ApplyToDate, string Corporate, int? TransNo, long? OrderNo, string ApprovedDate, string BookingType, string BookDate, string OrderedBy, string ApprovedBy, string Status, string TravelDate, string BookingDetail, string PaxDetail, string PNRNo, decimal? Total, string DocumentNo, OutputParameter<int> returnValue = null, System.Threading.CancellationToken cancellationToken = default)
        {
            // Return-code output parameter, placed last in the array.
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            // Mixed types: Int for ids, BigInt for the long OrderNo, and Decimal with Precision 10
            // and Scale 2 for Total. That allows 8 digits before the point and 2 after, so
            // 12345678.99 is the largest positive value.
            var sqlParameters = new []
            {
                new SqlParameter
                {
                    // The (object) cast is needed because int and DBNull share no type the
                    // conditional could pick. A null Userid sends DBNull, so the procedure sees
                    // NULL.
                    ParameterName = "Userid",
                    Value = Userid.HasValue ? (object)Userid.Value : Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.Int,
                },
                new SqlParameter
                {
                    ParameterName = "FilterType",
                    Value = FilterType.HasValue ? (object)FilterType.Value : Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.Int,
                },
                new SqlParameter
                {
                    ParameterName = "ApplyFromDate",
                    Size = 20,
                    Value = ApplyFromDate ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                new SqlParameter
                {
                    ParameterName = "ApplyToDate",
                    Size = 20,
                    Value = ApplyToDate ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                new SqlParameter
                {
                    ParameterName = "Corporate",
                    Size = 200,
                    Value = Corporate ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                new SqlParameter
                {
                    ParameterName = "TransNo",
                    Value = TransNo.HasValue ? (object)TransNo.Value : Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.Int,
                },
                new SqlParameter
                {
                    ParameterName = "OrderNo",
                    Value = OrderNo.HasValue ? (object)OrderNo.Value : Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.BigInt,
                },
                new SqlParameter
                {
                    ParameterName = "ApprovedDate",
                    Size = 200,
                    Value = ApprovedDate ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                new SqlParameter
                {
                    ParameterName = "BookingType",
                    Size = 200,
                    Value = BookingType ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                new SqlParameter
                {
                    ParameterName = "BookDate",
                    Size = 200,
                    Value = BookDate ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                new SqlParameter
                {
                    ParameterName = "OrderedBy",
                    Size = 200,
                    Value = OrderedBy ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                new SqlParameter
                {
                    ParameterName = "ApprovedBy",
                    Size = 200,
                    Value = ApprovedBy ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                new SqlParameter
                {
                    ParameterName = "Status",
                    Size = 200,
                    Value = Status ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                new SqlParameter
                {
                    ParameterName = "TravelDate",
                    Size = 200,
                    Value = TravelDate ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                new SqlParameter
                {
                    ParameterName = "BookingDetail",
                    Size = 200,
                    Value = BookingDetail ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                new SqlParameter
                {
                    ParameterName = "PaxDetail",
                    Size = 200,
                    Value = PaxDetail ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                new SqlParameter
                {
                    ParameterName = "PNRNo",
                    Size = 200,
                    Value = PNRNo ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                new SqlParameter
                {
                    ParameterName = "Total",
                    Precision = 10,
                    Scale = 2,
                    Value = Total.HasValue ? (object)Total.Value : Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.Decimal,
                },
                new SqlParameter
                {
                    ParameterName = "DocumentNo",
                    Size = 100,
                    Value = DocumentNo ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                parameterreturnValue,
            };


            // All 19 inputs are positional, so inserting a new argument anywhere but in its
            // declared place in the procedure would shift every later value into the wrong
            // parameter.
            var _ret = await _context.SqlQueryAsync<MELTAFEN.Models.Usp_ApprovedOrderListResult>("EXEC @returnValue = [dbo].[Usp_ApprovedOrderList] @Userid, @FilterType, @ApplyFromDate, @ApplyToDate, @Corporate, @TransNo, @OrderNo, @ApprovedDate, @BookingType, @BookDate, @OrderedBy, @ApprovedBy, @Status, @TravelDate, @BookingDetail, @PaxDetail, @PNRNo, @Total, @DocumentNo", sqlParameters, cancellationToken);

            // The return code is copied after the rows have been read.
            returnValue?.SetValue(parameterreturnValue.Value);
                        
            // Returns the filtered rows.
            return _ret;
        }
    }
}
