/*
 * Wraps a set of SQL Server stored procedures as methods on the partial STPEntities context. Each
 * method turns its arguments into typed SqlParameters, sending null arguments as database NULL. It
 * also adds an output parameter that captures the procedure's integer return status through an
 * EXEC @returnValue = ... statement. Procedures that only act are run through ExecuteSqlRaw and
 * return its affected-row count. Procedures that produce rows are run through _context.SqlQuery,
 * read fully with ToList, and then copied by Mapster into the public *_Result types. In every
 * method the status is copied into the caller's OutputParameter only after execution ends, and
 * only when one was passed; the methods touch nothing but _context and their own locals, so no
 * call order between them is required.
 */
using Mapster;
using Microsoft.Data.SqlClient;
using Microsoft.EntityFrameworkCore;
using MELTAFEN.Models;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading;

namespace MELTAFEN.Data
{
    public partial class STPEntities : RENLERIXContext
    {
        /// <summary>
        /// Runs sp_Index_Azu with two varchar inputs and returns the row count that ExecuteSqlRaw
        /// reports, not the procedure's status. That status reaches the caller only through
        /// returnValue. If the server reports no count, the result is -1.
        /// </summary>
        public virtual int sp_Index_Azu(string DB1, string value, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            // The status parameter is built whether or not the caller passed a holder, because the
            // EXEC text always names @returnValue and every placeholder in the text must be bound.
            // Both arms of the conditional produce an output Int parameter with the same name.
            var parameterreturnValue = returnValue != null ?
                new SqlParameter
                {
                    ParameterName = "returnValue",
                    Direction = System.Data.ParameterDirection.Output,
                    SqlDbType = System.Data.SqlDbType.Int,
                } :
                new SqlParameter
                {
                    ParameterName = "returnValue",
                    Direction = System.Data.ParameterDirection.Output,
                    SqlDbType = System.Data.SqlDbType.Int,
                };

            // SqlParameters bind to placeholders by ParameterName, so their order in this array
            // does not matter. The EXEC text, however, passes its arguments by position, so the
            // placeholder order there must match the procedure's own parameter list.
            var sqlParameters = new[]
            {
                new SqlParameter
                {
                    // For string types, Size caps what SqlClient transmits, and a longer value is
                    // cut to fit. For example, "ABCDEFG" given for the 5-character @value reaches
                    // the server as "ABCDE". A null argument becomes DBNull, which the procedure
                    // sees as SQL NULL rather than as an empty string.
                    ParameterName = "DB1",
                    Size = 200,
                    Value = DB1 ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.VarChar,
                },
                new SqlParameter
                {
                    ParameterName = "value",
                    Size = 5,
                    Value = value ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.VarChar,
                },
                parameterreturnValue,
            };

            // ExecuteSqlRaw runs the command synchronously on _context's database and returns the
            // affected-row count that the server reports for the batch.
            var _ret = _context.Database.ExecuteSqlRaw("EXEC @returnValue = [dbo].[sp_Index_Azu] @DB1, @value", sqlParameters);
            // SQL Server fills output parameters only once the command has finished, so this read
            // has to follow the execute call. When returnValue is null, the ?. skips the copy and
            // the status is simply dropped.
            returnValue?.SetValue(parameterreturnValue.Value);

            return _ret;
        }

        /// <summary>
        /// Passes eight optional values to sp_InsertCustomerWiseWebServiceCall and returns
        /// ExecuteSqlRaw's row count. Each null argument, string or nullable, becomes SQL NULL.
        /// </summary>
        public virtual int sp_InsertCustomerWiseWebServiceCall(Nullable<int> SubagencyId, Nullable<int> CorporateId, Nullable<int> CustomerId, string Supplier, string TrType, Nullable<DateTime> CreatedOn, string ServiceName, string SearchFrom, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            var parameterreturnValue = returnValue != null ?
                new SqlParameter
                {
                    ParameterName = "returnValue",
                    Direction = System.Data.ParameterDirection.Output,
                    SqlDbType = System.Data.SqlDbType.Int,
                } :
                new SqlParameter
                {
                    ParameterName = "returnValue",
                    Direction = System.Data.ParameterDirection.Output,
                    SqlDbType = System.Data.SqlDbType.Int,
                };

            // CreatedOn is sent as SQL datetime, which holds only dates from 1753 onward and
            // rounds times to about 3 ms. A default(DateTime), which falls in year 1, fails with
            // an overflow when the command runs instead of being stored.
            var sqlParameters = new[]
            {
                new SqlParameter
                {
                    // The value is cast to object because both arms of the conditional need one
                    // common type, and int and DBNull share only object. A null SubagencyId
                    // therefore reaches the procedure as NULL, not as 0.
                    ParameterName = "SubagencyId",
                    Value = SubagencyId.HasValue ? (object)SubagencyId.Value : Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.Int,
                },
                new SqlParameter
                {
                    ParameterName = "CorporateId",
                    Value = CorporateId.HasValue ? (object)CorporateId.Value : Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.Int,
                },
                new SqlParameter
                {
                    ParameterName = "CustomerId",
                    Value = CustomerId.HasValue ? (object)CustomerId.Value : Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.Int,
                },
                new SqlParameter
                {
                    ParameterName = "Supplier",
                    Size = 100,
                    Value = Supplier ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.VarChar,
                },
                new SqlParameter
                {
                    ParameterName = "TrType",
                    Size = 100,
                    Value = TrType ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.VarChar,
                },
                new SqlParameter
                {
                    ParameterName = "CreatedOn",
                    Value = CreatedOn.HasValue ? (object)CreatedOn.Value : Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.DateTime,
                },
                new SqlParameter
                {
                    ParameterName = "ServiceName",
                    Size = 250,
                    Value = ServiceName ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.VarChar,
                },
                new SqlParameter
                {
                    ParameterName = "SearchFrom",
                    Size = 250,
                    Value = SearchFrom ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.VarChar,
                },
                parameterreturnValue,
            };

            // The eight placeholders follow the procedure's positional order. Adding or removing
            // an argument means changing both this text and the parameter array above, or values
            // land in the wrong procedure parameters.
            var _ret = _context.Database.ExecuteSqlRaw("EXEC @returnValue = [dbo].[sp_InsertCustomerWiseWebServiceCall] @SubagencyId, @CorporateId, @CustomerId, @Supplier, @TrType, @CreatedOn, @ServiceName, @SearchFrom", sqlParameters);
            // The status copy is deferred until the procedure has completed, as in the other
            // methods.
            returnValue?.SetValue(parameterreturnValue.Value);

            // This is the row count, not the status.
            return _ret;
        }

        /// <summary>
        /// Sends nine values to sp_InsertSessionPool. CreatedDate and UpdatedDate travel as
        /// nvarchar text rather than as DateTime, so their format is whatever the caller writes,
        /// and nothing on this side parses or checks them.
        /// </summary>
        public virtual int sp_InsertSessionPool(string Supplier, string SessionId, string CreatedDate, string UpdatedDate, Nullable<int> Status, Nullable<int> Allocate, string Type, string PCC, string SignIn, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            var parameterreturnValue = returnValue != null ?
                new SqlParameter
                {
                    ParameterName = "returnValue",
                    Direction = System.Data.ParameterDirection.Output,
                    SqlDbType = System.Data.SqlDbType.Int,
                } :
                new SqlParameter
                {
                    ParameterName = "returnValue",
                    Direction = System.Data.ParameterDirection.Output,
                    SqlDbType = System.Data.SqlDbType.Int,
                };

            // Every string here is NVarChar, so non-ASCII characters reach the server intact,
            // unlike the VarChar inputs of the two methods above.
            var sqlParameters = new[]
            {
                new SqlParameter
                {
                    // For NVarChar, Size counts characters, so Supplier keeps at most 40.
                    // SessionId uses Size -1, which SqlClient sends as nvarchar(max), so long
                    // session strings are not cut.
                    ParameterName = "Supplier",
                    Size = 40,
                    Value = Supplier ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                new SqlParameter
                {
                    ParameterName = "SessionId",
                    Size = -1,
                    Value = SessionId ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                new SqlParameter
                {
                    ParameterName = "CreatedDate",
                    Size = 300,
                    Value = CreatedDate ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                new SqlParameter
                {
                    ParameterName = "UpdatedDate",
                    Size = 300,
                    Value = UpdatedDate ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                new SqlParameter
                {
                    ParameterName = "Status",
                    Value = Status.HasValue ? (object)Status.Value : Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.Int,
                },
                new SqlParameter
                {
                    ParameterName = "Allocate",
                    Value = Allocate.HasValue ? (object)Allocate.Value : Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.Int,
                },
                new SqlParameter
                {
                    ParameterName = "Type",
                    Size = 100,
                    Value = Type ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                new SqlParameter
                {
                    ParameterName = "PCC",
                    Size = 20,
                    Value = PCC ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                new SqlParameter
                {
                    ParameterName = "SignIn",
                    Size = 20,
                    Value = SignIn ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                parameterreturnValue,
            };

            // Status and Allocate are sent as Int or as NULL. A null argument is not turned into
            // zero before it reaches the procedure.
            var _ret = _context.Database.ExecuteSqlRaw("EXEC @returnValue = [dbo].[sp_InsertSessionPool] @Supplier, @SessionId, @CreatedDate, @UpdatedDate, @Status, @Allocate, @Type, @PCC, @SignIn", sqlParameters);
            returnValue?.SetValue(parameterreturnValue.Value);

            return _ret;
        }

        /// <summary>
        /// Unlike the methods above, this one returns the rows that sp_insertTP selects, mapped to
        /// sp_insertTP_Result. The list is empty, not null, when the procedure selects no rows.
        /// </summary>
        public virtual List<sp_insertTP_Result> sp_insertTP(Nullable<int> Userid, Nullable<int> VersionId, string Action, Nullable<long> OperationId, string GroupOperation, string Statmentdata, string Resultdata, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            var parameterreturnValue = returnValue != null ?
                new SqlParameter
                {
                    ParameterName = "returnValue",
                    Direction = System.Data.ParameterDirection.Output,
                    SqlDbType = System.Data.SqlDbType.Int,
                } :
                new SqlParameter
                {
                    ParameterName = "returnValue",
                    Direction = System.Data.ParameterDirection.Output,
                    SqlDbType = System.Data.SqlDbType.Int,
                };

            // Action and GroupOperation are capped at 10 characters, so longer codes are cut
            // before the procedure sees them. Statmentdata and Resultdata use Size -1, meaning
            // nvarchar(max), so large text payloads arrive whole.
            var sqlParameters = new[]
            {
                new SqlParameter
                {
                    // OperationId further down is a long sent as BigInt, keeping its full 64-bit
                    // range. The two ids here are plain Int.
                    ParameterName = "Userid",
                    Value = Userid.HasValue ? (object)Userid.Value : Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.Int,
                },
                new SqlParameter
                {
                    ParameterName = "VersionId",
                    Value = VersionId.HasValue ? (object)VersionId.Value : Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.Int,
                },
                new SqlParameter
                {
                    ParameterName = "Action",
                    Size = 10,
                    Value = Action ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.VarChar,
                },
                new SqlParameter
                {
                    ParameterName = "OperationId",
                    Value = OperationId.HasValue ? (object)OperationId.Value : Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.BigInt,
                },
                new SqlParameter
                {
                    ParameterName = "GroupOperation",
                    Size = 10,
                    Value = GroupOperation ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.VarChar,
                },
                new SqlParameter
                {
                    ParameterName = "Statmentdata",
                    Size = -1,
                    Value = Statmentdata ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                new SqlParameter
                {
                    ParameterName = "Resultdata",
                    Size = -1,
                    Value = Resultdata ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                parameterreturnValue,
            };

            // ToList reads the entire result set at this point. SQL Server sends the return status
            // after the rows, so the rows must be consumed before returnValue can hold the real
            // status.
            var _ret = _context.SqlQuery<sp_insertTPResult>("EXEC @returnValue = [dbo].[sp_insertTP] @Userid, @VersionId, @Action, @OperationId, @GroupOperation, @Statmentdata, @Resultdata", sqlParameters, cancellationToken).ToList();
            List<sp_insertTP_Result> _retMapped = new List<sp_insertTP_Result>();
            // Mapster's Adapt builds a new list by copying same-named properties from each
            // sp_insertTPResult into an sp_insertTP_Result. A target property with no matching
            // source name keeps its default value.
            _retMapped = _ret.Adapt<List<sp_insertTP_Result>>();

            // Runs after materialization; reading the parameter before the rows were consumed
            // would see a value that had not yet been filled.
            returnValue?.SetValue(parameterreturnValue.Value);

            return _retMapped;
        }

        /// <summary>
        /// Takes no inputs. The only values exchanged with Sp_LimitedDisplay_Pobeda are its return
        /// status, through returnValue, and the row count that the method returns.
        /// </summary>
        public virtual int Sp_LimitedDisplay_Pobeda(OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            var parameterreturnValue = returnValue != null ?
                new SqlParameter
                {
                    ParameterName = "returnValue",
                    Direction = System.Data.ParameterDirection.Output,
                    SqlDbType = System.Data.SqlDbType.Int,
                } :
                new SqlParameter
                {
                    ParameterName = "returnValue",
                    Direction = System.Data.ParameterDirection.Output,
                    SqlDbType = System.Data.SqlDbType.Int,
                };

            // The array still holds the status parameter because the EXEC text binds @returnValue
            // even when no other placeholder exists.
            var sqlParameters = new[]
            {
                parameterreturnValue,
            };

            var _ret = _context.Database.ExecuteSqlRaw("EXEC @returnValue = [dbo].[Sp_LimitedDisplay_Pobeda]", sqlParameters);
            returnValue?.SetValue(parameterreturnValue.Value);

            return _ret;
        }

        /// <summary>
        /// Returns the rows that Sp_PackageCategory selects for the given TypeId and LanguageId,
        /// with either one sent as NULL when it is absent.
        /// </summary>
        public virtual List<Sp_PackageCategory_Result> Sp_PackageCategory(Nullable<int> TypeId, Nullable<int> LanguageId, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            var parameterreturnValue = returnValue != null ?
                new SqlParameter
                {
                    ParameterName = "returnValue",
                    Direction = System.Data.ParameterDirection.Output,
                    SqlDbType = System.Data.SqlDbType.Int,
                } :
                new SqlParameter
                {
                    ParameterName = "returnValue",
                    Direction = System.Data.ParameterDirection.Output,
                    SqlDbType = System.Data.SqlDbType.Int,
                };

            var sqlParameters = new[]
            {
                new SqlParameter
                {
                    ParameterName = "TypeId",
                    Value = TypeId.HasValue ? (object)TypeId.Value : Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.Int,
                },
                new SqlParameter
                {
                    ParameterName = "LanguageId",
                    Value = LanguageId.HasValue ? (object)LanguageId.Value : Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.Int,
                },
                parameterreturnValue,
            };

            // The rows are read as Sp_PackageCategoryResult and then converted. The cancellation
            // token goes to SqlQuery, so cancelling can stop the read.
            var _ret = _context.SqlQuery<Sp_PackageCategoryResult>("EXEC @returnValue = [dbo].[Sp_PackageCategory] @TypeId, @LanguageId", sqlParameters, cancellationToken).ToList();
            List<Sp_PackageCategory_Result> _retMapped = new List<Sp_PackageCategory_Result>();
            // Property names must match between Sp_PackageCategoryResult and
            // Sp_PackageCategory_Result for the values to carry over.
            _retMapped = _ret.Adapt<List<Sp_PackageCategory_Result>>();

            // Comes after ToList, so the procedure's status is already available here.
            returnValue?.SetValue(parameterreturnValue.Value);

            return _retMapped;
        }

        /// <summary>
        /// Returns the rows that Sp_PackageDestination selects for one LanguageId. A null
        /// LanguageId is sent as NULL rather than being left out.
        /// </summary>
        public virtual List<Sp_PackageDestination_Result> Sp_PackageDestination(Nullable<int> LanguageId, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            var parameterreturnValue = returnValue != null ?
                new SqlParameter
                {
                    ParameterName = "returnValue",
                    Direction = System.Data.ParameterDirection.Output,
                    SqlDbType = System.Data.SqlDbType.Int,
                } :
                new SqlParameter
                {
                    ParameterName = "returnValue",
                    Direction = System.Data.ParameterDirection.Output,
                    SqlDbType = System.Data.SqlDbType.Int,
                };

            var sqlParameters = new[]
            {
                new SqlParameter
                {
                    ParameterName = "LanguageId",
                    Value = LanguageId.HasValue ? (object)LanguageId.Value : Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.Int,
                },
                parameterreturnValue,
            };

            // EXEC passes @LanguageId by position, so it must remain the procedure's first
            // parameter.
            var _ret = _context.SqlQuery<Sp_PackageDestinationResult>("EXEC @returnValue = [dbo].[Sp_PackageDestination] @LanguageId", sqlParameters, cancellationToken).ToList();
            List<Sp_PackageDestination_Result> _retMapped = new List<Sp_PackageDestination_Result>();
            // The rows are copied into the public result type by name-matching.
            _retMapped = _ret.Adapt<List<Sp_PackageDestination_Result>>();

            returnValue?.SetValue(parameterreturnValue.Value);

            return _retMapped;
        }

        /// <summary>
        /// Returns the rows that SP_QuotationCBRFooterDetail selects for one quotation. status is
        /// capped at 50 characters and department at 10, so a 12-character department arrives as
        /// its first 10 characters.
        /// </summary>
        public virtual List<SP_QuotationCBRFooterDetail_Result> SP_QuotationCBRFooterDetail(Nullable<long> QuotationId, string status, string department, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            var parameterreturnValue = returnValue != null ?
                new SqlParameter
                {
                    ParameterName = "returnValue",
                    Direction = System.Data.ParameterDirection.Output,
                    SqlDbType = System.Data.SqlDbType.Int,
                } :
                new SqlParameter
                {
                    ParameterName = "returnValue",
                    Direction = System.Data.ParameterDirection.Output,
                    SqlDbType = System.Data.SqlDbType.Int,
                };

            var sqlParameters = new[]
            {
                new SqlParameter
                {
                    // A long sent as BigInt, so any Int64 quotation id passes without narrowing.
                    ParameterName = "QuotationId",
                    Value = QuotationId.HasValue ? (object)QuotationId.Value : Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.BigInt,
                },
                new SqlParameter
                {
                    ParameterName = "status",
                    Size = 50,
                    Value = status ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.VarChar,
                },
                new SqlParameter
                {
                    ParameterName = "department",
                    Size = 10,
                    Value = department ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.VarChar,
                },
                parameterreturnValue,
            };

            // Placeholder order here is QuotationId, status, department, and the procedure must
            // declare its parameters in that order.
            var _ret = _context.SqlQuery<SP_QuotationCBRFooterDetailResult>("EXEC @returnValue = [dbo].[SP_QuotationCBRFooterDetail] @QuotationId, @status, @department", sqlParameters, cancellationToken).ToList();
            List<SP_QuotationCBRFooterDetail_Result> _retMapped = new List<SP_QuotationCBRFooterDetail_Result>();
            // Each SP_QuotationCBRFooterDetailResult row becomes an
            // SP_QuotationCBRFooterDetail_Result by property name.
            _retMapped = _ret.Adapt<List<SP_QuotationCBRFooterDetail_Result>>();

            // Read only after the rows were consumed, since the status arrives after them.
            returnValue?.SetValue(parameterreturnValue.Value);

            return _retMapped;
        }

        /// <summary>
        /// Returns the rows that Sp_QuotationDoc selects for one quotation id. The list is empty
        /// when none match.
        /// </summary>
        public virtual List<Sp_QuotationDoc_Result> Sp_QuotationDoc(Nullable<long> QuotationId, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            var parameterreturnValue = returnValue != null ?
                new SqlParameter
                {
                    ParameterName = "returnValue",
                    Direction = System.Data.ParameterDirection.Output,
                    SqlDbType = System.Data.SqlDbType.Int,
                } :
                new SqlParameter
                {
                    ParameterName = "returnValue",
                    Direction = System.Data.ParameterDirection.Output,
                    SqlDbType = System.Data.SqlDbType.Int,
                };

            var sqlParameters = new[]
            {
                new SqlParameter
                {
                    ParameterName = "QuotationId",
                    Value = QuotationId.HasValue ? (object)QuotationId.Value : Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.BigInt,
                },
                parameterreturnValue,
            };

            // ToList reads all rows before the method goes on to map them and read the status.
            var _ret = _context.SqlQuery<Sp_QuotationDocResult>("EXEC @returnValue = [dbo].[Sp_QuotationDoc] @QuotationId", sqlParameters, cancellationToken).ToList();
            List<Sp_QuotationDoc_Result> _retMapped = new List<Sp_QuotationDoc_Result>();
            // Mapping copies by property name, so renaming a column alias in the procedure breaks
            // the copy without any error here.
            _retMapped = _ret.Adapt<List<Sp_QuotationDoc_Result>>();

            returnValue?.SetValue(parameterreturnValue.Value);

            return _retMapped;
        }

        /// <summary>
        /// Returns the rows that SP_QuoteHistory selects for one quotation id, with the same status
        /// handling as the other row-returning methods.
        /// </summary>
        public virtual List<SP_QuoteHistory_Result> SP_QuoteHistory(Nullable<long> QuotationId, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            var parameterreturnValue = returnValue != null ?
                new SqlParameter
                {
                    ParameterName = "returnValue",
                    Direction = System.Data.ParameterDirection.Output,
                    SqlDbType = System.Data.SqlDbType.Int,
                } :
                new SqlParameter
                {
                    ParameterName = "returnValue",
                    Direction = System.Data.ParameterDirection.Output,
                    SqlDbType = System.Data.SqlDbType.Int,
                };

            var sqlParameters = new[]
            {
                new SqlParameter
                {
                    ParameterName = "QuotationId",
                    Value = QuotationId.HasValue ? (object)QuotationId.Value : Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.BigInt,
                },
                parameterreturnValue,
            };

            // The rows are read as SP_QuoteHistoryResult, and ToList must finish before the output
            // parameter holds the status.
            var _ret = _context.SqlQuery<SP_QuoteHistoryResult>("EXEC @returnValue = [dbo].[SP_QuoteHistory] @QuotationId", sqlParameters, cancellationToken).ToList();
            List<SP_QuoteHistory_Result> _retMapped = new List<SP_QuoteHistory_Result>();
            // Same name-based conversion into the public type.
            _retMapped = _ret.Adapt<List<SP_QuoteHistory_Result>>();

            returnValue?.SetValue(parameterreturnValue.Value);

            return _retMapped;
        }

        /// <summary>
        /// Returns the rows that Sp_Room_MaxAdultChild selects. The guest limits MaxAdult, MaxChild
        /// and MaxChildAge travel as nvarchar(max) strings rather than numbers, so nothing here
        /// checks that they are numeric.
        /// </summary>
        public virtual List<Sp_Room_MaxAdultChild_Result> Sp_Room_MaxAdultChild(string DestinationCity, Nullable<DateTime> FromDate, Nullable<DateTime> ToDate, string MaxAdult, string MaxChild, string MaxChildAge, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            // Bound even when no holder is passed, because @returnValue appears in the EXEC text
            // below.
            var parameterreturnValue = returnValue != null ?
                new SqlParameter
                {
                    ParameterName = "returnValue",
                    Direction = System.Data.ParameterDirection.Output,
                    SqlDbType = System.Data.SqlDbType.Int,
                } :
                new SqlParameter
                {
                    ParameterName = "returnValue",
                    Direction = System.Data.ParameterDirection.Output,
                    SqlDbType = System.Data.SqlDbType.Int,
                };

            var sqlParameters = new[]
            {
                new SqlParameter
                {
                    // Size -1 sends DestinationCity as nvarchar(max), so long values are not
                    // truncated. FromDate and ToDate are SQL datetime and share the 1753 lower
                    // limit noted for CreatedOn.
                    ParameterName = "DestinationCity",
                    Size = -1,
                    Value = DestinationCity ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                new SqlParameter
                {
                    ParameterName = "FromDate",
                    Value = FromDate.HasValue ? (object)FromDate.Value : Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.DateTime,
                },
                new SqlParameter
                {
                    ParameterName = "ToDate",
                    Value = ToDate.HasValue ? (object)ToDate.Value : Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.DateTime,
                },
                new SqlParameter
                {
                    ParameterName = "MaxAdult",
                    Size = -1,
                    Value = MaxAdult ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                new SqlParameter
                {
                    ParameterName = "MaxChild",
                    Size = -1,
                    Value = MaxChild ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                new SqlParameter
                {
                    ParameterName = "MaxChildAge",
                    Size = -1,
                    Value = MaxChildAge ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                parameterreturnValue,
            };

            // All six inputs are passed by position, in the order DestinationCity, FromDate,
            // ToDate, MaxAdult, MaxChild, MaxChildAge.
            var _ret = _context.SqlQuery<Sp_Room_MaxAdultChildResult>("EXEC @returnValue = [dbo].[Sp_Room_MaxAdultChild] @DestinationCity, @FromDate, @ToDate, @MaxAdult, @MaxChild, @MaxChildAge", sqlParameters, cancellationToken).ToList();
            List<Sp_Room_MaxAdultChild_Result> _retMapped = new List<Sp_Room_MaxAdultChild_Result>();
            // The rows are converted to Sp_Room_MaxAdultChild_Result by matching property names.
            _retMapped = _ret.Adapt<List<Sp_Room_MaxAdultChild_Result>>();

            // After this copy, the caller's holder has the procedure's return status.
            returnValue?.SetValue(parameterreturnValue.Value);

            return _retMapped;
        }
    }
}
