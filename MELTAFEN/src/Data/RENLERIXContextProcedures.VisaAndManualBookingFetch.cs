/*
 * Wraps a set of SQL Server stored procedures as async methods that each return the procedure's
 * result rows as a typed list. Every method follows the same path: it builds an Int output
 * parameter for the procedure's return code, builds input parameters with C# nulls mapped to
 * DBNull, and runs an EXEC statement through _context.SqlQueryAsync. Only after that awaited call
 * finishes does it copy the return code into the caller's optional OutputParameter, then it hands
 * back the rows. The methods share no state besides _context, so they can be called in any order.
 */
#nullable disable
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Data.SqlClient;
using MELTAFEN.Models;

namespace MELTAFEN.Data
{
    public partial class RENLERIXContextProcedures : IRENLERIXContextProcedures
    {
        /// <summary>
        /// The six arguments are bound positionally in the EXEC text, so they must stay in the
        /// order the procedure declares them. The SqlParameter array binds by name, so its own
        /// order does not affect which value reaches which placeholder. Passing null for any
        /// argument sends SQL NULL, and it is up to the procedure how it treats a missing city or
        /// date.
        /// </summary>
        public virtual async Task<List<Sp_FetchManualbookingHotelDetailsResult>> Sp_FetchManualbookingHotelDetailsAsync(string DestinationCity, DateTime? FromDate, DateTime? ToDate, int? MaxAdult, int? MaxChild, int? MaxChildAge, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            // Receives the integer the procedure RETURNs through the "@returnValue =" part of the
            // EXEC statement. It is built before the input list so the same instance can be placed
            // in that list and read again after the query.
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            // Each nullable argument is turned into DBNull with the ?? operator, because a
            // SqlParameter whose Value is a C# null is treated as not supplied rather than as SQL
            // NULL.
            var sqlParameters = new []
            {
                new SqlParameter
                {
                    // A Size of -1 declares the parameter as nvarchar(max), so a city name of any
                    // length is sent whole.
                    ParameterName = "DestinationCity",
                    Size = -1,
                    Value =  DestinationCity ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                new SqlParameter
                {
                    ParameterName = "FromDate",
                    Value =  FromDate ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.DateTime,
                },
                new SqlParameter
                {
                    ParameterName = "ToDate",
                    Value =  ToDate ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.DateTime,
                },
                new SqlParameter
                {
                    ParameterName = "MaxAdult",
                    Value =  MaxAdult ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.Int,
                },
                new SqlParameter
                {
                    ParameterName = "MaxChild",
                    Value =  MaxChild ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.Int,
                },
                new SqlParameter
                {
                    ParameterName = "MaxChildAge",
                    Value =  MaxChildAge ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.Int,
                },
                parameterreturnValue,
            };

            // The EXEC text uses SQL Server's "EXEC @rc = proc" form, so the procedure's RETURN
            // value lands in the output parameter while its result set becomes the list. A
            // cancelled token stops the wait and the method ends with that exception, leaving
            // returnValue unset.
            var _ = await _context.SqlQueryAsync<Sp_FetchManualbookingHotelDetailsResult>("EXEC @returnValue = [dbo].[Sp_FetchManualbookingHotelDetails] @DestinationCity, @FromDate, @ToDate, @MaxAdult, @MaxChild, @MaxChildAge", sqlParameters, cancellationToken);

            // Output values are written back to the SqlParameter only once the statement has run,
            // so this read must come after the await. When the caller passes no OutputParameter,
            // the null-conditional call skips the copy and the return code is simply dropped.
            returnValue?.SetValue(parameterreturnValue.Value);

            return _;
        }

        /// <summary>
        /// Same argument shape as the hotel lookup, but keyed by a hotel id string. FromDate and
        /// ToDate are typed Date here, not DateTime, so only the calendar day is sent. A check-in
        /// at 14:30 reaches the procedure as midnight of that same day.
        /// </summary>
        public virtual async Task<List<Sp_FetchManualBookingRoomDetailsResult>> Sp_FetchManualBookingRoomDetailsAsync(string HotelId, DateTime? FromDate, DateTime? ToDate, int? MaxAdult, int? MaxChild, int? MaxChildAge, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            var sqlParameters = new []
            {
                new SqlParameter
                {
                    // HotelId is passed as nvarchar(max) text rather than a number, so any
                    // non-numeric id is left for the procedure to handle.
                    ParameterName = "HotelId",
                    Size = -1,
                    Value =  HotelId ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                new SqlParameter
                {
                    ParameterName = "FromDate",
                    Value =  FromDate ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.Date,
                },
                new SqlParameter
                {
                    ParameterName = "ToDate",
                    Value =  ToDate ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.Date,
                },
                new SqlParameter
                {
                    ParameterName = "MaxAdult",
                    Value =  MaxAdult ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.Int,
                },
                new SqlParameter
                {
                    ParameterName = "MaxChild",
                    Value =  MaxChild ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.Int,
                },
                new SqlParameter
                {
                    ParameterName = "MaxChildAge",
                    Value =  MaxChildAge ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.Int,
                },
                parameterreturnValue,
            };

            // Positional binding again: HotelId must be the procedure's first parameter, followed
            // by the two dates and the three occupancy limits.
            var _ = await _context.SqlQueryAsync<Sp_FetchManualBookingRoomDetailsResult>("EXEC @returnValue = [dbo].[Sp_FetchManualBookingRoomDetails] @HotelId, @FromDate, @ToDate, @MaxAdult, @MaxChild, @MaxChildAge", sqlParameters, cancellationToken);

            returnValue?.SetValue(parameterreturnValue.Value);

            return _;
        }

        /// <summary>
        /// Looks up pending visa rows for the given BotID, with StartPaxID and EndPaxID passed as
        /// the bounds of a range. GetAlldata is sent as a bit: true becomes 1, false becomes 0 and
        /// null becomes SQL NULL. How the range and the flag interact is decided inside the
        /// procedure.
        /// </summary>
        public virtual async Task<List<SP_FetchPendingVisaResult>> SP_FetchPendingVisaAsync(int? BotID, int? StartPaxID, int? EndPaxID, bool? GetAlldata, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            var sqlParameters = new []
            {
                new SqlParameter
                {
                    // Each of the three ids is an Int, so a null leaves that filter as SQL NULL
                    // rather than zero.
                    ParameterName = "BotID",
                    Value =  BotID ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.Int,
                },
                new SqlParameter
                {
                    ParameterName = "StartPaxID",
                    Value =  StartPaxID ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.Int,
                },
                new SqlParameter
                {
                    ParameterName = "EndPaxID",
                    Value =  EndPaxID ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.Int,
                },
                new SqlParameter
                {
                    ParameterName = "GetAlldata",
                    Value =  GetAlldata ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.Bit,
                },
                parameterreturnValue,
            };

            // The four placeholders are positional, so BotID, StartPaxID, EndPaxID and GetAlldata
            // must match the procedure's declared order.
            var _ = await _context.SqlQueryAsync<SP_FetchPendingVisaResult>("EXEC @returnValue = [dbo].[SP_FetchPendingVisa] @BotID, @StartPaxID, @EndPaxID, @GetAlldata", sqlParameters, cancellationToken);

            returnValue?.SetValue(parameterreturnValue.Value);

            return _;
        }

        /// <summary>
        /// Takes no inputs, so the only parameter sent is the return-code output.
        /// </summary>
        public virtual async Task<List<Sp_FetchResellHotelResult>> Sp_FetchResellHotelAsync(OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            // A one-element array is built inline because there are no input parameters to collect
            // first.
            var _ = await _context.SqlQueryAsync<Sp_FetchResellHotelResult>("EXEC @returnValue = [dbo].[Sp_FetchResellHotel]", new[] { parameterreturnValue }, cancellationToken);

            returnValue?.SetValue(parameterreturnValue.Value);

            return _;
        }

        /// <summary>
        /// Fetches the supplier list for a single user id, which is sent as a 64-bit value so the
        /// full long range passes through.
        /// </summary>
        public virtual async Task<List<Sp_FetchSupplierListResult>> Sp_FetchSupplierListAsync(long? UserId, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            var sqlParameters = new []
            {
                new SqlParameter
                {
                    // BigInt matches C# long, so no narrowing happens between the argument and the
                    // parameter.
                    ParameterName = "UserId",
                    Value =  UserId ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.BigInt,
                },
                parameterreturnValue,
            };

            var _ = await _context.SqlQueryAsync<Sp_FetchSupplierListResult>("EXEC @returnValue = [dbo].[Sp_FetchSupplierList] @UserId", sqlParameters, cancellationToken);

            returnValue?.SetValue(parameterreturnValue.Value);

            return _;
        }

        /// <summary>
        /// Like the resell-hotel call, this needs no inputs and returns the document type rows plus
        /// an optional return code.
        /// </summary>
        public virtual async Task<List<sp_FetchVisaDocumentTypeListResult>> sp_FetchVisaDocumentTypeListAsync(OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            var _ = await _context.SqlQueryAsync<sp_FetchVisaDocumentTypeListResult>("EXEC @returnValue = [dbo].[sp_FetchVisaDocumentTypeList]", new[] { parameterreturnValue }, cancellationToken);

            returnValue?.SetValue(parameterreturnValue.Value);

            return _;
        }

        /// <summary>
        /// Reads the service fee grid, filtered by the applied-to text, customer, nationality group
        /// and visa type. Any filter left null is sent as SQL NULL.
        /// </summary>
        public virtual async Task<List<SP_FetchVisaServiceFeeGridDataResult>> SP_FetchVisaServiceFeeGridDataAsync(string pAppliedTo, int? pCustomerId, int? pNationalityGroupID, int? pVisaType, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            var sqlParameters = new []
            {
                new SqlParameter
                {
                    // Size 100 caps the text at 100 characters, and ADO.NET truncates a longer
                    // input value to that length before sending it.
                    ParameterName = "pAppliedTo",
                    Size = 100,
                    Value =  pAppliedTo ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                new SqlParameter
                {
                    ParameterName = "pCustomerId",
                    Value =  pCustomerId ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.Int,
                },
                new SqlParameter
                {
                    ParameterName = "pNationalityGroupID",
                    Value =  pNationalityGroupID ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.Int,
                },
                new SqlParameter
                {
                    ParameterName = "pVisaType",
                    Value =  pVisaType ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.Int,
                },
                parameterreturnValue,
            };

            // Here arguments are bound by name ("@pAppliedTo = @pAppliedTo"), so the procedure's
            // parameter order does not matter, but each left-hand name must exist on the
            // procedure.
            var _ = await _context.SqlQueryAsync<SP_FetchVisaServiceFeeGridDataResult>("EXEC @returnValue = [dbo].[SP_FetchVisaServiceFeeGridData] @pAppliedTo = @pAppliedTo, @pCustomerId = @pCustomerId, @pNationalityGroupID = @pNationalityGroupID, @pVisaType = @pVisaType", sqlParameters, cancellationToken);

            returnValue?.SetValue(parameterreturnValue.Value);

            return _;
        }

        /// <summary>
        /// Returns flight deal rows for one language id. A null LanguageId is sent as SQL NULL, not
        /// as a default language chosen here.
        /// </summary>
        public virtual async Task<List<Sp_FlightDealsResult>> Sp_FlightDealsAsync(int? LanguageId, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            var sqlParameters = new []
            {
                new SqlParameter
                {
                    ParameterName = "LanguageId",
                    Value =  LanguageId ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.Int,
                },
                parameterreturnValue,
            };

            var _ = await _context.SqlQueryAsync<Sp_FlightDealsResult>("EXEC @returnValue = [dbo].[Sp_FlightDeals] @LanguageId", sqlParameters, cancellationToken);

            returnValue?.SetValue(parameterreturnValue.Value);

            return _;
        }

        /// <summary>
        /// Filters the activity status report by a travel-date window, an issue-date window, a
        /// service id and a status text. The four dates are sent as SQL datetime, which only
        /// accepts years 1753 onward, so a value such as DateTime.MinValue fails when the command
        /// runs.
        /// </summary>
        public virtual async Task<List<sp_GetActivityReportedStatusRecordResult>> sp_GetActivityReportedStatusRecordAsync(DateTime? TravelFromDate, DateTime? TravelToDate, DateTime? IssueFromDate, DateTime? IssueToDate, int? ServiceId, string ReportedStatus, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            var sqlParameters = new []
            {
                new SqlParameter
                {
                    // Each date bound is independent, so a caller can set only one side of either
                    // window and leave the other NULL.
                    ParameterName = "TravelFromDate",
                    Value =  TravelFromDate ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.DateTime,
                },
                new SqlParameter
                {
                    ParameterName = "TravelToDate",
                    Value =  TravelToDate ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.DateTime,
                },
                new SqlParameter
                {
                    ParameterName = "IssueFromDate",
                    Value =  IssueFromDate ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.DateTime,
                },
                new SqlParameter
                {
                    ParameterName = "IssueToDate",
                    Value =  IssueToDate ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.DateTime,
                },
                new SqlParameter
                {
                    ParameterName = "ServiceId",
                    Value =  ServiceId ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.Int,
                },
                new SqlParameter
                {
                    ParameterName = "ReportedStatus",
                    Size = 100,
                    Value =  ReportedStatus ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                parameterreturnValue,
            };

            // Six positional placeholders: the two travel dates, then the two issue dates, then
            // ServiceId and ReportedStatus, in the procedure's declared order.
            var _ = await _context.SqlQueryAsync<sp_GetActivityReportedStatusRecordResult>("EXEC @returnValue = [dbo].[sp_GetActivityReportedStatusRecord] @TravelFromDate, @TravelToDate, @IssueFromDate, @IssueToDate, @ServiceId, @ReportedStatus", sqlParameters, cancellationToken);

            returnValue?.SetValue(parameterreturnValue.Value);

            return _;
        }

        /// <summary>
        /// Builds the visa document report for a GUID and a creator name, with the return code
        /// optionally passed back.
        /// </summary>
        public virtual async Task<List<Usp_GetVisaDocumentReportResult>> Usp_GetVisaDocumentReportAsync(Guid? GUID, string CreatedBy, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            var sqlParameters = new []
            {
                new SqlParameter
                {
                    // The Guid maps directly to uniqueidentifier, and null becomes SQL NULL
                    // instead of an all-zero value.
                    ParameterName = "GUID",
                    Value =  GUID ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.UniqueIdentifier,
                },
                new SqlParameter
                {
                    ParameterName = "CreatedBy",
                    Size = 200,
                    Value =  CreatedBy ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                parameterreturnValue,
            };

            // Named binding, as in the fee grid call, so the two arguments cannot be swapped by
            // the procedure's declaration order. CreatedBy is limited to 200 characters by its
            // Size.
            var _ = await _context.SqlQueryAsync<Usp_GetVisaDocumentReportResult>("EXEC @returnValue = [dbo].[Usp_GetVisaDocumentReport] @GUID = @GUID, @CreatedBy = @CreatedBy", sqlParameters, cancellationToken);

            returnValue?.SetValue(parameterreturnValue.Value);

            return _;
        }

        /// <summary>
        /// Loads A2A booking details for one ManualId, sent as an Int. A null id reaches the
        /// procedure as SQL NULL.
        /// </summary>
        public virtual async Task<List<Sp_GetA2ABookingDetailsFromTemplateIDResult>> Sp_GetA2ABookingDetailsFromTemplateIDAsync(int? ManualId, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            var sqlParameters = new []
            {
                new SqlParameter
                {
                    ParameterName = "ManualId",
                    Value =  ManualId ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.Int,
                },
                parameterreturnValue,
            };

            // The list comes straight from SqlQueryAsync with no filtering or mapping here, so the
            // result type's properties must match the procedure's column names.
            var _ = await _context.SqlQueryAsync<Sp_GetA2ABookingDetailsFromTemplateIDResult>("EXEC @returnValue = [dbo].[Sp_GetA2ABookingDetailsFromTemplateID] @ManualId", sqlParameters, cancellationToken);

            returnValue?.SetValue(parameterreturnValue.Value);

            return _;
        }
    }
}
