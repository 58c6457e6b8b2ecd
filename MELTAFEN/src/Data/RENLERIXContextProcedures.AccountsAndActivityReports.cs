/*
 * Wraps five reporting stored procedures as async methods that return typed result lists. Each
 * method follows the same sequence: it creates an output parameter for the procedure's integer
 * return code, turns every argument into a typed SqlParameter with null sent as SQL NULL, runs an
 * EXEC statement through the shared _context, copies the return code to the caller's holder if one
 * was given, and returns the rows. The methods keep no state between calls. Each call builds its
 * own parameter objects, so calls do not share SqlParameter instances.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Data.SqlClient;
using MELTAFEN.Models;

#nullable disable

namespace MELTAFEN.Data
{
    public partial class RENLERIXContextProcedures : IRENLERIXContextProcedures
    {
        /// <summary>
        /// Runs the association insurance accounts report and returns its rows. The procedure's
        /// return code goes to returnValue only when the caller supplies one. A null filter
        /// argument is sent as NULL, not dropped, so the procedure always gets all nine inputs.
        /// </summary>
        public virtual async Task<List<RPT_AccountsReport_Association_InsuranceResult>> RPT_AccountsReport_Association_InsuranceAsync(DateTime? FromBookingDate, DateTime? ToBookingDate, int? Branch, string CorporateList, string SubAgencyList, string Type, string FilterUserID, int? UserId, bool? Currency, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            // Receives the integer from "EXEC @returnValue = ...". It is Output, not ReturnValue,
            // because the EXEC text assigns the return code into it. A new instance is created on
            // every call, so concurrent calls never share it.
            SqlParameter parameterreturnValue = new SqlParameter("returnValue", SqlDbType.Int)
            {
                Direction = ParameterDirection.Output,
            };

            // Parameters bind to the @names in the EXEC text by ParameterName, so their order in
            // this array does not affect binding. What must match the procedure's declared
            // parameter order is the positional list in the EXEC string.
            var sqlParameters = new[]
            {
                new SqlParameter
                {
                    // The (object) cast gives both sides of ?? a common type, so a null DateTime?
                    // becomes DBNull.Value and reaches SQL as NULL. For example, Branch = 3 is
                    // sent as int 3, while Branch = null is sent as NULL. Size = -1 on the list
                    // and FilterUserID parameters means max length. Type uses NVarChar with Size
                    // 60, so a longer string is cut to 60 characters when sent.
                    ParameterName = "FromBookingDate",
                    Value = FromBookingDate ?? (object)DBNull.Value,
                    SqlDbType = SqlDbType.DateTime,
                },

                new SqlParameter
                {
                    ParameterName = "ToBookingDate",
                    Value = ToBookingDate ?? (object)DBNull.Value,
                    SqlDbType = SqlDbType.DateTime,
                },

                new SqlParameter
                {
                    ParameterName = "Branch",
                    Value = Branch ?? (object)DBNull.Value,
                    SqlDbType = SqlDbType.Int,
                },

                new SqlParameter
                {
                    ParameterName = "CorporateList",
                    Size = -1,
                    Value = CorporateList ?? (object)DBNull.Value,
                    SqlDbType = SqlDbType.VarChar,
                },

                new SqlParameter
                {
                    ParameterName = "SubAgencyList",
                    Size = -1,
                    Value = SubAgencyList ?? (object)DBNull.Value,
                    SqlDbType = SqlDbType.VarChar,
                },

                new SqlParameter
                {
                    ParameterName = "Type",
                    Size = 60,
                    Value = Type ?? (object)DBNull.Value,
                    SqlDbType = SqlDbType.NVarChar,
                },

                new SqlParameter
                {
                    ParameterName = "FilterUserID",
                    Size = -1,
                    Value = FilterUserID ?? (object)DBNull.Value,
                    SqlDbType = SqlDbType.NVarChar,
                },

                new SqlParameter
                {
                    ParameterName = "UserId",
                    Value = UserId ?? (object)DBNull.Value,
                    SqlDbType = SqlDbType.Int,
                },

                new SqlParameter
                {
                    ParameterName = "Currency",
                    Value = Currency ?? (object)DBNull.Value,
                    SqlDbType = SqlDbType.Bit,
                },
                parameterreturnValue,
            };
            // The result type's properties must match the columns the procedure returns. The await
            // has to finish before the output parameter is read below, because the procedure's
            // execution is what fills it in.
            var _ = await _context.SqlQueryAsync<MELTAFEN.Models.RPT_AccountsReport_Association_InsuranceResult>("EXEC @returnValue = [dbo].[RPT_AccountsReport_Association_Insurance] @FromBookingDate, @ToBookingDate, @Branch, @CorporateList, @SubAgencyList, @Type, @FilterUserID, @UserId, @Currency", sqlParameters, cancellationToken);

            // The null-conditional call skips this step when the caller passed no holder.
            // parameterreturnValue is read here, after the query has run.
            returnValue?.SetValue(parameterreturnValue.Value);

            // The local named _ is a real variable holding the result list. It is returned as
            // received from SqlQueryAsync, with no filtering or copying here.
            return _;
        }

        /// <summary>
        /// Runs the association meet-and-greet report. It takes the same nine arguments with the
        /// same SQL types and sizes as the insurance report and differs only in the procedure name
        /// and result type. A change to one parameter list may need the same change in the other to
        /// keep them alike.
        /// </summary>
        public virtual async Task<List<RPT_AccountsReport_Association_MeetGreetResult>> RPT_AccountsReport_Association_MeetGreetAsync(DateTime? FromBookingDate, DateTime? ToBookingDate, int? Branch, string CorporateList, string SubAgencyList, string Type, string FilterUserID, int? UserId, bool? Currency, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            // Same output holder for the procedure's return code, created fresh for this call.
            SqlParameter parameterreturnValue = new SqlParameter("returnValue", SqlDbType.Int)
            {
                Direction = ParameterDirection.Output,
            };

            // Built in the same order as the EXEC text below for easier comparison. Binding is
            // still by name, so a parameter missing from this array would leave its @placeholder
            // undeclared and the command would fail.
            var sqlParameters = new[]
            {
                new SqlParameter
                {
                    // Null arguments become DBNull.Value. Type is NVarChar(60), FilterUserID is
                    // NVarChar(max), and the two list filters are VarChar(max), matching the
                    // insurance report.
                    ParameterName = "FromBookingDate",
                    Value = FromBookingDate ?? (object)DBNull.Value,
                    SqlDbType = SqlDbType.DateTime,
                },

                new SqlParameter
                {
                    ParameterName = "ToBookingDate",
                    Value = ToBookingDate ?? (object)DBNull.Value,
                    SqlDbType = SqlDbType.DateTime,
                },

                new SqlParameter
                {
                    ParameterName = "Branch",
                    Value = Branch ?? (object)DBNull.Value,
                    SqlDbType = SqlDbType.Int,
                },

                new SqlParameter
                {
                    ParameterName = "CorporateList",
                    Size = -1,
                    Value = CorporateList ?? (object)DBNull.Value,
                    SqlDbType = SqlDbType.VarChar,
                },

                new SqlParameter
                {
                    ParameterName = "SubAgencyList",
                    Size = -1,
                    Value = SubAgencyList ?? (object)DBNull.Value,
                    SqlDbType = SqlDbType.VarChar,
                },

                new SqlParameter
                {
                    ParameterName = "Type",
                    Size = 60,
                    Value = Type ?? (object)DBNull.Value,
                    SqlDbType = SqlDbType.NVarChar,
                },

                new SqlParameter
                {
                    ParameterName = "FilterUserID",
                    Size = -1,
                    Value = FilterUserID ?? (object)DBNull.Value,
                    SqlDbType = SqlDbType.NVarChar,
                },

                new SqlParameter
                {
                    ParameterName = "UserId",
                    Value = UserId ?? (object)DBNull.Value,
                    SqlDbType = SqlDbType.Int,
                },

                new SqlParameter
                {
                    ParameterName = "Currency",
                    Value = Currency ?? (object)DBNull.Value,
                    SqlDbType = SqlDbType.Bit,
                },
                parameterreturnValue,
            };
            // Executes RPT_AccountsReport_Association_MeetGreet. Its rows must map onto
            // RPT_AccountsReport_Association_MeetGreetResult.
            var _ = await _context.SqlQueryAsync<MELTAFEN.Models.RPT_AccountsReport_Association_MeetGreetResult>("EXEC @returnValue = [dbo].[RPT_AccountsReport_Association_MeetGreet] @FromBookingDate, @ToBookingDate, @Branch, @CorporateList, @SubAgencyList, @Type, @FilterUserID, @UserId, @Currency", sqlParameters, cancellationToken);

            // Copies the return code only after execution, and only when a holder was supplied.
            returnValue?.SetValue(parameterreturnValue.Value);

            // Returns the list received from the query.
            return _;
        }

        /// <summary>
        /// Runs the QC detail accounts report with twenty inputs: date range, branch, list filters,
        /// service and type, user filters, currency, transaction type, nine nullable payment and
        /// document flags, and a supplier. Each bool? flag is sent as a bit: true as 1, false as 0,
        /// null as NULL.
        /// </summary>
        public virtual async Task<List<RPT_AccountsReport_QCdetailResult>> RPT_AccountsReport_QCdetailAsync(DateTime? FromBookingDate, DateTime? ToBookingDate, int? Branch, string CorporateList, string SubAgencyList, string Service, string Type, string FilterUserID, int? UserId, bool? Currency, string TransactionType, bool? CashPayment, bool? ChequePayment, bool? OfflineCC, bool? UCCFCustomer, bool? UCCFAgency, bool? B2C, bool? Invoice, bool? CrVoucher, string Supplier, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            // Output holder for the procedure's return code, as in the other methods.
            SqlParameter parameterreturnValue = new SqlParameter("returnValue", SqlDbType.Int)
            {
                Direction = ParameterDirection.Output,
            };

            // Unlike the association reports, Type and FilterUserID here are VarChar, not
            // NVarChar. Type, Service, TransactionType and Supplier are capped at 30 characters. A
            // 40-character Supplier value would be sent as its first 30 characters.
            var sqlParameters = new[]
            {
                new SqlParameter
                {
                    // Each nullable argument follows the same rule: a value is sent with the
                    // declared SqlDbType, and null is sent as DBNull.Value. Each bit flag in the
                    // later entries therefore has three possible states.
                    ParameterName = "FromBookingDate",
                    Value = FromBookingDate ?? (object)DBNull.Value,
                    SqlDbType = SqlDbType.DateTime,
                },

                new SqlParameter
                {
                    ParameterName = "ToBookingDate",
                    Value = ToBookingDate ?? (object)DBNull.Value,
                    SqlDbType = SqlDbType.DateTime,
                },

                new SqlParameter
                {
                    ParameterName = "Branch",
                    Value = Branch ?? (object)DBNull.Value,
                    SqlDbType = SqlDbType.Int,
                },

                new SqlParameter
                {
                    ParameterName = "CorporateList",
                    Size = -1,
                    Value = CorporateList ?? (object)DBNull.Value,
                    SqlDbType = SqlDbType.VarChar,
                },

                new SqlParameter
                {
                    ParameterName = "SubAgencyList",
                    Size = -1,
                    Value = SubAgencyList ?? (object)DBNull.Value,
                    SqlDbType = SqlDbType.VarChar,
                },

                new SqlParameter
                {
                    ParameterName = "Service",
                    Size = 30,
                    Value = Service ?? (object)DBNull.Value,
                    SqlDbType = SqlDbType.VarChar,
                },

                new SqlParameter
                {
                    ParameterName = "Type",
                    Size = 30,
                    Value = Type ?? (object)DBNull.Value,
                    SqlDbType = SqlDbType.VarChar,
                },

                new SqlParameter
                {
                    ParameterName = "FilterUserID",
                    Size = -1,
                    Value = FilterUserID ?? (object)DBNull.Value,
                    SqlDbType = SqlDbType.VarChar,
                },

                new SqlParameter
                {
                    ParameterName = "UserId",
                    Value = UserId ?? (object)DBNull.Value,
                    SqlDbType = SqlDbType.Int,
                },

                new SqlParameter
                {
                    ParameterName = "Currency",
                    Value = Currency ?? (object)DBNull.Value,
                    SqlDbType = SqlDbType.Bit,
                },

                new SqlParameter
                {
                    ParameterName = "TransactionType",
                    Size = 30,
                    Value = TransactionType ?? (object)DBNull.Value,
                    SqlDbType = SqlDbType.VarChar,
                },

                new SqlParameter
                {
                    ParameterName = "CashPayment",
                    Value = CashPayment ?? (object)DBNull.Value,
                    SqlDbType = SqlDbType.Bit,
                },

                new SqlParameter
                {
                    ParameterName = "ChequePayment",
                    Value = ChequePayment ?? (object)DBNull.Value,
                    SqlDbType = SqlDbType.Bit,
                },

                new SqlParameter
                {
                    ParameterName = "OfflineCC",
                    Value = OfflineCC ?? (object)DBNull.Value,
                    SqlDbType = SqlDbType.Bit,
                },

                new SqlParameter
                {
                    ParameterName = "UCCFCustomer",
                    Value = UCCFCustomer ?? (object)DBNull.Value,
                    SqlDbType = SqlDbType.Bit,
                },

                new SqlParameter
                {
                    ParameterName = "UCCFAgency",
                    Value = UCCFAgency ?? (object)DBNull.Value,
                    SqlDbType = SqlDbType.Bit,
                },

                new SqlParameter
                {
                    ParameterName = "B2C",
                    Value = B2C ?? (object)DBNull.Value,
                    SqlDbType = SqlDbType.Bit,
                },

                new SqlParameter
                {
                    ParameterName = "Invoice",
                    Value = Invoice ?? (object)DBNull.Value,
                    SqlDbType = SqlDbType.Bit,
                },

                new SqlParameter
                {
                    ParameterName = "CrVoucher",
                    Value = CrVoucher ?? (object)DBNull.Value,
                    SqlDbType = SqlDbType.Bit,
                },

                new SqlParameter
                {
                    ParameterName = "Supplier",
                    Size = 30,
                    Value = Supplier ?? (object)DBNull.Value,
                    SqlDbType = SqlDbType.VarChar,
                },
                parameterreturnValue,
            };
            // The EXEC text lists all twenty @names in the procedure's declared order, from
            // @FromBookingDate to @Supplier. Adding a parameter means updating the method
            // signature, this array and this string together.
            var _ = await _context.SqlQueryAsync<MELTAFEN.Models.RPT_AccountsReport_QCdetailResult>("EXEC @returnValue = [dbo].[RPT_AccountsReport_QCdetail] @FromBookingDate, @ToBookingDate, @Branch, @CorporateList, @SubAgencyList, @Service, @Type, @FilterUserID, @UserId, @Currency, @TransactionType, @CashPayment, @ChequePayment, @OfflineCC, @UCCFCustomer, @UCCFAgency, @B2C, @Invoice, @CrVoucher, @Supplier", sqlParameters, cancellationToken);

            // Same post-execution copy of the return code into the optional holder.
            returnValue?.SetValue(parameterreturnValue.Value);

            // Returns the QC detail rows.
            return _;
        }

        /// <summary>
        /// Runs the activity booking detail report, filtered by booking-date and travel-date
        /// ranges, an Applyto value and the two list filters. It has no branch, user or currency
        /// inputs, unlike the accounts reports above.
        /// </summary>
        public virtual async Task<List<RPT_ActivityBookingDetailsResult>> RPT_ActivityBookingDetailsAsync(DateTime? FromBookingDate, DateTime? ToBookingDate, DateTime? FromTravelDate, DateTime? ToTravelDate, string Applyto, string SubAgencyList, string CorporateList, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            // Output holder for the return code of RPT_ActivityBookingDetails.
            SqlParameter parameterreturnValue = new SqlParameter("returnValue", SqlDbType.Int)
            {
                Direction = ParameterDirection.Output,
            };

            // Seven input parameters plus the return-code holder. Each of the four dates is
            // nullable, so any bound of either range can be sent as NULL.
            var sqlParameters = new[]
            {
                new SqlParameter
                {
                    // Applyto is VarChar with Size 10, so longer values are cut to ten characters.
                    // SubAgencyList and CorporateList use Size = -1 for max length and come in the
                    // reverse order from the accounts reports, which is also their order in the
                    // EXEC text below.
                    ParameterName = "FromBookingDate",
                    Value = FromBookingDate ?? (object)DBNull.Value,
                    SqlDbType = SqlDbType.DateTime,
                },

                new SqlParameter
                {
                    ParameterName = "ToBookingDate",
                    Value = ToBookingDate ?? (object)DBNull.Value,
                    SqlDbType = SqlDbType.DateTime,
                },

                new SqlParameter
                {
                    ParameterName = "FromTravelDate",
                    Value = FromTravelDate ?? (object)DBNull.Value,
                    SqlDbType = SqlDbType.DateTime,
                },

                new SqlParameter
                {
                    ParameterName = "ToTravelDate",
                    Value = ToTravelDate ?? (object)DBNull.Value,
                    SqlDbType = SqlDbType.DateTime,
                },

                new SqlParameter
                {
                    ParameterName = "Applyto",
                    Size = 10,
                    Value = Applyto ?? (object)DBNull.Value,
                    SqlDbType = SqlDbType.VarChar,
                },

                new SqlParameter
                {
                    ParameterName = "SubAgencyList",
                    Size = -1,
                    Value = SubAgencyList ?? (object)DBNull.Value,
                    SqlDbType = SqlDbType.VarChar,
                },

                new SqlParameter
                {
                    ParameterName = "CorporateList",
                    Size = -1,
                    Value = CorporateList ?? (object)DBNull.Value,
                    SqlDbType = SqlDbType.VarChar,
                },
                parameterreturnValue,
            };
            // The positional order here, SubAgencyList then CorporateList, must match the
            // procedure's declaration even though binding from this array is by name.
            var _ = await _context.SqlQueryAsync<MELTAFEN.Models.RPT_ActivityBookingDetailsResult>("EXEC @returnValue = [dbo].[RPT_ActivityBookingDetails] @FromBookingDate, @ToBookingDate, @FromTravelDate, @ToTravelDate, @Applyto, @SubAgencyList, @CorporateList", sqlParameters, cancellationToken);

            // The return code is copied only when the caller passed an OutputParameter.
            returnValue?.SetValue(parameterreturnValue.Value);

            // Returns the booking detail rows.
            return _;
        }

        /// <summary>
        /// Runs the activity booking summary-by-service report. It takes exactly the same seven
        /// inputs, types and sizes as the detail report, so both can be called with one set of
        /// filter values.
        /// </summary>
        public virtual async Task<List<RPT_ActivityBookingSummaryByServiceResult>> RPT_ActivityBookingSummaryByServiceAsync(DateTime? FromBookingDate, DateTime? ToBookingDate, DateTime? FromTravelDate, DateTime? ToTravelDate, string Applyto, string SubAgencyList, string CorporateList, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            // Fresh output holder for RPT_ActivityBookingSummaryByService's return code.
            SqlParameter parameterreturnValue = new SqlParameter("returnValue", SqlDbType.Int)
            {
                Direction = ParameterDirection.Output,
            };

            // Same seven parameters as the detail report, in the same order.
            var sqlParameters = new[]
            {
                new SqlParameter
                {
                    // Dates are sent as DateTime or NULL. Applyto is VarChar(10), and the two
                    // lists are VarChar(max).
                    ParameterName = "FromBookingDate",
                    Value = FromBookingDate ?? (object)DBNull.Value,
                    SqlDbType = SqlDbType.DateTime,
                },

                new SqlParameter
                {
                    ParameterName = "ToBookingDate",
                    Value = ToBookingDate ?? (object)DBNull.Value,
                    SqlDbType = SqlDbType.DateTime,
                },

                new SqlParameter
                {
                    ParameterName = "FromTravelDate",
                    Value = FromTravelDate ?? (object)DBNull.Value,
                    SqlDbType = SqlDbType.DateTime,
                },

                new SqlParameter
                {
                    ParameterName = "ToTravelDate",
                    Value = ToTravelDate ?? (object)DBNull.Value,
                    SqlDbType = SqlDbType.DateTime,
                },

                new SqlParameter
                {
                    ParameterName = "Applyto",
                    Size = 10,
                    Value = Applyto ?? (object)DBNull.Value,
                    SqlDbType = SqlDbType.VarChar,
                },

                new SqlParameter
                {
                    ParameterName = "SubAgencyList",
                    Size = -1,
                    Value = SubAgencyList ?? (object)DBNull.Value,
                    SqlDbType = SqlDbType.VarChar,
                },

                new SqlParameter
                {
                    ParameterName = "CorporateList",
                    Size = -1,
                    Value = CorporateList ?? (object)DBNull.Value,
                    SqlDbType = SqlDbType.VarChar,
                },
                parameterreturnValue,
            };
            // Only the procedure name and result type differ from the detail report's call. The
            // returned columns must fit RPT_ActivityBookingSummaryByServiceResult.
            var _ = await _context.SqlQueryAsync<MELTAFEN.Models.RPT_ActivityBookingSummaryByServiceResult>("EXEC @returnValue = [dbo].[RPT_ActivityBookingSummaryByService] @FromBookingDate, @ToBookingDate, @FromTravelDate, @ToTravelDate, @Applyto, @SubAgencyList, @CorporateList", sqlParameters, cancellationToken);

            // As elsewhere, the output value is read after the awaited execution, and only when
            // requested.
            returnValue?.SetValue(parameterreturnValue.Value);

            // Returns the summary rows.
            return _;
        }
    }
}
