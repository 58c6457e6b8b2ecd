/*
 * Calls SQL Server stored procedures through the shared _context and hands their results back to
 * the caller. Each method turns its nullable arguments into typed SqlParameters, sending SQL NULL
 * for any missing value. It adds an output parameter that captures the procedure's integer return
 * code through "EXEC @returnValue = ...". Procedures that return rows go through
 * _context.SqlQuery, and Mapster's Adapt copies each row into a list of the matching _Result
 * model. Two procedures run through ExecuteSqlRaw and return its integer instead. The methods
 * share only _context, so they can be called in any order.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Microsoft.Data.SqlClient;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using STPSessionHelper;
using Mapster;

namespace MELTAFEN.Data
{
    public partial class STPEntities : RENLERIXContext
    {
        /// <summary>
        /// Returns the rows of spGetAllDateByCms_Package_InOutMaster for one package and date
        /// range, mapped into _Result models; the procedure's return code goes into returnValue
        /// when the caller supplies one.
        /// </summary>
        public virtual List<MELTAFEN.Models.spGetAllDateByCms_Package_InOutMaster_Result> spGetAllDateByCms_Package_InOutMaster(int? PackageId, DateTime? FromDate, DateTime? ToDate, OutputParameter<int> returnValue = null, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
        {
            // Output parameter bound to "@returnValue" in the EXEC text; SQL Server stores the
            // procedure's RETURN value here, which is why its direction is Output and its type
            // Int.
            SqlParameter returnValueParameter = new SqlParameter()
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };
            // SqlClient binds these by ParameterName, so their order in the array does not have to
            // match; the names must match the @ placeholders in the command text exactly.
            var parameterList = new SqlParameter[]
            {
                new SqlParameter
                {
                    // A null Value on a SqlParameter counts as "not supplied", so each missing
                    // argument is sent as DBNull.Value to pass SQL NULL to the procedure instead.
                    ParameterName = "PackageId",
                    Value = PackageId.HasValue ? (object)PackageId.Value : DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.Int,
                },
                new SqlParameter
                {
                    ParameterName = "FromDate",
                    Value = FromDate.HasValue ? (object)FromDate.Value : DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.Date,
                },
                new SqlParameter
                {
                    ParameterName = "ToDate",
                    Value = ToDate.HasValue ? (object)ToDate.Value : DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.Date,
                },
                returnValueParameter
            };

            // The placeholders are passed to the procedure by position, so their order in this
            // string must follow the procedure's own parameter order, not the array's.
            var _result = _context.SqlQuery<MELTAFEN.Models.spGetAllDateByCms_Package_InOutMasterResult>(@"EXEC @returnValue = [dbo].[spGetAllDateByCms_Package_InOutMaster] @PackageId, @FromDate, @ToDate", parameterList, cancellationToken);
            // Adapt copies each row from the query's result type into the public _Result type by
            // matching member names; it also enumerates the result, so the query has run and its
            // rows are read by the time this line finishes.
            List<MELTAFEN.Models.spGetAllDateByCms_Package_InOutMaster_Result> _result_Adapt = _result.Adapt<List<MELTAFEN.Models.spGetAllDateByCms_Package_InOutMaster_Result>>();
            // The return code is read only after the rows have been consumed, because SQL Server
            // fills output parameters only once the result set has been read. If the caller passed
            // no holder, the code is dropped.
            returnValue?.SetValue(returnValueParameter.Value);
            return _result_Adapt;
        }


        /// <summary>
        /// Runs spGetAppLock, which returns no rows, and returns the count from ExecuteSqlRaw
        /// rather than the procedure's return code; that code is delivered only through
        /// returnValue.
        /// </summary>
        public virtual int spGetAppLock(string p_Resource, string p_LockMode, string p_LockOwner, int? p_LockTimeout, string p_DbPrincipal, OutputParameter<int> returnValue = null, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
        {
            // Same return-code parameter as in the other methods; here it is the only way a caller
            // can see the procedure's own result.
            SqlParameter returnValueParameter = new SqlParameter()
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };
            var parameterList = new SqlParameter[]
            {
                new SqlParameter
                {
                    // For NVarChar, Size is counted in characters, so this is nvarchar(510).
                    // SqlClient cuts a longer input string to that length before sending it, and
                    // the shorter strings below are cut the same way at 64.
                    ParameterName = "p_Resource",
                    Size = 510,
                    Value = p_Resource ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                new SqlParameter
                {
                    ParameterName = "p_LockMode",
                    Size = 64,
                    Value = p_LockMode ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                new SqlParameter
                {
                    ParameterName = "p_LockOwner",
                    Size = 64,
                    Value = p_LockOwner ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                new SqlParameter
                {
                    ParameterName = "p_LockTimeout",
                    Value = p_LockTimeout.HasValue ? (object)p_LockTimeout.Value : DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.Int,
                },
                new SqlParameter
                {
                    ParameterName = "p_DbPrincipal",
                    Size = 64,
                    Value = p_DbPrincipal ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                returnValueParameter
            };

            // ExecuteSqlRaw returns the number of rows affected as reported by SQL Server, or -1
            // when the procedure suppresses row counts; it carries no row data.
            var _result = _context.Database.ExecuteSqlRaw(@"EXEC @returnValue = [dbo].[spGetAppLock] @p_Resource, @p_LockMode, @p_LockOwner, @p_LockTimeout, @p_DbPrincipal", parameterList);

            // Safe to read here because ExecuteSqlRaw has finished the command, so the output
            // value is already filled in.
            returnValue?.SetValue(returnValueParameter.Value);
            return _result;
        }

        /// <summary>
        /// Runs spGetApplyDetailById for a mode and an ApplyToId string; like spGetAppLock, it
        /// returns ExecuteSqlRaw's affected-row count, and the procedure's return code comes back
        /// only through returnValue.
        /// </summary>
        public virtual int spGetApplyDetailById(int? Mode, string ApplyToId, OutputParameter<int> returnValue = null, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
        {
            SqlParameter returnValueParameter = new SqlParameter()
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };
            var parameterList = new SqlParameter[]
            {
                new SqlParameter
                {
                    // Mode is passed through unchanged; what each value selects is decided inside
                    // the procedure. ApplyToId below uses Size -1, which means varchar(max), so
                    // its text is never shortened.
                    ParameterName = "Mode",
                    Value = Mode.HasValue ? (object)Mode.Value : DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.Int,
                },
                new SqlParameter
                {
                    ParameterName = "ApplyToId",
                    Size = -1,
                    Value = ApplyToId ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.VarChar,
                },
                returnValueParameter
            };

            // Two positional placeholders, Mode then ApplyToId, plus the captured return value.
            var _result = _context.Database.ExecuteSqlRaw(@"EXEC @returnValue = [dbo].[spGetApplyDetailById] @Mode, @ApplyToId", parameterList);

            returnValue?.SetValue(returnValueParameter.Value);
            return _result;
        }


        /// <summary>
        /// Returns spGetBookings rows filtered by ten optional criteria. Each criterion left null
        /// is sent as SQL NULL, and how the procedure treats a NULL filter is up to the procedure.
        /// </summary>
        public virtual List<MELTAFEN.Models.spGetBookings_Result> spGetBookings(long? UserId, string Status, DateTime? FromBookingDate, DateTime? ToBookingDate, DateTime? TravelBookFromDate, DateTime? TravelBookToDate, string PackageName, string TourType, int? DestinationID, int? CategoryID, OutputParameter<int> returnValue = null, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
        {
            SqlParameter returnValueParameter = new SqlParameter()
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };
            var parameterList = new SqlParameter[]
            {
                new SqlParameter
                {
                    // UserId is a long, so it is typed BigInt. The four booking and travel dates
                    // use DateTime, which keeps the time of day, unlike the Date-typed parameters
                    // of the package in/out method.
                    ParameterName = "UserId",
                    Value = UserId.HasValue ? (object)UserId.Value : DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.BigInt,
                },
                new SqlParameter
                {
                    ParameterName = "Status",
                    Size = 100,
                    Value = Status ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                new SqlParameter
                {
                    ParameterName = "FromBookingDate",
                    Value = FromBookingDate.HasValue ? (object)FromBookingDate.Value : DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.DateTime,
                },
                new SqlParameter
                {
                    ParameterName = "ToBookingDate",
                    Value = ToBookingDate.HasValue ? (object)ToBookingDate.Value : DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.DateTime,
                },
                new SqlParameter
                {
                    ParameterName = "TravelBookFromDate",
                    Value = TravelBookFromDate.HasValue ? (object)TravelBookFromDate.Value : DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.DateTime,
                },
                new SqlParameter
                {
                    ParameterName = "TravelBookToDate",
                    Value = TravelBookToDate.HasValue ? (object)TravelBookToDate.Value : DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.DateTime,
                },
                new SqlParameter
                {
                    ParameterName = "PackageName",
                    Size = 510,
                    Value = PackageName ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                new SqlParameter
                {
                    ParameterName = "TourType",
                    Size = 510,
                    Value = TourType ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                new SqlParameter
                {
                    ParameterName = "DestinationID",
                    Value = DestinationID.HasValue ? (object)DestinationID.Value : DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.Int,
                },
                new SqlParameter
                {
                    ParameterName = "CategoryID",
                    Value = CategoryID.HasValue ? (object)CategoryID.Value : DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.Int,
                },
                returnValueParameter
            };

            // Ten placeholders in the order UserId, Status, FromBookingDate, ToBookingDate,
            // TravelBookFromDate, TravelBookToDate, PackageName, TourType, DestinationID,
            // CategoryID; adding a filter means changing both the array and this string.
            var _result = _context.SqlQuery<MELTAFEN.Models.spGetBookingsResult>(@"EXEC @returnValue = [dbo].[spGetBookings] @UserId, @Status, @FromBookingDate, @ToBookingDate, @TravelBookFromDate, @TravelBookToDate, @PackageName, @TourType, @DestinationID, @CategoryID", parameterList, cancellationToken);
            List<MELTAFEN.Models.spGetBookings_Result> _result_Adapt = _result.Adapt<List<MELTAFEN.Models.spGetBookings_Result>>();
            returnValue?.SetValue(returnValueParameter.Value);
            return _result_Adapt;
        }


        /// <summary>
        /// Runs SpGetIxdalinTakaful_PriceDetails for a trip length, number of adults, family flag
        /// and country code, and returns the price rows.
        /// </summary>
        public virtual List<MELTAFEN.Models.SpGetIxdalinTakaful_PriceDetails_Result> SpGetIxdalinTakaful_PriceDetails(int? Duration, int? NumberOfAdult, bool? IsFamily, string CountryCode, OutputParameter<int> returnValue = null, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
        {
            // Same return-code capture as the other methods; the value is copied to the caller
            // only after the price rows have been mapped.
            SqlParameter returnValueParameter = new SqlParameter()
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };
            var parameterList = new SqlParameter[]
            {
                new SqlParameter
                {
                    // IsFamily is sent as Bit, so true becomes 1 and false becomes 0. CountryCode
                    // is varchar(2), so a three-letter input such as "GBR" would reach the
                    // procedure as "GB".
                    ParameterName = "Duration",
                    Value = Duration.HasValue ? (object)Duration.Value : DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.Int,
                },
                new SqlParameter
                {
                    ParameterName = "NumberOfAdult",
                    Value = NumberOfAdult.HasValue ? (object)NumberOfAdult.Value : DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.Int,
                },
                new SqlParameter
                {
                    ParameterName = "IsFamily",
                    Value = IsFamily.HasValue ? (object)IsFamily.Value : DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.Bit,
                },
                new SqlParameter
                {
                    ParameterName = "CountryCode",
                    Size = 2,
                    Value = CountryCode ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.VarChar,
                },
                returnValueParameter
            };

            // Four positional placeholders in the order Duration, NumberOfAdult, IsFamily,
            // CountryCode; the rows are then adapted into the public price model below.
            var _result = _context.SqlQuery<MELTAFEN.Models.SpGetIxdalinTakaful_PriceDetailsResult>(@"EXEC @returnValue = [dbo].[SpGetIxdalinTakaful_PriceDetails] @Duration, @NumberOfAdult, @IsFamily, @CountryCode", parameterList, cancellationToken);
            List<MELTAFEN.Models.SpGetIxdalinTakaful_PriceDetails_Result> _result_Adapt = _result.Adapt<List<MELTAFEN.Models.SpGetIxdalinTakaful_PriceDetails_Result>>();
            returnValue?.SetValue(returnValueParameter.Value);
            return _result_Adapt;
        }

        /// <summary>
        /// Runs spGetConfig, which takes no inputs, and returns its rows as spGetConfig_Result
        /// models.
        /// </summary>
        public virtual List<MELTAFEN.Models.spGetConfig_Result> spGetConfig(OutputParameter<int> returnValue = null, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
        {
            SqlParameter returnValueParameter = new SqlParameter()
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };
            // The only parameter is the return-code output, so the array has one element.
            var parameterList = new SqlParameter[]
            {
                returnValueParameter
            };

            // With no input placeholders, the command text only assigns the return code and runs
            // the procedure.
            var _result = _context.SqlQuery<MELTAFEN.Models.spGetConfigResult>(@"EXEC @returnValue = [dbo].[spGetConfig]", parameterList, cancellationToken);
            List<MELTAFEN.Models.spGetConfig_Result> _result_Adapt = _result.Adapt<List<MELTAFEN.Models.spGetConfig_Result>>();
            returnValue?.SetValue(returnValueParameter.Value);
            return _result_Adapt;
        }

        /// <summary>
        /// Returns spGetCRRequestTAM rows for an amount and a corporate id, mapped into _Result
        /// models.
        /// </summary>
        public virtual List<MELTAFEN.Models.spGetCRRequestTAM_Result> spGetCRRequestTAM(decimal? CRAmount, int? CorporateId, OutputParameter<int> returnValue = null, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
        {
            SqlParameter returnValueParameter = new SqlParameter()
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };
            var parameterList = new SqlParameter[]
            {
                new SqlParameter
                {
                    // Both parameters are typed Decimal with Precision 18. The int CorporateId is
                    // therefore sent as a decimal value, for example 42 goes as 42, which the
                    // procedure receives in its declared type.
                    ParameterName = "CRAmount",
                    Value = CRAmount.HasValue ? (object)CRAmount.Value : DBNull.Value,
                    Precision = 18,
                    SqlDbType = System.Data.SqlDbType.Decimal,
                },
                new SqlParameter
                {
                    ParameterName = "CorporateId",
                    Value = CorporateId.HasValue ? (object)CorporateId.Value : DBNull.Value,
                    Precision = 18,
                    SqlDbType = System.Data.SqlDbType.Decimal,
                },
                returnValueParameter
            };

            // Placeholders in the order CRAmount then CorporateId.
            var _result = _context.SqlQuery<MELTAFEN.Models.spGetCRRequestTAMResult>(@"EXEC @returnValue = [dbo].[spGetCRRequestTAM] @CRAmount, @CorporateId", parameterList, cancellationToken);
            List<MELTAFEN.Models.spGetCRRequestTAM_Result> _result_Adapt = _result.Adapt<List<MELTAFEN.Models.spGetCRRequestTAM_Result>>();
            returnValue?.SetValue(returnValueParameter.Value);
            return _result_Adapt;
        }

        /// <summary>
        /// Returns spGetCurrencyRateById rows for a mode and an id. Both are sent as Int, and what
        /// each mode value selects is decided by the procedure.
        /// </summary>
        public virtual List<MELTAFEN.Models.spGetCurrencyRateById_Result> spGetCurrencyRateById(int? Mode, int? Id, OutputParameter<int> returnValue = null, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
        {
            SqlParameter returnValueParameter = new SqlParameter()
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };
            var parameterList = new SqlParameter[]
            {
                new SqlParameter
                {
                    // Null Mode or Id becomes SQL NULL, not zero; a caller that needs the
                    // procedure's zero case must pass 0 explicitly.
                    ParameterName = "Mode",
                    Value = Mode.HasValue ? (object)Mode.Value : DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.Int,
                },
                new SqlParameter
                {
                    ParameterName = "Id",
                    Value = Id.HasValue ? (object)Id.Value : DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.Int,
                },
                returnValueParameter
            };

            // Placeholders in the order Mode then Id, with the return code captured in
            // @returnValue.
            var _result = _context.SqlQuery<MELTAFEN.Models.spGetCurrencyRateByIdResult>(@"EXEC @returnValue = [dbo].[spGetCurrencyRateById] @Mode, @Id", parameterList, cancellationToken);
            List<MELTAFEN.Models.spGetCurrencyRateById_Result> _result_Adapt = _result.Adapt<List<MELTAFEN.Models.spGetCurrencyRateById_Result>>();
            returnValue?.SetValue(returnValueParameter.Value);
            return _result_Adapt;
        }

        /// <summary>
        /// Returns spGetCustomerStatement rows scoped by user, corporate, sub-agency and wallet
        /// ids. Any of them may be null and is then sent as SQL NULL.
        /// </summary>
        public virtual List<MELTAFEN.Models.spGetCustomerStatement_Result> spGetCustomerStatement(int? UserID, int? CorporateId, int? SubAgencyId, int? Walletid, OutputParameter<int> returnValue = null, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
        {
            SqlParameter returnValueParameter = new SqlParameter()
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };
            var parameterList = new SqlParameter[]
            {
                new SqlParameter
                {
                    // All four ids are sent as Int, so a value outside the int range cannot be
                    // passed through this method.
                    ParameterName = "UserID",
                    Value = UserID.HasValue ? (object)UserID.Value : DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.Int,
                },
                new SqlParameter
                {
                    ParameterName = "CorporateId",
                    Value = CorporateId.HasValue ? (object)CorporateId.Value : DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.Int,
                },
                new SqlParameter
                {
                    ParameterName = "SubAgencyId",
                    Value = SubAgencyId.HasValue ? (object)SubAgencyId.Value : DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.Int,
                },
                new SqlParameter
                {
                    ParameterName = "Walletid",
                    Value = Walletid.HasValue ? (object)Walletid.Value : DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.Int,
                },
                returnValueParameter
            };

            // Four positional placeholders in the order UserID, CorporateId, SubAgencyId,
            // Walletid; the missing space before @Walletid has no effect on T-SQL parsing.
            var _result = _context.SqlQuery<MELTAFEN.Models.spGetCustomerStatementResult>(@"EXEC @returnValue = [dbo].[spGetCustomerStatement] @UserID, @CorporateId, @SubAgencyId,@Walletid", parameterList, cancellationToken);
            List<MELTAFEN.Models.spGetCustomerStatement_Result> _result_Adapt = _result.Adapt<List<MELTAFEN.Models.spGetCustomerStatement_Result>>();
            returnValue?.SetValue(returnValueParameter.Value);
            return _result_Adapt;
        }

        /// <summary>
        /// Returns SpGetEBoosInvoiced rows for a long id and a type string, mapped into _Result
        /// models.
        /// </summary>
        public virtual List<MELTAFEN.Models.SpGetEBoosInvoiced_Result> SpGetEBoosInvoiced(long? Id, string Type, OutputParameter<int> returnValue = null, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
        {
            SqlParameter returnValueParameter = new SqlParameter()
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };
            var parameterList = new SqlParameter[]
            {
                new SqlParameter
                {
                    // Id is BigInt to carry the full long range. Type below is nvarchar(100), so
                    // longer text is cut to 100 characters before sending.
                    ParameterName = "Id",
                    Value = Id.HasValue ? (object)Id.Value : DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.BigInt,
                },
                new SqlParameter
                {
                    ParameterName = "Type",
                    Size = 100,
                    Value = Type ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },
                returnValueParameter
            };

            // Placeholders in the order Id then Type; as in every row-returning method, the return
            // code is set only after Adapt has read the rows.
            var _result = _context.SqlQuery<MELTAFEN.Models.SpGetEBoosInvoicedResult>(@"EXEC @returnValue = [dbo].[SpGetEBoosInvoiced] @Id, @Type", parameterList, cancellationToken);
            List<MELTAFEN.Models.SpGetEBoosInvoiced_Result> _result_Adapt = _result.Adapt<List<MELTAFEN.Models.SpGetEBoosInvoiced_Result>>();
            returnValue?.SetValue(returnValueParameter.Value);
            return _result_Adapt;
        }
    }
}
