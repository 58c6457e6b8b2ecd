/*
 * Exposes a set of SQL Server stored procedures as async methods that all run the same way. Each
 * method builds a SqlParameter array that mirrors the procedure's arguments, sends null arguments
 * as DBNull, and adds an output parameter that the EXEC statement fills with the procedure's
 * integer RETURN status. Procedures whose rows are needed go through _context.SqlQueryAsync<T> and
 * come back as a typed list. The others go through Database.ExecuteSqlRawAsync and return its
 * integer. The status reaches the caller's OutputParameter only after the await completes, so it
 * is unset while the task is still running.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.Data.SqlClient;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Threading;
using System.Threading.Tasks;
using MELTAFEN.Models;

namespace MELTAFEN.Data
{
    public partial class RENLERIXContextProcedures : IRENLERIXContextProcedures
    {
        /// <summary>
        /// Runs dbo.spquotationall and returns its rows as spquotationallResult items. UserId and
        /// quotetype are its only inputs, and a null for either is sent as SQL NULL rather than
        /// left out, so the procedure always receives both arguments.
        /// </summary>
        public virtual async Task<List<spquotationallResult>> spquotationallAsync(long? UserId, string quotetype, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            // An output-direction Int that the EXEC text assigns the procedure's RETURN status to.
            // It holds no meaningful Value until the command has run, which is why it is read only
            // after the await below.
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            // SqlClient binds these to the SQL text by ParameterName, so the order of the array
            // does not matter. What must match the procedure's declared argument order is the
            // positional list in the EXEC string.
            var sqlParameters = new[]
            {
                new SqlParameter
                {
                    // A C# null Value makes SqlClient report the parameter as not supplied, so
                    // null becomes DBNull.Value instead. The conditional is typed object, so both
                    // branches fit Value.
                    ParameterName = "UserId",
                    Value = UserId == null ? DBNull.Value : UserId,
                    SqlDbType = System.Data.SqlDbType.BigInt,
                },

                new SqlParameter
                {
                    ParameterName = "quotetype",
                    Size = 20,
                    Value = quotetype ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.VarChar,
                },

                parameterreturnValue

            };
            // Positional call: @UserId must come first and @quotetype second, as the procedure
            // declares them. Swapping them in the text would hand each value to the other
            // argument.
            var _ = await _context.SqlQueryAsync<spquotationallResult>("EXEC @returnValue = [dbo].[spquotationall] @UserId, @quotetype", sqlParameters, cancellationToken);

            // When the caller passes no OutputParameter, the status is dropped. Otherwise the raw
            // Value left on the output parameter by the finished command is handed to SetValue.
            returnValue?.SetValue(parameterreturnValue.Value);

            // Only the rows are returned. A caller that needs the RETURN status as well must pass
            // an OutputParameter.
            return _;
        }
        /// <summary>
        /// Same flow as spquotationallAsync, with an extra CorporateId argument placed between
        /// UserId and quotetype in the EXEC text. For example, UserId 42 with a null CorporateId
        /// runs the procedure with NULL as its second argument.
        /// </summary>
        public virtual async Task<List<spquotationall_CBRResult>> spquotationall_CBRAsync(long? UserId, long? CorporateId, string quotetype, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            // quotetype is an ANSI VarChar with Size 20, so SqlClient truncates longer strings
            // before sending rather than rejecting them. A 25-character quotetype reaches the
            // procedure as its first 20 characters, and the same holds in spquotationallAsync.
            var sqlParameters = new[]
            {
                new SqlParameter
                {
                    // Only null maps to SQL NULL. A UserId or CorporateId of 0 is sent as the
                    // number 0.
                    ParameterName = "UserId",
                    Value = UserId == null ? DBNull.Value : UserId,
                    SqlDbType = System.Data.SqlDbType.BigInt,
                },

                new SqlParameter
                {
                    ParameterName = "CorporateId",
                    Value = CorporateId == null ? DBNull.Value : CorporateId,
                    SqlDbType = System.Data.SqlDbType.BigInt,
                },

                new SqlParameter
                {
                    ParameterName = "quotetype",
                    Size = 20,
                    Value = quotetype ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.VarChar,
                },

                parameterreturnValue

            };
            var _ = await _context.SqlQueryAsync<spquotationall_CBRResult>("EXEC @returnValue = [dbo].[spquotationall_CBR] @UserId, @CorporateId, @quotetype", sqlParameters, cancellationToken);

            returnValue?.SetValue(parameterreturnValue.Value);

            return _;
        }
        /// <summary>
        /// Runs dbo.spRelAppLock as a non-query, so no rows are read. The int this method returns
        /// is the ExecuteSqlRawAsync result, the affected-row count reported by the driver, not the
        /// procedure's RETURN status. That status reaches the caller only through returnValue.
        /// </summary>
        public virtual async Task<int> spRelAppLockAsync(string p_Resource, string p_LockOwner, string p_DbPrincipal, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            var sqlParameters = new[]
            {
                new SqlParameter
                {
                    // For NVarChar, Size counts characters. p_Resource therefore carries up to 510
                    // characters and p_LockOwner and p_DbPrincipal up to 64 each, with longer
                    // strings truncated by SqlClient.
                    ParameterName = "p_Resource",
                    Size = 510,
                    Value = p_Resource ?? Convert.DBNull,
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
                    ParameterName = "p_DbPrincipal",
                    Size = 64,
                    Value = p_DbPrincipal ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },

                parameterreturnValue

            };
            // The array is passed as the params object list of ExecuteSqlRawAsync, and each @name
            // in the text resolves to the SqlParameter of the same ParameterName.
            var _ = await _context.Database.ExecuteSqlRawAsync("EXEC @returnValue = [dbo].[spRelAppLock] @p_Resource, @p_LockOwner, @p_DbPrincipal", sqlParameters, cancellationToken);

            returnValue?.SetValue(parameterreturnValue.Value);

            // This is the driver's row count. A caller testing for success by comparing it with
            // the procedure's status code would be comparing two different values.
            return _;
        }
        /// <summary>
        /// Non-query call to dbo.spReverseUpdateMarketAdminData with a single Int argument. The
        /// return value has the same meaning as in spRelAppLockAsync: a row count, with the
        /// procedure status only in returnValue.
        /// </summary>
        public virtual async Task<int> spReverseUpdateMarketAdminDataAsync(int? BatchVersionNo, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            var sqlParameters = new[]
            {
                new SqlParameter
                {
                    // A null BatchVersionNo is sent as SQL NULL, so the procedure decides how to
                    // treat a missing batch number.
                    ParameterName = "BatchVersionNo",
                    Value = BatchVersionNo == null ? DBNull.Value : BatchVersionNo,
                    SqlDbType = System.Data.SqlDbType.Int,
                },

                parameterreturnValue

            };
            // Because this goes through ExecuteSqlRawAsync, any rows the procedure selects are not
            // returned to the caller. Only the count and the status come back.
            var _ = await _context.Database.ExecuteSqlRawAsync("EXEC @returnValue = [dbo].[spReverseUpdateMarketAdminData] @BatchVersionNo", sqlParameters, cancellationToken);

            returnValue?.SetValue(parameterreturnValue.Value);

            return _;
        }
        /// <summary>
        /// Runs dbo.spSetIsFinalDestinationinBookingSegment through the row-returning path, so
        /// whatever it selects comes back as spSetIsFinalDestinationinBookingSegmentResult items.
        /// Its BookingId is a 32-bit Int, unlike the BigInt ids used by other methods of this
        /// class.
        /// </summary>
        public virtual async Task<List<spSetIsFinalDestinationinBookingSegmentResult>> spSetIsFinalDestinationinBookingSegmentAsync(int? BookingId, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            var sqlParameters = new[]
            {
                new SqlParameter
                {
                    // int? matches SqlDbType.Int, so no value the caller can pass overflows the
                    // SQL argument.
                    ParameterName = "BookingId",
                    Value = BookingId == null ? DBNull.Value : BookingId,
                    SqlDbType = System.Data.SqlDbType.Int,
                },

                parameterreturnValue

            };
            // An empty list comes back when the procedure selects no rows. The status is still
            // available through returnValue.
            var _ = await _context.SqlQueryAsync<spSetIsFinalDestinationinBookingSegmentResult>("EXEC @returnValue = [dbo].[spSetIsFinalDestinationinBookingSegment] @BookingId", sqlParameters, cancellationToken);

            returnValue?.SetValue(parameterreturnValue.Value);

            return _;
        }
        /// <summary>
        /// Runs dbo.spSuperPNRWiseBookingDetail for one MasterPNRNo sent as BigInt, returning its
        /// rows as spSuperPNRWiseBookingDetailResult items.
        /// </summary>
        public virtual async Task<List<spSuperPNRWiseBookingDetailResult>> spSuperPNRWiseBookingDetailAsync(long? MasterPNRNo, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            var sqlParameters = new[]
            {
                new SqlParameter
                {
                    ParameterName = "MasterPNRNo",
                    Value = MasterPNRNo == null ? DBNull.Value : MasterPNRNo,
                    SqlDbType = System.Data.SqlDbType.BigInt,
                },

                parameterreturnValue

            };
            // Single positional argument, so only the name @MasterPNRNo has to agree with the
            // ParameterName above.
            var _ = await _context.SqlQueryAsync<spSuperPNRWiseBookingDetailResult>("EXEC @returnValue = [dbo].[spSuperPNRWiseBookingDetail] @MasterPNRNo", sqlParameters, cancellationToken);

            returnValue?.SetValue(parameterreturnValue.Value);

            return _;
        }
        /// <summary>
        /// Runs dbo.spUserCorporateExport with a LanguageId and a user list carried in a single
        /// string, returning spUserCorporateExportResult rows.
        /// </summary>
        public virtual async Task<List<spUserCorporateExportResult>> spUserCorporateExportAsync(int? LanguageId, string lstUserId, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            // lstUserId uses Size -1, which SqlClient sends as varchar(max), so no length cap or
            // truncation applies. The whole string is passed as-is, and any splitting into
            // separate ids happens inside the procedure.
            var sqlParameters = new[]
            {
                new SqlParameter
                {
                    ParameterName = "LanguageId",
                    Value = LanguageId == null ? DBNull.Value : LanguageId,
                    SqlDbType = System.Data.SqlDbType.Int,
                },

                new SqlParameter
                {
                    ParameterName = "lstUserId",
                    Size = -1,
                    Value = lstUserId ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.VarChar,
                },

                parameterreturnValue

            };
            // LanguageId is declared first and lstUserId second in the text, so the procedure's
            // argument order must be the same.
            var _ = await _context.SqlQueryAsync<spUserCorporateExportResult>("EXEC @returnValue = [dbo].[spUserCorporateExport] @LanguageId, @lstUserId", sqlParameters, cancellationToken);

            returnValue?.SetValue(parameterreturnValue.Value);

            return _;
        }
        /// <summary>
        /// Runs dbo.spVisaDocumentExport with a list of bookings carried in one string and returns
        /// spVisaDocumentExportResult rows.
        /// </summary>
        public virtual async Task<List<spVisaDocumentExportResult>> spVisaDocumentExportAsync(string lstBookingID, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            var sqlParameters = new[]
            {
                new SqlParameter
                {
                    // As with lstUserId, Size -1 makes this a varchar(max) argument, so a long
                    // list is not cut short. A null list is sent as SQL NULL.
                    ParameterName = "lstBookingID",
                    Size = -1,
                    Value = lstBookingID ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.VarChar,
                },

                parameterreturnValue

            };
            var _ = await _context.SqlQueryAsync<spVisaDocumentExportResult>("EXEC @returnValue = [dbo].[spVisaDocumentExport] @lstBookingID", sqlParameters, cancellationToken);

            returnValue?.SetValue(parameterreturnValue.Value);

            return _;
        }
        /// <summary>
        /// Runs dbo.spVisaGetBookings with 22 input arguments and returns spVisaGetBookingsResult
        /// rows. Each of the 22 is nullable and each null is sent as SQL NULL, so the caller can
        /// leave any one of them unset.
        /// </summary>
        public virtual async Task<List<spVisaGetBookingsResult>> spVisaGetBookingsAsync(long? UserId, string Status, DateTime? FromBookingDate, DateTime? ToBookingDate, DateTime? VisaFromDate, DateTime? VisaToDate, DateTime? TravelBookFromDate, DateTime? TravelBookToDate, string PackageName, string TourType, int? DestinationID, int? CategoryID, string PassportNumber, string PassengerEmail, string PaxName, string MobileNo, string VisaVerificationType, string IsVisaVerified, string DocumentNumber, long? MasterPNRNo, string pValidityDays, string pOverstayDays, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            // The date arguments use SqlDbType.DateTime, SQL Server's datetime type. Its range
            // begins far later than DateTime.MinValue, so passing default(DateTime) instead of
            // null fails at execution, and values are rounded to datetime's precision.
            // pValidityDays and pOverstayDays are sent as NVarChar text of up to 50 characters,
            // not as numbers.
            var sqlParameters = new[]
            {
                new SqlParameter
                {
                    // UserId and MasterPNRNo are BigInt here, while DestinationID and CategoryID
                    // are Int, each matching the width of its C# parameter.
                    ParameterName = "UserId",
                    Value = UserId == null ? DBNull.Value : UserId,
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
                    Value = FromBookingDate == null ? DBNull.Value : FromBookingDate,
                    SqlDbType = System.Data.SqlDbType.DateTime,
                },

                new SqlParameter
                {
                    ParameterName = "ToBookingDate",
                    Value = ToBookingDate == null ? DBNull.Value : ToBookingDate,
                    SqlDbType = System.Data.SqlDbType.DateTime,
                },

                new SqlParameter
                {
                    ParameterName = "VisaFromDate",
                    Value = VisaFromDate == null ? DBNull.Value : VisaFromDate,
                    SqlDbType = System.Data.SqlDbType.DateTime,
                },

                new SqlParameter
                {
                    ParameterName = "VisaToDate",
                    Value = VisaToDate == null ? DBNull.Value : VisaToDate,
                    SqlDbType = System.Data.SqlDbType.DateTime,
                },

                new SqlParameter
                {
                    ParameterName = "TravelBookFromDate",
                    Value = TravelBookFromDate == null ? DBNull.Value : TravelBookFromDate,
                    SqlDbType = System.Data.SqlDbType.DateTime,
                },

                new SqlParameter
                {
                    ParameterName = "TravelBookToDate",
                    Value = TravelBookToDate == null ? DBNull.Value : TravelBookToDate,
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
                    Value = DestinationID == null ? DBNull.Value : DestinationID,
                    SqlDbType = System.Data.SqlDbType.Int,
                },

                new SqlParameter
                {
                    ParameterName = "CategoryID",
                    Value = CategoryID == null ? DBNull.Value : CategoryID,
                    SqlDbType = System.Data.SqlDbType.Int,
                },

                new SqlParameter
                {
                    ParameterName = "PassportNumber",
                    Size = 510,
                    Value = PassportNumber ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },

                new SqlParameter
                {
                    ParameterName = "PassengerEmail",
                    Size = 510,
                    Value = PassengerEmail ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },

                new SqlParameter
                {
                    ParameterName = "PaxName",
                    Size = 510,
                    Value = PaxName ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },

                new SqlParameter
                {
                    ParameterName = "MobileNo",
                    Size = 510,
                    Value = MobileNo ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },

                new SqlParameter
                {
                    ParameterName = "VisaVerificationType",
                    Size = 510,
                    Value = VisaVerificationType ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },

                new SqlParameter
                {
                    ParameterName = "IsVisaVerified",
                    Size = 510,
                    Value = IsVisaVerified ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },

                new SqlParameter
                {
                    ParameterName = "DocumentNumber",
                    Size = 200,
                    Value = DocumentNumber ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },

                new SqlParameter
                {
                    ParameterName = "MasterPNRNo",
                    Value = MasterPNRNo == null ? DBNull.Value : MasterPNRNo,
                    SqlDbType = System.Data.SqlDbType.BigInt,
                },

                new SqlParameter
                {
                    ParameterName = "pValidityDays",
                    Size = 50,
                    Value = pValidityDays ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },

                new SqlParameter
                {
                    ParameterName = "pOverstayDays",
                    Size = 50,
                    Value = pOverstayDays ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },

                parameterreturnValue

            };
            // Unlike the other methods, this EXEC names every argument (@UserId = @UserId, ...),
            // so the text does not depend on the procedure's declaration order. Adding an argument
            // still needs both a SqlParameter in the array and a matching name in the text,
            // because a name with no SqlParameter fails at execution.
            var _ = await _context.SqlQueryAsync<spVisaGetBookingsResult>("EXEC @returnValue = [dbo].[spVisaGetBookings] @UserId = @UserId, @Status = @Status, @FromBookingDate = @FromBookingDate, @ToBookingDate = @ToBookingDate, @VisaFromDate = @VisaFromDate, @VisaToDate = @VisaToDate, @TravelBookFromDate = @TravelBookFromDate, @TravelBookToDate = @TravelBookToDate, @PackageName = @PackageName, @TourType = @TourType, @DestinationID = @DestinationID, @CategoryID = @CategoryID, @PassportNumber = @PassportNumber, @PassengerEmail = @PassengerEmail, @PaxName = @PaxName, @MobileNo = @MobileNo, @VisaVerificationType = @VisaVerificationType, @IsVisaVerified = @IsVisaVerified, @DocumentNumber = @DocumentNumber, @MasterPNRNo = @MasterPNRNo, @pValidityDays = @pValidityDays, @pOverstayDays = @pOverstayDays", sqlParameters, cancellationToken);

            // The status is set only after the whole row list has been returned by SqlQueryAsync.
            returnValue?.SetValue(parameterreturnValue.Value);

            return _;
        }
        /// <summary>
        /// Runs dbo.Usp_Activities_SearchLocation with one LocationName, sent as NVarChar of at
        /// most 100 characters, and returns Usp_Activities_SearchLocationResult rows.
        /// </summary>
        public virtual async Task<List<Usp_Activities_SearchLocationResult>> Usp_Activities_SearchLocationAsync(string LocationName, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            var sqlParameters = new[]
            {
                new SqlParameter
                {
                    // A LocationName longer than 100 characters is truncated by SqlClient before
                    // it reaches the procedure. A null one is sent as SQL NULL, not as an empty
                    // string.
                    ParameterName = "LocationName",
                    Size = 100,
                    Value = LocationName ?? Convert.DBNull,
                    SqlDbType = System.Data.SqlDbType.NVarChar,
                },

                parameterreturnValue

            };
            var _ = await _context.SqlQueryAsync<Usp_Activities_SearchLocationResult>("EXEC @returnValue = [dbo].[Usp_Activities_SearchLocation] @LocationName", sqlParameters, cancellationToken);

            returnValue?.SetValue(parameterreturnValue.Value);

            // Same contract as the other query methods: the rows are returned directly and the
            // status only through returnValue.
            return _;
        }
    }
}
