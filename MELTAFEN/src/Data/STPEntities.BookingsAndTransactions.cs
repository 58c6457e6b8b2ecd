/*
 * Exposes SQL Server stored procedures as typed methods on the STPEntities context. They cover
 * approval rules, booking lists, location lookups, cross-sale lists, failed and pending
 * transactions, family members and profile sync users. Every method follows one path: it builds or
 * borrows an integer output parameter for the procedure's return code, turns each argument into a
 * typed SqlParameter with null mapped to database NULL, and runs an EXEC statement through the
 * shared _context. Row-returning procedures go through _context.SqlQuery and are then mapped by
 * Mapster into the public _Result list type. The two int methods use ExecuteSqlRaw and return its
 * affected-row count. The return code is copied into the caller's OutputParameter, when one is
 * given, only after the call has run.
 */
using Microsoft.Data.SqlClient;
using MELTAFEN.Models;
using System;
using System.Collections.Generic;
using System.Data;
using Microsoft.EntityFrameworkCore;
using System.Linq;
using System.Threading;
using Mapster;

namespace MELTAFEN.Data
{
    public partial class STPEntities : RENLERIXContext
    {
        public virtual List<Usp_getApprovalrulemng_Result> Usp_getApprovalrulemng(int? userid, int? TripTypeId, decimal? amount, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            // When the caller passes an OutputParameter, its SqlParameter is reused so the server
            // fills that same object. Otherwise a local output parameter is made, because the EXEC
            // text always assigns @returnValue and needs something to bind to.
            var returnValueParameter =
                returnValue?.SqlParameter ??
                new SqlParameter
                {
                    ParameterName = "returnValue",
                    Direction = ParameterDirection.Output,
                    SqlDbType = SqlDbType.Int,
                };

            // Names bind to the @ placeholders in the EXEC text by name, so the order of this
            // array does not matter. The placeholder order in the EXEC text does matter, because
            // the arguments reach the procedure by position.
            var sqlParameters = new[]
            {
                new SqlParameter
                {
                    // A null argument becomes Convert.DBNull, which reaches the procedure as SQL
                    // NULL. Leaving Value as C# null would instead make SqlClient treat the
                    // parameter as not supplied.
                    ParameterName = "userid",
                    Value =
                    userid ??
                    Convert.DBNull,
                    SqlDbType = SqlDbType.Int
                },
                new SqlParameter
                {
                    ParameterName = "TripTypeId",
                    Value =
                    TripTypeId ??
                    Convert.DBNull,
                    SqlDbType = SqlDbType.Int
                },
                new SqlParameter
                {
                    ParameterName = "amount",
                    Precision = 19,
                    Scale = 4,
                    Value =
                    amount ??
                    Convert.DBNull,
                    SqlDbType = SqlDbType.Money
                },
                returnValueParameter
            };
            // The statement stores the procedure's integer return code in @returnValue. The rows
            // it selects are read as Usp_getApprovalrulemngResult, a separate type from the public
            // one returned below.
            var _result = _context.SqlQuery<Usp_getApprovalrulemngResult>("EXEC @returnValue = [dbo].[Usp_getApprovalrulemng] @userid, @TripTypeId, @amount", sqlParameters, cancellationToken);
            List<Usp_getApprovalrulemng_Result> result = new List<Usp_getApprovalrulemng_Result>();
            // Mapster copies each row into the public Usp_getApprovalrulemng_Result list, matching
            // members by name. Building the list also enumerates the query, so all rows are read
            // before the output value is taken on the next line.
            result = TypeAdapter.Adapt<List<Usp_getApprovalrulemng_Result>>(_result);
            // SQL Server output values are only available once the result rows have been read,
            // which is why this comes after the adaptation. With no wrapper passed, the call is
            // skipped and the return code is dropped.
            returnValue?.SetValue(returnValueParameter.Value);

            return result;
        }
        /// <summary>
        /// Runs Usp_GetBookingDetails with six text filters and returns the rows as
        /// Usp_GetBookingDetails_Result items. The dates travel as strings rather than date values,
        /// so whatever format the caller passes is exactly what the procedure receives.
        /// </summary>
        public virtual List<Usp_GetBookingDetails_Result> Usp_GetBookingDetails(string BookingType, string BookFromDate, string BookToDate, string PaymentType, string PaymentStatus, string TicketIssueStatus, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            var returnValueParameter =
                returnValue?.SqlParameter ??
                new SqlParameter
                {
                    ParameterName = "returnValue",
                    Direction = ParameterDirection.Output,
                    SqlDbType = SqlDbType.Int,
                };

            var sqlParameters = new[]
            {
                new SqlParameter
                {
                    // Size caps how many characters of each string are sent, here 30 for the type
                    // and 20 for the others. An empty string is not null, so it goes out as ''
                    // rather than NULL, and the procedure may treat the two differently.
                    ParameterName = "BookingType",
                    Size = 30,
                    Value =
                    BookingType ??
                    Convert.DBNull,
                    SqlDbType = SqlDbType.NVarChar
                },
                new SqlParameter
                {
                    ParameterName = "BookFromDate",
                    Size = 20,
                    Value =
                    BookFromDate ??
                    Convert.DBNull,
                    SqlDbType = SqlDbType.NVarChar
                },
                new SqlParameter
                {
                    ParameterName = "BookToDate",
                    Size = 20,
                    Value =
                    BookToDate ??
                    Convert.DBNull,
                    SqlDbType = SqlDbType.NVarChar
                },
                new SqlParameter
                {
                    ParameterName = "PaymentType",
                    Size = 20,
                    Value =
                    PaymentType ??
                    Convert.DBNull,
                    SqlDbType = SqlDbType.NVarChar
                },
                new SqlParameter
                {
                    ParameterName = "PaymentStatus",
                    Size = 20,
                    Value =
                    PaymentStatus ??
                    Convert.DBNull,
                    SqlDbType = SqlDbType.NVarChar
                },
                new SqlParameter
                {
                    ParameterName = "TicketIssueStatus",
                    Size = 20,
                    Value =
                    TicketIssueStatus ??
                    Convert.DBNull,
                    SqlDbType = SqlDbType.NVarChar
                },
                returnValueParameter
            };

            // Adding a filter means adding a SqlParameter above and a placeholder here at the
            // procedure's position. A parameter that appears only in the array is sent but never
            // reaches the procedure.
            var _result = _context.SqlQuery<Usp_GetBookingDetailsResult>("EXEC @returnValue = [dbo].[Usp_GetBookingDetails] @BookingType, @BookFromDate, @BookToDate, @PaymentType, @PaymentStatus, @TicketIssueStatus", sqlParameters, cancellationToken);
            List<Usp_GetBookingDetails_Result> result = new List<Usp_GetBookingDetails_Result>();
            result = TypeAdapter.Adapt<List<Usp_GetBookingDetails_Result>>(_result);
            // Skipped when no OutputParameter was passed; the local output parameter then simply
            // goes out of scope.
            returnValue?.SetValue(returnValueParameter.Value);

            return result;
        }
        /// <summary>
        /// Runs the broader booking search with ten filters: two integer ids, a corporate name of
        /// up to 200 characters, type, a date range as text, payment type and status, booking
        /// status, and a detail string of up to 100 characters. It returns the rows as
        /// Usp_GetBookingDetails_New_Result items.
        /// </summary>
        public virtual List<Usp_GetBookingDetails_New_Result> Usp_GetBookingDetails_New(int? BookingBy, string BookingForCorporate, int? BookingForSubAgency, string BookingType, string BookFromDate, string BookToDate, string PaymentType, string PaymentStatus, string BookingStatus, string BookingDetail, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            var returnValueParameter =
                returnValue?.SqlParameter ??
                new SqlParameter
                {
                    ParameterName = "returnValue",
                    Direction = ParameterDirection.Output,
                    SqlDbType = SqlDbType.Int,
                };

            var sqlParameters = new[]
            {
                new SqlParameter
                {
                    // BookingBy and BookingForSubAgency are the only integer filters here. Null
                    // for either sends NULL, while 0 is sent as the number 0, so callers must pass
                    // null and not 0 when they mean no value.
                    ParameterName = "BookingBy",
                    Value =
                    BookingBy ??
                    Convert.DBNull,
                    SqlDbType = SqlDbType.Int
                },
                new SqlParameter
                {
                    ParameterName = "BookingForCorporate",
                    Size = 200,
                    Value =
                    BookingForCorporate ??
                    Convert.DBNull,
                    SqlDbType = SqlDbType.NVarChar
                },
                new SqlParameter
                {
                    ParameterName = "BookingForSubAgency",
                    Value =
                    BookingForSubAgency ??
                    Convert.DBNull,
                    SqlDbType = SqlDbType.Int
                },
                new SqlParameter
                {
                    ParameterName = "BookingType",
                    Size = 30,
                    Value =
                    BookingType ??
                    Convert.DBNull,
                    SqlDbType = SqlDbType.NVarChar
                },
                new SqlParameter
                {
                    ParameterName = "BookFromDate",
                    Size = 20,
                    Value =
                    BookFromDate ??
                    Convert.DBNull,
                    SqlDbType = SqlDbType.NVarChar
                },
                new SqlParameter
                {
                    ParameterName = "BookToDate",
                    Size = 20,
                    Value =
                    BookToDate ??
                    Convert.DBNull,
                    SqlDbType = SqlDbType.NVarChar
                },
                new SqlParameter
                {
                    ParameterName = "PaymentType",
                    Size = 20,
                    Value =
                    PaymentType ??
                    Convert.DBNull,
                    SqlDbType = SqlDbType.NVarChar
                },
                new SqlParameter
                {
                    ParameterName = "PaymentStatus",
                    Size = 20,
                    Value =
                    PaymentStatus ??
                    Convert.DBNull,
                    SqlDbType = SqlDbType.NVarChar
                },
                new SqlParameter
                {
                    ParameterName = "BookingStatus",
                    Size = 20,
                    Value =
                    BookingStatus ??
                    Convert.DBNull,
                    SqlDbType = SqlDbType.NVarChar
                },
                new SqlParameter
                {
                    ParameterName = "BookingDetail",
                    Size = 100,
                    Value =
                    BookingDetail ??
                    Convert.DBNull,
                    SqlDbType = SqlDbType.NVarChar
                },
                returnValueParameter
            };

            // Ten arguments follow @returnValue in this fixed order. Swapping two placeholders
            // would hand each value to the other procedure parameter, even though the SqlParameter
            // names stay the same.
            var _result = _context.SqlQuery<Usp_GetBookingDetails_NewResult>("EXEC @returnValue = [dbo].[Usp_GetBookingDetails_New] @BookingBy, @BookingForCorporate, @BookingForSubAgency, @BookingType, @BookFromDate, @BookToDate, @PaymentType, @PaymentStatus, @BookingStatus, @BookingDetail", sqlParameters, cancellationToken);
            List<Usp_GetBookingDetails_New_Result> result = new List<Usp_GetBookingDetails_New_Result>();
            result = TypeAdapter.Adapt<List<Usp_GetBookingDetails_New_Result>>(_result);
            returnValue?.SetValue(returnValueParameter.Value);

            return result;
        }
        /// <summary>
        /// Executes Usp_GetBookings without reading any rows. The int returned is the affected-row
        /// count reported by ExecuteSqlRaw, not the procedure's return code, which reaches the
        /// caller only through returnValue.
        /// </summary>
        public virtual int Usp_GetBookings(int? UserId, DateTime? FromDate, DateTime? ToDate, int? ApplyToId, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            var returnValueParameter =
                returnValue?.SqlParameter ??
                new SqlParameter
                {
                    ParameterName = "returnValue",
                    Direction = ParameterDirection.Output,
                    SqlDbType = SqlDbType.Int,
                };

            var sqlParameters = new[]
            {
                new SqlParameter
                {
                    // FromDate and ToDate go out as SqlDbType.DateTime, the SQL datetime type, so
                    // a DateTime earlier than the year 1753 cannot be sent and fails when the
                    // command runs.
                    ParameterName = "UserId",
                    Value =
                    UserId ??
                    Convert.DBNull,
                    SqlDbType = SqlDbType.Int
                },
                new SqlParameter
                {
                    ParameterName = "FromDate",
                    Value =
                    FromDate ??
                    Convert.DBNull,
                    SqlDbType = SqlDbType.DateTime
                },
                new SqlParameter
                {
                    ParameterName = "ToDate",
                    Value =
                    ToDate ??
                    Convert.DBNull,
                    SqlDbType = SqlDbType.DateTime
                },
                new SqlParameter
                {
                    ParameterName = "ApplyToId",
                    Value =
                    ApplyToId ??
                    Convert.DBNull,
                    SqlDbType = SqlDbType.Int
                },
                returnValueParameter
            };
            // ExecuteSqlRaw runs the statement on the context's database connection and discards
            // any rows the procedure selects. It yields the affected-row count, which is -1 when
            // the procedure turns NOCOUNT on.
            var _result = _context.Database.ExecuteSqlRaw("EXEC @returnValue = [dbo].[Usp_GetBookings] @UserId, @FromDate, @ToDate, @ApplyToId", sqlParameters);
            // By this point the command has completed, so the output parameter already holds the
            // return code.
            returnValue?.SetValue(returnValueParameter.Value);

            return _result;
        }
        /// <summary>
        /// Looks up city and country identifiers from a city name and a country name of up to 200
        /// characters each. It returns the matching rows as usp_GetCityCountryId_Result items; null
        /// for either name sends NULL.
        /// </summary>
        public virtual List<usp_GetCityCountryId_Result> usp_GetCityCountryId(string CityName, string CountryName, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            var returnValueParameter =
                returnValue?.SqlParameter ??
                new SqlParameter
                {
                    ParameterName = "returnValue",
                    Direction = ParameterDirection.Output,
                    SqlDbType = SqlDbType.Int,
                };

            var sqlParameters = new[]
            {
                new SqlParameter
                {
                    ParameterName = "CityName",
                    Size = 200,
                    Value =
                    CityName ??
                    Convert.DBNull,
                    SqlDbType = SqlDbType.NVarChar
                },
                new SqlParameter
                {
                    ParameterName = "CountryName",
                    Size = 200,
                    Value =
                    CountryName ??
                    Convert.DBNull,
                    SqlDbType = SqlDbType.NVarChar
                },
                returnValueParameter
            };

            // Two placeholders, in the procedure's order: city first, then country.
            var _result = _context.SqlQuery<usp_GetCityCountryIdResult>("EXEC @returnValue = [dbo].[usp_GetCityCountryId] @CityName, @CountryName", sqlParameters, cancellationToken);
            List<usp_GetCityCountryId_Result> result = new List<usp_GetCityCountryId_Result>();
            result = TypeAdapter.Adapt<List<usp_GetCityCountryId_Result>>(_result);
            returnValue?.SetValue(returnValueParameter.Value);

            return result;
        }
        /// <summary>
        /// Resolves an airport code into country, city and zone rows returned as
        /// usp_GetCountryCityZoneId_ByAirportCode_Result items.
        /// </summary>
        public virtual List<usp_GetCountryCityZoneId_ByAirportCode_Result> usp_GetCountryCityZoneId_ByAirportCode(string AirportCode, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            var returnValueParameter =
                returnValue?.SqlParameter ??
                new SqlParameter
                {
                    ParameterName = "returnValue",
                    Direction = ParameterDirection.Output,
                    SqlDbType = SqlDbType.Int,
                };

            var sqlParameters = new[]
            {
                new SqlParameter
                {
                    // Size -1 with VarChar sends the code as varchar(max). Unlike the other string
                    // parameters it is not cut to a fixed length, and it is sent as non-Unicode
                    // text.
                    ParameterName = "AirportCode",
                    Size = -1,
                    Value =
                    AirportCode ??
                    Convert.DBNull,
                    SqlDbType = SqlDbType.VarChar
                },
                returnValueParameter
            };
            // The single argument follows the return-code assignment; the rows are read as the
            // ...Result type before mapping.
            var _result = _context.SqlQuery<usp_GetCountryCityZoneId_ByAirportCodeResult>("EXEC @returnValue = [dbo].[usp_GetCountryCityZoneId_ByAirportCode] @AirportCode", sqlParameters, cancellationToken);
            List<usp_GetCountryCityZoneId_ByAirportCode_Result> result = new List<usp_GetCountryCityZoneId_ByAirportCode_Result>();
            // Mapster maps each row to the public type; an empty result gives an empty list.
            result = TypeAdapter.Adapt<List<usp_GetCountryCityZoneId_ByAirportCode_Result>>(_result);
            returnValue?.SetValue(returnValueParameter.Value);

            return result;
        }

        /// <summary>
        /// Takes one SearchId and returns the cross-sale rows tied to it; a null SearchId sends
        /// NULL.
        /// </summary>
        public virtual List<usp_GetCrossSaleList_Result> usp_GetCrossSaleList(int? SearchId, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            var returnValueParameter =
                returnValue?.SqlParameter ??
                new SqlParameter
                {
                    ParameterName = "returnValue",
                    Direction = ParameterDirection.Output,
                    SqlDbType = SqlDbType.Int,
                };

            var sqlParameters = new[]
            {
                new SqlParameter
                {
                    ParameterName = "SearchId",
                    Value =
                    SearchId ??
                    Convert.DBNull,
                    SqlDbType = SqlDbType.Int
                },
                returnValueParameter
            };

            // Same pattern as the other row methods: return code into @returnValue, rows read as
            // usp_GetCrossSaleListResult.
            var _result = _context.SqlQuery<usp_GetCrossSaleListResult>("EXEC @returnValue = [dbo].[usp_GetCrossSaleList] @SearchId", sqlParameters, cancellationToken);
            List<usp_GetCrossSaleList_Result> result = new List<usp_GetCrossSaleList_Result>();
            result = TypeAdapter.Adapt<List<usp_GetCrossSaleList_Result>>(_result);

            // Placed after the Adapt call so that the rows have been read and the output value is
            // set.
            returnValue?.SetValue(returnValueParameter.Value);

            return result;
        }
        /// <summary>
        /// Runs Usp_GetCustomerLimitExceeded with no inputs. The result is ExecuteSqlRaw's
        /// affected-row count; for example, 3 if the procedure's statements change three rows. The
        /// procedure's return code goes to returnValue instead.
        /// </summary>
        public virtual int Usp_GetCustomerLimitExceeded(OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            var returnValueParameter =
                returnValue?.SqlParameter ??
                new SqlParameter
                {
                    ParameterName = "returnValue",
                    Direction = ParameterDirection.Output,
                    SqlDbType = SqlDbType.Int,
                };

            // With no procedure arguments, the array holds only the output parameter, which the
            // EXEC text still needs for @returnValue.
            var sqlParameters = new[]
            {
                returnValueParameter
            };
            var _result = _context.Database.ExecuteSqlRaw("EXEC @returnValue = [dbo].[Usp_GetCustomerLimitExceeded]", sqlParameters);
            returnValue?.SetValue(returnValueParameter.Value);

            return _result;
        }

        /// <summary>
        /// Lists the rows returned by Usp_GetFailTransaction, which takes no arguments, as
        /// Usp_GetFailTransaction_Result items.
        /// </summary>
        public virtual List<Usp_GetFailTransaction_Result> Usp_GetFailTransaction(OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            var returnValueParameter =
                returnValue?.SqlParameter ??
                new SqlParameter
                {
                    ParameterName = "returnValue",
                    Direction = ParameterDirection.Output,
                    SqlDbType = SqlDbType.Int,
                };

            var sqlParameters = new[]
            {
                returnValueParameter
            };

            // Only the return-code parameter is bound; the cancellation token is handed to
            // SqlQuery.
            var _result= _context.SqlQuery<Usp_GetFailTransactionResult>("EXEC @returnValue = [dbo].[Usp_GetFailTransaction]", sqlParameters, cancellationToken);

            List<Usp_GetFailTransaction_Result> result = new List<Usp_GetFailTransaction_Result>();
            // The mapped list is what callers receive; the ...Result row type stays inside this
            // method.
            result = TypeAdapter.Adapt<List<Usp_GetFailTransaction_Result>>(_result);

            returnValue?.SetValue(returnValueParameter.Value);

            return result;
        }

        /// <summary>
        /// Returns the family member rows for one user id; a null UserId sends NULL.
        /// </summary>
        public virtual List<usp_GetFamilyMember_Result> usp_GetFamilyMember(int? UserId, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            var returnValueParameter =
                returnValue?.SqlParameter ??
                new SqlParameter
                {
                    ParameterName = "returnValue",
                    Direction = ParameterDirection.Output,
                    SqlDbType = SqlDbType.Int,
                };

            var sqlParameters = new[]
            {
                new SqlParameter
                {
                    ParameterName = "UserId",
                    Value =
                    UserId ??
                    Convert.DBNull,
                    SqlDbType = SqlDbType.Int
                },
                returnValueParameter
            };

            // One placeholder after the return-code assignment.
            var _result = _context.SqlQuery<usp_GetFamilyMemberResult>("EXEC @returnValue = [dbo].[usp_GetFamilyMember] @UserId", sqlParameters, cancellationToken);
            List<usp_GetFamilyMember_Result> result = new List<usp_GetFamilyMember_Result>();
            result = TypeAdapter.Adapt<List<usp_GetFamilyMember_Result>>(_result);
            returnValue?.SetValue(returnValueParameter.Value);

            return result;
        }
        /// <summary>
        /// Finds hotel city and country code rows for a location name of up to 200 characters, in a
        /// given language.
        /// </summary>
        public virtual List<usp_GetHotelCityCountryCode_Result> usp_GetHotelCityCountryCode(string LocationName, short? LanguageId, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            var returnValueParameter =
                returnValue?.SqlParameter ??
                new SqlParameter
                {
                    ParameterName = "returnValue",
                    Direction = ParameterDirection.Output,
                    SqlDbType = SqlDbType.Int,
                };

            var sqlParameters = new[]
            {
                new SqlParameter
                {
                    // LanguageId is sent as SmallInt to match its short type, so any short value,
                    // from -32768 to 32767, fits.
                    ParameterName = "LocationName",
                    Size = 200,
                    Value =
                    LocationName ??
                    Convert.DBNull,
                    SqlDbType = SqlDbType.NVarChar
                },
                new SqlParameter
                {
                    ParameterName = "LanguageId",
                    Value =
                    LanguageId ??
                    Convert.DBNull,
                    SqlDbType = SqlDbType.SmallInt
                },
                returnValueParameter
            };
            // ToList reads all rows into memory before Mapster runs, so the adaptation works on a
            // List. The other row methods hand the query result straight to Adapt.
            var _result = _context.SqlQuery<usp_GetHotelCityCountryCodeResult>("EXEC @returnValue = [dbo].[usp_GetHotelCityCountryCode] @LocationName, @LanguageId", sqlParameters, cancellationToken).ToList();
            List<usp_GetHotelCityCountryCode_Result> result = new List<usp_GetHotelCityCountryCode_Result>();
            result = TypeAdapter.Adapt<List<usp_GetHotelCityCountryCode_Result>>(_result);
            // The rows are already materialized here, so the output value has been set by the time
            // it is read.
            returnValue?.SetValue(returnValueParameter.Value);

            return result;
        }

        /// <summary>
        /// Returns the rows from USP_GetPendingPaymentTransaction, which takes no arguments, as
        /// USP_GetPendingPaymentTransaction_Result items.
        /// </summary>
        public virtual List<USP_GetPendingPaymentTransaction_Result> USP_GetPendingPaymentTransaction(OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            var returnValueParameter =
                returnValue?.SqlParameter ??
                new SqlParameter
                {
                    ParameterName = "returnValue",
                    Direction = ParameterDirection.Output,
                    SqlDbType = SqlDbType.Int,
                };

            var sqlParameters = new[]
            {
                returnValueParameter
            };

            // The statement binds only @returnValue; the selected rows are read as
            // USP_GetPendingPaymentTransactionResult.
            var _result = _context.SqlQuery<USP_GetPendingPaymentTransactionResult>("EXEC @returnValue = [dbo].[USP_GetPendingPaymentTransaction]", sqlParameters, cancellationToken);

            List<USP_GetPendingPaymentTransaction_Result> result = new List<USP_GetPendingPaymentTransaction_Result>();
            result = TypeAdapter.Adapt<List<USP_GetPendingPaymentTransaction_Result>>(_result);

            // Copies the return code after the mapped list has been built from all rows.
            returnValue?.SetValue(returnValueParameter.Value);

            return result;
        }

        /// <summary>
        /// Returns the user rows from usp_GetProfileSyncUserDetail, which takes no arguments, as
        /// usp_GetProfileSyncUserDetail_Result items.
        /// </summary>
        public virtual List<usp_GetProfileSyncUserDetail_Result> usp_GetProfileSyncUserDetail(OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            var returnValueParameter =
                returnValue?.SqlParameter ??
                new SqlParameter
                {
                    ParameterName = "returnValue",
                    Direction = ParameterDirection.Output,
                    SqlDbType = SqlDbType.Int,
                };

            var sqlParameters = new[]
            {
                returnValueParameter
            };

            // Same binding as the other parameterless row methods: only @returnValue, plus the
            // cancellation token passed to SqlQuery.
            var _result = _context.SqlQuery<usp_GetProfileSyncUserDetailResult>("EXEC @returnValue = [dbo].[usp_GetProfileSyncUserDetail]", sqlParameters, cancellationToken);

            List<usp_GetProfileSyncUserDetail_Result> result = new List<usp_GetProfileSyncUserDetail_Result>();
            result = TypeAdapter.Adapt<List<usp_GetProfileSyncUserDetail_Result>>(_result);

            // Runs after mapping, so the rows have been read and the return code can be taken;
            // skipped when no wrapper was passed.
            returnValue?.SetValue(returnValueParameter.Value);

            return result;
        }

    }
}
