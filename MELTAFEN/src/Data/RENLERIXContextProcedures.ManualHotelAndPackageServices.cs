/*
 * Runs a set of SQL Server stored procedures in the dbo schema and returns each one's result rows
 * as a typed list. Every method follows the same sequence: build an output SqlParameter for the
 * procedure's RETURN status, build one typed input parameter per argument with null mapped to
 * DBNull, pass an EXEC statement and the parameter array to _context.SqlQueryAsync, then copy the
 * return status into the caller's optional OutputParameter. The methods share no state apart from
 * the _context field. Only the awaited query touches the database; the code around it builds
 * parameters and forwards results.
 */
using System;
using System.Data;
using System.Data.Common;
using Microsoft.Data.SqlClient;
using System.Collections.Generic;
using Microsoft.EntityFrameworkCore;
using MELTAFEN.Models;

namespace MELTAFEN.Data
{
    public partial class RENLERIXContextProcedures : IRENLERIXContextProcedures
    {
        /// <summary>
        /// Returns the rows of Sp_GetA2ABookingPaxDetails for one ManualId, and a null ManualId is
        /// sent as SQL NULL rather than omitted. returnValue is optional; when given, it receives
        /// the procedure's RETURN status after the rows arrive. cancellationToken is handed
        /// straight to the query call.
        /// </summary>
        public virtual async System.Threading.Tasks.Task<List<Sp_GetA2ABookingPaxDetailsResult>> Sp_GetA2ABookingPaxDetailsAsync(int? ManualId, OutputParameter<int> returnValue = null, System.Threading.CancellationToken cancellationToken = default)
        {
            // Output parameter bound to @returnValue in the EXEC text, which is where SQL Server
            // places the procedure's integer RETURN status; it is typed Int so that status
            // converts without loss.
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            // Parameter order in this array does not affect binding, because each SqlParameter is
            // matched to the placeholder of the same name in the EXEC text; the return-status
            // parameter only needs to be present.
            var sqlParameters = new []
            {
                new SqlParameter
                {
                    // The ParameterName has no @ prefix, and SqlClient matches the bare name to
                    // @ManualId. The ?? Convert.DBNull step matters: a SqlParameter whose Value is
                    // null counts as not supplied, so the procedure would fail unless it declares
                    // a default. DBNull instead sends an explicit NULL.
                    ParameterName = "ManualId",
                    Value = ManualId ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.Int,
                },
                parameterreturnValue,
            };
            // The query is awaited before the return status is read because SqlClient fills output
            // parameters only after the result set has been consumed. Reading the status ahead of
            // the await would see no value.
            var _ = await _context.SqlQueryAsync<Sp_GetA2ABookingPaxDetailsResult>("EXEC @returnValue = [dbo].[Sp_GetA2ABookingPaxDetails] @ManualId", sqlParameters, cancellationToken);

            // When the caller passed no OutputParameter the status is dropped. Otherwise SetValue
            // receives the raw object from the SqlParameter rather than an int, so any conversion
            // is left to OutputParameter.
            returnValue?.SetValue(parameterreturnValue.Value);

            // Nothing here checks the list for rows, so callers must handle a result with zero
            // rows themselves.
            return _;
        }

        /// <summary>
        /// Returns Sp_GetA2AOrigins rows for the groups named in GroupIDs. GroupIDs is a single
        /// string passed whole to the procedure, and this method does no parsing of it.
        /// </summary>
        public virtual async System.Threading.Tasks.Task<List<Sp_GetA2AOriginsResult>> Sp_GetA2AOriginsAsync(string GroupIDs, OutputParameter<int> returnValue = null, System.Threading.CancellationToken cancellationToken = default)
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
                    // Size = -1 with NVarChar declares the parameter as nvarchar(max), so a long
                    // list of IDs is sent unchanged rather than cut to a fixed length. nvarchar
                    // also keeps non-ASCII characters intact.
                    ParameterName = "GroupIDs",
                    Size = -1,
                    Value = GroupIDs ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                parameterreturnValue,
            };
            var _ = await _context.SqlQueryAsync<Sp_GetA2AOriginsResult>("EXEC @returnValue = [dbo].[Sp_GetA2AOrigins] @GroupIDs", sqlParameters, cancellationToken);

            returnValue?.SetValue(parameterreturnValue.Value);

            return _;
        }

        /// <summary>
        /// Runs sp_GetAirResult_From_Manual_Template with a search id and a service code. Either
        /// may be null, and a null is sent to the procedure as NULL.
        /// </summary>
        public virtual async System.Threading.Tasks.Task<List<sp_GetAirResult_From_Manual_TemplateResult>> sp_GetAirResult_From_Manual_TemplateAsync(int? SearchId, string Service, OutputParameter<int> returnValue = null, System.Threading.CancellationToken cancellationToken = default)
        {
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            // Service is declared varchar(20), and SqlClient truncates a longer string to the
            // declared Size, so a 25-character code reaches the procedure as its first 20
            // characters. Because the type is varchar rather than nvarchar, characters outside the
            // database code page may not survive.
            var sqlParameters = new []
            {
                new SqlParameter
                {
                    ParameterName = "SearchId",
                    Value = SearchId ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.Int,
                },
                new SqlParameter
                {
                    ParameterName = "Service",
                    Size = 20,
                    Value = Service ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.VarChar,
                },
                parameterreturnValue,
            };
            // The two placeholders are positional: @SearchId fills the procedure's first parameter
            // and @Service its second. The order in this EXEC text must therefore match the
            // procedure's declaration, even though the array order does not matter.
            var _ = await _context.SqlQueryAsync<sp_GetAirResult_From_Manual_TemplateResult>("EXEC @returnValue = [dbo].[sp_GetAirResult_From_Manual_Template] @SearchId, @Service", sqlParameters, cancellationToken);

            returnValue?.SetValue(parameterreturnValue.Value);

            return _;
        }

        /// <summary>
        /// Returns the room-level records from sp_GetAll_ManualHotel_Room_Record for one
        /// sub-agency. It is identical in shape to sp_GetAllManualHotelRecordAsync below and
        /// differs only in the procedure called and the row type.
        /// </summary>
        public virtual async System.Threading.Tasks.Task<List<sp_GetAll_ManualHotel_Room_RecordResult>> sp_GetAll_ManualHotel_Room_RecordAsync(int? SubagencyId, OutputParameter<int> returnValue = null, System.Threading.CancellationToken cancellationToken = default)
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
                    // A null SubagencyId is passed as NULL, and how NULL is handled is decided
                    // inside the procedure, not here.
                    ParameterName = "SubagencyId",
                    Value = SubagencyId ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.Int,
                },
                parameterreturnValue,
            };
            var _ = await _context.SqlQueryAsync<sp_GetAll_ManualHotel_Room_RecordResult>("EXEC @returnValue = [dbo].[sp_GetAll_ManualHotel_Room_Record] @SubagencyId", sqlParameters, cancellationToken);

            returnValue?.SetValue(parameterreturnValue.Value);

            return _;
        }

        /// <summary>
        /// Returns sp_GetAllManualHotelRecord rows for one sub-agency. Its single Int parameter
        /// mirrors the room-record method above, so a change to the SubagencyId type has to be made
        /// in both.
        /// </summary>
        public virtual async System.Threading.Tasks.Task<List<sp_GetAllManualHotelRecordResult>> sp_GetAllManualHotelRecordAsync(int? SubagencyId, OutputParameter<int> returnValue = null, System.Threading.CancellationToken cancellationToken = default)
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
                    ParameterName = "SubagencyId",
                    Value = SubagencyId ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.Int,
                },
                parameterreturnValue,
            };
            var _ = await _context.SqlQueryAsync<sp_GetAllManualHotelRecordResult>("EXEC @returnValue = [dbo].[sp_GetAllManualHotelRecord] @SubagencyId", sqlParameters, cancellationToken);

            returnValue?.SetValue(parameterreturnValue.Value);

            return _;
        }

        /// <summary>
        /// Runs Sp_GetAllPackageServiceOption_Record, which takes no inputs, so the only parameter
        /// is the return-status output.
        /// </summary>
        public virtual async System.Threading.Tasks.Task<List<Sp_GetAllPackageServiceOption_RecordResult>> Sp_GetAllPackageServiceOption_RecordAsync(OutputParameter<int> returnValue = null, System.Threading.CancellationToken cancellationToken = default)
        {
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            // Even without inputs the array is still required, because the EXEC text refers to
            // @returnValue. Without a matching parameter, SQL Server would reject the statement as
            // using an undeclared variable.
            var sqlParameters = new []
            {
                parameterreturnValue,
            };
            var _ = await _context.SqlQueryAsync<Sp_GetAllPackageServiceOption_RecordResult>("EXEC @returnValue = [dbo].[Sp_GetAllPackageServiceOption_Record]", sqlParameters, cancellationToken);

            returnValue?.SetValue(parameterreturnValue.Value);

            return _;
        }

        /// <summary>
        /// Returns sp_GetAllServiceFeeReportForVisa rows for a nationality string of up to 20
        /// characters.
        /// </summary>
        public virtual async System.Threading.Tasks.Task<List<sp_GetAllServiceFeeReportForVisaResult>> sp_GetAllServiceFeeReportForVisaAsync(string Nationality, OutputParameter<int> returnValue = null, System.Threading.CancellationToken cancellationToken = default)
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
                    // NVarChar with Size 20 truncates longer input before it is sent; for example,
                    // a 24-character value arrives as its first 20 characters, so only values that
                    // fit are matched exactly.
                    ParameterName = "Nationality",
                    Size = 20,
                    Value = Nationality ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                parameterreturnValue,
            };
            // Unlike the other calls, this one names the procedure parameter explicitly
            // (@Nationality = @Nationality), so SQL Server binds it by name. The left side must
            // match the procedure's parameter name, and the right side is the SqlParameter defined
            // above.
            var _ = await _context.SqlQueryAsync<sp_GetAllServiceFeeReportForVisaResult>("EXEC @returnValue = [dbo].[sp_GetAllServiceFeeReportForVisa] @Nationality = @Nationality", sqlParameters, cancellationToken);

            returnValue?.SetValue(parameterreturnValue.Value);

            return _;
        }

        /// <summary>
        /// Returns sp_getAttributeValue rows for a type, an input value and an optional corporate
        /// id. All three values are forwarded without validation.
        /// </summary>
        public virtual async System.Threading.Tasks.Task<List<sp_getAttributeValueResult>> sp_getAttributeValueAsync(string type, string Inputvalue, int? Corporateid, OutputParameter<int> returnValue = null, System.Threading.CancellationToken cancellationToken = default)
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
                    // Both strings are varchar(100) and are truncated past 100 characters;
                    // Corporateid, as an Int, needs no size.
                    ParameterName = "type",
                    Size = 100,
                    Value = type ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.VarChar,
                },
                new SqlParameter
                {
                    ParameterName = "Inputvalue",
                    Size = 100,
                    Value = Inputvalue ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.VarChar,
                },
                new SqlParameter
                {
                    ParameterName = "Corporateid",
                    Value = Corporateid ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.Int,
                },
                parameterreturnValue,
            };
            // The positional order here is type, Inputvalue, Corporateid. Both strings share one
            // SQL type, so swapping their placeholders would pass each into the wrong procedure
            // parameter with no error.
            var _ = await _context.SqlQueryAsync<sp_getAttributeValueResult>("EXEC @returnValue = [dbo].[sp_getAttributeValue] @type, @Inputvalue, @Corporateid", sqlParameters, cancellationToken);

            returnValue?.SetValue(parameterreturnValue.Value);

            return _;
        }

        /// <summary>
        /// Returns Sp_GetAvailablePackageService rows for a destination city, a departure date and
        /// a traveller count. Any of the three may be null, and a null input is sent as NULL.
        /// </summary>
        public virtual async System.Threading.Tasks.Task<List<Sp_GetAvailablePackageServiceResult>> Sp_GetAvailablePackageServiceAsync(string DestinationCity, DateTime? DepartureDate, int? PaxCount, OutputParameter<int> returnValue = null, System.Threading.CancellationToken cancellationToken = default)
        {
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            // DepartureDate is sent as SQL datetime, not datetime2, so its time part is rounded to
            // that type's steps of about 3 ms. DateTime.MinValue lies below the datetime range, so
            // passing it raises an overflow before the procedure runs; pass null when there is no
            // date.
            var sqlParameters = new []
            {
                new SqlParameter
                {
                    // DestinationCity is nvarchar(max), so unlike the fixed-size strings elsewhere
                    // it is never truncated.
                    ParameterName = "DestinationCity",
                    Size = -1,
                    Value = DestinationCity ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                new SqlParameter
                {
                    ParameterName = "DepartureDate",
                    Value = DepartureDate ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.DateTime,
                },
                new SqlParameter
                {
                    ParameterName = "PaxCount",
                    Value = PaxCount ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.Int,
                },
                parameterreturnValue,
            };
            var _ = await _context.SqlQueryAsync<Sp_GetAvailablePackageServiceResult>("EXEC @returnValue = [dbo].[Sp_GetAvailablePackageService] @DestinationCity, @DepartureDate, @PaxCount", sqlParameters, cancellationToken);

            returnValue?.SetValue(parameterreturnValue.Value);

            return _;
        }

        /// <summary>
        /// Returns Sp_GetAvailablePackageServiceOption rows for one service id, using the same date
        /// and count parameters as Sp_GetAvailablePackageServiceAsync. Here the service id takes
        /// the place of that method's city name.
        /// </summary>
        public virtual async System.Threading.Tasks.Task<List<Sp_GetAvailablePackageServiceOptionResult>> Sp_GetAvailablePackageServiceOptionAsync(int? ServiceId, DateTime? DepartureDate, int? PaxCount, OutputParameter<int> returnValue = null, System.Threading.CancellationToken cancellationToken = default)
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
                    ParameterName = "ServiceId",
                    Value = ServiceId ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.Int,
                },
                new SqlParameter
                {
                    ParameterName = "DepartureDate",
                    Value = DepartureDate ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.DateTime,
                },
                new SqlParameter
                {
                    ParameterName = "PaxCount",
                    Value = PaxCount ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.Int,
                },
                parameterreturnValue,
            };
            var _ = await _context.SqlQueryAsync<Sp_GetAvailablePackageServiceOptionResult>("EXEC @returnValue = [dbo].[Sp_GetAvailablePackageServiceOption] @ServiceId, @DepartureDate, @PaxCount", sqlParameters, cancellationToken);

            returnValue?.SetValue(parameterreturnValue.Value);

            return _;
        }

        /// <summary>
        /// Runs SP_GetBookingIdNoTicket, which takes no arguments, and returns its rows together
        /// with the optional return status.
        /// </summary>
        public virtual async System.Threading.Tasks.Task<List<SP_GetBookingIdNoTicketResult>> SP_GetBookingIdNoTicketAsync(OutputParameter<int> returnValue = null, System.Threading.CancellationToken cancellationToken = default)
        {
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            var sqlParameters = new []
            {
                parameterreturnValue,
            };
            var _ = await _context.SqlQueryAsync<SP_GetBookingIdNoTicketResult>("EXEC @returnValue = [dbo].[SP_GetBookingIdNoTicket]", sqlParameters, cancellationToken);

            returnValue?.SetValue(parameterreturnValue.Value);

            return _;
        }

        /// <summary>
        /// Returns Sp_GetCBRReport rows for ten optional filters: a user id, three varchar(50) text
        /// fields and three From/To date pairs covering booking, travel and travel-request dates. A
        /// null filter is sent as NULL.
        /// </summary>
        public virtual async System.Threading.Tasks.Task<List<Sp_GetCBRReportResult>> Sp_GetCBRReportAsync(int? UserID, string Saptripid, string EmployeeNumber, string Status, DateTime? FromBookingDate, DateTime? ToBookingDate, DateTime? TravelFromDate, DateTime? TravelToDate, DateTime? TravelRequestFromDate, DateTime? TravelRequestToDate, OutputParameter<int> returnValue = null, System.Threading.CancellationToken cancellationToken = default)
        {
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            // Each date filter uses the SQL datetime type, with the same range limit and rounding
            // as in the package methods. The date ranges are sent as given, and nothing checks
            // that a From date precedes its To date.
            var sqlParameters = new []
            {
                new SqlParameter
                {
                    // The three text filters after this one are varchar(50), so a longer value,
                    // such as an over-length trip id, is truncated to 50 characters before the
                    // procedure sees it.
                    ParameterName = "UserID",
                    Value = UserID ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.Int,
                },
                new SqlParameter
                {
                    ParameterName = "Saptripid",
                    Size = 50,
                    Value = Saptripid ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.VarChar,
                },
                new SqlParameter
                {
                    ParameterName = "EmployeeNumber",
                    Size = 50,
                    Value = EmployeeNumber ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.VarChar,
                },
                new SqlParameter
                {
                    ParameterName = "Status",
                    Size = 50,
                    Value = Status ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.VarChar,
                },
                new SqlParameter
                {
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
                    ParameterName = "TravelFromDate",
                    Value = TravelFromDate ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.DateTime,
                },
                new SqlParameter
                {
                    ParameterName = "TravelToDate",
                    Value = TravelToDate ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.DateTime,
                },
                new SqlParameter
                {
                    ParameterName = "TravelRequestFromDate",
                    Value = TravelRequestFromDate ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.DateTime,
                },
                new SqlParameter
                {
                    ParameterName = "TravelRequestToDate",
                    Value = TravelRequestToDate ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.DateTime,
                },
                parameterreturnValue,
            };
            // The ten positional placeholders follow the same order as the method parameters.
            // Because the six dates share one SQL type, a misordered placeholder here would pass a
            // date into the wrong filter without any error.
            var _ = await _context.SqlQueryAsync<Sp_GetCBRReportResult>("EXEC @returnValue = [dbo].[Sp_GetCBRReport] @UserID, @Saptripid, @EmployeeNumber, @Status, @FromBookingDate, @ToBookingDate, @TravelFromDate, @TravelToDate, @TravelRequestFromDate, @TravelRequestToDate", sqlParameters, cancellationToken);

            returnValue?.SetValue(parameterreturnValue.Value);

            return _;
        }

        public virtual async System.Threading.Tasks.Task<List<Sp_GetCurrencyListResult>> Sp_GetCurrencyListAsync(OutputParameter<int> returnValue = null, System.Threading.CancellationToken cancellationToken = default)
        {
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            var sqlParameters = new []
            {
                parameterreturnValue,
            };
            var _ = await _context.SqlQueryAsync<Sp_GetCurrencyListResult>("EXEC @returnValue = [dbo].[Sp_GetCurrencyList]", sqlParameters, cancellationToken);

            returnValue?.SetValue(parameterreturnValue.Value);

            return _;
        }
    }
}
