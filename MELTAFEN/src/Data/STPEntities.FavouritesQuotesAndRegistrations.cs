/*
 * Wraps fourteen SQL Server stored procedures as methods on the STPEntities context, and each
 * method runs the same sequence. It builds typed SqlParameter objects, runs an EXEC statement
 * through _context.SqlQuery, maps the rows to a caller-facing list with Mapster's Adapt, and then
 * copies the procedure's integer return code into an optional OutputParameter. Each call creates
 * its own parameter objects, so calls share no parameter state. Null arguments become
 * Convert.DBNull, which the server receives as SQL NULL. The return code is read only after the
 * rows are mapped, because SqlClient fills output values once the result rows have been consumed.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Mapster;
using Microsoft.Data.SqlClient;
using Microsoft.EntityFrameworkCore;
using MELTAFEN.Models;

namespace MELTAFEN.Data
{
    public partial class STPEntities : RENLERIXContext
    {
        /// <summary>
        /// Runs spGetFavouriteSearchResult with four optional filters. Any argument left null is
        /// sent as SQL NULL, and the procedure, not this method, decides what a NULL filter means.
        /// </summary>
        public virtual List<spGetFavouriteSearchResult_Result> spGetFavouriteSearchResult(string Service, int? UserId, int? SearchId, int? TripId, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            // The EXEC text assigns the procedure's RETURN code to @returnValue, so this parameter
            // must have the Output direction. With Input, the assigned value would not come back
            // to the client.
            var sqlParameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int
            };

            // Array order does not matter because SqlClient binds these by ParameterName. The
            // order of the @names inside the EXEC string does matter, since EXEC passes them to
            // the procedure positionally.
            var sqlParameters = new SqlParameter[]
            {
                new SqlParameter
                {
                    // Size 20 caps the VarChar input. SqlClient truncates a longer string to this
                    // length, so a 25-character Service reaches the procedure as its first 20
                    // characters.
                    ParameterName = "Service",
                    Size = 20,
                    Value = Service ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.VarChar
                },
                new SqlParameter
                {
                    ParameterName = "UserId",
                    Value = UserId ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.Int
                },
                new SqlParameter
                {
                    ParameterName = "SearchId",
                    Value = SearchId ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.Int
                },
                new SqlParameter
                {
                    ParameterName = "TripId",
                    Value = TripId ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.Int
                },
                sqlParameterreturnValue
            };

            // SqlQuery reads rows into the spGetFavouriteSearchResultResult shape, while callers
            // receive the underscore-named type produced by the mapping below. The
            // cancellationToken is passed straight through to the query.
            var _result = _context.SqlQuery<spGetFavouriteSearchResultResult>("EXEC @returnValue = [dbo].[spGetFavouriteSearchResult] @Service, @UserId, @SearchId, @TripId", sqlParameters, cancellationToken);

            var retVal = new List<spGetFavouriteSearchResult_Result>();
            // Adapt copies each member whose name matches from a query row into a new result
            // object. A column with no matching target property is dropped, and a target property
            // with no source keeps its default value.
            retVal = _result.Adapt<List<spGetFavouriteSearchResult_Result>>();
            // This step must stay after the mapping, because SqlClient sets output values only
            // once the result rows are read. When the caller passes no OutputParameter, the ?.
            // operator discards the return code.
            returnValue?.SetValue(sqlParameterreturnValue.Value);

            return retVal;
        }

        /// <summary>
        /// Looks up favourite trip details for one user. A null UserId is not rejected here and
        /// goes out as SQL NULL.
        /// </summary>
        public virtual List<spGetFavouriteTripDetail_Result> spGetFavouriteTripDetail(int? UserId, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            var sqlParameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int
            };

            var sqlParameters = new SqlParameter[]
            {
                new SqlParameter
                {
                    // Int parameters carry no Size because the SQL type fixes their width. A null
                    // int? becomes Convert.DBNull through the ?? operator.
                    ParameterName = "UserId",
                    Value = UserId ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.Int
                },
                sqlParameterreturnValue
            };

            // With a single input, @UserId is the only positional argument after the procedure
            // name.
            var _result = _context.SqlQuery<spGetFavouriteTripDetailResult>("EXEC @returnValue = [dbo].[spGetFavouriteTripDetail] @UserId", sqlParameters, cancellationToken);

            var retVal = new List<spGetFavouriteTripDetail_Result>();
            // The rows are mapped from spGetFavouriteTripDetailResult to
            // spGetFavouriteTripDetail_Result by matching member names, as in the other methods.
            retVal = _result.Adapt<List<spGetFavouriteTripDetail_Result>>();
            returnValue?.SetValue(sqlParameterreturnValue.Value);

            return retVal;
        }

        /// <summary>
        /// Returns the grand-total rows for one quotation as a list. That list holds however many
        /// rows the procedure selects, which may be none, one or several, not a single scalar.
        /// </summary>
        public virtual List<spGetGrandTotalByQuotationId_Result> spGetGrandTotalByQuotationId(int? QuotationId, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            var sqlParameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int
            };

            var sqlParameters = new SqlParameter[]
            {
                new SqlParameter
                {
                    // A missing QuotationId is passed on as SQL NULL, the same as the other
                    // nullable ids in this class.
                    ParameterName = "QuotationId",
                    Value = QuotationId ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.Int
                },
                sqlParameterreturnValue
            };

            var _result = _context.SqlQuery<spGetGrandTotalByQuotationIdResult>("EXEC @returnValue = [dbo].[spGetGrandTotalByQuotationId] @QuotationId", sqlParameters, cancellationToken);

            var retVal = new List<spGetGrandTotalByQuotationId_Result>();
            retVal = _result.Adapt<List<spGetGrandTotalByQuotationId_Result>>();
            returnValue?.SetValue(sqlParameterreturnValue.Value);

            return retVal;
        }

        /// <summary>
        /// Sends a URL, a role and an IsInsert flag in one call. The bool? maps to a Bit parameter,
        /// so true is sent as 1, false as 0 and null as SQL NULL.
        /// </summary>
        public virtual List<spGetHelpURL_Result> spGetHelpURL(string CurrentUrl, string Role, bool? IsInsert, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            var sqlParameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int
            };

            var sqlParameters = new SqlParameter[]
            {
                new SqlParameter
                {
                    // Size -1 declares NVarChar(max), so CurrentUrl is never truncated on the
                    // client. Role, by contrast, is capped at 100 characters.
                    ParameterName = "CurrentUrl",
                    Size = -1,
                    Value = CurrentUrl ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar
                },
                new SqlParameter
                {
                    ParameterName = "Role",
                    Size = 100,
                    Value = Role ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar
                },
                new SqlParameter
                {
                    ParameterName = "IsInsert",
                    Value = IsInsert ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.Bit
                },
                sqlParameterreturnValue
            };

            // The @names run CurrentUrl, Role, IsInsert. They must stay aligned with the
            // procedure's declared parameter order, because EXEC passes them positionally.
            var _result = _context.SqlQuery<spGetHelpURLResult>("EXEC @returnValue = [dbo].[spGetHelpURL] @CurrentUrl, @Role, @IsInsert", sqlParameters, cancellationToken);

            var retVal = new List<spGetHelpURL_Result>();
            retVal = _result.Adapt<List<spGetHelpURL_Result>>();
            returnValue?.SetValue(sqlParameterreturnValue.Value);

            return retVal;
        }

        /// <summary>
        /// CustomerId is a string here, not an int, and is sent as VarChar(10). A 12-character id
        /// would reach the procedure as its first 10 characters.
        /// </summary>
        public virtual List<spGetINS_MNG_ServiceRule_Result> spGetINS_MNG_ServiceRule(string ServiceName, string AppliedTo, string CustomerId, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            var sqlParameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int
            };

            var sqlParameters = new SqlParameter[]
            {
                new SqlParameter
                {
                    // ServiceName and AppliedTo are both non-Unicode VarChar(50). Characters
                    // outside the database code page may not survive the conversion.
                    ParameterName = "ServiceName",
                    Size = 50,
                    Value = ServiceName ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.VarChar
                },
                new SqlParameter
                {
                    ParameterName = "AppliedTo",
                    Size = 50,
                    Value = AppliedTo ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.VarChar
                },
                new SqlParameter
                {
                    ParameterName = "CustomerId",
                    Size = 10,
                    Value = CustomerId ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.VarChar
                },
                sqlParameterreturnValue
            };

            // Three positional arguments follow the procedure name in the order ServiceName,
            // AppliedTo, CustomerId.
            var _result = _context.SqlQuery<spGetINS_MNG_ServiceRuleResult>("EXEC @returnValue = [dbo].[spGetINS_MNG_ServiceRule] @ServiceName, @AppliedTo, @CustomerId", sqlParameters, cancellationToken);

            var retVal = new List<spGetINS_MNG_ServiceRule_Result>();
            // The mapped list is built from spGetINS_MNG_ServiceRuleResult rows, and it is
            // complete before the return code is read.
            retVal = _result.Adapt<List<spGetINS_MNG_ServiceRule_Result>>();
            returnValue?.SetValue(sqlParameterreturnValue.Value);

            return retVal;
        }

        /// <summary>
        /// Pairs a VarChar(15) BookingType with a nullable int BookingId. If both are null, two SQL
        /// NULLs are sent and the procedure decides the outcome.
        /// </summary>
        public virtual List<spGetInterConnectingSearchDetail_Result> spGetInterConnectingSearchDetail(string BookingType, int? BookingId, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            var sqlParameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int
            };

            var sqlParameters = new SqlParameter[]
            {
                new SqlParameter
                {
                    // A BookingType longer than 15 characters is truncated to 15 by SqlClient
                    // before it is sent.
                    ParameterName = "BookingType",
                    Size = 15,
                    Value = BookingType ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.VarChar
                },
                new SqlParameter
                {
                    ParameterName = "BookingId",
                    Value = BookingId ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.Int
                },
                sqlParameterreturnValue
            };

            var _result = _context.SqlQuery<spGetInterConnectingSearchDetailResult>("EXEC @returnValue = [dbo].[spGetInterConnectingSearchDetail] @BookingType, @BookingId", sqlParameters, cancellationToken);

            var retVal = new List<spGetInterConnectingSearchDetail_Result>();
            retVal = _result.Adapt<List<spGetInterConnectingSearchDetail_Result>>();
            returnValue?.SetValue(sqlParameterreturnValue.Value);

            return retVal;
        }

        /// <summary>
        /// One of five methods here whose only input is BatchVersionNo, alongside spGetQuote,
        /// spGetRegisteredCompanies, spGetRegisteredUsers and spGetServices. They differ only in
        /// the procedure name and the row types, so any change to the shared pattern has to be
        /// repeated in each of them.
        /// </summary>
        public virtual List<spGetMarketAdminData_Result> spGetMarketAdminData(int? BatchVersionNo, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            var sqlParameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int
            };

            var sqlParameters = new SqlParameter[]
            {
                new SqlParameter
                {
                    ParameterName = "BatchVersionNo",
                    Value = BatchVersionNo ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.Int
                },
                sqlParameterreturnValue
            };

            // The batch version is the sole positional argument, and a null value is sent as SQL
            // NULL.
            var _result = _context.SqlQuery<spGetMarketAdminDataResult>("EXEC @returnValue = [dbo].[spGetMarketAdminData] @BatchVersionNo", sqlParameters, cancellationToken);

            var retVal = new List<spGetMarketAdminData_Result>();
            retVal = _result.Adapt<List<spGetMarketAdminData_Result>>();
            returnValue?.SetValue(sqlParameterreturnValue.Value);

            return retVal;
        }

        /// <summary>
        /// Takes the same QuotationId input as spGetGrandTotalByQuotationId but calls a different
        /// procedure and returns a different row type. Nothing here combines the two results.
        /// </summary>
        public virtual List<spGetQuotationBookingDetail_Result> spGetQuotationBookingDetail(int? QuotationId, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            var sqlParameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int
            };

            var sqlParameters = new SqlParameter[]
            {
                new SqlParameter
                {
                    ParameterName = "QuotationId",
                    Value = QuotationId ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.Int
                },
                sqlParameterreturnValue
            };

            // As elsewhere, the returned list is the Adapt output of the raw rows, and the return
            // code is set afterwards.
            var _result = _context.SqlQuery<spGetQuotationBookingDetailResult>("EXEC @returnValue = [dbo].[spGetQuotationBookingDetail] @QuotationId", sqlParameters, cancellationToken);

            var retVal = new List<spGetQuotationBookingDetail_Result>();
            retVal = _result.Adapt<List<spGetQuotationBookingDetail_Result>>();
            returnValue?.SetValue(sqlParameterreturnValue.Value);

            return retVal;
        }

        /// <summary>
        /// Returns the quote rows for a batch version, sending a null BatchVersionNo as SQL NULL.
        /// </summary>
        public virtual List<spGetQuote_Result> spGetQuote(int? BatchVersionNo, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            var sqlParameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int
            };

            var sqlParameters = new SqlParameter[]
            {
                new SqlParameter
                {
                    ParameterName = "BatchVersionNo",
                    Value = BatchVersionNo ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.Int
                },
                sqlParameterreturnValue
            };

            var _result = _context.SqlQuery<spGetQuoteResult>("EXEC @returnValue = [dbo].[spGetQuote] @BatchVersionNo", sqlParameters, cancellationToken);

            var retVal = new List<spGetQuote_Result>();
            retVal = _result.Adapt<List<spGetQuote_Result>>();
            returnValue?.SetValue(sqlParameterreturnValue.Value);

            return retVal;
        }

        /// <summary>
        /// Sends LanguageId as a nullable Int and returns whatever rows spGetReasonforBooking
        /// selects, mapped to spGetReasonforBooking_Result.
        /// </summary>
        public virtual List<spGetReasonforBooking_Result> spGetReasonforBooking(int? LanguageId, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            var sqlParameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int
            };

            var sqlParameters = new SqlParameter[]
            {
                new SqlParameter
                {
                    ParameterName = "LanguageId",
                    Value = LanguageId ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.Int
                },
                sqlParameterreturnValue
            };

            var _result = _context.SqlQuery<spGetReasonforBookingResult>("EXEC @returnValue = [dbo].[spGetReasonforBooking] @LanguageId", sqlParameters, cancellationToken);

            var retVal = new List<spGetReasonforBooking_Result>();
            retVal = _result.Adapt<List<spGetReasonforBooking_Result>>();
            returnValue?.SetValue(sqlParameterreturnValue.Value);

            return retVal;
        }

        /// <summary>
        /// Same BatchVersionNo pattern as spGetMarketAdminData, calling spGetRegisteredCompanies
        /// and mapping to its own row type.
        /// </summary>
        public virtual List<spGetRegisteredCompanies_Result> spGetRegisteredCompanies(int? BatchVersionNo, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            var sqlParameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int
            };

            var sqlParameters = new SqlParameter[]
            {
                new SqlParameter
                {
                    ParameterName = "BatchVersionNo",
                    Value = BatchVersionNo ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.Int
                },
                sqlParameterreturnValue
            };

            var _result = _context.SqlQuery<spGetRegisteredCompaniesResult>("EXEC @returnValue = [dbo].[spGetRegisteredCompanies] @BatchVersionNo", sqlParameters, cancellationToken);

            var retVal = new List<spGetRegisteredCompanies_Result>();
            retVal = _result.Adapt<List<spGetRegisteredCompanies_Result>>();
            returnValue?.SetValue(sqlParameterreturnValue.Value);

            return retVal;
        }

        /// <summary>
        /// Same BatchVersionNo pattern again, this time for spGetRegisteredUsers.
        /// </summary>
        public virtual List<spGetRegisteredUsers_Result> spGetRegisteredUsers(int? BatchVersionNo, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            var sqlParameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int
            };

            var sqlParameters = new SqlParameter[]
            {
                new SqlParameter
                {
                    ParameterName = "BatchVersionNo",
                    Value = BatchVersionNo ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.Int
                },
                sqlParameterreturnValue
            };

            // The EXEC string names the procedure with its dbo schema, so a procedure of the same
            // name in another schema is not picked up.
            var _result = _context.SqlQuery<spGetRegisteredUsersResult>("EXEC @returnValue = [dbo].[spGetRegisteredUsers] @BatchVersionNo", sqlParameters, cancellationToken);

            var retVal = new List<spGetRegisteredUsers_Result>();
            retVal = _result.Adapt<List<spGetRegisteredUsers_Result>>();
            returnValue?.SetValue(sqlParameterreturnValue.Value);

            return retVal;
        }

        /// <summary>
        /// The only method here with no input arguments. Its parameter array holds just the
        /// return-code parameter, and its EXEC text passes no arguments.
        /// </summary>
        public virtual List<spGetSearchByService_Result> spGetSearchByService(OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            var sqlParameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int
            };

            // The return-code parameter must be in the array even without inputs, because the EXEC
            // text refers to @returnValue. SQL Server rejects a batch that uses an undeclared
            // variable.
            var sqlParameters = new SqlParameter[]
            {
                sqlParameterreturnValue
            };

            // No arguments follow the procedure name, so the procedure runs with whatever defaults
            // it declares.
            var _result = _context.SqlQuery<spGetSearchByServiceResult>("EXEC @returnValue = [dbo].[spGetSearchByService]", sqlParameters, cancellationToken);

            var retVal = new List<spGetSearchByService_Result>();
            retVal = _result.Adapt<List<spGetSearchByService_Result>>();
            returnValue?.SetValue(sqlParameterreturnValue.Value);

            return retVal;
        }

        /// <summary>
        /// Last of the BatchVersionNo lookups, following the same build, execute, map, then
        /// read-return-code order.
        /// </summary>
        public virtual List<spGetServices_Result> spGetServices(int? BatchVersionNo, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            var sqlParameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int
            };

            var sqlParameters = new SqlParameter[]
            {
                new SqlParameter
                {
                    ParameterName = "BatchVersionNo",
                    Value = BatchVersionNo ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.Int
                },
                sqlParameterreturnValue
            };

            // Rows are read as spGetServicesResult and then adapted to spGetServices_Result before
            // the return code is copied.
            var _result = _context.SqlQuery<spGetServicesResult>("EXEC @returnValue = [dbo].[spGetServices] @BatchVersionNo", sqlParameters, cancellationToken);

            var retVal = new List<spGetServices_Result>();
            retVal = _result.Adapt<List<spGetServices_Result>>();
            returnValue?.SetValue(sqlParameterreturnValue.Value);

            return retVal;
        }
    }
}
