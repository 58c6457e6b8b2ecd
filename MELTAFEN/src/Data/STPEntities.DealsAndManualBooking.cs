/*
 * Wraps a set of SQL Server stored procedures (deals, featured content, coupon codes, manual hotel
 * and room booking, resell hotels, supplier lists and air templates) as methods on the partial
 * context class. Each method builds an Int output parameter for the @returnValue variable and one
 * SqlParameter per argument, sending nulls as DBNull. It then runs an EXEC batch through _context
 * and copies the procedure's return code into the optional OutputParameter<int>. Every method but
 * one reads rows with _context.SqlQuery into a Models result type and maps them with Mapster's
 * Adapt into the list it returns. Sp_DeleteSupplierData_Pobeda instead runs ExecuteSqlRaw and
 * returns that call's integer. The methods share no state beyond _context, and none needs another
 * to be called first.
 */
using MELTAFEN.Models;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Data;
using System.Threading;
using Microsoft.Data.SqlClient;
using System.Data.Common;
using Mapster;

namespace MELTAFEN.Data
{
    public partial class STPEntities : RENLERIXContext
    {
        /// <summary>
        /// Calls dbo.Sp_Deals with an optional language filter and returns its rows as
        /// Sp_Deals_Result objects. A null LanguageId is passed on as SQL NULL, and the procedure
        /// decides what NULL means. The procedure's RETURN code reaches the caller only through
        /// returnValue, which may be left null; the method is virtual, so a subclass can override
        /// it.
        /// </summary>
        public virtual List<Sp_Deals_Result> Sp_Deals(int? LanguageId, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            // Receives the integer the procedure gives back with RETURN. It is Output rather than
            // ReturnValue because the EXEC batch assigns that code to the T-SQL variable
            // @returnValue, so its name must match that placeholder. A procedure that ends without
            // RETURN yields 0 here.
            var returnValueParameter = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            // A set value uses the (name, value) constructor, which infers Int from the boxed int.
            // DBNull carries no type, so the null branch sets Int by hand and the parameter
            // reaches the server with the same type either way.
            var parameters = new []
            {
                LanguageId.HasValue
                    ? new SqlParameter("LanguageId", LanguageId)
                    : new SqlParameter
                    {
                        ParameterName = "LanguageId",
                        Value = System.DBNull.Value,
                        SqlDbType = System.Data.SqlDbType.Int,
                    },
                returnValueParameter,
            };
            // Arguments after the procedure name are positional, so their order in this text must
            // follow the procedure's declared parameter order. The order of the parameter array
            // does not matter, because SqlClient matches placeholders by name. The cancellation
            // token goes to the query call.
            var _result = _context.SqlQuery<Models.Sp_DealsResult>("EXEC @returnValue = [dbo].[Sp_Deals] @LanguageId", parameters, cancellationToken);

            List<Sp_Deals_Result> ret = new List<Sp_Deals_Result>();
                                        // Mapster's Adapt builds the returned list, copying each
                                        // Models.Sp_DealsResult row into a Sp_Deals_Result by
                                        // matching member names. A member renamed on only one side
                                        // is left at its default.
                                        ret = _result.Adapt<List<Sp_Deals_Result>>();


            // Read after the rows are mapped, because SQL Server sends output values after the
            // result set and ADO.NET fills them in only once the rows have been read to the end.
            // The null-conditional call skips this when the caller passed no holder.
            returnValue?.SetValue(returnValueParameter.Value);

            // An empty result set gives an empty list.
            return ret;
        }

        
        /// <summary>
        /// Runs dbo.Sp_DeleteSupplierData_Pobeda, which takes no arguments and whose rows, if any,
        /// are not read. This method goes through EF Core's ExecuteSqlRaw and returns that call's
        /// integer, the count of rows affected. The procedure's RETURN code is delivered separately
        /// through returnValue.
        /// </summary>
        public virtual int Sp_DeleteSupplierData_Pobeda(OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            var returnValueParameter = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            // Only the return-code parameter is needed, since the procedure is called with no
            // arguments.
            var parameters = new []
            {
                returnValueParameter,
            };
            // ExecuteSqlRaw reports rows affected as counted by SQL Server. If the procedure turns
            // NOCOUNT on, this comes back as -1 however many rows were deleted.
            var _ret = _context.Database.ExecuteSqlRaw("EXEC @returnValue = [dbo].[Sp_DeleteSupplierData_Pobeda]", parameters);

            // ExecuteSqlRaw has finished the command by the time it returns, so the output value
            // is already set here.
            returnValue?.SetValue(returnValueParameter.Value);

            // This is only the affected-row count; a caller who wants the procedure's own status
            // should read returnValue.
            return _ret;
        }

        
        /// <summary>
        /// Calls dbo.Sp_FeaturedCategory with optional type and language filters; either may be
        /// null and is then sent as SQL NULL.
        /// </summary>
        public virtual List<Sp_FeaturedCategory_Result> Sp_FeaturedCategory(int? TypeId, int? LanguageId, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            var returnValueParameter = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            // Both nullable ints get the same typed-null handling as in Sp_Deals. Each keeps its
            // own name, so the two cannot be swapped by mistake even though they share a type.
            var parameters = new []
            {
                TypeId.HasValue
                    ? new SqlParameter("TypeId", TypeId)
                    : new SqlParameter
                    {
                        ParameterName = "TypeId",
                        Value = System.DBNull.Value,
                        SqlDbType = System.Data.SqlDbType.Int,
                    },
                LanguageId.HasValue
                    ? new SqlParameter("LanguageId", LanguageId)
                    : new SqlParameter
                    {
                        ParameterName = "LanguageId",
                        Value = System.DBNull.Value,
                        SqlDbType = System.Data.SqlDbType.Int,
                    },
                returnValueParameter,
            };
            // TypeId must stay before LanguageId in this text, because that is the positional
            // order in which the procedure receives them.
            var _result = _context.SqlQuery<Models.Sp_FeaturedCategoryResult>("EXEC @returnValue = [dbo].[Sp_FeaturedCategory] @TypeId, @LanguageId", parameters, cancellationToken);

            List<Sp_FeaturedCategory_Result> ret = new List<Sp_FeaturedCategory_Result>();
                                        // Rows are mapped by member name from
                                        // Models.Sp_FeaturedCategoryResult into
                                        // Sp_FeaturedCategory_Result.
                                        ret = _result.Adapt<List<Sp_FeaturedCategory_Result>>();


            // As in Sp_Deals, the return code is read only after the rows have been consumed.
            returnValue?.SetValue(returnValueParameter.Value);

            return ret;
        }

        
        /// <summary>
        /// Calls dbo.Sp_FeaturedDestination with an optional language filter, using the same
        /// parameter, mapping and return-code steps as Sp_Deals.
        /// </summary>
        public virtual List<Sp_FeaturedDestination_Result> Sp_FeaturedDestination(int? LanguageId, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            var returnValueParameter = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            var parameters = new []
            {
                LanguageId.HasValue
                    ? new SqlParameter("LanguageId", LanguageId)
                    : new SqlParameter
                    {
                        ParameterName = "LanguageId",
                        Value = System.DBNull.Value,
                        SqlDbType = System.Data.SqlDbType.Int,
                    },
                returnValueParameter,
            };
            // The single argument goes in the procedure's first position; @returnValue is the
            // assignment target, not an argument.
            var _result = _context.SqlQuery<Models.Sp_FeaturedDestinationResult>("EXEC @returnValue = [dbo].[Sp_FeaturedDestination] @LanguageId", parameters, cancellationToken);

            List<Sp_FeaturedDestination_Result> ret = new List<Sp_FeaturedDestination_Result>();
                                        // Rows are mapped by member name from
                                        // Models.Sp_FeaturedDestinationResult into
                                        // Sp_FeaturedDestination_Result.
                                        ret = _result.Adapt<List<Sp_FeaturedDestination_Result>>();


            returnValue?.SetValue(returnValueParameter.Value);

            return ret;
        }

        
        /// <summary>
        /// Calls dbo.Sp_FetchCouponCode for one service type and maps the rows into
        /// Sp_FetchCouponCode_Result. A null ServiceType is sent as SQL NULL.
        /// </summary>
        public virtual List<Sp_FetchCouponCode_Result> Sp_FetchCouponCode(string ServiceType, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            var returnValueParameter = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            var parameters = new []
            {
                new SqlParameter
                {
                    // Declared as NVarChar of size 100, so SqlClient cuts a longer string to its
                    // first 100 characters before sending. A 120-character value would be matched
                    // on its first 100 characters only. Convert.DBNull is the same object as
                    // DBNull.Value.
                    ParameterName = "ServiceType",
                    Size = 100,
                    Value = ServiceType ?? System.Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                returnValueParameter,
            };
            // The service type is the procedure's only positional argument.
            var _result = _context.SqlQuery<Models.Sp_FetchCouponCodeResult>("EXEC @returnValue = [dbo].[Sp_FetchCouponCode] @ServiceType", parameters, cancellationToken);

            List<Sp_FetchCouponCode_Result> ret = new List<Sp_FetchCouponCode_Result>();
                                        ret = _result.Adapt<List<Sp_FetchCouponCode_Result>>();


            returnValue?.SetValue(returnValueParameter.Value);

            return ret;
        }

        
        /// <summary>
        /// Calls dbo.Sp_FetchManualbookingHotelDetails with a destination, a date range and
        /// occupancy limits. Any of these may be null and is then sent as SQL NULL; how a NULL
        /// filter is treated is up to the procedure.
        /// </summary>
        public virtual List<Sp_FetchManualbookingHotelDetails_Result> Sp_FetchManualbookingHotelDetails(string DestinationCity, DateTime? FromDate, DateTime? ToDate, int? MaxAdult, int? MaxChild, int? MaxChildAge, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            var returnValueParameter = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            // A set date uses the inferred DateTime type and a null one is declared DateTime, so
            // both branches match and any time of day is kept. Sp_FetchManualBookingRoomDetails
            // instead sends its dates as SQL Date.
            var parameters = new []
            {
                new SqlParameter
                {
                    // Size -1 declares NVarChar(max), so the destination text is sent whole
                    // however long it is.
                    ParameterName = "DestinationCity",
                    Size = -1,
                    Value = DestinationCity ?? System.Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                FromDate.HasValue
                    ? new SqlParameter("FromDate", FromDate)
                    : new SqlParameter
                    {
                        ParameterName = "FromDate",
                        Value = System.DBNull.Value,
                        SqlDbType = System.Data.SqlDbType.DateTime,
                    },
                ToDate.HasValue
                    ? new SqlParameter("ToDate", ToDate)
                    : new SqlParameter
                    {
                        ParameterName = "ToDate",
                        Value = System.DBNull.Value,
                        SqlDbType = System.Data.SqlDbType.DateTime,
                    },
                MaxAdult.HasValue
                    ? new SqlParameter("MaxAdult", MaxAdult)
                    : new SqlParameter
                    {
                        ParameterName = "MaxAdult",
                        Value = System.DBNull.Value,
                        SqlDbType = System.Data.SqlDbType.Int,
                    },
                MaxChild.HasValue
                    ? new SqlParameter("MaxChild", MaxChild)
                    : new SqlParameter
                    {
                        ParameterName = "MaxChild",
                        Value = System.DBNull.Value,
                        SqlDbType = System.Data.SqlDbType.Int,
                    },
                MaxChildAge.HasValue
                    ? new SqlParameter("MaxChildAge", MaxChildAge)
                    : new SqlParameter
                    {
                        ParameterName = "MaxChildAge",
                        Value = System.DBNull.Value,
                        SqlDbType = System.Data.SqlDbType.Int,
                    },
                returnValueParameter,
            };
            // The six positional arguments follow the procedure's declared order: destination, the
            // two dates, then adults, children and child age.
            var _result = _context.SqlQuery<Models.Sp_FetchManualbookingHotelDetailsResult>("EXEC @returnValue = [dbo].[Sp_FetchManualbookingHotelDetails] @DestinationCity, @FromDate, @ToDate, @MaxAdult, @MaxChild, @MaxChildAge", parameters, cancellationToken);

            List<Sp_FetchManualbookingHotelDetails_Result> ret = new List<Sp_FetchManualbookingHotelDetails_Result>();
                                        // Rows are mapped by member name from
                                        // Models.Sp_FetchManualbookingHotelDetailsResult into the
                                        // caller's result type.
                                        ret = _result.Adapt<List<Sp_FetchManualbookingHotelDetails_Result>>();


            // The return code becomes available only once the hotel rows have all been read.
            returnValue?.SetValue(returnValueParameter.Value);

            return ret;
        }

        
        /// <summary>
        /// Calls dbo.Sp_FetchManualBookingRoomDetails for one hotel with the same date and
        /// occupancy filters as the hotel-details call. Here the hotel key is sent as text and the
        /// dates as SQL Date.
        /// </summary>
        public virtual List<Sp_FetchManualBookingRoomDetails_Result> Sp_FetchManualBookingRoomDetails(string HotelId, DateTime? FromDate, DateTime? ToDate, int? MaxAdult, int? MaxChild, int? MaxChildAge, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            var returnValueParameter = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            // Both date branches set SqlDbType.Date, so a value such as 14:30 on some day reaches
            // the procedure as that day alone, with the time dropped.
            var parameters = new []
            {
                new SqlParameter
                {
                    // HotelId is text, not a number, and Size -1 sends it as NVarChar(max) with no
                    // length limit.
                    ParameterName = "HotelId",
                    Size = -1,
                    Value = HotelId ?? System.Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                FromDate.HasValue
                    ? new SqlParameter("FromDate", FromDate) { SqlDbType = System.Data.SqlDbType.Date }
                    : new SqlParameter
                    {
                        ParameterName = "FromDate",
                        Value = System.DBNull.Value,
                        SqlDbType = System.Data.SqlDbType.Date,
                    },
                ToDate.HasValue
                    ? new SqlParameter("ToDate", ToDate) { SqlDbType = System.Data.SqlDbType.Date }
                    : new SqlParameter
                    {
                        ParameterName = "ToDate",
                        Value = System.DBNull.Value,
                        SqlDbType = System.Data.SqlDbType.Date,
                    },
                MaxAdult.HasValue
                    ? new SqlParameter("MaxAdult", MaxAdult)
                    : new SqlParameter
                    {
                        ParameterName = "MaxAdult",
                        Value = System.DBNull.Value,
                        SqlDbType = System.Data.SqlDbType.Int,
                    },
                MaxChild.HasValue
                    ? new SqlParameter("MaxChild", MaxChild)
                    : new SqlParameter
                    {
                        ParameterName = "MaxChild",
                        Value = System.DBNull.Value,
                        SqlDbType = System.Data.SqlDbType.Int,
                    },
                MaxChildAge.HasValue
                    ? new SqlParameter("MaxChildAge", MaxChildAge)
                    : new SqlParameter
                    {
                        ParameterName = "MaxChildAge",
                        Value = System.DBNull.Value,
                        SqlDbType = System.Data.SqlDbType.Int,
                    },
                returnValueParameter,
            };
            // The argument order mirrors the hotel-details call, with HotelId in the first
            // position instead of the destination.
            var _result = _context.SqlQuery<Models.Sp_FetchManualBookingRoomDetailsResult>("EXEC @returnValue = [dbo].[Sp_FetchManualBookingRoomDetails] @HotelId, @FromDate, @ToDate, @MaxAdult, @MaxChild, @MaxChildAge", parameters, cancellationToken);

            List<Sp_FetchManualBookingRoomDetails_Result> ret = new List<Sp_FetchManualBookingRoomDetails_Result>();
                                        // Rows are mapped by member name from
                                        // Models.Sp_FetchManualBookingRoomDetailsResult into
                                        // Sp_FetchManualBookingRoomDetails_Result.
                                        ret = _result.Adapt<List<Sp_FetchManualBookingRoomDetails_Result>>();


            returnValue?.SetValue(returnValueParameter.Value);

            return ret;
        }

        
        /// <summary>
        /// Calls dbo.Sp_FetchResellHotel, which takes no arguments, and returns every row it yields
        /// mapped into Sp_FetchResellHotel_Result.
        /// </summary>
        public virtual List<Sp_FetchResellHotel_Result> Sp_FetchResellHotel(OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            var returnValueParameter = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            // Holds only the return-code parameter, since the EXEC text has no argument list.
            var parameters = new []
            {
                returnValueParameter,
            };
            var _result = _context.SqlQuery<Models.Sp_FetchResellHotelResult>("EXEC @returnValue = [dbo].[Sp_FetchResellHotel]", parameters, cancellationToken);

            List<Sp_FetchResellHotel_Result> ret = new List<Sp_FetchResellHotel_Result>();
                                        // Rows are mapped by member name from
                                        // Models.Sp_FetchResellHotelResult.
                                        ret = _result.Adapt<List<Sp_FetchResellHotel_Result>>();


            returnValue?.SetValue(returnValueParameter.Value);

            return ret;
        }

        
        /// <summary>
        /// Calls dbo.Sp_FetchSupplierList for an optional user; a null UserId is sent as SQL NULL.
        /// </summary>
        public virtual List<Sp_FetchSupplierList_Result> Sp_FetchSupplierList(long? UserId, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            var returnValueParameter = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            // UserId is a long, so a set value is inferred as BigInt and the null branch declares
            // BigInt to match. An id above int's 2,147,483,647 passes without overflow.
            var parameters = new []
            {
                UserId.HasValue
                    ? new SqlParameter("UserId", UserId)
                    : new SqlParameter
                    {
                        ParameterName = "UserId",
                        Value = System.DBNull.Value,
                        SqlDbType = System.Data.SqlDbType.BigInt,
                    },
                returnValueParameter,
            };
            var _result = _context.SqlQuery<Models.Sp_FetchSupplierListResult>("EXEC @returnValue = [dbo].[Sp_FetchSupplierList] @UserId", parameters, cancellationToken);

            List<Sp_FetchSupplierList_Result> ret = new List<Sp_FetchSupplierList_Result>();
                                        // Rows are mapped by member name from
                                        // Models.Sp_FetchSupplierListResult into
                                        // Sp_FetchSupplierList_Result.
                                        ret = _result.Adapt<List<Sp_FetchSupplierList_Result>>();


            returnValue?.SetValue(returnValueParameter.Value);

            return ret;
        }

        
        /// <summary>
        /// Calls dbo.Sp_FlightDeals with an optional language filter, following the same steps as
        /// Sp_Deals but mapping into Sp_FlightDeals_Result.
        /// </summary>
        public virtual List<Sp_FlightDeals_Result> Sp_FlightDeals(int? LanguageId, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            var returnValueParameter = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            var parameters = new []
            {
                LanguageId.HasValue
                    ? new SqlParameter("LanguageId", LanguageId)
                    : new SqlParameter
                    {
                        ParameterName = "LanguageId",
                        Value = System.DBNull.Value,
                        SqlDbType = System.Data.SqlDbType.Int,
                    },
                returnValueParameter,
            };
            var _result = _context.SqlQuery<Models.Sp_FlightDealsResult>("EXEC @returnValue = [dbo].[Sp_FlightDeals] @LanguageId", parameters, cancellationToken);

            List<Sp_FlightDeals_Result> ret = new List<Sp_FlightDeals_Result>();
                                        // Rows are mapped by member name from
                                        // Models.Sp_FlightDealsResult.
                                        ret = _result.Adapt<List<Sp_FlightDeals_Result>>();


            returnValue?.SetValue(returnValueParameter.Value);

            return ret;
        }

        
        /// <summary>
        /// Calls dbo.sp_GetAirResult_From_Manual_Template with an optional search id and a service
        /// name, either of which may be null.
        /// </summary>
        public virtual List<sp_GetAirResult_From_Manual_Template_Result> sp_GetAirResult_From_Manual_Template(int? SearchId, string Service, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            var returnValueParameter = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            // Service is VarChar of size 20, a non-Unicode type. Characters outside the database's
            // code page may not survive the conversion, and text longer than 20 characters is cut
            // to its first 20 before sending.
            var parameters = new []
            {
                SearchId.HasValue
                    ? new SqlParameter("SearchId", SearchId)
                    : new SqlParameter
                    {
                        ParameterName = "SearchId",
                        Value = System.DBNull.Value,
                        SqlDbType = System.Data.SqlDbType.Int,
                    },
                new SqlParameter
                {
                    ParameterName = "Service",
                    Size = 20,
                    Value = Service ?? System.Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.VarChar,
                },
                returnValueParameter,
            };
            // SearchId comes first and Service second, matching the procedure's positional order.
            // The row type is the sp_GetAirResult_From_Manual_TemplateResult class, which differs
            // from the returned type only by its underscore.
            var _result = _context.SqlQuery<sp_GetAirResult_From_Manual_TemplateResult>("EXEC @returnValue = [dbo].[sp_GetAirResult_From_Manual_Template] @SearchId, @Service", parameters, cancellationToken);

            List<sp_GetAirResult_From_Manual_Template_Result> ret = new List<sp_GetAirResult_From_Manual_Template_Result>();
                                        // Rows are mapped by member name into
                                        // sp_GetAirResult_From_Manual_Template_Result.
                                        ret = _result.Adapt<List<sp_GetAirResult_From_Manual_Template_Result>>();


            returnValue?.SetValue(returnValueParameter.Value);

            return ret;
        }

        
        /// <summary>
        /// Calls dbo.sp_GetAll_ManualHotel_Room_Record for an optional sub-agency; a null
        /// SubagencyId is sent as SQL NULL.
        /// </summary>
        public virtual List<sp_GetAll_ManualHotel_Room_Record_Result> sp_GetAll_ManualHotel_Room_Record(int? SubagencyId, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            var returnValueParameter = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            // SubagencyId follows the same typed-null pattern as the other nullable int arguments.
            var parameters = new []
            {
                SubagencyId.HasValue
                    ? new SqlParameter("SubagencyId", SubagencyId)
                    : new SqlParameter
                    {
                        ParameterName = "SubagencyId",
                        Value = System.DBNull.Value,
                        SqlDbType = System.Data.SqlDbType.Int,
                    },
                returnValueParameter,
            };
            var _result = _context.SqlQuery<Models.sp_GetAll_ManualHotel_Room_RecordResult>("EXEC @returnValue = [dbo].[sp_GetAll_ManualHotel_Room_Record] @SubagencyId", parameters, cancellationToken);

            List<sp_GetAll_ManualHotel_Room_Record_Result> ret = new List<sp_GetAll_ManualHotel_Room_Record_Result>();
                                        // Rows are mapped by member name from
                                        // Models.sp_GetAll_ManualHotel_Room_RecordResult.
                                        ret = _result.Adapt<List<sp_GetAll_ManualHotel_Room_Record_Result>>();


            returnValue?.SetValue(returnValueParameter.Value);

            return ret;
        }

        
        /// <summary>
        /// Calls dbo.sp_GetAllManualHotelRecord with the same optional sub-agency argument as the
        /// room-record call, but returns rows mapped into sp_GetAllManualHotelRecord_Result.
        /// </summary>
        public virtual List<sp_GetAllManualHotelRecord_Result> sp_GetAllManualHotelRecord(int? SubagencyId, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            var returnValueParameter = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            var parameters = new []
            {
                SubagencyId.HasValue
                    ? new SqlParameter("SubagencyId", SubagencyId)
                    : new SqlParameter
                    {
                        ParameterName = "SubagencyId",
                        Value = System.DBNull.Value,
                        SqlDbType = System.Data.SqlDbType.Int,
                    },
                returnValueParameter,
            };
            // Same parameter set as the room-record call, sent to a different procedure.
            var _result = _context.SqlQuery<Models.sp_GetAllManualHotelRecordResult>("EXEC @returnValue = [dbo].[sp_GetAllManualHotelRecord] @SubagencyId", parameters, cancellationToken);

            List<sp_GetAllManualHotelRecord_Result> ret = new List<sp_GetAllManualHotelRecord_Result>();
                                        // Rows are mapped by member name from
                                        // Models.sp_GetAllManualHotelRecordResult.
                                        ret = _result.Adapt<List<sp_GetAllManualHotelRecord_Result>>();


            // The return code is copied only after the mapped rows have been read, as in every
            // query method here.
            returnValue?.SetValue(returnValueParameter.Value);

            return ret;
        }

    }
}
