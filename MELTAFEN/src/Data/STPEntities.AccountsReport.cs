/*
 * Wraps six SQL Server stored procedures as typed methods on the STPEntities partial class. Each
 * method follows the same path: it builds an output SqlParameter for the procedure's RETURN status
 * and one input SqlParameter per argument, using DBNull.Value when an argument is null. It then
 * runs an EXEC statement through the _context member and copies the status into the caller's
 * optional OutputParameter. Four methods read rows through SqlQuery, buffer them with ToList and
 * map them with Mapster's Adapt into the public _Result types; the other two run ExecuteSqlRaw and
 * return its integer result. No state is kept between calls, and every call creates its own
 * parameter objects.
 */
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Data.SqlClient;
using System.Data;
using System.Threading;
using MELTAFEN.Models;
using Mapster;
namespace MELTAFEN.Data
{
    public partial class STPEntities : RENLERIXContext
    {
        /// <summary>
        /// Runs dbo.GetApplytoList for a user and an apply-to type and returns its rows mapped to
        /// GetApplytoList_Result. Either argument may be null; it is then sent as SQL NULL rather
        /// than left out, so the procedure always receives both parameters. If the caller passes an
        /// OutputParameter, it receives the procedure's RETURN status after the rows are read;
        /// passing none discards that status.
        /// </summary>
        public virtual List<GetApplytoList_Result> GetApplytoList(int? UserId, string ApplytoType, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken))
        {
            // The output parameter has no Value on entry; the EXEC text assigns the procedure's
            // RETURN status to it, so Direction must stay Output or the value never comes back. It
            // is created per call because a SqlParameter can belong to only one parameter
            // collection at a time.
            var returnValueParameter = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };
            // Each argument maps to a parameter whose type and size are the same in both branches
            // of the conditional; only Value changes, to DBNull.Value when the argument is null,
            // because SqlClient treats a null Value as no value supplied rather than as SQL NULL.
            // ApplytoType is declared varchar(10), so a 12-character string is sent as its first
            // 10 characters. returnValueParameter goes into the same array so that @returnValue in
            // the EXEC text is declared.
            var parameterssqlparameters = new SqlParameter[]
            {
                UserId != null ? new SqlParameter
                    {
                        ParameterName = "UserId",
                        Value = UserId,
                        SqlDbType = System.Data.SqlDbType.Int
                    }
                    : new SqlParameter
                    {
                        ParameterName = "UserId",
                        Value = System.DBNull.Value,
                        SqlDbType = System.Data.SqlDbType.Int
                    },
                ApplytoType != null ? new SqlParameter
                    {
                        ParameterName = "ApplytoType",
                        Size = 10,
                        Value = ApplytoType,
                        SqlDbType = System.Data.SqlDbType.VarChar
                    }
                    : new SqlParameter
                    {
                        ParameterName = "ApplytoType",
                        Size = 10,
                        Value = System.DBNull.Value,
                        SqlDbType = System.Data.SqlDbType.VarChar
                    },
                returnValueParameter
            };
            // Placeholders bind to the array by name, but the procedure receives them by position,
            // so the order inside the EXEC text must match the procedure's declared parameter
            // order. ToList forces the query to run and reads every row into GetApplytoListResult
            // objects; Adapt then maps them by matching member names into a list of
            // GetApplytoList_Result. An empty result set yields an empty list.
            var _rtVal = this._context.SqlQuery<GetApplytoListResult>("EXEC @returnValue = [dbo].[GetApplytoList] @UserId, @ApplytoType", parameterssqlparameters, cancellationToken).ToList().Adapt<List<GetApplytoList_Result>>();
            // The output value is read only after ToList has executed the query, since the
            // parameter holds nothing before the command runs. The null-conditional call skips
            // this when the caller passed no OutputParameter.
            returnValue?.SetValue(returnValueParameter.Value);
            return _rtVal;
        }
        /// <summary>
        /// Same shape as GetApplytoList with a single input: runs dbo.GetCoporateList for UserId
        /// and returns the rows adapted to GetCoporateList_Result. A null UserId is forwarded as
        /// SQL NULL, and what that selects is decided on the server.
        /// </summary>
        public virtual List<GetCoporateList_Result> GetCoporateList(int? UserId, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken))
        {
            // Fresh output parameter for this call only; it receives the RETURN status assigned in
            // the EXEC text below.
            var returnValueParameter = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };
            // Only two parameters here: UserId as int, or DBNull.Value when null, and the
            // return-status output, which must be present for @returnValue in the EXEC text to
            // resolve.
            var parameterssqlparameters = new SqlParameter[]
            {
                UserId != null ? new SqlParameter
                    {
                        ParameterName = "UserId",
                        Value = UserId,
                        SqlDbType = System.Data.SqlDbType.Int
                    }
                    : new SqlParameter
                    {
                        ParameterName = "UserId",
                        Value = System.DBNull.Value,
                        SqlDbType = System.Data.SqlDbType.Int
                    },
                returnValueParameter
            };
            // The query runs inside ToList, with cancellationToken passed along; rows become
            // GetCoporateListResult objects and are then mapped by member name into
            // GetCoporateList_Result. A member renamed on one side only is not matched by Adapt
            // and keeps its default value in the result.
            var _rtVal = this._context.SqlQuery<GetCoporateListResult>("EXEC @returnValue = [dbo].[GetCoporateList] @UserId", parameterssqlparameters, cancellationToken).ToList().Adapt<List<GetCoporateList_Result>>();
            // Must follow ToList: before the command has run, the output parameter carries no
            // value to copy.
            returnValue?.SetValue(returnValueParameter.Value);
            return _rtVal;
        }
        /// <summary>
        /// Runs dbo.PobedaCancelFlightTicket for a booking with the voiding user, a void service
        /// fee and a void amount, without reading any result rows. It returns ExecuteSqlRaw's count
        /// of rows affected, which is not the procedure's RETURN status and can be -1 when the
        /// procedure suppresses row counts; callers that need the procedure's own status must pass
        /// an OutputParameter.
        /// </summary>
        public virtual int PobedaCancelFlightTicket(int? BookingID, int? Voidby, decimal? VoidSF, decimal? VoidAmount, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken))
        {
            // Created per call; after ExecuteSqlRaw returns, its Value holds the integer the
            // procedure returned.
            var returnValueParameter = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };
            // BookingID and Voidby are int; VoidSF and VoidAmount are decimal(18,2), declared the
            // same way in both branches. With scale 2 only two fractional digits are carried, so
            // 12.34 reaches the procedure as is while 12.345 cannot be passed unchanged. Precision
            // 18 with scale 2 leaves at most 16 digits before the decimal point.
            var parameterssqlparameters = new SqlParameter[]
            {
                BookingID != null ? new SqlParameter
                    {
                        ParameterName = "BookingID",
                        Value = BookingID,
                        SqlDbType = System.Data.SqlDbType.Int
                    }
                    : new SqlParameter
                    {
                        ParameterName = "BookingID",
                        Value = System.DBNull.Value,
                        SqlDbType = System.Data.SqlDbType.Int
                    },
                Voidby != null ? new SqlParameter
                    {
                        ParameterName = "Voidby",
                        Value = Voidby,
                        SqlDbType = System.Data.SqlDbType.Int
                    }
                    : new SqlParameter
                    {
                        ParameterName = "Voidby",
                        Value = System.DBNull.Value,
                        SqlDbType = System.Data.SqlDbType.Int
                    },
                VoidSF != null ? new SqlParameter
                    {
                        ParameterName = "VoidSF",
                        Precision = 18,
                        Scale = 2,
                        Value = VoidSF,
                        SqlDbType = System.Data.SqlDbType.Decimal
                    }
                    : new SqlParameter
                    {
                        ParameterName = "VoidSF",
                        Precision = 18,
                        Scale = 2,
                        Value = System.DBNull.Value,
                        SqlDbType = System.Data.SqlDbType.Decimal
                    },
                VoidAmount != null ? new SqlParameter
                    {
                        ParameterName = "VoidAmount",
                        Precision = 18,
                        Scale = 2,
                        Value = VoidAmount,
                        SqlDbType = System.Data.SqlDbType.Decimal
                    }
                    : new SqlParameter
                    {
                        ParameterName = "VoidAmount",
                        Precision = 18,
                        Scale = 2,
                        Value = System.DBNull.Value,
                        SqlDbType = System.Data.SqlDbType.Decimal
                    },
                returnValueParameter
            };
            // ExecuteSqlRaw runs the command at once and returns the rows-affected count; there is
            // no result set to read. The procedure receives the four values by position, so the
            // EXEC list order must match its declaration.
            var _rtVal = this._context.Database.ExecuteSqlRaw("EXEC @returnValue = [dbo].[PobedaCancelFlightTicket] @BookingID, @Voidby, @VoidSF, @VoidAmount", parameterssqlparameters);
            // Read after ExecuteSqlRaw returns, when the output value has been filled in; skipped
            // if returnValue is null.
            returnValue?.SetValue(returnValueParameter.Value);
            // This is the rows-affected count, not the RETURN status.
            return _rtVal;
        }
        /// <summary>
        /// Runs dbo.RobotMaster_Config with a name, a type and a numeric QType and returns
        /// ExecuteSqlRaw's rows-affected count. Like PobedaCancelFlightTicket it reads no rows, so
        /// any status the procedure reports comes back only through the optional returnValue.
        /// </summary>
        public virtual int RobotMaster_Config(string RobatName, string RobotType, int? QType, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken))
        {
            // Holds the procedure's RETURN status once the command has run.
            var returnValueParameter = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };
            // RobatName is nvarchar(max) because Size is -1, so its length is not limited on the
            // client; RobotType is nvarchar(40), so a 50-character string is sent as its first 40
            // characters. QType is int. Null arguments become DBNull.Value with the same declared
            // type, keeping the procedure's parameter list complete.
            var parameterssqlparameters = new SqlParameter[]
            {
                RobatName != null ? new SqlParameter
                    {
                        ParameterName = "RobatName",
                        Size = -1,
                        Value = RobatName,
                        SqlDbType = System.Data.SqlDbType.NVarChar
                    }
                    : new SqlParameter
                    {
                        ParameterName = "RobatName",
                        Size = -1,
                        Value = System.DBNull.Value,
                        SqlDbType = System.Data.SqlDbType.NVarChar
                    },
                RobotType != null ? new SqlParameter
                    {
                        ParameterName = "RobotType",
                        Size = 40,
                        Value = RobotType,
                        SqlDbType = System.Data.SqlDbType.NVarChar
                    }
                    : new SqlParameter
                    {
                        ParameterName = "RobotType",
                        Size = 40,
                        Value = System.DBNull.Value,
                        SqlDbType = System.Data.SqlDbType.NVarChar
                    },
                QType != null ? new SqlParameter
                    {
                        ParameterName = "QType",
                        Value = QType,
                        SqlDbType = System.Data.SqlDbType.Int
                    }
                    : new SqlParameter
                    {
                        ParameterName = "QType",
                        Value = System.DBNull.Value,
                        SqlDbType = System.Data.SqlDbType.Int
                    },
                returnValueParameter
            };
            // The variable names in the EXEC text, including the RobatName spelling, must match
            // the ParameterName values in the array exactly, or the batch fails on an undeclared
            // variable. Position, not name, decides which procedure parameter receives each value.
            var _rtVal = this._context.Database.ExecuteSqlRaw("EXEC @returnValue = [dbo].[RobotMaster_Config] @RobatName, @RobotType, @QType", parameterssqlparameters);
            // Copies the status only when the caller supplied an OutputParameter.
            returnValue?.SetValue(returnValueParameter.Value);
            return _rtVal;
        }
        /// <summary>
        /// Runs dbo.RPT_AccountsReport with 21 filter arguments and returns its rows adapted to
        /// RPT_AccountsReport_Result. Every argument is optional in the same way: null is forwarded
        /// as SQL NULL, and how each NULL affects filtering is up to the procedure. The bool? flags
        /// travel as bit, so true, false and null reach the server as 1, 0 and NULL, three distinct
        /// values. CorporateList, SubAgencyList and FilterUserID are each passed as one string; any
        /// list format inside them is read by the procedure, not here.
        /// </summary>
        public virtual List<RPT_AccountsReport_Result> RPT_AccountsReport(DateTime? FromBookingDate, DateTime? ToBookingDate, int? Branch, string CorporateList, string SubAgencyList, string Service, string Type, string FilterUserID, int? UserId, bool? Currency, string TransactionType, bool? CashPayment, bool? ChequePayment, bool? OfflineCC, bool? UCCFCustomer, bool? UCCFAgency, bool? B2C, bool? Invoice, bool? CrVoucher, string Supplier, string PseudoCityCode, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken))
        {
            // Output parameter for the RETURN status; it is appended last in the array below so it
            // exists when the EXEC text assigns to it.
            var returnValueParameter = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };
            // Declared sizes decide how much of each string is sent: Service, Type,
            // TransactionType and Supplier are varchar(30), PseudoCityCode is varchar(15), and the
            // three list-like strings are varchar(max). A 20-character PseudoCityCode, for
            // example, reaches the procedure as its first 15 characters. As varchar, these strings
            // are converted to the database code page, so characters outside it may be replaced.
            // The dates are SQL datetime, which rounds fractions of a second to steps of about 3
            // milliseconds.
            var parameterssqlparameters = new SqlParameter[]
            {
                FromBookingDate != null ? new SqlParameter
                    {
                        ParameterName = "FromBookingDate",
                        Value = FromBookingDate,
                        SqlDbType = System.Data.SqlDbType.DateTime
                    }
                    : new SqlParameter
                    {
                        ParameterName = "FromBookingDate",
                        Value = System.DBNull.Value,
                        SqlDbType = System.Data.SqlDbType.DateTime
                    },
                ToBookingDate != null ? new SqlParameter
                    {
                        ParameterName = "ToBookingDate",
                        Value = ToBookingDate,
                        SqlDbType = System.Data.SqlDbType.DateTime
                    }
                    : new SqlParameter
                    {
                        ParameterName = "ToBookingDate",
                        Value = System.DBNull.Value,
                        SqlDbType = System.Data.SqlDbType.DateTime
                    },
                Branch != null ? new SqlParameter
                    {
                        ParameterName = "Branch",
                        Value = Branch,
                        SqlDbType = System.Data.SqlDbType.Int
                    }
                    : new SqlParameter
                    {
                        ParameterName = "Branch",
                        Value = System.DBNull.Value,
                        SqlDbType = System.Data.SqlDbType.Int
                    },
                CorporateList != null ? new SqlParameter
                    {
                        ParameterName = "CorporateList",
                        Size = -1,
                        Value = CorporateList,
                        SqlDbType = System.Data.SqlDbType.VarChar
                    }
                    : new SqlParameter
                    {
                        ParameterName = "CorporateList",
                        Size = -1,
                        Value = System.DBNull.Value,
                        SqlDbType = System.Data.SqlDbType.VarChar
                    },
                SubAgencyList != null ? new SqlParameter
                    {
                        ParameterName = "SubAgencyList",
                        Size = -1,
                        Value = SubAgencyList,
                        SqlDbType = System.Data.SqlDbType.VarChar
                    }
                    : new SqlParameter
                    {
                        ParameterName = "SubAgencyList",
                        Size = -1,
                        Value = System.DBNull.Value,
                        SqlDbType = System.Data.SqlDbType.VarChar
                    },
                Service != null ? new SqlParameter
                    {
                        ParameterName = "Service",
                        Size = 30,
                        Value = Service,
                        SqlDbType = System.Data.SqlDbType.VarChar
                    }
                    : new SqlParameter
                    {
                        ParameterName = "Service",
                        Size = 30,
                        Value = System.DBNull.Value,
                        SqlDbType = System.Data.SqlDbType.VarChar
                    },
                Type != null ? new SqlParameter
                    {
                        ParameterName = "Type",
                        Size = 30,
                        Value = Type,
                        SqlDbType = System.Data.SqlDbType.VarChar
                    }
                    : new SqlParameter
                    {
                        ParameterName = "Type",
                        Size = 30,
                        Value = System.DBNull.Value,
                        SqlDbType = System.Data.SqlDbType.VarChar
                    },
                FilterUserID != null ? new SqlParameter
                    {
                        ParameterName = "FilterUserID",
                        Size = -1,
                        Value = FilterUserID,
                        SqlDbType = System.Data.SqlDbType.VarChar
                    }
                    : new SqlParameter
                    {
                        ParameterName = "FilterUserID",
                        Size = -1,
                        Value = System.DBNull.Value,
                        SqlDbType = System.Data.SqlDbType.VarChar
                    },
                UserId != null ? new SqlParameter
                    {
                        ParameterName = "UserId",
                        Value = UserId,
                        SqlDbType = System.Data.SqlDbType.Int
                    }
                    : new SqlParameter
                    {
                        ParameterName = "UserId",
                        Value = System.DBNull.Value,
                        SqlDbType = System.Data.SqlDbType.Int
                    },
                Currency != null ? new SqlParameter
                    {
                        ParameterName = "Currency",
                        Value = Currency,
                        SqlDbType = System.Data.SqlDbType.Bit
                    }
                    : new SqlParameter
                    {
                        ParameterName = "Currency",
                        Value = System.DBNull.Value,
                        SqlDbType = System.Data.SqlDbType.Bit
                    },
                TransactionType != null ? new SqlParameter
                    {
                        ParameterName = "TransactionType",
                        Size = 30,
                        Value = TransactionType,
                        SqlDbType = System.Data.SqlDbType.VarChar
                    }
                    : new SqlParameter
                    {
                        ParameterName = "TransactionType",
                        Size = 30,
                        Value = System.DBNull.Value,
                        SqlDbType = System.Data.SqlDbType.VarChar
                    },
                CashPayment != null ? new SqlParameter
                    {
                        ParameterName = "CashPayment",
                        Value = CashPayment,
                        SqlDbType = System.Data.SqlDbType.Bit
                    }
                    : new SqlParameter
                    {
                        ParameterName = "CashPayment",
                        Value = System.DBNull.Value,
                        SqlDbType = System.Data.SqlDbType.Bit
                    },
                ChequePayment != null ? new SqlParameter
                    {
                        ParameterName = "ChequePayment",
                        Value = ChequePayment,
                        SqlDbType = System.Data.SqlDbType.Bit
                    }
                    : new SqlParameter
                    {
                        ParameterName = "ChequePayment",
                        Value = System.DBNull.Value,
                        SqlDbType = System.Data.SqlDbType.Bit
                    },
                OfflineCC != null ? new SqlParameter
                    {
                        ParameterName = "OfflineCC",
                        Value = OfflineCC,
                        SqlDbType = System.Data.SqlDbType.Bit
                    }
                    : new SqlParameter
                    {
                        ParameterName = "OfflineCC",
                        Value = System.DBNull.Value,
                        SqlDbType = System.Data.SqlDbType.Bit
                    },
                UCCFCustomer != null ? new SqlParameter
                    {
                        ParameterName = "UCCFCustomer",
                        Value = UCCFCustomer,
                        SqlDbType = System.Data.SqlDbType.Bit
                    }
                    : new SqlParameter
                    {
                        ParameterName = "UCCFCustomer",
                        Value = System.DBNull.Value,
                        SqlDbType = System.Data.SqlDbType.Bit
                    },
                UCCFAgency != null ? new SqlParameter
                    {
                        ParameterName = "UCCFAgency",
                        Value = UCCFAgency,
                        SqlDbType = System.Data.SqlDbType.Bit
                    }
                    : new SqlParameter
                    {
                        ParameterName = "UCCFAgency",
                        Value = System.DBNull.Value,
                        SqlDbType = System.Data.SqlDbType.Bit
                    },
                B2C != null ? new SqlParameter
                    {
                        ParameterName = "B2C",
                        Value = B2C,
                        SqlDbType = System.Data.SqlDbType.Bit
                    }
                    : new SqlParameter
                    {
                        ParameterName = "B2C",
                        Value = System.DBNull.Value,
                        SqlDbType = System.Data.SqlDbType.Bit
                    },
                Invoice != null ? new SqlParameter
                    {
                        ParameterName = "Invoice",
                        Value = Invoice,
                        SqlDbType = System.Data.SqlDbType.Bit
                    }
                    : new SqlParameter
                    {
                        ParameterName = "Invoice",
                        Value = System.DBNull.Value,
                        SqlDbType = System.Data.SqlDbType.Bit
                    },
                CrVoucher != null ? new SqlParameter
                    {
                        ParameterName = "CrVoucher",
                        Value = CrVoucher,
                        SqlDbType = System.Data.SqlDbType.Bit
                    }
                    : new SqlParameter
                    {
                        ParameterName = "CrVoucher",
                        Value = System.DBNull.Value,
                        SqlDbType = System.Data.SqlDbType.Bit
                    },
                Supplier != null ? new SqlParameter
                    {
                        ParameterName = "Supplier",
                        Size = 30,
                        Value = Supplier,
                        SqlDbType = System.Data.SqlDbType.VarChar
                    }
                    : new SqlParameter
                    {
                        ParameterName = "Supplier",
                        Size = 30,
                        Value = System.DBNull.Value,
                        SqlDbType = System.Data.SqlDbType.VarChar
                    },
                PseudoCityCode != null ? new SqlParameter
                    {
                        ParameterName = "PseudoCityCode",
                        Size = 15,
                        Value = PseudoCityCode,
                        SqlDbType = System.Data.SqlDbType.VarChar
                    }
                    : new SqlParameter
                    {
                        ParameterName = "PseudoCityCode",
                        Size = 15,
                        Value = System.DBNull.Value,
                        SqlDbType = System.Data.SqlDbType.VarChar
                    },
                returnValueParameter
            };
            // The 21 placeholders follow the procedure's positional order; adding an argument
            // means adding it to the method signature, the array and this list at the matching
            // position. ToList runs the query with cancellationToken and buffers all rows in
            // memory before Adapt maps them, so a wide date range produces one list holding the
            // full report.
            var _rtVal = this._context.SqlQuery<RPT_AccountsReportResult>("EXEC @returnValue = [dbo].[RPT_AccountsReport] @FromBookingDate, @ToBookingDate, @Branch, @CorporateList, @SubAgencyList, @Service, @Type, @FilterUserID, @UserId, @Currency, @TransactionType, @CashPayment, @ChequePayment, @OfflineCC, @UCCFCustomer, @UCCFAgency, @B2C, @Invoice, @CrVoucher, @Supplier, @PseudoCityCode", parameterssqlparameters, cancellationToken).ToList().Adapt<List<RPT_AccountsReport_Result>>();
            // Meaningful only after ToList has completed the query; skipped when returnValue is
            // null.
            returnValue?.SetValue(returnValueParameter.Value);
            return _rtVal;
        }
        /// <summary>
        /// Runs dbo.RPT_AccountsReport_Association_Flight with nine filters, all of which also
        /// appear in RPT_AccountsReport, and returns rows adapted to
        /// RPT_AccountsReport_Association_Flight_Result. The shared arguments are not declared
        /// alike: here Type is nvarchar(60) and FilterUserID nvarchar(max), where
        /// RPT_AccountsReport uses varchar(30) and varchar(max), so the same string can be cut or
        /// converted differently for the two procedures.
        /// </summary>
        public virtual List<RPT_AccountsReport_Association_Flight_Result> RPT_AccountsReport_Association_Flight(DateTime? FromBookingDate, DateTime? ToBookingDate, int? Branch, string CorporateList, string SubAgencyList, string Type, string FilterUserID, int? UserId, bool? Currency, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken))
        {
            // Receives the procedure's RETURN status; a new instance each call, since a
            // SqlParameter cannot sit in two parameter collections at once.
            var returnValueParameter = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };
            // Dates go as datetime, Branch and UserId as int, Currency as bit, CorporateList and
            // SubAgencyList as varchar(max), and Type and FilterUserID as nvarchar. Because Type
            // is nvarchar(60), a value of up to 60 characters passes whole without code-page
            // conversion, while a 70-character value arrives as its first 60.
            var parameterssqlparameters = new SqlParameter[]
            {
                FromBookingDate != null ? new SqlParameter
                    {
                        ParameterName = "FromBookingDate",
                        Value = FromBookingDate,
                        SqlDbType = System.Data.SqlDbType.DateTime
                    }
                    : new SqlParameter
                    {
                        ParameterName = "FromBookingDate",
                        Value = System.DBNull.Value,
                        SqlDbType = System.Data.SqlDbType.DateTime
                    },
                ToBookingDate != null ? new SqlParameter
                    {
                        ParameterName = "ToBookingDate",
                        Value = ToBookingDate,
                        SqlDbType = System.Data.SqlDbType.DateTime
                    }
                    : new SqlParameter
                    {
                        ParameterName = "ToBookingDate",
                        Value = System.DBNull.Value,
                        SqlDbType = System.Data.SqlDbType.DateTime
                    },
                Branch != null ? new SqlParameter
                    {
                        ParameterName = "Branch",
                        Value = Branch,
                        SqlDbType = System.Data.SqlDbType.Int
                    }
                    : new SqlParameter
                    {
                        ParameterName = "Branch",
                        Value = System.DBNull.Value,
                        SqlDbType = System.Data.SqlDbType.Int
                    },
                CorporateList != null ? new SqlParameter
                    {
                        ParameterName = "CorporateList",
                        Size = -1,
                        Value = CorporateList,
                        SqlDbType = System.Data.SqlDbType.VarChar
                    }
                    : new SqlParameter
                    {
                        ParameterName = "CorporateList",
                        Size = -1,
                        Value = System.DBNull.Value,
                        SqlDbType = System.Data.SqlDbType.VarChar
                    },
                SubAgencyList != null ? new SqlParameter
                    {
                        ParameterName = "SubAgencyList",
                        Size = -1,
                        Value = SubAgencyList,
                        SqlDbType = System.Data.SqlDbType.VarChar
                    }
                    : new SqlParameter
                    {
                        ParameterName = "SubAgencyList",
                        Size = -1,
                        Value = System.DBNull.Value,
                        SqlDbType = System.Data.SqlDbType.VarChar
                    },
                Type != null ? new SqlParameter
                    {
                        ParameterName = "Type",
                        Size = 60,
                        Value = Type,
                        SqlDbType = System.Data.SqlDbType.NVarChar
                    }
                    : new SqlParameter
                    {
                        ParameterName = "Type",
                        Size = 60,
                        Value = System.DBNull.Value,
                        SqlDbType = System.Data.SqlDbType.NVarChar
                    },
                FilterUserID != null ? new SqlParameter
                    {
                        ParameterName = "FilterUserID",
                        Size = -1,
                        Value = FilterUserID,
                        SqlDbType = System.Data.SqlDbType.NVarChar
                    }
                    : new SqlParameter
                    {
                        ParameterName = "FilterUserID",
                        Size = -1,
                        Value = System.DBNull.Value,
                        SqlDbType = System.Data.SqlDbType.NVarChar
                    },
                UserId != null ? new SqlParameter
                    {
                        ParameterName = "UserId",
                        Value = UserId,
                        SqlDbType = System.Data.SqlDbType.Int
                    }
                    : new SqlParameter
                    {
                        ParameterName = "UserId",
                        Value = System.DBNull.Value,
                        SqlDbType = System.Data.SqlDbType.Int
                    },
                Currency != null ? new SqlParameter
                    {
                        ParameterName = "Currency",
                        Value = Currency,
                        SqlDbType = System.Data.SqlDbType.Bit
                    }
                    : new SqlParameter
                    {
                        ParameterName = "Currency",
                        Value = System.DBNull.Value,
                        SqlDbType = System.Data.SqlDbType.Bit
                    },
                returnValueParameter
            };
            // Nine placeholders in the procedure's positional order, each matched by name to the
            // array. ToList reads the rows into RPT_AccountsReport_Association_FlightResult
            // objects and Adapt maps them by member name into the public result type; no rows give
            // an empty list.
            var _rtVal = this._context.SqlQuery<RPT_AccountsReport_Association_FlightResult>("EXEC @returnValue = [dbo].[RPT_AccountsReport_Association_Flight] @FromBookingDate, @ToBookingDate, @Branch, @CorporateList, @SubAgencyList, @Type, @FilterUserID, @UserId, @Currency", parameterssqlparameters, cancellationToken).ToList().Adapt<List<RPT_AccountsReport_Association_Flight_Result>>();
            // Copied after the query has run, since the output parameter is empty before that;
            // skipped when returnValue is null.
            returnValue?.SetValue(returnValueParameter.Value);
            return _rtVal;
        }
    }
}
