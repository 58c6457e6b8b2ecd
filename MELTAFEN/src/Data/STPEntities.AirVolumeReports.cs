/*
 * Exposes five air-volume report stored procedures as typed methods on the STPEntities context,
 * each following the same path. A method builds one SqlParameter per argument plus an output
 * parameter named returnValue, sends null arguments as database NULL, and runs an EXEC statement
 * through _context that stores the procedure's return code in that output parameter. Four methods
 * read the result rows with DbContextExtensions.SqlQuery into an internal row type and convert
 * them with Mapster into the public _Result type. RPT_AirVolume_ByCarrier instead runs
 * ExecuteSqlRaw and returns its integer. Each method copies the return code into the caller's
 * OutputParameter only after the statement has finished.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Threading;
using Microsoft.EntityFrameworkCore;

using Microsoft.EntityFrameworkCore.ValueGeneration;
using log4net;

using MELTAFEN.Data;
using STPSessionHelper;
using Microsoft.Data.SqlClient;
using Mapster;
using MELTAFEN.Models;
using System.Data.Common;

namespace MELTAFEN.Data
{
    public partial class STPEntities : RENLERIXContext
    {
        #region Procedures





        /// <summary>
        /// Runs the advance-purchase-days report and returns its rows mapped to
        /// RPT_AirVolume_ByAdvancePurchaseDays_Result. Each nullable argument becomes NULL on the
        /// server when not supplied, for example Branch = null sends NULL. Pass an
        /// OutputParameter&lt;int&gt; as returnValue to receive the procedure's return code;
        /// leaving it null just skips that copy. IntervalDiff and MaxGroup are passed to the
        /// procedure unchanged as integers.
        /// </summary>
        public virtual List<RPT_AirVolume_ByAdvancePurchaseDays_Result> RPT_AirVolume_ByAdvancePurchaseDays(DateTime? FromBookingDate, DateTime? ToBookingDate, int? Branch, string CorporateList, string SubAgencyList, string Service, string Type, string FilterUserID, int? UserId, bool? Currency, int? IntervalDiff, int? MaxGroup, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            // Receives the procedure's return code through the "EXEC @returnValue = ..." form. SQL
            // Server returns 0 when a procedure ends without an explicit RETURN value.
            var returnValueParam = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = ParameterDirection.Output,
                SqlDbType = SqlDbType.Int,
            };



 // SqlParameters bind to the @-placeholders in the EXEC text by name, so their order in this array
 // does not matter. The placeholders themselves are passed to the procedure by position, so the
 // EXEC text must list them in the procedure's declared parameter order.
 var parameters = new[] {
     new SqlParameter
            {
                // Because SqlDbType.DateTime is used, a supplied date must fall in the SQL Server
                // datetime range, which starts in the year 1753. A value such as DateTime.MinValue
                // fails when sent, while null is sent as NULL.
                ParameterName = "FromBookingDate",
                Value = FromBookingDate ?? Convert.DBNull,
                SqlDbType = SqlDbType.DateTime,
            },
            new SqlParameter
            {
                ParameterName = "ToBookingDate",
                Value = ToBookingDate ?? Convert.DBNull,
                SqlDbType = SqlDbType.DateTime,
            },
        new SqlParameter
            {
                ParameterName = "Branch",
                Value = Branch ?? Convert.DBNull,
                SqlDbType = SqlDbType.Int,
            },
        new SqlParameter
            {
                ParameterName = "CorporateList",
                Size = -1,
                Value = CorporateList ?? Convert.DBNull,
                SqlDbType = SqlDbType.VarChar,
            },
        new SqlParameter
            {
                ParameterName = "SubAgencyList",
                Size = -1,
                Value = SubAgencyList ?? Convert.DBNull,
                SqlDbType = SqlDbType.VarChar,
            },
        new SqlParameter
            {
                ParameterName = "Service",
                Size = 60,
                Value = Service ?? Convert.DBNull,
                SqlDbType = SqlDbType.NVarChar,
            },
        new SqlParameter
            {
                ParameterName = "Type",
                Size = 60,
                Value = Type ?? Convert.DBNull,
                SqlDbType = SqlDbType.NVarChar,
            },
        new SqlParameter
            {
                ParameterName = "FilterUserID",
                Size = -1,
                Value = FilterUserID ?? Convert.DBNull,
                SqlDbType = SqlDbType.NVarChar,
            },
        new SqlParameter
            {
                ParameterName = "UserId",
                Value = UserId ?? Convert.DBNull,
                SqlDbType = SqlDbType.Int,
            },
        new SqlParameter
            {
                ParameterName = "Currency",
                Value = Currency ?? Convert.DBNull,
                SqlDbType = SqlDbType.Bit,
            },
        new SqlParameter
            {
                ParameterName = "IntervalDiff",
                Value = IntervalDiff ?? Convert.DBNull,
                SqlDbType = SqlDbType.Int,
            },
        new SqlParameter
            {
                ParameterName = "MaxGroup",
                Value = MaxGroup ?? Convert.DBNull,
                SqlDbType = SqlDbType.Int,
            },
        returnValueParam };

            // Executes the procedure and reads its result set as
            // RPT_AirVolume_ByAdvancePurchaseDaysResult rows, honoring cancellationToken. The text
            // lists the twelve input placeholders in the same order as the method's parameters.
            var _result = DbContextExtensions.SqlQuery<RPT_AirVolume_ByAdvancePurchaseDaysResult>(_context, "EXEC @returnValue = [dbo].[RPT_AirVolume_ByAdvancePurchaseDays] @FromBookingDate, @ToBookingDate, @Branch, @CorporateList, @SubAgencyList, @Service, @Type, @FilterUserID, @UserId, @Currency, @IntervalDiff, @MaxGroup", parameters, cancellationToken);


            List<RPT_AirVolume_ByAdvancePurchaseDays_Result> rv = new List<RPT_AirVolume_ByAdvancePurchaseDays_Result>();
            // The as-cast expects SqlQuery to hand back a List instance of the row type.
            List<RPT_AirVolume_ByAdvancePurchaseDaysResult> queryResult = _result as List<RPT_AirVolume_ByAdvancePurchaseDaysResult>;
            // Mapster's Adapt builds a new list, mapping each row to the public result type by
            // matching member names.
            rv = queryResult.Adapt<List<RPT_AirVolume_ByAdvancePurchaseDays_Result>>();



            // Runs only after the rows have been read, because SQL Server sends output and return
            // values after the result set. The null-conditional call leaves callers without an
            // OutputParameter unaffected.
            returnValue?.SetValue(returnValueParam.Value);

            return rv;
        }
        #endregion


        #region Procedures





        /// <summary>
        /// Runs the by-carrier report without reading any rows. The result is the integer from
        /// ExecuteSqlRaw, which reports affected rows, not report rows. The procedure's own return
        /// code comes back only through returnValue.
        /// </summary>
        public virtual int RPT_AirVolume_ByCarrier(DateTime? FromBookingDate, DateTime? ToBookingDate, int? Branch, string CorporateList, string SubAgencyList, string Service, string FilterUserID, int? UserId, bool? Currency, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            // Same output parameter pattern as the other methods: it holds the value captured by
            // "EXEC @returnValue =".
            var returnValueParam = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = ParameterDirection.Output,
                SqlDbType = SqlDbType.Int,
            };



            // Has no Type argument, unlike the advance-purchase-days and segment reports. The nine
            // inputs keep the order in which the EXEC text below lists them.
            var parameters = new[] {
                 new SqlParameter
                        {
                            // Each nullable value goes through the ?? Convert.DBNull pattern
                            // because a plain C# null would leave the parameter without a value.
                            // Using DBNull passes an explicit NULL instead.
                            ParameterName = "FromBookingDate",
                            Value = FromBookingDate ?? Convert.DBNull,
                            SqlDbType = SqlDbType.DateTime,
                        },
                        new SqlParameter
                        {
                            ParameterName = "ToBookingDate",
                            Value = ToBookingDate ?? Convert.DBNull,
                            SqlDbType = SqlDbType.DateTime,
                        },
                    new SqlParameter
                        {
                            ParameterName = "Branch",
                            Value = Branch ?? Convert.DBNull,
                            SqlDbType = SqlDbType.Int,
                        },
                    new SqlParameter
                        {
                            ParameterName = "CorporateList",
                            Size = -1,
                            Value = CorporateList ?? Convert.DBNull,
                            SqlDbType = SqlDbType.VarChar,
                        },
                    new SqlParameter
                        {
                            ParameterName = "SubAgencyList",
                            Size = -1,
                            Value = SubAgencyList ?? Convert.DBNull,
                            SqlDbType = SqlDbType.VarChar,
                        },
                    new SqlParameter
                        {
                            ParameterName = "Service",
                            Size = 60,
                            Value = Service ?? Convert.DBNull,
                            SqlDbType = SqlDbType.NVarChar,
                        },
                    new SqlParameter
                        {
                            ParameterName = "FilterUserID",
                            Size = -1,
                            Value = FilterUserID ?? Convert.DBNull,
                            SqlDbType = SqlDbType.NVarChar,
                        },
                    new SqlParameter
                        {
                            ParameterName = "UserId",
                            Value = UserId ?? Convert.DBNull,
                            SqlDbType = SqlDbType.Int,
                        },
                    new SqlParameter
                        {
                            ParameterName = "Currency",
                            Value = Currency ?? Convert.DBNull,
                            SqlDbType = SqlDbType.Bit,
                        },
                    returnValueParam 
        };


            // Placeholders are passed positionally, so their order must match the parameter order
            // declared by dbo.RPT_AirVolume_ByCarrier.
            string sql = "EXEC @returnValue = [dbo].[RPT_AirVolume_ByCarrier] @FromBookingDate, @ToBookingDate, @Branch, @CorporateList, @SubAgencyList, @Service, @FilterUserID, @UserId, @Currency";

            // ExecuteSqlRaw runs the batch as a non-query command. Any rows the procedure selects
            // are not returned to the caller.
            var result = _context.Database.ExecuteSqlRaw(sql, parameters);

            // Read after ExecuteSqlRaw completes, by which point the provider has filled in the
            // output parameter.
            returnValue?.SetValue(returnValueParam.Value);

            // Returns the ExecuteSqlRaw count, not the procedure return code.
            return result;
        }








        #endregion




        #region Procedures





        /// <summary>
        /// Runs the by-segment report, which takes the same inputs as the advance-purchase-days
        /// report minus IntervalDiff and MaxGroup. Returns the rows mapped to
        /// RPT_AirVolume_BySegment_Result.
        /// </summary>
        public virtual List<RPT_AirVolume_BySegment_Result> RPT_AirVolume_BySegment(DateTime? FromBookingDate, DateTime? ToBookingDate, int? Branch, string CorporateList, string SubAgencyList, string Service, string Type, string FilterUserID, int? UserId, bool? Currency, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            // Output-only integer that the EXEC text assigns the procedure's return code to.
            var returnValueParam = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = ParameterDirection.Output,
                SqlDbType = SqlDbType.Int,
            };



            // String lengths follow the column sizes declared here: Size -1 sends varchar(max) or
            // nvarchar(max). Service and Type are declared as nvarchar(60), so longer text is cut
            // to 60 characters when sent. CorporateList and SubAgencyList are sent as non-Unicode
            // varchar.
            var parameters = new[] {
                 new SqlParameter
                        {
                            // Currency further down is sent as a bit: true becomes 1, false
                            // becomes 0, and null becomes NULL.
                            ParameterName = "FromBookingDate",
                            Value = FromBookingDate ?? Convert.DBNull,
                            SqlDbType = SqlDbType.DateTime,
                        },
                        new SqlParameter
                        {
                            ParameterName = "ToBookingDate",
                            Value = ToBookingDate ?? Convert.DBNull,
                            SqlDbType = SqlDbType.DateTime,
                        },
                    new SqlParameter
                        {
                            ParameterName = "Branch",
                            Value = Branch ?? Convert.DBNull,
                            SqlDbType = SqlDbType.Int,
                        },
                    new SqlParameter
                        {
                            ParameterName = "CorporateList",
                            Size = -1,
                            Value = CorporateList ?? Convert.DBNull,
                            SqlDbType = SqlDbType.VarChar,
                        },
                    new SqlParameter
                        {
                            ParameterName = "SubAgencyList",
                            Size = -1,
                            Value = SubAgencyList ?? Convert.DBNull,
                            SqlDbType = SqlDbType.VarChar,
                        },
                    new SqlParameter
                        {
                            ParameterName = "Service",
                            Size = 60,
                            Value = Service ?? Convert.DBNull,
                            SqlDbType = SqlDbType.NVarChar,
                        },
                    new SqlParameter
                        {
                            ParameterName = "Type",
                            Size = 60,
                            Value = Type ?? Convert.DBNull,
                            SqlDbType = SqlDbType.NVarChar,
                        },
                    new SqlParameter
                        {
                            ParameterName = "FilterUserID",
                            Size = -1,
                            Value = FilterUserID ?? Convert.DBNull,
                            SqlDbType = SqlDbType.NVarChar,
                        },
                    new SqlParameter
                        {
                            ParameterName = "UserId",
                            Value = UserId ?? Convert.DBNull,
                            SqlDbType = SqlDbType.Int,
                        },
                    new SqlParameter
                        {
                            ParameterName = "Currency",
                            Value = Currency ?? Convert.DBNull,
                            SqlDbType = SqlDbType.Bit,
                        },
                    returnValueParam 
        };

            // Ten input placeholders in the same order as the method signature, each bound to the
            // parameter of the same name above.
            var _result = DbContextExtensions.SqlQuery<RPT_AirVolume_BySegmentResult>(_context, "EXEC @returnValue = [dbo].[RPT_AirVolume_BySegment] @FromBookingDate, @ToBookingDate, @Branch, @CorporateList, @SubAgencyList, @Service, @Type, @FilterUserID, @UserId, @Currency", parameters, cancellationToken);


            List<RPT_AirVolume_BySegment_Result> rv = new List<RPT_AirVolume_BySegment_Result>();
            List<RPT_AirVolume_BySegmentResult> queryResult = _result as List<RPT_AirVolume_BySegmentResult>;
            // Converts the internal BySegment row type to the public result type. The empty list
            // created just above is replaced by this mapped list.
            rv = queryResult.Adapt<List<RPT_AirVolume_BySegment_Result>>();



            // Copies the return code only after the result list has been fully built from the
            // reader.
            returnValue?.SetValue(returnValueParam.Value);

            return rv;
        }
        #endregion




        #region Procedures





        /// <summary>
        /// Runs the carrier report that filters by both booking and travel date ranges and by an
        /// Airline list. Rows are returned as Rpt_AirVolumebyCarrier_Result. Unlike the RPT_
        /// methods, UserId is the first argument here.
        /// </summary>
        public virtual List<Rpt_AirVolumebyCarrier_Result> Rpt_AirVolumebyCarrier(int? UserId, DateTime? FromBookingDate, DateTime? ToBookingDate, DateTime? FromTravelDate, DateTime? ToTravelDate, string SubAgencyList, string CorporateList, string Typ, string Airline, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            // Captures the procedure's return code, which is handed back through the optional
            // returnValue argument.
            var returnValueParam = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = ParameterDirection.Output,
                SqlDbType = SqlDbType.Int,
            };



            // Typ is declared as nvarchar(60) and Airline as varchar(max). Each of the four date
            // arguments can be left null independently to send NULL for that bound.
            var parameters = new[] {
                 new SqlParameter
                        {
                            // UserId is listed first here and in the EXEC text, matching this
                            // procedure's parameter order, which differs from the RPT_ methods.
                            ParameterName = "UserId",
                            Value = UserId ?? Convert.DBNull,
                            SqlDbType = SqlDbType.Int,
                        },
                    new SqlParameter
                        {
                            ParameterName = "FromBookingDate",
                            Value = FromBookingDate ?? Convert.DBNull,
                            SqlDbType = SqlDbType.DateTime,
                        },
                        new SqlParameter
                        {
                            ParameterName = "ToBookingDate",
                            Value = ToBookingDate ?? Convert.DBNull,
                            SqlDbType = SqlDbType.DateTime,
                        },
                    new SqlParameter
                        {
                            ParameterName = "FromTravelDate",
                            Value = FromTravelDate ?? Convert.DBNull,
                            SqlDbType = SqlDbType.DateTime,
                        },
                    new SqlParameter
                        {
                            ParameterName = "ToTravelDate",
                            Value = ToTravelDate ?? Convert.DBNull,
                            SqlDbType = SqlDbType.DateTime,
                        },
                    new SqlParameter
                        {
                            ParameterName = "SubAgencyList",
                            Size = -1,
                            Value = SubAgencyList ?? Convert.DBNull,
                            SqlDbType = SqlDbType.VarChar,
                        },
                    new SqlParameter
                        {
                            ParameterName = "CorporateList",
                            Size = -1,
                            Value = CorporateList ?? Convert.DBNull,
                            SqlDbType = SqlDbType.VarChar,
                        },
                    new SqlParameter
                        {
                            ParameterName = "Typ",
                            Size = 60,
                            Value = Typ ?? Convert.DBNull,
                            SqlDbType = SqlDbType.NVarChar,
                        },
                    new SqlParameter
                        {
                            ParameterName = "Airline",
                            Size = -1,
                            Value = Airline ?? Convert.DBNull,
                            SqlDbType = SqlDbType.VarChar,
                        },
                    returnValueParam 
        };

            // The EXEC text order UserId, booking dates, travel dates, SubAgencyList,
            // CorporateList, Typ, Airline must match dbo.Rpt_AirVolumebyCarrier's declared
            // parameter order.
            var _result = DbContextExtensions.SqlQuery<Rpt_AirVolumebyCarrierResult>(_context, "EXEC @returnValue = [dbo].[Rpt_AirVolumebyCarrier] @UserId, @FromBookingDate, @ToBookingDate, @FromTravelDate, @ToTravelDate, @SubAgencyList, @CorporateList, @Typ, @Airline", parameters, cancellationToken);


            List<Rpt_AirVolumebyCarrier_Result> rv = new List<Rpt_AirVolumebyCarrier_Result>();
            List<Rpt_AirVolumebyCarrierResult> queryResult = _result as List<Rpt_AirVolumebyCarrierResult>;
            // Adapt maps each Rpt_AirVolumebyCarrierResult row into a new
            // Rpt_AirVolumebyCarrier_Result by member name.
            rv = queryResult.Adapt<List<Rpt_AirVolumebyCarrier_Result>>();



            // The caller's OutputParameter receives the value only after the query has returned.
            returnValue?.SetValue(returnValueParam.Value);

            return rv;
        }
        #endregion





        #region Procedures





        /// <summary>
        /// Runs the by-class report with booking and travel date ranges, an Applyto selector, and
        /// agency, corporate, airline and class lists. Rows are returned as
        /// Rpt_AirVolumebyClass_Result.
        /// </summary>
        public virtual List<Rpt_AirVolumebyClass_Result> Rpt_AirVolumebyClass(int? UserId, DateTime? FromBookingDate, DateTime? ToBookingDate, DateTime? FromTravelDate, DateTime? ToTravelDate, string Applyto, string SubAgencyList, string CorporateList, string AirlineList, string Class, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            // Output integer that holds the return code from "EXEC @returnValue =".
            var returnValueParam = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = ParameterDirection.Output,
                SqlDbType = SqlDbType.Int,
            };



            // Applyto is declared as varchar(10), so text longer than ten characters is cut when
            // sent. AirlineList and Class are varchar(max).
            var parameters = new[] {
                 new SqlParameter
                        {
                            // Like Rpt_AirVolumebyCarrier, this procedure takes UserId as its
                            // first argument.
                            ParameterName = "UserId",
                            Value = UserId ?? Convert.DBNull,
                            SqlDbType = SqlDbType.Int,
                        },
                    new SqlParameter
                        {
                            ParameterName = "FromBookingDate",
                            Value = FromBookingDate ?? Convert.DBNull,
                            SqlDbType = SqlDbType.DateTime,
                        },
                    new SqlParameter
                        {
                            ParameterName = "ToBookingDate",
                            Value = ToBookingDate ?? Convert.DBNull,
                            SqlDbType = SqlDbType.DateTime,
                        },
                    new SqlParameter
                        {
                            ParameterName = "FromTravelDate",
                            Value = FromTravelDate ?? Convert.DBNull,
                            SqlDbType = SqlDbType.DateTime,
                        },
                    new SqlParameter
                        {
                            ParameterName = "ToTravelDate",
                            Value = ToTravelDate ?? Convert.DBNull,
                            SqlDbType = SqlDbType.DateTime,
                        },
                    new SqlParameter
                        {
                            ParameterName = "Applyto",
                            Size = 10,
                            Value = Applyto ?? Convert.DBNull,
                            SqlDbType = SqlDbType.VarChar,
                        },
                    new SqlParameter
                        {
                            ParameterName = "SubAgencyList",
                            Size = -1,
                            Value = SubAgencyList ?? Convert.DBNull,
                            SqlDbType = SqlDbType.VarChar,
                        },
                    new SqlParameter
                        {
                            ParameterName = "CorporateList",
                            Size = -1,
                            Value = CorporateList ?? Convert.DBNull,
                            SqlDbType = SqlDbType.VarChar,
                        },
                    new SqlParameter
                        {
                            ParameterName = "AirlineList",
                            Size = -1,
                            Value = AirlineList ?? Convert.DBNull,
                            SqlDbType = SqlDbType.VarChar,
                        },
                    new SqlParameter
                        {
                            ParameterName = "Class",
                            Size = -1,
                            Value = Class ?? Convert.DBNull,
                            SqlDbType = SqlDbType.VarChar,
                        },
                    returnValueParam 
        };

            // Ten input placeholders, with Applyto sitting between the travel dates and the list
            // filters, in the order the procedure declares them.
            var _result = DbContextExtensions.SqlQuery<Rpt_AirVolumebyClassResult>(_context, "EXEC @returnValue = [dbo].[Rpt_AirVolumebyClass] @UserId, @FromBookingDate, @ToBookingDate, @FromTravelDate, @ToTravelDate, @Applyto, @SubAgencyList, @CorporateList, @AirlineList, @Class", parameters, cancellationToken);


            List<Rpt_AirVolumebyClass_Result> rv = new List<Rpt_AirVolumebyClass_Result>();
            List<Rpt_AirVolumebyClassResult> queryResult = _result as List<Rpt_AirVolumebyClassResult>;
            // Produces the public result list from the internal Rpt_AirVolumebyClassResult rows
            // through Mapster's name-based mapping.
            rv = queryResult.Adapt<List<Rpt_AirVolumebyClass_Result>>();



            // Same rule as the other reports: the return code is copied only after all rows have
            // been read.
            returnValue?.SetValue(returnValueParam.Value);

            return rv;
        }
        #endregion
    }
}
