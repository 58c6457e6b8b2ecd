/*
 * Wraps ten SQL Server stored procedures as async methods on the shared _context, each following
 * the same path: build typed SqlParameter objects from the arguments, add an Int output parameter
 * that captures the procedure's return code, run an "EXEC @returnValue = [dbo].[proc] ..."
 * command, then copy that code into the caller's OutputParameter. Two procedures run through
 * ExecuteSqlRawAsync and return the affected-row count the server reports. The other eight run
 * through _context.SqlQueryAsync and return its rows as a list of the matching result model. The
 * methods share no state beyond _context and the CancellationToken each one forwards, so they need
 * no set call order.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using Mapster;
using Microsoft.Data.SqlClient;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Storage;
using log4net;
using MELTAFEN.Models;
using MELTAFEN.Data;
namespace MELTAFEN.Data
{
    public partial class RENLERIXContextProcedures : IRENLERIXContextProcedures
    {
        /// <summary>
        /// Runs sp_InsertSessionPool and returns the affected-row count from ExecuteSqlRawAsync,
        /// not any key the procedure might create; the procedure's RETURN code reaches the caller
        /// only through returnValue. CreatedDate and UpdatedDate are strings sent as NVarChar, so
        /// their text format is whatever the caller supplies.
        /// </summary>
        public virtual async Task<int> sp_InsertSessionPoolAsync(string Supplier, string SessionId, string CreatedDate, string UpdatedDate, int? Status, int? Allocate, string Type, string PCC, string SignIn, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            // Every method declares its own output parameter, because a SqlParameter object can
            // belong to only one command; its value is read after the awaited call completes.
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            // Each null reference argument becomes DBNull.Value, so the procedure sees SQL NULL
            // instead of the call failing on an unset Value.
            var sqlParameters = new SqlParameter[]
            {
                new SqlParameter
                {
                    // For string parameters, Size caps the characters sent, so a Supplier longer
                    // than 40 characters is cut to 40 before it reaches the server; Size -1 marks
                    // an nvarchar(max) parameter with no such cap.
                    ParameterName = "Supplier",
                    Size = 40,
                    Value =
                    Supplier == null ? (object)DBNull.Value : Supplier,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                new SqlParameter
                {
                    ParameterName = "SessionId",
                    Size = -1,
                    Value =
                    SessionId == null ? (object)DBNull.Value : SessionId,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                new SqlParameter
                {
                    ParameterName = "CreatedDate",
                    Size = 300,
                    Value =
                    CreatedDate == null ? (object)DBNull.Value : CreatedDate,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                new SqlParameter
                {
                    ParameterName = "UpdatedDate",
                    Size = 300,
                    Value =
                    UpdatedDate == null ? (object)DBNull.Value : UpdatedDate,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                new SqlParameter
                {
                    ParameterName = "Status",
                    Value = Status ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.Int,
                },
                new SqlParameter
                {
                    ParameterName = "Allocate",
                    Value = Allocate ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.Int,
                },
                new SqlParameter
                {
                    ParameterName = "Type",
                    Size = 100,
                    Value =
                    Type == null ? (object)DBNull.Value : Type,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                new SqlParameter
                {
                    ParameterName = "PCC",
                    Size = 20,
                    Value =
                    PCC == null ? (object)DBNull.Value : PCC,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                new SqlParameter
                {
                    ParameterName = "SignIn",
                    Size = 20,
                    Value =
                    SignIn == null ? (object)DBNull.Value : SignIn,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                parameterreturnValue,
            };
            // Names in this text bind to the SqlParameter array by name, so the array order is
            // free. The procedure, though, takes the listed arguments by position, so this list
            // must follow its declared parameter order. The result is the row count the server
            // reports, which can be -1 if the procedure turns row counts off.
            var _ = await _context.Database.ExecuteSqlRawAsync("EXEC @returnValue = [dbo].[sp_InsertSessionPool] @Supplier, @SessionId, @CreatedDate, @UpdatedDate, @Status, @Allocate, @Type, @PCC, @SignIn", sqlParameters, cancellationToken);

            // When the caller passes no OutputParameter, the return code is read nowhere and is
            // dropped.
            returnValue?.SetValue(parameterreturnValue.Value);
            // The local `_` holds the result of the awaited call and is returned unchanged.
            return _;
        }

        /// <summary>
        /// Runs sp_insertTP and returns its result set mapped to sp_insertTPResult rows. Unlike
        /// sp_InsertSessionPool, it goes through SqlQueryAsync, so any rows the procedure selects
        /// reach the caller.
        /// </summary>
        public virtual async Task<List<sp_insertTPResult>> sp_insertTPAsync(int? Userid, int? VersionId, string Action, long? OperationId, string GroupOperation, string Statmentdata, string Resultdata, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            // Same return-code capture as the other methods: an Int output bound to @returnValue
            // in the EXEC text.
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            // Action and GroupOperation are VarChar(10), so they are sent as non-Unicode text
            // capped at 10 characters. Statmentdata and Resultdata are nvarchar(max), with no cap.
            var sqlParameters = new SqlParameter[]
            {
                new SqlParameter
                {
                    // `Userid ?? Convert.DBNull` boxes a present int, or supplies DBNull when the
                    // nullable has no value, since Convert.DBNull is the same object as
                    // DBNull.Value.
                    ParameterName = "Userid",
                    Value = Userid ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.Int,
                },
                new SqlParameter
                {
                    ParameterName = "VersionId",
                    Value = VersionId ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.Int,
                },
                new SqlParameter
                {
                    ParameterName = "Action",
                    Size = 10,
                    Value =
                    Action == null ? (object)DBNull.Value : Action,
                    SqlDbType = System.Data.SqlDbType.VarChar,
                },
                new SqlParameter
                {
                    ParameterName = "OperationId",
                    Value = OperationId ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.BigInt,
                },
                new SqlParameter
                {
                    ParameterName = "GroupOperation",
                    Size = 10,
                    Value =
                    GroupOperation == null ? (object)DBNull.Value : GroupOperation,
                    SqlDbType = System.Data.SqlDbType.VarChar,
                },
                new SqlParameter
                {
                    ParameterName = "Statmentdata",
                    Size = -1,
                    Value =
                    Statmentdata == null ? (object)DBNull.Value : Statmentdata,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                new SqlParameter
                {
                    ParameterName = "Resultdata",
                    Size = -1,
                    Value =
                    Resultdata == null ? (object)DBNull.Value : Resultdata,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                parameterreturnValue,
            };
            // SqlQueryAsync gets the same EXEC text, parameter array and token. The argument order
            // here must match sp_insertTP's declaration, because EXEC passes the arguments by
            // position.
            var _ = await _context.SqlQueryAsync<MELTAFEN.Models.sp_insertTPResult>("EXEC @returnValue = [dbo].[sp_insertTP] @Userid, @VersionId, @Action, @OperationId, @GroupOperation, @Statmentdata, @Resultdata", sqlParameters, cancellationToken);

            // Read only after the awaited query returns, because SQL Server fills output
            // parameters and return codes at the end of execution.
            returnValue?.SetValue(parameterreturnValue.Value);
            // The mapped list is returned as SqlQueryAsync produced it.
            return _;
        }

        /// <summary>
        /// Runs a procedure that takes no arguments and returns the affected-row count, with the
        /// return code available through returnValue.
        /// </summary>
        public virtual async Task<int> Sp_LimitedDisplay_PobedaAsync(OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            // Even with no inputs, the output parameter is needed so the "EXEC @returnValue ="
            // form has a variable to bind.
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            // The array holds only the return-code parameter; an empty array would leave
            // @returnValue undeclared and the command would fail.
            var sqlParameters = new SqlParameter[]
            {
                parameterreturnValue,
            };
            // No argument list follows the procedure name, so any parameters the procedure
            // declares must have defaults.
            var _ = await _context.Database.ExecuteSqlRawAsync("EXEC @returnValue = [dbo].[Sp_LimitedDisplay_Pobeda]", sqlParameters, cancellationToken);

            // Copies the Int return code into the caller's OutputParameter when one is supplied.
            returnValue?.SetValue(parameterreturnValue.Value);
            // Returns the row count from ExecuteSqlRawAsync, not the return code.
            return _;
        }

        /// <summary>
        /// Runs Sp_PackageCategory filtered by the two nullable ids and returns rows mapped to
        /// Sp_PackageCategoryResult. A null id is sent as SQL NULL, and what NULL means for the
        /// filter is up to the procedure.
        /// </summary>
        public virtual async Task<List<Sp_PackageCategoryResult>> Sp_PackageCategoryAsync(int? TypeId, int? LanguageId, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            // Output parameter for the procedure's RETURN value; its value is read after the
            // awaited query completes.
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            // Both inputs are Int, so each null becomes DBNull and each present value is sent as a
            // 32-bit integer.
            var sqlParameters = new SqlParameter[]
            {
                new SqlParameter
                {
                    // TypeId is the procedure's first positional argument, as listed in the EXEC
                    // text.
                    ParameterName = "TypeId",
                    Value = TypeId ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.Int,
                },
                new SqlParameter
                {
                    ParameterName = "LanguageId",
                    Value = LanguageId ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.Int,
                },
                parameterreturnValue,
            };
            // TypeId comes before LanguageId in the EXEC text, matching the positional order the
            // procedure is called with.
            var _ = await _context.SqlQueryAsync<MELTAFEN.Models.Sp_PackageCategoryResult>("EXEC @returnValue = [dbo].[Sp_PackageCategory] @TypeId, @LanguageId", sqlParameters, cancellationToken);

            // A caller that does not need the return code can leave returnValue null.
            returnValue?.SetValue(parameterreturnValue.Value);
            // Returns the materialised list from SqlQueryAsync.
            return _;
        }

        /// <summary>
        /// Runs Sp_PackageDestination for one optional language id and returns rows mapped to
        /// Sp_PackageDestinationResult.
        /// </summary>
        public virtual async Task<List<Sp_PackageDestinationResult>> Sp_PackageDestinationAsync(int? LanguageId, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            // Int output bound to @returnValue and read after the awaited query.
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            // A single input plus the return-code parameter.
            var sqlParameters = new SqlParameter[]
            {
                new SqlParameter
                {
                    // A null LanguageId reaches the procedure as SQL NULL, not as zero.
                    ParameterName = "LanguageId",
                    Value = LanguageId ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.Int,
                },
                parameterreturnValue,
            };
            // Executes the procedure with LanguageId as its only positional argument.
            var _ = await _context.SqlQueryAsync<MELTAFEN.Models.Sp_PackageDestinationResult>("EXEC @returnValue = [dbo].[Sp_PackageDestination] @LanguageId", sqlParameters, cancellationToken);

            // Same return-code hand-off as the other wrappers.
            returnValue?.SetValue(parameterreturnValue.Value);
            // Returns the mapped rows.
            return _;
        }

        /// <summary>
        /// Runs sp_PaymetRequestGrid with optional user, corporate and sub-agency ids, a date
        /// window and a status string, and returns rows mapped to sp_PaymetRequestGridResult. Each
        /// filter argument may be null and is then sent as SQL NULL.
        /// </summary>
        public virtual async Task<List<sp_PaymetRequestGridResult>> sp_PaymetRequestGridAsync(int? UserId, int? CorporateID, int? SubAgencyID, DateTime? PaymentRecivedateFromDate, DateTime? PaymentRecivedateToDate, string PaymentStatus, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            // Output parameter for the RETURN code, filled once execution ends.
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            // The date bounds use SqlDbType.DateTime, which holds dates from 1753-01-01 to
            // 9999-12-31. A DateTime.MinValue passed in, for example, is out of range and fails
            // when the command runs, instead of being treated as "no lower bound"; pass null for
            // that.
            var sqlParameters = new SqlParameter[]
            {
                new SqlParameter
                {
                    // Three Int ids come first, matching their positions in the EXEC text.
                    ParameterName = "UserId",
                    Value = UserId ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.Int,
                },
                new SqlParameter
                {
                    ParameterName = "CorporateID",
                    Value = CorporateID ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.Int,
                },
                new SqlParameter
                {
                    ParameterName = "SubAgencyID",
                    Value = SubAgencyID ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.Int,
                },
                new SqlParameter
                {
                    ParameterName = "PaymentRecivedateFromDate",
                    Value = PaymentRecivedateFromDate ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.DateTime,
                },
                new SqlParameter
                {
                    ParameterName = "PaymentRecivedateToDate",
                    Value = PaymentRecivedateToDate ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.DateTime,
                },
                new SqlParameter
                {
                    ParameterName = "PaymentStatus",
                    Size = 250,
                    Value =
                    PaymentStatus == null ? (object)DBNull.Value : PaymentStatus,
                    SqlDbType = System.Data.SqlDbType.VarChar,
                },
                parameterreturnValue,
            };
            // The six arguments appear in the order the procedure declares them. PaymentStatus is
            // VarChar(250), so it is sent as non-Unicode text capped at 250 characters.
            var _ = await _context.SqlQueryAsync<MELTAFEN.Models.sp_PaymetRequestGridResult>("EXEC @returnValue = [dbo].[sp_PaymetRequestGrid] @UserId, @CorporateID, @SubAgencyID, @PaymentRecivedateFromDate, @PaymentRecivedateToDate, @PaymentStatus", sqlParameters, cancellationToken);

            // Copies the return code into returnValue when the caller supplied one.
            returnValue?.SetValue(parameterreturnValue.Value);
            // Returns the mapped list.
            return _;
        }

        /// <summary>
        /// Runs SP_QuotationCBRFooterDetail for one quotation id plus status and department
        /// strings, and returns rows mapped to SP_QuotationCBRFooterDetailResult.
        /// </summary>
        public virtual async Task<List<SP_QuotationCBRFooterDetailResult>> SP_QuotationCBRFooterDetailAsync(long? QuotationId, string status, string department, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            // Int output captures the procedure's RETURN value.
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            // The quotation id is BigInt to carry the full long range; status and department are
            // VarChar, capped at 50 and 10 characters.
            var sqlParameters = new SqlParameter[]
            {
                new SqlParameter
                {
                    // A null QuotationId is sent as SQL NULL, not as 0.
                    ParameterName = "QuotationId",
                    Value = QuotationId ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.BigInt,
                },
                new SqlParameter
                {
                    ParameterName = "status",
                    Size = 50,
                    Value =
                    status == null ? (object)DBNull.Value : status,
                    SqlDbType = System.Data.SqlDbType.VarChar,
                },
                new SqlParameter
                {
                    ParameterName = "department",
                    Size = 10,
                    Value =
                    department == null ? (object)DBNull.Value : department,
                    SqlDbType = System.Data.SqlDbType.VarChar,
                },
                parameterreturnValue,
            };
            // QuotationId, status and department are passed by position in that order.
            var _ = await _context.SqlQueryAsync<MELTAFEN.Models.SP_QuotationCBRFooterDetailResult>("EXEC @returnValue = [dbo].[SP_QuotationCBRFooterDetail] @QuotationId, @status, @department", sqlParameters, cancellationToken);

            // Read after the awaited query, when the server has filled the output.
            returnValue?.SetValue(parameterreturnValue.Value);
            // Returns the mapped rows.
            return _;
        }

        /// <summary>
        /// Runs Sp_QuotationDoc for one quotation id and returns rows mapped to
        /// Sp_QuotationDocResult.
        /// </summary>
        public virtual async Task<List<Sp_QuotationDocResult>> Sp_QuotationDocAsync(long? QuotationId, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            // Output parameter for the return code.
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            // A single BigInt input plus the return-code parameter.
            var sqlParameters = new SqlParameter[]
            {
                new SqlParameter
                {
                    // Sent as BigInt so that any long id, for example 5000000000, passes without
                    // overflow.
                    ParameterName = "QuotationId",
                    Value = QuotationId ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.BigInt,
                },
                parameterreturnValue,
            };
            // Runs the procedure with QuotationId as its only argument.
            var _ = await _context.SqlQueryAsync<MELTAFEN.Models.Sp_QuotationDocResult>("EXEC @returnValue = [dbo].[Sp_QuotationDoc] @QuotationId", sqlParameters, cancellationToken);

            // Copies the return code when returnValue is not null.
            returnValue?.SetValue(parameterreturnValue.Value);
            // Returns the mapped list.
            return _;
        }

        /// <summary>
        /// Runs SP_QuoteHistory for one quotation id and returns rows mapped to
        /// SP_QuoteHistoryResult. It is built the same way as Sp_QuotationDocAsync and differs only
        /// in the procedure and result type.
        /// </summary>
        public virtual async Task<List<SP_QuoteHistoryResult>> SP_QuoteHistoryAsync(long? QuotationId, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            // Output parameter for the return code.
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            // A single BigInt input plus the return-code parameter.
            var sqlParameters = new SqlParameter[]
            {
                new SqlParameter
                {
                    // A null QuotationId becomes SQL NULL.
                    ParameterName = "QuotationId",
                    Value = QuotationId ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.BigInt,
                },
                parameterreturnValue,
            };
            // Runs the procedure with QuotationId as its only positional argument.
            var _ = await _context.SqlQueryAsync<MELTAFEN.Models.SP_QuoteHistoryResult>("EXEC @returnValue = [dbo].[SP_QuoteHistory] @QuotationId", sqlParameters, cancellationToken);

            // Copies the return code into returnValue when provided.
            returnValue?.SetValue(parameterreturnValue.Value);
            // Returns the mapped rows.
            return _;
        }

        /// <summary>
        /// Runs Sp_Room_MaxAdultChild with a destination, a date range and three occupancy values,
        /// and returns rows mapped to Sp_Room_MaxAdultChildResult. The occupancy values are strings
        /// sent as nvarchar(max), so any conversion to numbers happens inside the procedure.
        /// </summary>
        public virtual async Task<List<Sp_Room_MaxAdultChildResult>> Sp_Room_MaxAdultChildAsync(string DestinationCity, DateTime? FromDate, DateTime? ToDate, string MaxAdult, string MaxChild, string MaxChildAge, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            // Int output bound to @returnValue.
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            // The string inputs use Size -1, so none is truncated. FromDate and ToDate are SQL
            // datetime, so values before 1753 fail when the command runs.
            var sqlParameters = new SqlParameter[]
            {
                new SqlParameter
                {
                    // DestinationCity is the first positional argument.
                    ParameterName = "DestinationCity",
                    Size = -1,
                    Value =
                    DestinationCity == null ? (object)DBNull.Value : DestinationCity,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                new SqlParameter
                {
                    ParameterName = "FromDate",
                    Value = FromDate ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.DateTime,
                },
                new SqlParameter
                {
                    ParameterName = "ToDate",
                    Value = ToDate ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.DateTime,
                },
                new SqlParameter
                {
                    ParameterName = "MaxAdult",
                    Size = -1,
                    Value =
                    MaxAdult == null ? (object)DBNull.Value : MaxAdult,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                new SqlParameter
                {
                    ParameterName = "MaxChild",
                    Size = -1,
                    Value =
                    MaxChild == null ? (object)DBNull.Value : MaxChild,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                new SqlParameter
                {
                    ParameterName = "MaxChildAge",
                    Size = -1,
                    Value =
                    MaxChildAge == null ? (object)DBNull.Value : MaxChildAge,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                parameterreturnValue,
            };
            // The six arguments follow the order the procedure declares them, with FromDate before
            // ToDate.
            var _ = await _context.SqlQueryAsync<MELTAFEN.Models.Sp_Room_MaxAdultChildResult>("EXEC @returnValue = [dbo].[Sp_Room_MaxAdultChild] @DestinationCity, @FromDate, @ToDate, @MaxAdult, @MaxChild, @MaxChildAge", sqlParameters, cancellationToken);

            // Read after the awaited query completes.
            returnValue?.SetValue(parameterreturnValue.Value);
            // Returns the list produced by SqlQueryAsync.
            return _;
        }
    }
}
