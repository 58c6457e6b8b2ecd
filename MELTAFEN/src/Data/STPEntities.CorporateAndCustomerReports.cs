/*
 * Wraps five SQL Server stored procedures for corporate and customer reports as methods on the
 * partial STPEntities context. Every method builds one SqlParameter per argument, turning null
 * arguments into DBNull.Value, and adds an output parameter that receives the procedure's integer
 * return code. Each then runs an EXEC statement that lists the parameter names in the procedure's
 * own order. Two methods read rows through _context.SqlQuery and convert them with Mapster's Adapt
 * into the *_Result types; the other three run through ExecuteSqlRaw and return its affected-row
 * count. In all five, the caller's optional OutputParameter is filled only after the statement has
 * finished.
 */
using MapsterMapper;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using MELTAFEN.Models;
using System.Threading;
using Microsoft.Data.SqlClient;
using Mapster;

namespace MELTAFEN.Data
{
    public partial class STPEntities : RENLERIXContext
    {
        /// <summary>
        /// Returns air-volume rows for the given booking and travel date windows and filter lists;
        /// any argument may be null, in which case SQL NULL is sent and the procedure decides how a
        /// missing filter is treated.
        /// </summary>
        public virtual List<Rpt_AirVolumebyCustomer_Result> Rpt_AirVolumebyCustomer(
            int? UserId,
            DateTime? FromBookingDate,
            DateTime? ToBookingDate,
            DateTime? FromTravelDate,
            DateTime? ToTravelDate,
            string Applyto,
            string SubAgencyList,
            string CorporateList,
            string AirlineList,
            OutputParameter<int> returnValue = null,
            CancellationToken cancellationToken = default)
        {
            // Captures the procedure's RETURN value through the "EXEC @returnValue = ..." form;
            // this value is separate from the result rows and from any row count.
            var returnValueParam = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = ParameterDirection.Output,
                SqlDbType = SqlDbType.Int
            };

            // Parameters bind to the SQL text by name, so array order does not matter, but the
            // order of names in the EXEC string must match the procedure's declared parameters
            // because EXEC passes them by position. The (object)x ?? DBNull.Value cast is needed
            // because a SqlParameter whose Value is null counts as not supplied, while
            // DBNull.Value sends NULL. Size = -1 declares varchar(max), so long lists are not cut
            // to a fixed length, whereas Applyto is declared as varchar(10).
            var parameters = new[]
            {
        new SqlParameter { ParameterName = "UserId", Value = (object)UserId ?? DBNull.Value, SqlDbType = SqlDbType.Int },
        new SqlParameter { ParameterName = "FromBookingDate", Value = (object)FromBookingDate ?? DBNull.Value, SqlDbType = SqlDbType.DateTime },
        new SqlParameter { ParameterName = "ToBookingDate", Value = (object)ToBookingDate ?? DBNull.Value, SqlDbType = SqlDbType.DateTime },
        new SqlParameter { ParameterName = "FromTravelDate", Value = (object)FromTravelDate ?? DBNull.Value, SqlDbType = SqlDbType.DateTime },
        new SqlParameter { ParameterName = "ToTravelDate", Value = (object)ToTravelDate ?? DBNull.Value, SqlDbType = SqlDbType.DateTime },
        new SqlParameter { ParameterName = "Applyto", Value = (object)Applyto ?? DBNull.Value, SqlDbType = SqlDbType.VarChar, Size = 10 },
        new SqlParameter { ParameterName = "SubAgencyList", Value = (object)SubAgencyList ?? DBNull.Value, SqlDbType = SqlDbType.VarChar, Size = -1 },
        new SqlParameter { ParameterName = "CorporateList", Value = (object)CorporateList ?? DBNull.Value, SqlDbType = SqlDbType.VarChar, Size = -1 },
        new SqlParameter { ParameterName = "AirlineList", Value = (object)AirlineList ?? DBNull.Value, SqlDbType = SqlDbType.VarChar, Size = -1 },
        returnValueParam
    };

            // ToList runs the query and reads every row before the method goes on; a procedure's
            // output and return values are only filled in once its result set has been fully read,
            // so returnValueParam must not be read before this completes.
            var results = _context.SqlQuery<global::MELTAFEN.Models.Rpt_AirVolumebyCustomerResult>(
                "EXEC @returnValue = [dbo].[Rpt_AirVolumebyCustomer] @UserId, @FromBookingDate, @ToBookingDate, @FromTravelDate, @ToTravelDate, @Applyto, @SubAgencyList, @CorporateList, @AirlineList",
                parameters, cancellationToken).ToList();

            var mappedResults = new List<Rpt_AirVolumebyCustomer_Result>();
            // Adapt builds a new list of the *_Result type, mapping each row by matching member
            // names; an empty result set yields an empty list.
            mappedResults = results.Adapt<List<Rpt_AirVolumebyCustomer_Result>>();

            // Copied out only when the caller passed an OutputParameter; if the EXEC throws, this
            // line is never reached and the caller's object stays unset.
            returnValue?.SetValue(returnValueParam.Value);

            return mappedResults;
        }

        /// <summary>
        /// Runs the procedure only for its effect on the database and reads no rows; Tbl_Name is
        /// sent as varchar(100) exactly as given, beside the same filters that
        /// RPT_Corporate_BreakDown takes.
        /// </summary>
        public virtual int RPT_CommonForDetail(
            DateTime? FromBookingDate,
            DateTime? ToBookingDate,
            int? Branch,
            string CorporateList,
            string SubAgencyList,
            string Service,
            string Type,
            string FilterUserID,
            int? UserId,
            bool? Currency,
            string Tbl_Name,
            OutputParameter<int> returnValue = null,
            CancellationToken cancellationToken = default)
        {
            var returnValueParam = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = ParameterDirection.Output,
                SqlDbType = SqlDbType.Int
            };

            // Same parameter set and SQL types as RPT_Corporate_BreakDown, with Tbl_Name added
            // last to match its last place in the EXEC text.
            var parameters = new[]
            {
        new SqlParameter { ParameterName = "FromBookingDate", Value = (object)FromBookingDate ?? DBNull.Value, SqlDbType = SqlDbType.DateTime },
        new SqlParameter { ParameterName = "ToBookingDate", Value = (object)ToBookingDate ?? DBNull.Value, SqlDbType = SqlDbType.DateTime },
        new SqlParameter { ParameterName = "Branch", Value = (object)Branch ?? DBNull.Value, SqlDbType = SqlDbType.Int },
        new SqlParameter { ParameterName = "CorporateList", Value = (object)CorporateList ?? DBNull.Value, SqlDbType = SqlDbType.VarChar, Size = -1 },
        new SqlParameter { ParameterName = "SubAgencyList", Value = (object)SubAgencyList ?? DBNull.Value, SqlDbType = SqlDbType.VarChar, Size = -1 },
        new SqlParameter { ParameterName = "Service", Value = (object)Service ?? DBNull.Value, SqlDbType = SqlDbType.NVarChar, Size = 60 },
        new SqlParameter { ParameterName = "Type", Value = (object)Type ?? DBNull.Value, SqlDbType = SqlDbType.NVarChar, Size = 60 },
        new SqlParameter { ParameterName = "FilterUserID", Value = (object)FilterUserID ?? DBNull.Value, SqlDbType = SqlDbType.NVarChar, Size = -1 },
        new SqlParameter { ParameterName = "UserId", Value = (object)UserId ?? DBNull.Value, SqlDbType = SqlDbType.Int },
        new SqlParameter { ParameterName = "Currency", Value = (object)Currency ?? DBNull.Value, SqlDbType = SqlDbType.Bit },
        new SqlParameter { ParameterName = "Tbl_Name", Value = (object)Tbl_Name ?? DBNull.Value, SqlDbType = SqlDbType.VarChar, Size = 100 },
        returnValueParam
    };

            // ExecuteSqlRaw returns the affected-row count that ADO.NET reports, which is -1 when
            // the procedure turns row counts off, so the value says nothing about how many report
            // rows exist.
            var rowsAffected = _context.Database.ExecuteSqlRaw(
                "EXEC @returnValue = [dbo].[RPT_CommonForDetail] @FromBookingDate, @ToBookingDate, @Branch, @CorporateList, @SubAgencyList, @Service, @Type, @FilterUserID, @UserId, @Currency, @Tbl_Name",
                parameters);

            // ExecuteSqlRaw has already completed the command here, so the return code is
            // available without reading any rows first.
            returnValue?.SetValue(returnValueParam.Value);

            return rowsAffected;
        }

        /// <summary>
        /// Follows the same path as Rpt_AirVolumebyCustomer but filters by booking dates, branch,
        /// service, type and user, and returns break-down rows instead of air-volume rows.
        /// </summary>
        public virtual List<RPT_Corporate_BreakDown_Result> RPT_Corporate_BreakDown(
            DateTime? FromBookingDate,
            DateTime? ToBookingDate,
            int? Branch,
            string CorporateList,
            string SubAgencyList,
            string Service,
            string Type,
            string FilterUserID,
            int? UserId,
            bool? Currency,
            OutputParameter<int> returnValue = null,
            CancellationToken cancellationToken = default)
        {
            var returnValueParam = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = ParameterDirection.Output,
                SqlDbType = SqlDbType.Int
            };

            // Service and Type are declared nvarchar(60), FilterUserID nvarchar(max), and the list
            // arguments varchar(max); Currency goes as a bit, where a null argument sends NULL
            // rather than false.
            var parameters = new[]
            {
        new SqlParameter { ParameterName = "FromBookingDate", Value = (object)FromBookingDate ?? DBNull.Value, SqlDbType = SqlDbType.DateTime },
        new SqlParameter { ParameterName = "ToBookingDate", Value = (object)ToBookingDate ?? DBNull.Value, SqlDbType = SqlDbType.DateTime },
        new SqlParameter { ParameterName = "Branch", Value = (object)Branch ?? DBNull.Value, SqlDbType = SqlDbType.Int },
        new SqlParameter { ParameterName = "CorporateList", Value = (object)CorporateList ?? DBNull.Value, SqlDbType = SqlDbType.VarChar, Size = -1 },
        new SqlParameter { ParameterName = "SubAgencyList", Value = (object)SubAgencyList ?? DBNull.Value, SqlDbType = SqlDbType.VarChar, Size = -1 },
        new SqlParameter { ParameterName = "Service", Value = (object)Service ?? DBNull.Value, SqlDbType = SqlDbType.NVarChar, Size = 60 },
        new SqlParameter { ParameterName = "Type", Value = (object)Type ?? DBNull.Value, SqlDbType = SqlDbType.NVarChar, Size = 60 },
        new SqlParameter { ParameterName = "FilterUserID", Value = (object)FilterUserID ?? DBNull.Value, SqlDbType = SqlDbType.NVarChar, Size = -1 },
        new SqlParameter { ParameterName = "UserId", Value = (object)UserId ?? DBNull.Value, SqlDbType = SqlDbType.Int },
        new SqlParameter { ParameterName = "Currency", Value = (object)Currency ?? DBNull.Value, SqlDbType = SqlDbType.Bit },
        returnValueParam
    };

            // Materialized with ToList for the same reason as in Rpt_AirVolumebyCustomer: the
            // return code can only be read after every row has been consumed.
            var results = _context.SqlQuery<global::MELTAFEN.Models.RPT_Corporate_BreakDownResult>(
                "EXEC @returnValue = [dbo].[RPT_Corporate_BreakDown] @FromBookingDate, @ToBookingDate, @Branch, @CorporateList, @SubAgencyList, @Service, @Type, @FilterUserID, @UserId, @Currency",
                parameters, cancellationToken).ToList();

            var mappedResults = new List<RPT_Corporate_BreakDown_Result>();
            // Each RPT_Corporate_BreakDownResult row is converted by name to
            // RPT_Corporate_BreakDown_Result, which is what callers receive.
            mappedResults = results.Adapt<List<RPT_Corporate_BreakDown_Result>>();

            // Set only after the rows above are fully read, so the caller sees the procedure's
            // final return code.
            returnValue?.SetValue(returnValueParam.Value);

            return mappedResults;
        }

        /// <summary>
        /// Takes the same filters as RPT_Corporate_BreakDown plus IsSummary, but returns only the
        /// affected-row count, with the procedure's return code passed back through returnValue.
        /// </summary>
        public virtual int RPT_CorporateSubAgency(
            DateTime? FromBookingDate,
            DateTime? ToBookingDate,
            int? Branch,
            string CorporateList,
            string SubAgencyList,
            string Service,
            string Type,
            string FilterUserID,
            int? UserId,
            bool? Currency,
            bool? IsSummary,
            OutputParameter<int> returnValue = null,
            CancellationToken cancellationToken = default)
        {
            var returnValueParam = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = ParameterDirection.Output,
                SqlDbType = SqlDbType.Int
            };

            // Unlike RPT_Corporate_BreakDown and RPT_CommonForDetail, CorporateList and
            // SubAgencyList are sent here as nvarchar(max) rather than varchar(max), so their text
            // travels as Unicode.
            var parameters = new[]
            {
        new SqlParameter { ParameterName = "FromBookingDate", Value = (object)FromBookingDate ?? DBNull.Value, SqlDbType = SqlDbType.DateTime },
        new SqlParameter { ParameterName = "ToBookingDate", Value = (object)ToBookingDate ?? DBNull.Value, SqlDbType = SqlDbType.DateTime },
        new SqlParameter { ParameterName = "Branch", Value = (object)Branch ?? DBNull.Value, SqlDbType = SqlDbType.Int },
        new SqlParameter { ParameterName = "CorporateList", Value = (object)CorporateList ?? DBNull.Value, SqlDbType = SqlDbType.NVarChar, Size = -1 },
        new SqlParameter { ParameterName = "SubAgencyList", Value = (object)SubAgencyList ?? DBNull.Value, SqlDbType = SqlDbType.NVarChar, Size = -1 },
        new SqlParameter { ParameterName = "Service", Value = (object)Service ?? DBNull.Value, SqlDbType = SqlDbType.NVarChar, Size = 60 },
        new SqlParameter { ParameterName = "Type", Value = (object)Type ?? DBNull.Value, SqlDbType = SqlDbType.NVarChar, Size = 60 },
        new SqlParameter { ParameterName = "FilterUserID", Value = (object)FilterUserID ?? DBNull.Value, SqlDbType = SqlDbType.NVarChar, Size = -1 },
        new SqlParameter { ParameterName = "UserId", Value = (object)UserId ?? DBNull.Value, SqlDbType = SqlDbType.Int },
        new SqlParameter { ParameterName = "Currency", Value = (object)Currency ?? DBNull.Value, SqlDbType = SqlDbType.Bit },
        new SqlParameter { ParameterName = "IsSummary", Value = (object)IsSummary ?? DBNull.Value, SqlDbType = SqlDbType.Bit },
        returnValueParam
    };

            // IsSummary is the last name in the EXEC text and therefore the eleventh positional
            // argument; adding a procedure parameter means changing both this string and the array
            // above.
            var rowsAffected = _context.Database.ExecuteSqlRaw(
                "EXEC @returnValue = [dbo].[RPT_CorporateSubAgency] @FromBookingDate, @ToBookingDate, @Branch, @CorporateList, @SubAgencyList, @Service, @Type, @FilterUserID, @UserId, @Currency, @IsSummary",
                parameters);

            // Filled only when the EXEC succeeds and the caller supplied an OutputParameter;
            // otherwise nothing is written back.
            returnValue?.SetValue(returnValueParam.Value);

            return rowsAffected;
        }

        /// <summary>
        /// Takes exactly the same arguments and SQL types as RPT_CorporateSubAgency; the two differ
        /// only in the procedure named in the EXEC text.
        /// </summary>
        public virtual int RPT_CustomerWise(
            DateTime? FromBookingDate,
            DateTime? ToBookingDate,
            int? Branch,
            string CorporateList,
            string SubAgencyList,
            string Service,
            string Type,
            string FilterUserID,
            int? UserId,
            bool? Currency,
            bool? IsSummary,
            OutputParameter<int> returnValue = null,
            CancellationToken cancellationToken = default)
        {
            var returnValueParam = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = ParameterDirection.Output,
                SqlDbType = SqlDbType.Int
            };

            // IsSummary is a nullable bool sent as a bit, so callers can pass true, false or null,
            // and null reaches the procedure as NULL.
            var parameters = new[]
            {
        new SqlParameter { ParameterName = "FromBookingDate", Value = (object)FromBookingDate ?? DBNull.Value, SqlDbType = SqlDbType.DateTime },
        new SqlParameter { ParameterName = "ToBookingDate", Value = (object)ToBookingDate ?? DBNull.Value, SqlDbType = SqlDbType.DateTime },
        new SqlParameter { ParameterName = "Branch", Value = (object)Branch ?? DBNull.Value, SqlDbType = SqlDbType.Int },
        new SqlParameter { ParameterName = "CorporateList", Value = (object)CorporateList ?? DBNull.Value, SqlDbType = SqlDbType.NVarChar, Size = -1 },
        new SqlParameter { ParameterName = "SubAgencyList", Value = (object)SubAgencyList ?? DBNull.Value, SqlDbType = SqlDbType.NVarChar, Size = -1 },
        new SqlParameter { ParameterName = "Service", Value = (object)Service ?? DBNull.Value, SqlDbType = SqlDbType.NVarChar, Size = 60 },
        new SqlParameter { ParameterName = "Type", Value = (object)Type ?? DBNull.Value, SqlDbType = SqlDbType.NVarChar, Size = 60 },
        new SqlParameter { ParameterName = "FilterUserID", Value = (object)FilterUserID ?? DBNull.Value, SqlDbType = SqlDbType.NVarChar, Size = -1 },
        new SqlParameter { ParameterName = "UserId", Value = (object)UserId ?? DBNull.Value, SqlDbType = SqlDbType.Int },
        new SqlParameter { ParameterName = "Currency", Value = (object)Currency ?? DBNull.Value, SqlDbType = SqlDbType.Bit },
        new SqlParameter { ParameterName = "IsSummary", Value = (object)IsSummary ?? DBNull.Value, SqlDbType = SqlDbType.Bit },
        returnValueParam
    };

            // For example, a procedure that sets row counts off returns -1 here even when it
            // produces data, while returnValue still carries its RETURN code.
            var rowsAffected = _context.Database.ExecuteSqlRaw(
                "EXEC @returnValue = [dbo].[RPT_CustomerWise] @FromBookingDate, @ToBookingDate, @Branch, @CorporateList, @SubAgencyList, @Service, @Type, @FilterUserID, @UserId, @Currency, @IsSummary",
                parameters);

            returnValue?.SetValue(returnValueParam.Value);

            // The count is passed through unchanged; the report data itself is not read by this
            // method.
            return rowsAffected;
        }
    }
}
