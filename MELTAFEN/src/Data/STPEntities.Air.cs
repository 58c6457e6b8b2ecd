/*
 * Wraps SQL Server stored procedures in typed methods on the partial STPEntities class. Each
 * method builds an output SqlParameter for the procedure's return status and one input parameter
 * per argument, with null arguments sent as SQL NULL. It then runs an EXEC statement that assigns
 * the procedure's RETURN value to @returnValue. Procedures that return rows go through
 * _context.SqlQuery into an intermediate row type, and Mapster copies those rows into the matching
 * *_Result list. The two procedures whose rows are not used go through ExecuteSqlRaw and return
 * its integer result; in every method, an OutputParameter the caller passes receives the return
 * status afterwards.
 */
using System;
using System.Collections.Generic;
using Microsoft.Data.SqlClient;
using System.Data;
using Mapster;
using Microsoft.EntityFrameworkCore;
using MELTAFEN.Models;

namespace MELTAFEN.Data
{
    public partial class STPEntities : RENLERIXContext
    {

        /// <summary>
        /// Runs Usp_Air_CheckSearchRules with up to eight location strings and a language id, and
        /// returns its rows as Usp_Air_CheckSearchRules_Result objects. A caller with only three
        /// locations passes null for the other five, and each of those goes to the procedure as SQL
        /// NULL. What reaches returnValue is the procedure's RETURN status, not a row count.
        /// </summary>
        public virtual List<Usp_Air_CheckSearchRules_Result> Usp_Air_CheckSearchRules(string Location1, string Location2, string Location3, string Location4, string Location5, string Location6, string Location7, string Location8, int? LanguageId, OutputParameter<int> returnValue = null, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
        {
            // Output rather than input because the EXEC text assigns into @returnValue, and it is
            // placed in the parameter array so the command carries it. Each call builds a fresh
            // instance, so a status from one call never shows up in another.
            var returnValueParam = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = SqlDbType.Int
            };

            // The names match the @ placeholders in the EXEC text, but the procedure receives its
            // arguments by position. The order of placeholders in that string must therefore
            // follow the procedure's own parameter list: swapping @Location2 and @Location3 in the
            // string would swap the values the procedure sees.
            var parameters = new[]
            {
                new SqlParameter
                {
                    // Size 400 caps each location at 400 characters, and SqlClient truncates a
                    // longer value before sending it, so a 450-character string arrives as its
                    // first 400. The fallback to Convert.DBNull is needed because SqlClient treats
                    // a null Value as a missing parameter rather than as SQL NULL.
                    ParameterName = "Location1",
                    Size = 400,
                    Value = Location1 ?? Convert.DBNull,
                    SqlDbType = SqlDbType.NVarChar
                },
                new SqlParameter
                {
                    ParameterName = "Location2",
                    Size = 400,
                    Value = Location2 ?? Convert.DBNull,
                    SqlDbType = SqlDbType.NVarChar
                },
                new SqlParameter
                {
                    ParameterName = "Location3",
                    Size = 400,
                    Value = Location3 ?? Convert.DBNull,
                    SqlDbType = SqlDbType.NVarChar
                },
                new SqlParameter
                {
                    ParameterName = "Location4",
                    Size = 400,
                    Value = Location4 ?? Convert.DBNull,
                    SqlDbType = SqlDbType.NVarChar
                },
                new SqlParameter
                {
                    ParameterName = "Location5",
                    Size = 400,
                    Value = Location5 ?? Convert.DBNull,
                    SqlDbType = SqlDbType.NVarChar
                },
                new SqlParameter
                {
                    ParameterName = "Location6",
                    Size = 400,
                    Value = Location6 ?? Convert.DBNull,
                    SqlDbType = SqlDbType.NVarChar
                },
                new SqlParameter
                {
                    ParameterName = "Location7",
                    Size = 400,
                    Value = Location7 ?? Convert.DBNull,
                    SqlDbType = SqlDbType.NVarChar
                },
                new SqlParameter
                {
                    ParameterName = "Location8",
                    Size = 400,
                    Value = Location8 ?? Convert.DBNull,
                    SqlDbType = SqlDbType.NVarChar
                },
                new SqlParameter
                {
                    ParameterName = "LanguageId",
                    Value = LanguageId.HasValue ? LanguageId : (object)Convert.DBNull,
                    SqlDbType = SqlDbType.Int
                },
                returnValueParam
            };
            // The cancellation token is passed through here, and rows come back shaped as
            // Usp_Air_CheckSearchRulesResult. Because of the EXEC prefix, the RETURN status goes
            // into the output parameter instead of appearing as a column.
            var _r = _context.SqlQuery<Usp_Air_CheckSearchRulesResult>("EXEC @returnValue = [dbo].[Usp_Air_CheckSearchRules] @Location1, @Location2, @Location3, @Location4, @Location5, @Location6, @Location7, @Location8, @LanguageId", parameters, cancellationToken);
            var mapped = new List<Usp_Air_CheckSearchRules_Result>();
            // Mapster's Adapt builds a new list of the public result type by copying same-named
            // members from each row. A member renamed in only one of the two types is left at its
            // default value, with no error raised.
            mapped = _r.Adapt<List<Usp_Air_CheckSearchRules_Result>>();

            // The status is read last, after the rows have been mapped, because SqlClient fills
            // output parameters only once all result rows have been read. When no OutputParameter
            // is passed, the status is dropped.
            returnValue?.SetValue(returnValueParam.Value);

            return mapped;
        }

        /// <summary>
        /// Sends a location name and a language id to Usp_Air_FlightDeals_SearchLocation and maps
        /// its rows to Usp_Air_FlightDeals_SearchLocation_Result. Unlike the check-rules method,
        /// LanguageId here is a short sent as SmallInt, so a caller holding an int must cast it,
        /// and ids above 32767 cannot be sent.
        /// </summary>
        public virtual List<Usp_Air_FlightDeals_SearchLocation_Result> Usp_Air_FlightDeals_SearchLocation(string LocationName, short? LanguageId, OutputParameter<int> returnValue = null, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
        {
            var returnValueParam = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = SqlDbType.Int
            };

            var parameters = new[]
            {
                new SqlParameter
                {
                    // Capped at 100 characters, with truncation beyond that. A null name is sent
                    // as SQL NULL, and how that is treated is decided by the procedure.
                    ParameterName = "LocationName",
                    Size = 100,
                    Value = LocationName ?? Convert.DBNull,
                    SqlDbType = SqlDbType.NVarChar
                },
                new SqlParameter
                {
                    ParameterName = "LanguageId",
                    Value = LanguageId.HasValue ? LanguageId : (object)Convert.DBNull,
                    SqlDbType = SqlDbType.SmallInt
                },
                returnValueParam
            };
            // This follows the same flow as the other row-returning methods: run the query, map
            // the rows with Mapster, then read the status.
            var _r = _context.SqlQuery<Usp_Air_FlightDeals_SearchLocationResult>("EXEC @returnValue = [dbo].[Usp_Air_FlightDeals_SearchLocation] @LocationName, @LanguageId", parameters, cancellationToken);
            var mapped = new List<Usp_Air_FlightDeals_SearchLocation_Result>();
            mapped = _r.Adapt<List<Usp_Air_FlightDeals_SearchLocation_Result>>();

            returnValue?.SetValue(returnValueParam.Value);

            return mapped;
        }

        /// <summary>
        /// Runs Usp_Air_GetAirResultDetails with two list strings. It returns the integer from
        /// ExecuteSqlRaw, which is the affected-row count SQL Server reports, not any rows the
        /// procedure selects, so this method hands back no result data.
        /// </summary>
        public virtual int Usp_Air_GetAirResultDetails(string AirlinesList, string AirportCodeList, OutputParameter<int> returnValue = null, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
        {
            // This is built the same way as in the query methods. Here the status is the only
            // value the procedure can pass back to the caller, apart from the affected-row count.
            var returnValueParam = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = SqlDbType.Int
            };

            var parameters = new[]
            {
                new SqlParameter
                {
                    // Size -1 declares nvarchar(max), so list strings of any length pass without
                    // truncation, unlike the fixed sizes used by the search methods.
                    ParameterName = "AirlinesList",
                    Size = -1,
                    Value = AirlinesList ?? Convert.DBNull,
                    SqlDbType = SqlDbType.NVarChar
                },
                new SqlParameter
                {
                    ParameterName = "AirportCodeList",
                    Size = -1,
                    Value = AirportCodeList ?? Convert.DBNull,
                    SqlDbType = SqlDbType.NVarChar
                },
                returnValueParam
            };
            // ExecuteSqlRaw runs synchronously with the same parameter array, output parameter
            // included, so the status is already filled in when the call returns. The cancellation
            // token is not part of this call.
            var _ret = _context.Database.ExecuteSqlRaw("EXEC @returnValue = [dbo].[Usp_Air_GetAirResultDetails] @AirlinesList, @AirportCodeList", parameters);

            returnValue?.SetValue(returnValueParam.Value);

            // Carries the driver's affected-row count. Callers that need the procedure's own
            // result code should pass returnValue and read it instead.
            return _ret;
        }

        /// <summary>
        /// Sends one string to Usp_Air_GetServiceFee and returns ExecuteSqlRaw's affected-row
        /// count, so any rows the procedure selects are not returned. Only its RETURN status
        /// reaches the caller, through returnValue.
        /// </summary>
        public virtual int Usp_Air_GetServiceFee(string XMLTable, OutputParameter<int> returnValue = null, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
        {
            var returnValueParam = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = SqlDbType.Int
            };

            var parameters = new[]
            {
                new SqlParameter
                {
                    // This is sent as nvarchar(max) text rather than the SQL xml type, so no XML
                    // validation or parsing happens on this side before the call.
                    ParameterName = "XMLTable",
                    Size = -1,
                    Value = XMLTable ?? Convert.DBNull,
                    SqlDbType = SqlDbType.NVarChar
                },
                returnValueParam
            };
            // The single placeholder binds by position to the procedure's first parameter. The
            // status assignment comes before the procedure name, as the T-SQL EXEC syntax
            // requires.
            var _ret = _context.Database.ExecuteSqlRaw("EXEC @returnValue = [dbo].[Usp_Air_GetServiceFee] @XMLTable", parameters);

            returnValue?.SetValue(returnValueParam.Value);

            return _ret;
        }

        /// <summary>
        /// Sends an airline name and a SmallInt language id to Usp_Air_Line_List and maps the rows
        /// to Usp_Air_Line_List_Result. Passing both as null sends two SQL NULLs.
        /// </summary>
        public virtual List<Usp_Air_Line_List_Result> Usp_Air_Line_List(string AirLineName, short? LanguageId, OutputParameter<int> returnValue = null, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
        {
            var returnValueParam = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = SqlDbType.Int
            };

            var parameters = new[]
            {
                new SqlParameter
                {
                    // Capped at 100 characters like the location searches. A longer airline name
                    // is cut to its first 100 characters before the procedure sees it.
                    ParameterName = "AirLineName",
                    Size = 100,
                    Value = AirLineName ?? Convert.DBNull,
                    SqlDbType = SqlDbType.NVarChar
                },
                new SqlParameter
                {
                    ParameterName = "LanguageId",
                    Value = LanguageId.HasValue ? LanguageId : (object)Convert.DBNull,
                    SqlDbType = SqlDbType.SmallInt
                },
                returnValueParam
            };
            var _r = _context.SqlQuery<Usp_Air_Line_ListResult>("EXEC @returnValue = [dbo].[Usp_Air_Line_List] @AirLineName, @LanguageId", parameters, cancellationToken);
            var mapped = new List<Usp_Air_Line_List_Result>();
            mapped = _r.Adapt<List<Usp_Air_Line_List_Result>>();

            returnValue?.SetValue(returnValueParam.Value);

            return mapped;
        }

        /// <summary>
        /// Calls Usp_Air_ListPaxWithPNR with a keyword and two optional int ids, and maps the rows
        /// to Usp_Air_ListPaxWithPNR_Result. A caller passing only subAgentId sends corporateId as
        /// SQL NULL. Combining the filters is left to the procedure.
        /// </summary>
        public virtual List<Usp_Air_ListPaxWithPNR_Result> Usp_Air_ListPaxWithPNR(string keyWord, int? subAgentId, int? corporateId, OutputParameter<int> returnValue = null, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
        {
            var returnValueParam = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = SqlDbType.Int
            };

            var parameters = new[]
            {
                new SqlParameter
                {
                    // The keyword can be up to 200 characters. The camelCase parameter names here
                    // match the @keyWord, @subAgentId and @corporateId placeholders in the EXEC
                    // text.
                    ParameterName = "keyWord",
                    Size = 200,
                    Value = keyWord ?? Convert.DBNull,
                    SqlDbType = SqlDbType.NVarChar
                },
                new SqlParameter
                {
                    ParameterName = "subAgentId",
                    Value = subAgentId.HasValue ? subAgentId : (object)Convert.DBNull,
                    SqlDbType = SqlDbType.Int
                },
                new SqlParameter
                {
                    ParameterName = "corporateId",
                    Value = corporateId.HasValue ? corporateId : (object)Convert.DBNull,
                    SqlDbType = SqlDbType.Int
                },
                returnValueParam
            };
            // The three placeholders follow the array order and are passed positionally to the
            // procedure.
            var _r = _context.SqlQuery<Usp_Air_ListPaxWithPNRResult>("EXEC @returnValue = [dbo].[Usp_Air_ListPaxWithPNR] @keyWord, @subAgentId, @corporateId", parameters, cancellationToken);
            var mapped = new List<Usp_Air_ListPaxWithPNR_Result>();
            mapped = _r.Adapt<List<Usp_Air_ListPaxWithPNR_Result>>();

            returnValue?.SetValue(returnValueParam.Value);

            return mapped;
        }

        /// <summary>
        /// Sends a location name and a SmallInt language id to Usp_Air_SearchLocation, and returns
        /// the rows mapped to Usp_Air_SearchLocation_Result.
        /// </summary>
        public virtual List<Usp_Air_SearchLocation_Result> Usp_Air_SearchLocation(string LocationName, short? LanguageId, OutputParameter<int> returnValue = null, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
        {
            var returnValueParam = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = SqlDbType.Int
            };

            var parameters = new[]
            {
                new SqlParameter
                {
                    // Limited to 100 characters, with null sent as SQL NULL.
                    ParameterName = "LocationName",
                    Size = 100,
                    Value = LocationName ?? Convert.DBNull,
                    SqlDbType = SqlDbType.NVarChar
                },
                new SqlParameter
                {
                    ParameterName = "LanguageId",
                    Value = LanguageId.HasValue ? LanguageId : (object)Convert.DBNull,
                    SqlDbType = SqlDbType.SmallInt
                },
                returnValueParam
            };
            var _r = _context.SqlQuery<Usp_Air_SearchLocationResult>("EXEC @returnValue = [dbo].[Usp_Air_SearchLocation] @LocationName, @LanguageId", parameters, cancellationToken);
            var mapped = new List<Usp_Air_SearchLocation_Result>();
            mapped = _r.Adapt<List<Usp_Air_SearchLocation_Result>>();

            returnValue?.SetValue(returnValueParam.Value);

            return mapped;
        }

        /// <summary>
        /// Takes the same inputs as Usp_Air_SearchLocation but calls a different procedure with its
        /// own row and result types. Mapster maps each pair independently, so changing one result
        /// type does not affect the other.
        /// </summary>
        public virtual List<Usp_Air_SearchLocation_ForHotel_Result> Usp_Air_SearchLocation_ForHotel(string LocationName, short? LanguageId, OutputParameter<int> returnValue = null, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
        {
            var returnValueParam = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = SqlDbType.Int
            };

            var parameters = new[]
            {
                new SqlParameter
                {
                    ParameterName = "LocationName",
                    Size = 100,
                    Value = LocationName ?? Convert.DBNull,
                    SqlDbType = SqlDbType.NVarChar
                },
                new SqlParameter
                {
                    ParameterName = "LanguageId",
                    Value = LanguageId.HasValue ? LanguageId : (object)Convert.DBNull,
                    SqlDbType = SqlDbType.SmallInt
                },
                returnValueParam
            };
            // The intermediate type Usp_Air_SearchLocation_ForHotelResult must expose the columns
            // this procedure returns for the rows to materialize.
            var _r = _context.SqlQuery<Usp_Air_SearchLocation_ForHotelResult>("EXEC @returnValue = [dbo].[Usp_Air_SearchLocation_ForHotel] @LocationName, @LanguageId", parameters, cancellationToken);
            var mapped = new List<Usp_Air_SearchLocation_ForHotel_Result>();
            mapped = _r.Adapt<List<Usp_Air_SearchLocation_ForHotel_Result>>();

            returnValue?.SetValue(returnValueParam.Value);

            return mapped;
        }

        /// <summary>
        /// Sends an airline name and a SmallInt language id to Usp_Airline_SupplierLocation, and
        /// maps its rows to Usp_Airline_SupplierLocation_Result.
        /// </summary>
        public virtual List<Usp_Airline_SupplierLocation_Result> Usp_Airline_SupplierLocation(string AirlineName, short? LanguageId, OutputParameter<int> returnValue = null, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
        {
            var returnValueParam = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = SqlDbType.Int
            };

            var parameters = new[]
            {
                new SqlParameter
                {
                    // The name here is AirlineName, with a lowercase l, unlike AirLineName in
                    // Usp_Air_Line_List. Each must match its own placeholder in its EXEC text.
                    ParameterName = "AirlineName",
                    Size = 100,
                    Value = AirlineName ?? Convert.DBNull,
                    SqlDbType = SqlDbType.NVarChar
                },
                new SqlParameter
                {
                    ParameterName = "LanguageId",
                    Value = LanguageId.HasValue ? LanguageId : (object)Convert.DBNull,
                    SqlDbType = SqlDbType.SmallInt
                },
                returnValueParam
            };
            var _r = _context.SqlQuery<Usp_Airline_SupplierLocationResult>("EXEC @returnValue = [dbo].[Usp_Airline_SupplierLocation] @AirlineName, @LanguageId", parameters, cancellationToken);
            var mapped = new List<Usp_Airline_SupplierLocation_Result>();
            mapped = _r.Adapt<List<Usp_Airline_SupplierLocation_Result>>();

            returnValue?.SetValue(returnValueParam.Value);

            return mapped;
        }

        /// <summary>
        /// Calls Usp_ApprovedOrderList with nineteen filter values and maps its rows to
        /// Usp_ApprovedOrderList_Result. Dates are sent as text, so no date conversion happens on
        /// this side. Total goes as decimal(10,2), which allows up to 99,999,999.99. Every argument
        /// left null reaches the procedure as SQL NULL.
        /// </summary>
        public virtual List<Usp_ApprovedOrderList_Result> Usp_ApprovedOrderList(int? Userid, int? FilterType, string ApplyFromDate, string ApplyToDate, string Corporate, int? TransNo, long? OrderNo, string ApprovedDate, string BookingType, string BookDate, string OrderedBy, string ApprovedBy, string Status, string TravelDate, string BookingDetail, string PaxDetail, string PNRNo, decimal? Total, string DocumentNo, OutputParameter<int> returnValue = null, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
        {
            var returnValueParam = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = SqlDbType.Int
            };

            var parameters = new[]
            {
                new SqlParameter
                {
                    // The Int and BigInt parameters carry no Size. OrderNo is a long, so order
                    // numbers above 2,147,483,647 fit where an int would overflow.
                    ParameterName = "Userid",
                    Value = Userid.HasValue ? Userid : (object)Convert.DBNull,
                    SqlDbType = SqlDbType.Int
                },
                new SqlParameter
                {
                    ParameterName = "FilterType",
                    Value = FilterType.HasValue ? FilterType : (object)Convert.DBNull,
                    SqlDbType = SqlDbType.Int
                },
                new SqlParameter
                {
                    ParameterName = "ApplyFromDate",
                    Size = 20,
                    Value = ApplyFromDate ?? Convert.DBNull,
                    SqlDbType = SqlDbType.NVarChar
                },
                new SqlParameter
                {
                    ParameterName = "ApplyToDate",
                    Size = 20,
                    Value = ApplyToDate ?? Convert.DBNull,
                    SqlDbType = SqlDbType.NVarChar
                },
                new SqlParameter
                {
                    ParameterName = "Corporate",
                    Size = 200,
                    Value = Corporate ?? Convert.DBNull,
                    SqlDbType = SqlDbType.NVarChar
                },
                new SqlParameter
                {
                    ParameterName = "TransNo",
                    Value = TransNo.HasValue ? TransNo : (object)Convert.DBNull,
                    SqlDbType = SqlDbType.Int
                },
                new SqlParameter
                {
                    ParameterName = "OrderNo",
                    Value = OrderNo.HasValue ? OrderNo : (object)Convert.DBNull,
                    SqlDbType = SqlDbType.BigInt
                },
                new SqlParameter
                {
                    ParameterName = "ApprovedDate",
                    Size = 200,
                    Value = ApprovedDate ?? Convert.DBNull,
                    SqlDbType = SqlDbType.NVarChar
                },
                new SqlParameter
                {
                    ParameterName = "BookingType",
                    Size = 200,
                    Value = BookingType ?? Convert.DBNull,
                    SqlDbType = SqlDbType.NVarChar
                },
                new SqlParameter
                {
                    ParameterName = "BookDate",
                    Size = 200,
                    Value = BookDate ?? Convert.DBNull,
                    SqlDbType = SqlDbType.NVarChar
                },
                new SqlParameter
                {
                    ParameterName = "OrderedBy",
                    Size = 200,
                    Value = OrderedBy ?? Convert.DBNull,
                    SqlDbType = SqlDbType.NVarChar
                },
                new SqlParameter
                {
                    ParameterName = "ApprovedBy",
                    Size = 200,
                    Value = ApprovedBy ?? Convert.DBNull,
                    SqlDbType = SqlDbType.NVarChar
                },
                new SqlParameter
                {
                    ParameterName = "Status",
                    Size = 200,
                    Value = Status ?? Convert.DBNull,
                    SqlDbType = SqlDbType.NVarChar
                },
                new SqlParameter
                {
                    ParameterName = "TravelDate",
                    Size = 200,
                    Value = TravelDate ?? Convert.DBNull,
                    SqlDbType = SqlDbType.NVarChar
                },
                new SqlParameter
                {
                    ParameterName = "BookingDetail",
                    Size = 200,
                    Value = BookingDetail ?? Convert.DBNull,
                    SqlDbType = SqlDbType.NVarChar
                },
                new SqlParameter
                {
                    ParameterName = "PaxDetail",
                    Size = 200,
                    Value = PaxDetail ?? Convert.DBNull,
                    SqlDbType = SqlDbType.NVarChar
                },
                new SqlParameter
                {
                    ParameterName = "PNRNo",
                    Size = 200,
                    Value = PNRNo ?? Convert.DBNull,
                    SqlDbType = SqlDbType.NVarChar
                },
                new SqlParameter
                {
                    ParameterName = "Total",
                    Precision = 10,
                    Scale = 2,
                    Value = Total.HasValue ? Total : (object)Convert.DBNull,
                    SqlDbType = SqlDbType.Decimal
                },
                new SqlParameter
                {
                    ParameterName = "DocumentNo",
                    Size = 100,
                    Value = DocumentNo ?? Convert.DBNull,
                    SqlDbType = SqlDbType.NVarChar
                },
                returnValueParam
            };
            // The nineteen placeholders appear in the same order as the array and bind
            // positionally, so adding a filter means inserting it at the matching position in both
            // the array and this string.
            var _r = _context.SqlQuery<Usp_ApprovedOrderListResult>("EXEC @returnValue = [dbo].[Usp_ApprovedOrderList] @Userid, @FilterType, @ApplyFromDate, @ApplyToDate, @Corporate, @TransNo, @OrderNo, @ApprovedDate, @BookingType, @BookDate, @OrderedBy, @ApprovedBy, @Status, @TravelDate, @BookingDetail, @PaxDetail, @PNRNo, @Total, @DocumentNo", parameters, cancellationToken);
            var mapped = new List<Usp_ApprovedOrderList_Result>();
            // Each order row is copied into the public result type by matching member names.
            mapped = _r.Adapt<List<Usp_ApprovedOrderList_Result>>();

            // As in the other query methods, the status is read only after the rows have been
            // consumed and mapped.
            returnValue?.SetValue(returnValueParam.Value);

            // The mapped list is returned. When the procedure returns no rows, it comes back
            // empty.
            return mapped;
        }
    }
}
