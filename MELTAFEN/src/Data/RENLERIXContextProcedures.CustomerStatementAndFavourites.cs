/*
 * Runs a set of SQL Server stored procedures as async methods on the partial procedures class, one
 * method per procedure, and returns the rows each one yields as a typed list. Each method follows
 * the same path: it turns its nullable arguments into typed SqlParameters, sending nulls as
 * DBNull.Value, and adds an Int output parameter that catches the procedure's RETURN status
 * through "EXEC @returnValue = ...". It then runs the command through _context.SqlQueryAsync with
 * the caller's cancellation token. Once the await completes, it passes the return code to the
 * caller's optional OutputParameter<int> and returns the list. The methods share only _context and
 * have no required call order.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Microsoft.Data.SqlClient;
using Microsoft.EntityFrameworkCore;
using MELTAFEN.Models;

#nullable disable

namespace MELTAFEN.Data
{
    public partial class RENLERIXContextProcedures : IRENLERIXContextProcedures
    {
        /// <summary>
        /// Runs spGetConfig, whose only parameter is the return-code slot. Passing null for
        /// returnValue means the caller does not want the procedure's return status, but the rows
        /// are queried and returned either way.
        /// </summary>
        public virtual async System.Threading.Tasks.Task<List<spGetConfigResult>> spGetConfigAsync(OutputParameter<int> returnValue = null, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
        {
            // Output parameter for the integer the procedure RETURNs. Each method builds its own
            // instance because SqlClient rejects a SqlParameter that already belongs to another
            // command's parameter collection, so a shared static parameter would throw on the
            // second call.
            var parameterreturnValue = new SqlParameter
                {
                    ParameterName = "returnValue",
                    Direction = System.Data.ParameterDirection.Output,
                    SqlDbType = System.Data.SqlDbType.Int,
                };
                // The "EXEC @returnValue = ..." assignment is what routes the RETURN status into
                // the output parameter. Without it the parameter would never be written and the
                // caller would get no code. The row list is kept in _ until the code has been
                // copied out.
                var _ = await _context.SqlQueryAsync<spGetConfigResult>("EXEC @returnValue = [dbo].[spGetConfig]", new object[] { parameterreturnValue }, cancellationToken);

                // This runs only after the await because SqlClient fills output parameters once
                // the command's results have been consumed, so reading the value earlier could see
                // null. The null-conditional skips the copy when the caller passed no
                // OutputParameter.
                returnValue?.SetValue(parameterreturnValue.Value);

                // Returns the list exactly as SqlQueryAsync produced it, with no filtering or
                // reordering in this method.
                return _;
        }
        /// <summary>
        /// Runs spGetCRRequestTAM with an amount, the corporate, sub-agency and branch ids, and the
        /// IsApprovelLevel2 flag. Every argument is always sent, with a null argument going over as
        /// SQL NULL, so the procedure sees all five parameters on each call.
        /// </summary>
        public virtual async System.Threading.Tasks.Task<List<spGetCRRequestTAMResult>> spGetCRRequestTAMAsync(decimal? CRAmount, int? CorporateId, int? SubAgencyId, int? BranchId, bool? IsApprovelLevel2, OutputParameter<int> returnValue = null, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
        {
            var parameterreturnValue = new SqlParameter
                {
                    ParameterName = "returnValue",
                    Direction = System.Data.ParameterDirection.Output,
                    SqlDbType = System.Data.SqlDbType.Int,
                };
                // SqlClient ties the placeholders in the command text to SqlParameters by name,
                // not by their position in the array. That is why the return-code parameter can
                // sit last in the array while it comes first in the text.
                var _ = await _context.SqlQueryAsync<spGetCRRequestTAMResult>("EXEC @returnValue = [dbo].[spGetCRRequestTAM] @CRAmount, @CorporateId,@SubAgencyId, @BranchId, @IsApprovelLevel2", new object[] { new SqlParameter
                    {
                        // Precision 18 sets the total number of digits the decimal parameter
                        // carries. The (object) cast in the ?? is needed because decimal? and
                        // DBNull have no common type, and the same cast appears on every nullable
                        // argument below.
                        ParameterName = "CRAmount",
                        Precision = 18,
                        Value = CRAmount ?? (object)DBNull.Value,
                        SqlDbType = System.Data.SqlDbType.Decimal,
                    }, new SqlParameter
                    {
                        ParameterName = "CorporateId",
                        Value = CorporateId ?? (object)DBNull.Value,
                        SqlDbType = System.Data.SqlDbType.Int,
                    }, new SqlParameter
                    {
                        ParameterName = "SubagencyId",
                        Value = SubAgencyId ?? (object)DBNull.Value,
                        SqlDbType = System.Data.SqlDbType.Int,
                    }, new SqlParameter
                    {
                        ParameterName = "BranchId",
                        Value = BranchId ?? (object)DBNull.Value,
                        SqlDbType = System.Data.SqlDbType.Int,
                    }, new SqlParameter
                    {
                        ParameterName = "IsApprovelLevel2",
                        Value = IsApprovelLevel2 ?? (object)DBNull.Value,
                        SqlDbType = System.Data.SqlDbType.Bit,
                    }, parameterreturnValue }, cancellationToken);

                returnValue?.SetValue(parameterreturnValue.Value);

                return _;
        }
        /// <summary>
        /// Runs spGetCurrencyRateById with two ints, Mode and Id. How Mode changes the returned
        /// rows is decided inside the procedure. A null Mode or Id reaches it as NULL, for example
        /// Mode = null with Id = 5 sends NULL and 5.
        /// </summary>
        public virtual async System.Threading.Tasks.Task<List<spGetCurrencyRateByIdResult>> spGetCurrencyRateByIdAsync(int? Mode, int? Id, OutputParameter<int> returnValue = null, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
        {
            var parameterreturnValue = new SqlParameter
                {
                    ParameterName = "returnValue",
                    Direction = System.Data.ParameterDirection.Output,
                    SqlDbType = System.Data.SqlDbType.Int,
                };
                // The order of the two input parameters matches the text, but binding works by
                // name, so only the ParameterName values must stay in step with the placeholders.
                var _ = await _context.SqlQueryAsync<spGetCurrencyRateByIdResult>("EXEC @returnValue = [dbo].[spGetCurrencyRateById] @Mode, @Id", new object[] { new SqlParameter
                    {
                        ParameterName = "Mode",
                        Value = Mode ?? (object)DBNull.Value,
                        SqlDbType = System.Data.SqlDbType.Int,
                    }, new SqlParameter
                    {
                        ParameterName = "Id",
                        Value = Id ?? (object)DBNull.Value,
                        SqlDbType = System.Data.SqlDbType.Int,
                    }, parameterreturnValue }, cancellationToken);

                returnValue?.SetValue(parameterreturnValue.Value);

                return _;
        }
        /// <summary>
        /// Runs spGetCustomerStatement, filtered by user, corporate and sub-agency ids. Any of them
        /// may be null and is then sent as NULL, so callers can pass a partial set of ids and leave
        /// the procedure to treat the missing ones.
        /// </summary>
        public virtual async System.Threading.Tasks.Task<List<spGetCustomerStatementResult>> spGetCustomerStatementAsync(int? UserID, int? CorporateId, int? SubAgencyId, OutputParameter<int> returnValue = null, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
        {
            var parameterreturnValue = new SqlParameter
                {
                    ParameterName = "returnValue",
                    Direction = System.Data.ParameterDirection.Output,
                    SqlDbType = System.Data.SqlDbType.Int,
                };
                // The three placeholder names here match the ParameterName values exactly, which
                // is what lets each id reach the intended procedure parameter. If one is renamed,
                // the placeholder must change with it.
                var _ = await _context.SqlQueryAsync<spGetCustomerStatementResult>("EXEC @returnValue = [dbo].[spGetCustomerStatement] @UserID, @CorporateId, @SubAgencyId", new object[] { new SqlParameter
                    {
                        ParameterName = "UserID",
                        Value = UserID ?? (object)DBNull.Value,
                        SqlDbType = System.Data.SqlDbType.Int,
                    }, new SqlParameter
                    {
                        ParameterName = "CorporateId",
                        Value = CorporateId ?? (object)DBNull.Value,
                        SqlDbType = System.Data.SqlDbType.Int,
                    }, new SqlParameter
                    {
                        ParameterName = "SubAgencyId",
                        Value = SubAgencyId ?? (object)DBNull.Value,
                        SqlDbType = System.Data.SqlDbType.Int,
                    }, parameterreturnValue }, cancellationToken);

                returnValue?.SetValue(parameterreturnValue.Value);

                return _;
        }
        /// <summary>
        /// Runs spGetCustomerStatement_Export, which takes the same three ids as
        /// spGetCustomerStatementAsync plus a WalletId. It maps rows to its own result type, so a
        /// change to one procedure's columns does not carry over to the other.
        /// </summary>
        public virtual async System.Threading.Tasks.Task<List<spGetCustomerStatement_ExportResult>> spGetCustomerStatement_ExportAsync(int? UserID, int? CorporateId, int? SubAgencyId, int? WalletId, OutputParameter<int> returnValue = null, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
        {
            var parameterreturnValue = new SqlParameter
                {
                    ParameterName = "returnValue",
                    Direction = System.Data.ParameterDirection.Output,
                    SqlDbType = System.Data.SqlDbType.Int,
                };
                // WalletId is the fourth placeholder. The missing space before @WalletId in the
                // text does not matter to SQL Server, because commas separate the arguments.
                var _ = await _context.SqlQueryAsync<spGetCustomerStatement_ExportResult>("EXEC @returnValue = [dbo].[spGetCustomerStatement_Export] @UserID, @CorporateId, @SubAgencyId,@WalletId", new object[] { new SqlParameter
                    {
                        ParameterName = "UserID",
                        Value = UserID ?? (object)DBNull.Value,
                        SqlDbType = System.Data.SqlDbType.Int,
                    }, new SqlParameter
                    {
                        ParameterName = "CorporateId",
                        Value = CorporateId ?? (object)DBNull.Value,
                        SqlDbType = System.Data.SqlDbType.Int,
                    }, new SqlParameter
                    {
                        ParameterName = "SubAgencyId",
                        Value = SubAgencyId ?? (object)DBNull.Value,
                        SqlDbType = System.Data.SqlDbType.Int,
                    }, new SqlParameter
                    {
                        ParameterName = "WalletId",
                        Value = WalletId ?? (object)DBNull.Value,
                        SqlDbType = System.Data.SqlDbType.Int,
                    }, parameterreturnValue }, cancellationToken);

                returnValue?.SetValue(parameterreturnValue.Value);

                return _;
        }
        /// <summary>
        /// Runs SpGetEBoosInvoiced with a 64-bit Id and a Type string. The Id is typed as BigInt so
        /// that a value beyond int range, such as 3,000,000,000, reaches the procedure without
        /// overflow.
        /// </summary>
        public virtual async System.Threading.Tasks.Task<List<SpGetEBoosInvoicedResult>> SpGetEBoosInvoicedAsync(long? Id, string Type, OutputParameter<int> returnValue = null, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
        {
            var parameterreturnValue = new SqlParameter
                {
                    ParameterName = "returnValue",
                    Direction = System.Data.ParameterDirection.Output,
                    SqlDbType = System.Data.SqlDbType.Int,
                };
                // Type is sent as NVarChar with Size 100. SqlClient sends at most Size characters
                // of an input string, so a 120-character Type would arrive as its first 100
                // characters.
                var _ = await _context.SqlQueryAsync<SpGetEBoosInvoicedResult>("EXEC @returnValue = [dbo].[SpGetEBoosInvoiced] @Id, @Type", new object[] { new SqlParameter
                    {
                        // BigInt matches the range of the C# long argument exactly, so no
                        // narrowing happens on the way in.
                        ParameterName = "Id",
                        Value = Id ?? (object)DBNull.Value,
                        SqlDbType = System.Data.SqlDbType.BigInt,
                    }, new SqlParameter
                    {
                        ParameterName = "Type",
                        Size = 100,
                        Value = Type ?? (object)DBNull.Value,
                        SqlDbType = System.Data.SqlDbType.NVarChar,
                    }, parameterreturnValue }, cancellationToken);

                returnValue?.SetValue(parameterreturnValue.Value);

                return _;
        }
        /// <summary>
        /// Runs spGetFavouriteSearchResult with a service string and user, search and trip ids. Any
        /// of the three ids may be null and is then sent as NULL.
        /// </summary>
        public virtual async System.Threading.Tasks.Task<List<spGetFavouriteSearchResultResult>> spGetFavouriteSearchResultAsync(string Service, int? UserId, int? SearchId, int? TripId, OutputParameter<int> returnValue = null, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
        {
            var parameterreturnValue = new SqlParameter
                {
                    ParameterName = "returnValue",
                    Direction = System.Data.ParameterDirection.Output,
                    SqlDbType = System.Data.SqlDbType.Int,
                };
                // Four input placeholders plus the return code. Their ParameterName values below
                // all match the placeholder text.
                var _ = await _context.SqlQueryAsync<spGetFavouriteSearchResultResult>("EXEC @returnValue = [dbo].[spGetFavouriteSearchResult] @Service, @UserId, @SearchId, @TripId", new object[] { new SqlParameter
                    {
                        // Service is sent as non-Unicode VarChar capped at 20 characters, unlike
                        // the NVarChar strings in spGetEBoosInvoicedAsync and spGetHelpURLAsync. A
                        // longer value is cut to 20 characters.
                        ParameterName = "Service",
                        Size = 20,
                        Value = Service ?? (object)DBNull.Value,
                        SqlDbType = System.Data.SqlDbType.VarChar,
                    }, new SqlParameter
                    {
                        ParameterName = "UserId",
                        Value = UserId ?? (object)DBNull.Value,
                        SqlDbType = System.Data.SqlDbType.Int,
                    }, new SqlParameter
                    {
                        ParameterName = "SearchId",
                        Value = SearchId ?? (object)DBNull.Value,
                        SqlDbType = System.Data.SqlDbType.Int,
                    }, new SqlParameter
                    {
                        ParameterName = "TripId",
                        Value = TripId ?? (object)DBNull.Value,
                        SqlDbType = System.Data.SqlDbType.Int,
                    }, parameterreturnValue }, cancellationToken);

                returnValue?.SetValue(parameterreturnValue.Value);

                return _;
        }
        /// <summary>
        /// Runs spGetFavouriteTripDetail for one user id. A null UserId is still sent, as NULL, and
        /// the procedure decides what rows that yields.
        /// </summary>
        public virtual async System.Threading.Tasks.Task<List<spGetFavouriteTripDetailResult>> spGetFavouriteTripDetailAsync(int? UserId, OutputParameter<int> returnValue = null, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
        {
            var parameterreturnValue = new SqlParameter
                {
                    ParameterName = "returnValue",
                    Direction = System.Data.ParameterDirection.Output,
                    SqlDbType = System.Data.SqlDbType.Int,
                };
                // A single input placeholder plus the return code. This is the smallest parameter
                // set here apart from spGetConfigAsync.
                var _ = await _context.SqlQueryAsync<spGetFavouriteTripDetailResult>("EXEC @returnValue = [dbo].[spGetFavouriteTripDetail] @UserId", new object[] { new SqlParameter
                    {
                        ParameterName = "UserId",
                        Value = UserId ?? (object)DBNull.Value,
                        SqlDbType = System.Data.SqlDbType.Int,
                    }, parameterreturnValue }, cancellationToken);

                returnValue?.SetValue(parameterreturnValue.Value);

                return _;
        }
        /// <summary>
        /// Runs spGetGrandTotalByQuotationId for one quotation id. The total comes back as rows of
        /// spGetGrandTotalByQuotationIdResult, not as a scalar, so callers read it from the
        /// returned list.
        /// </summary>
        public virtual async System.Threading.Tasks.Task<List<spGetGrandTotalByQuotationIdResult>> spGetGrandTotalByQuotationIdAsync(int? QuotationId, OutputParameter<int> returnValue = null, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
        {
            var parameterreturnValue = new SqlParameter
                {
                    ParameterName = "returnValue",
                    Direction = System.Data.ParameterDirection.Output,
                    SqlDbType = System.Data.SqlDbType.Int,
                };
                // QuotationId goes as Int, so the C# int? range matches the SQL parameter with no
                // conversion.
                var _ = await _context.SqlQueryAsync<spGetGrandTotalByQuotationIdResult>("EXEC @returnValue = [dbo].[spGetGrandTotalByQuotationId] @QuotationId", new object[] { new SqlParameter
                    {
                        ParameterName = "QuotationId",
                        Value = QuotationId ?? (object)DBNull.Value,
                        SqlDbType = System.Data.SqlDbType.Int,
                    }, parameterreturnValue }, cancellationToken);

                returnValue?.SetValue(parameterreturnValue.Value);

                return _;
        }
        /// <summary>
        /// Runs spGetHelpURL with the current URL, a role and an IsInsert flag. The flag is sent as
        /// Bit and passed on unchanged, and whatever the procedure does with it happens on the
        /// server.
        /// </summary>
        public virtual async System.Threading.Tasks.Task<List<spGetHelpURLResult>> spGetHelpURLAsync(string CurrentUrl, string Role, bool? IsInsert, OutputParameter<int> returnValue = null, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
        {
            var parameterreturnValue = new SqlParameter
                {
                    ParameterName = "returnValue",
                    Direction = System.Data.ParameterDirection.Output,
                    SqlDbType = System.Data.SqlDbType.Int,
                };
                // Three input placeholders in the same order as the array, bound by name like
                // every other call here.
                var _ = await _context.SqlQueryAsync<spGetHelpURLResult>("EXEC @returnValue = [dbo].[spGetHelpURL] @CurrentUrl, @Role, @IsInsert", new object[] { new SqlParameter
                    {
                        // Size -1 declares NVarChar(max), so CurrentUrl has no length cap. Role,
                        // by contrast, is capped at 100 characters.
                        ParameterName = "CurrentUrl",
                        Size = -1,
                        Value = CurrentUrl ?? (object)DBNull.Value,
                        SqlDbType = System.Data.SqlDbType.NVarChar,
                    }, new SqlParameter
                    {
                        ParameterName = "Role",
                        Size = 100,
                        Value = Role ?? (object)DBNull.Value,
                        SqlDbType = System.Data.SqlDbType.NVarChar,
                    }, new SqlParameter
                    {
                        ParameterName = "IsInsert",
                        Value = IsInsert ?? (object)DBNull.Value,
                        SqlDbType = System.Data.SqlDbType.Bit,
                    }, parameterreturnValue }, cancellationToken);

                returnValue?.SetValue(parameterreturnValue.Value);

                return _;
        }
        /// <summary>
        /// Runs spGetINS_MNG_ServiceRule with three string arguments, including CustomerId, which
        /// is text rather than an int. They are sent as VarChar capped at 50, 50 and 10 characters.
        /// </summary>
        public virtual async System.Threading.Tasks.Task<List<spGetINS_MNG_ServiceRuleResult>> spGetINS_MNG_ServiceRuleAsync(string ServiceName, string AppliedTo, string CustomerId, OutputParameter<int> returnValue = null, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
        {
            var parameterreturnValue = new SqlParameter
                {
                    ParameterName = "returnValue",
                    Direction = System.Data.ParameterDirection.Output,
                    SqlDbType = System.Data.SqlDbType.Int,
                };
                // All three placeholders take VarChar, so a null string becomes NULL and an empty
                // string stays an empty VarChar.
                var _ = await _context.SqlQueryAsync<spGetINS_MNG_ServiceRuleResult>("EXEC @returnValue = [dbo].[spGetINS_MNG_ServiceRule] @ServiceName, @AppliedTo, @CustomerId", new object[] { new SqlParameter
                    {
                        // ServiceName and AppliedTo are capped at 50 characters, and CustomerId
                        // below at 10. An 11-character customer id would therefore arrive as its
                        // first 10 characters.
                        ParameterName = "ServiceName",
                        Size = 50,
                        Value = ServiceName ?? (object)DBNull.Value,
                        SqlDbType = System.Data.SqlDbType.VarChar,
                    }, new SqlParameter
                    {
                        ParameterName = "AppliedTo",
                        Size = 50,
                        Value = AppliedTo ?? (object)DBNull.Value,
                        SqlDbType = System.Data.SqlDbType.VarChar,
                    }, new SqlParameter
                    {
                        ParameterName = "CustomerId",
                        Size = 10,
                        Value = CustomerId ?? (object)DBNull.Value,
                        SqlDbType = System.Data.SqlDbType.VarChar,
                    }, parameterreturnValue }, cancellationToken);

                returnValue?.SetValue(parameterreturnValue.Value);

                return _;
        }
        /// <summary>
        /// Runs spGetInterConnectingSearchDetail for a booking, identified by a type string and an
        /// int id.
        /// </summary>
        public virtual async System.Threading.Tasks.Task<List<spGetInterConnectingSearchDetailResult>> spGetInterConnectingSearchDetailAsync(string BookingType, int? BookingId, OutputParameter<int> returnValue = null, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
        {
            var parameterreturnValue = new SqlParameter
                {
                    ParameterName = "returnValue",
                    Direction = System.Data.ParameterDirection.Output,
                    SqlDbType = System.Data.SqlDbType.Int,
                };
                // BookingType and BookingId bind by name to the two placeholders. The return code
                // binds to @returnValue as in every method here.
                var _ = await _context.SqlQueryAsync<spGetInterConnectingSearchDetailResult>("EXEC @returnValue = [dbo].[spGetInterConnectingSearchDetail] @BookingType, @BookingId", new object[] { new SqlParameter
                    {
                        // BookingType is VarChar capped at 15 characters, so longer type strings
                        // are cut before they reach the procedure.
                        ParameterName = "BookingType",
                        Size = 15,
                        Value = BookingType ?? (object)DBNull.Value,
                        SqlDbType = System.Data.SqlDbType.VarChar,
                    }, new SqlParameter
                    {
                        ParameterName = "BookingId",
                        Value = BookingId ?? (object)DBNull.Value,
                        SqlDbType = System.Data.SqlDbType.Int,
                    }, parameterreturnValue }, cancellationToken);

                returnValue?.SetValue(parameterreturnValue.Value);

                return _;
        }
        /// <summary>
        /// Runs spGetMarketAdminData for one BatchVersionNo. A null number is sent as NULL rather
        /// than left out, so the procedure always receives the parameter.
        /// </summary>
        public virtual async System.Threading.Tasks.Task<List<spGetMarketAdminDataResult>> spGetMarketAdminDataAsync(int? BatchVersionNo, OutputParameter<int> returnValue = null, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
        {
            var parameterreturnValue = new SqlParameter
                {
                    ParameterName = "returnValue",
                    Direction = System.Data.ParameterDirection.Output,
                    SqlDbType = System.Data.SqlDbType.Int,
                };
                // One Int input plus the return code. The list is returned after the code is
                // copied, in the same order as every other method here.
                var _ = await _context.SqlQueryAsync<spGetMarketAdminDataResult>("EXEC @returnValue = [dbo].[spGetMarketAdminData] @BatchVersionNo", new object[] { new SqlParameter
                    {
                        ParameterName = "BatchVersionNo",
                        Value = BatchVersionNo ?? (object)DBNull.Value,
                        SqlDbType = System.Data.SqlDbType.Int,
                    }, parameterreturnValue }, cancellationToken);

                returnValue?.SetValue(parameterreturnValue.Value);

                return _;
        }
    }
}
