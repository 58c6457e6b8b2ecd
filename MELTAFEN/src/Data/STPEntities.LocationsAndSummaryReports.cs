/*
 * Wraps a set of SQL Server stored procedures as typed methods on the STPEntities partial class.
 * Each method builds SqlParameter objects, runs one EXEC statement and hands back either mapped
 * rows or a row count. The row-returning methods send their text through _context.SqlQuery into a
 * row type, materialize it with ToList, and copy the rows into the public result type with
 * Mapster's Adapt. The two update methods call _context.Database.ExecuteSqlRaw instead. Every
 * method captures the procedure's RETURN code in an output parameter named returnValue and copies
 * it to the caller's OutputParameter once the statement has run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Data.SqlClient;
using Microsoft.EntityFrameworkCore;
using System.Data;
using Mapster;
using MELTAFEN.Models;
using MELTAFEN.Data;

namespace MELTAFEN.Data
{
    public partial class STPEntities : RENLERIXContext
    {
        /// <summary>
        /// Runs Usp_LocationList_MessageDetail for one location name and language and returns its
        /// rows as Usp_LocationList_MessageDetail_Result objects. The optional returnValue receives
        /// the procedure's RETURN code, and the token is passed on to the query.
        /// </summary>
        public virtual List<Usp_LocationList_MessageDetail_Result> Usp_LocationList_MessageDetail(string LocationName, short? LanguageId, OutputParameter<int> returnValue = null, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
        {
            // Bound by the "EXEC @returnValue = ..." form, so it captures the integer the
            // procedure RETURNs rather than a column. It is Output-only, so no value is sent, and
            // the value is read only after the rows are consumed.
            var returnValueParameter = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            var parameters = new[]
            {
                new SqlParameter
                {
                    // A null argument is sent as DBNull.Value because SqlClient treats a parameter
                    // whose Value is null as not supplied, which fails for a procedure parameter
                    // without a default. With Size 100, an input longer than 100 characters is cut
                    // to that length before it reaches the server.
                    ParameterName = "LocationName",
                    Size = 100,
                    Value = LocationName ?? (object)DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                new SqlParameter
                {
                    ParameterName = "LanguageId",
                    Value = LanguageId ?? (object)DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.SmallInt,
                },
                returnValueParameter,
            };
           // The EXEC text passes arguments by position, so @LocationName and @LanguageId must
           // stay in the procedure's declared parameter order. ToList forces the whole result set
           // to be read here, before the output value is inspected.
           var _res = _context.SqlQuery<Usp_LocationList_MessageDetailResult>("EXEC @returnValue = [dbo].[Usp_LocationList_MessageDetail] @LocationName, @LanguageId", parameters, cancellationToken).ToList();
            var _result  = new List<Usp_LocationList_MessageDetail_Result>();
            // Adapt builds a new list of the public type by copying matching property values from
            // each row. An empty result set yields an empty list, not null. The freshly created
            // list on the line above is replaced by this one.
            _result = _res.Adapt<List<Usp_LocationList_MessageDetail_Result>>();
            // Output and return values arrive after the result set, so this read comes after
            // ToList. It runs only when the caller passed an OutputParameter.
            returnValue?.SetValue(returnValueParameter.Value);

            return _result;
        }
        /// <summary>
        /// Runs Usp_ManageDestination_City for a single location name and returns the mapped city
        /// rows. It otherwise follows the same parameter, mapping and return-code steps as the
        /// method above.
        /// </summary>
        public virtual List<Usp_ManageDestination_City_Result> Usp_ManageDestination_City(string LocationName, OutputParameter<int> returnValue = null, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
        {
            var returnValueParameter = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            var parameters = new[]
            {
                new SqlParameter
                {
                    // Capped at 100 characters like the other LocationName parameters. A null name
                    // reaches the procedure as SQL NULL.
                    ParameterName = "LocationName",
                    Size = 100,
                    Value = LocationName ?? (object)DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                returnValueParameter,
            };
            // There is only one positional argument after the return-code assignment, so the
            // parameter array holds just this input and the output.
            var _res = _context.SqlQuery<Usp_ManageDestination_CityResult>("EXEC @returnValue = [dbo].[Usp_ManageDestination_City] @LocationName", parameters, cancellationToken).ToList();
            var _result = new List<Usp_ManageDestination_City_Result>();
            _result = _res.Adapt<List<Usp_ManageDestination_City_Result>>();
            returnValue?.SetValue(returnValueParameter.Value);

            return _result;
        }
        /// <summary>
        /// Sends a whole DataTable to Usp_AlmenixRouteSupplierLocation as a table-valued parameter
        /// and returns the mapped rows the procedure selects.
        /// </summary>
        public virtual List<Usp_AlmenixRouteSupplierLocation_Result> Usp_AlmenixRouteSupplierLocation(DataTable AlmenixSupplier, OutputParameter<int> returnValue = null, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
        {
            var returnValueParameter = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            var parameters = new[]
            {
                new SqlParameter
                {
                    // Structured with TypeName makes this a table-valued parameter of the
                    // user-defined table type [dbo].[Supplier_Almenix]. The DataTable's columns
                    // must line up with that type's columns, or the call fails on the server. A
                    // null table is sent as DBNull.Value.
                    ParameterName = "AlmenixSupplier",
                    Value = AlmenixSupplier ?? (object)DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.Structured,
                    TypeName = "[dbo].[Supplier_Almenix]",
                },
                returnValueParameter,
            };
             // The table goes to the server in the same round trip as the EXEC, and the rows come
             // back through the same SqlQuery and ToList path as the other readers.
             var _res = _context.SqlQuery<Usp_AlmenixRouteSupplierLocationResult>("EXEC @returnValue = [dbo].[Usp_AlmenixRouteSupplierLocation] @AlmenixSupplier", parameters, cancellationToken).ToList();
            var _result = new List<Usp_AlmenixRouteSupplierLocation_Result>();
            _result = _res.Adapt<List<Usp_AlmenixRouteSupplierLocation_Result>>();
            returnValue?.SetValue(returnValueParameter.Value);

            return _result;
        }
        /// <summary>
        /// Runs Usp_Schedule_Daily_Bookings, which takes no inputs, and returns its rows mapped to
        /// Usp_Schedule_Daily_Bookings_Result.
        /// </summary>
        public virtual List<Usp_Schedule_Daily_Bookings_Result> Usp_Schedule_Daily_Bookings(OutputParameter<int> returnValue = null, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
        {
            var returnValueParameter = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            // The array still has to carry the return-code parameter, since the EXEC text
            // references @returnValue even though there is nothing else to send.
            var parameters = new[]
            {
                returnValueParameter,
            };
            var _res = _context.SqlQuery<Usp_Schedule_Daily_BookingsResult>("EXEC @returnValue = [dbo].[Usp_Schedule_Daily_Bookings]", parameters, cancellationToken).ToList();
            var _result = new List<Usp_Schedule_Daily_Bookings_Result>();
            _result = _res.Adapt<List<Usp_Schedule_Daily_Bookings_Result>>();
            returnValue?.SetValue(returnValueParameter.Value);

            return _result;
        }
        /// <summary>
        /// Runs USP_SetTravelFusionLocationDetail with a route string and an airline. It returns
        /// whatever rows the procedure selects, mapped to the public result type.
        /// </summary>
        public virtual List<USP_SetTravelFusionLocationDetail_Result> USP_SetTravelFusionLocationDetail(string CityRoutes, string Airline, OutputParameter<int> returnValue = null, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
        {
            var returnValueParameter = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            var parameters = new[]
            {
                new SqlParameter
                {
                    // Size -1 maps to nvarchar(max), so the route string is sent without the
                    // 100-character cap applied to Airline below.
                    ParameterName = "CityRoutes",
                    Size = -1,
                    Value = CityRoutes ?? (object)DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                new SqlParameter
                {
                    ParameterName = "Airline",
                    Size = 100,
                    Value = Airline ?? (object)DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                returnValueParameter,
            };
            // CityRoutes is placed first and Airline second, matching the order of the parameter
            // array and the procedure's positional order.
            var _res = _context.SqlQuery<USP_SetTravelFusionLocationDetailResult>("EXEC @returnValue = [dbo].[USP_SetTravelFusionLocationDetail] @CityRoutes, @Airline", parameters, cancellationToken).ToList();
            var _result = new List<USP_SetTravelFusionLocationDetail_Result>();
            _result = _res.Adapt<List<USP_SetTravelFusionLocationDetail_Result>>();
            returnValue?.SetValue(returnValueParameter.Value);

            return _result;
        }
        /// <summary>
        /// Runs Usp_Summary_Report with two optional flags and returns the report rows mapped to
        /// Usp_Summary_Report_Result.
        /// </summary>
        public virtual List<Usp_Summary_Report_Result> Usp_Summary_Report(bool? Show_Corporate, bool? Show_SubAgency, OutputParameter<int> returnValue = null, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
        {
            var returnValueParameter = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            var parameters = new[]
            {
                new SqlParameter
                {
                    // Sent as bit: true becomes 1, false becomes 0, and a null flag becomes SQL
                    // NULL through DBNull.Value. How NULL differs from 0 is left to the procedure.
                    ParameterName = "Show_Corporate",
                    Value = Show_Corporate ?? (object)DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.Bit,
                },
                new SqlParameter
                {
                    ParameterName = "Show_SubAgency",
                    Value = Show_SubAgency ?? (object)DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.Bit,
                },
                returnValueParameter,
            };
            // The flag order here, Show_Corporate then Show_SubAgency, must match the procedure's
            // declared order because the arguments are positional.
            var _res = _context.SqlQuery<Usp_Summary_ReportResult>("EXEC @returnValue = [dbo].[Usp_Summary_Report] @Show_Corporate, @Show_SubAgency", parameters, cancellationToken).ToList();
            var _result = new List<Usp_Summary_Report_Result>();
            _result = _res.Adapt<List<Usp_Summary_Report_Result>>();
            returnValue?.SetValue(returnValueParameter.Value);

            return _result;
        }
        /// <summary>
        /// Runs Usp_Tour_SearchPackage with a location name and language ID. It builds the same two
        /// inputs as Usp_LocationList_MessageDetail but calls a different procedure and maps the
        /// rows to a different type.
        /// </summary>
        public virtual List<Usp_Tour_SearchPackage_Result> Usp_Tour_SearchPackage(string LocationName, short? LanguageId, OutputParameter<int> returnValue = null, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
        {
            var returnValueParameter = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            var parameters = new[]
            {
                new SqlParameter
                {
                    // Same limits as the other location parameters: up to 100 characters, and null
                    // is sent as SQL NULL.
                    ParameterName = "LocationName",
                    Size = 100,
                    Value = LocationName ?? (object)DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                new SqlParameter
                {
                    ParameterName = "LanguageId",
                    Value = LanguageId ?? (object)DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.SmallInt,
                },
                returnValueParameter,
            };
            // The rows are materialized with ToList before Adapt runs, and before the return code
            // is read.
            var _res =  _context.SqlQuery<Usp_Tour_SearchPackageResult>("EXEC @returnValue = [dbo].[Usp_Tour_SearchPackage] @LocationName, @LanguageId", parameters, cancellationToken).ToList();
            var _result = new List<Usp_Tour_SearchPackage_Result>();
            _result = _res.Adapt<List<Usp_Tour_SearchPackage_Result>>();
            returnValue?.SetValue(returnValueParameter.Value);

            return _result;
        }
        /// <summary>
        /// Runs Usp_Travellers_List filtered by traveller name, user type name and language, and
        /// returns the mapped traveller rows.
        /// </summary>
        public virtual List<Usp_Travellers_List_Result> Usp_Travellers_List(string TravellerName, string UserTypeName, short? LanguageId, OutputParameter<int> returnValue = null, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
        {
            var returnValueParameter = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            var parameters = new[]
            {
                new SqlParameter
                {
                    // TravellerName is capped at 100 characters, while UserTypeName below uses
                    // Size -1 (nvarchar(max)) and so is sent at full length.
                    ParameterName = "TravellerName",
                    Size = 100,
                    Value = TravellerName ?? (object)DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                new SqlParameter
                {
                    ParameterName = "UserTypeName",
                    Size = -1,
                    Value = UserTypeName ?? (object)DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                new SqlParameter
                {
                    ParameterName = "LanguageId",
                    Value = LanguageId ?? (object)DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.SmallInt,
                },
                returnValueParameter,
            };
            // Three positional inputs follow the return-code assignment. Reordering the parameter
            // array alone does not change which value the procedure receives, but reordering these
            // placeholders does.
            var _res = _context.SqlQuery<Usp_Travellers_ListResult>("EXEC @returnValue = [dbo].[Usp_Travellers_List] @TravellerName, @UserTypeName, @LanguageId", parameters, cancellationToken).ToList();
            var _result = new List<Usp_Travellers_List_Result>();
            _result = _res.Adapt<List<Usp_Travellers_List_Result>>();
            returnValue?.SetValue(returnValueParameter.Value);

            return _result;
        }
        /// <summary>
        /// Runs usp_TripPlanner_TicketUpdate for an order number and service as a command rather
        /// than a query. It returns the count from ExecuteSqlRaw instead of mapped rows.
        /// </summary>
        public virtual int usp_TripPlanner_TicketUpdate(long? OrderNo, string Service, OutputParameter<int> returnValue = null, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
        {
            var returnValueParameter = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            var parameters = new[]
            {
                new SqlParameter
                {
                    // BigInt matches the long argument. A null order number is sent as SQL NULL.
                    ParameterName = "OrderNo",
                    Value = OrderNo ?? (object)DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.BigInt,
                },
                new SqlParameter
                {
                    ParameterName = "Service",
                    Size = 20,
                    Value = Service ?? (object)DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.VarChar,
                },
                returnValueParameter,
            };
            // ExecuteSqlRaw returns the affected-row count the server reports, which is not the
            // procedure's RETURN code; that code reaches the caller only through returnValue. The
            // cancellation token is not passed to this call.
            var _res = _context.Database.ExecuteSqlRaw("EXEC @returnValue = [dbo].[usp_TripPlanner_TicketUpdate] @OrderNo, @Service", parameters);
            // By the time ExecuteSqlRaw returns, the command has finished, so the output value can
            // be read here.
            returnValue?.SetValue(returnValueParameter.Value);

            return _res;
        }
        /// <summary>
        /// Runs Usp_WS_Usage_Summary_Report with the same two bit flags as Usp_Summary_Report and
        /// returns rows mapped to Usp_WS_Usage_Summary_Report_Result.
        /// </summary>
        public virtual List<Usp_WS_Usage_Summary_Report_Result> Usp_WS_Usage_Summary_Report(bool? Show_Corporate, bool? Show_SubAgency, OutputParameter<int> returnValue = null, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
        {
            var returnValueParameter = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            var parameters = new[]
            {
                new SqlParameter
                {
                    // The flag is nullable. Passing null sends SQL NULL rather than false.
                    ParameterName = "Show_Corporate",
                    Value = Show_Corporate ?? (object)DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.Bit,
                },
                new SqlParameter
                {
                    ParameterName = "Show_SubAgency",
                    Value = Show_SubAgency ?? (object)DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.Bit,
                },
                returnValueParameter,
            };
            // The flags are positional, in the same order as the parameter array, and the rows are
            // materialized before mapping.
            var _res = _context.SqlQuery<Usp_WS_Usage_Summary_ReportResult>("EXEC @returnValue = [dbo].[Usp_WS_Usage_Summary_Report] @Show_Corporate, @Show_SubAgency", parameters, cancellationToken).ToList();
            var _result = new List<Usp_WS_Usage_Summary_Report_Result>();
            _result = _res.Adapt<List<Usp_WS_Usage_Summary_Report_Result>>();
            returnValue?.SetValue(returnValueParameter.Value);

            return _result;
        }
        /// <summary>
        /// Runs UspGetBalance for an integer ID qualified by an ID-type string and returns the
        /// mapped balance rows.
        /// </summary>
        public virtual List<UspGetBalance_Result> UspGetBalance(int? id, string idType, OutputParameter<int> returnValue = null, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
        {
            var returnValueParameter = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            var parameters = new[]
            {
                new SqlParameter
                {
                    // The ID is sent as int, and a null ID becomes SQL NULL. The idType parameter
                    // that follows is capped at 100 characters.
                    ParameterName = "id",
                    Value = id ?? (object)DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.Int,
                },
                new SqlParameter
                {
                    ParameterName = "idType",
                    Size = 100,
                    Value = idType ?? (object)DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                returnValueParameter,
            };
            // id comes before idType in the EXEC text, matching the parameter array; swapping the
            // placeholders would send each value to the other parameter.
            var _res = _context.SqlQuery<UspGetBalanceResult>("EXEC @returnValue = [dbo].[UspGetBalance] @id, @idType", parameters, cancellationToken).ToList();
            var _result = new List<UspGetBalance_Result>();
            _result = _res.Adapt<List<UspGetBalance_Result>>();
            returnValue?.SetValue(returnValueParameter.Value);

            return _result;
        }
        /// <summary>
        /// Runs the VoidTicket procedure for one passenger booking, recording who voided it and a
        /// decimal amount. It returns the affected-row count from ExecuteSqlRaw.
        /// </summary>
        public virtual int VoidTicket(int? bookpaxid, int? Voidby, decimal? VoidSF, OutputParameter<int> returnValue = null, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
        {
            var returnValueParameter = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            var parameters = new[]
            {
                new SqlParameter
                {
                    // bookpaxid and Voidby are both int, so swapping them in the EXEC text would
                    // still succeed on the server but pass each value to the wrong parameter.
                    ParameterName = "bookpaxid",
                    Value = bookpaxid ?? (object)DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.Int,
                },
                new SqlParameter
                {
                    ParameterName = "Voidby",
                    Value = Voidby ?? (object)DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.Int,
                },
                new SqlParameter
                {
                    ParameterName = "VoidSF",
                    Precision = 18,
                    Scale = 2,
                    Value = VoidSF ?? (object)DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.Decimal,
                },
                returnValueParameter,
            };
            // A single command with three positional inputs. As in usp_TripPlanner_TicketUpdate,
            // the integer returned is the affected-row count, not the procedure's RETURN code.
            var _res = _context.Database.ExecuteSqlRaw("EXEC @returnValue = [dbo].[VoidTicket] @bookpaxid, @Voidby, @VoidSF", parameters);
            // Copies the procedure's RETURN code to the caller only when an OutputParameter was
            // supplied. Otherwise the value is dropped.
            returnValue?.SetValue(returnValueParameter.Value);

            return _res;
        }
    }
}
