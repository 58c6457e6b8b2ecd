/*
 * Runs eight stored procedures in the dbo schema through _context.SqlQueryAsync and returns each
 * one's result rows as a typed list. Every method follows the same three steps: it builds an
 * output parameter for the procedure's integer return status, builds one typed input parameter per
 * argument with C# null sent as SQL NULL, then awaits the query and copies the return status into
 * the caller's optional OutputParameter. The methods share no state beyond _context, so their call
 * order does not matter.
 */
using Microsoft.Data.SqlClient;
using Microsoft.EntityFrameworkCore;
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
        /// Returns the rows produced by Usp_GetAppliedPreferedRule for the given filters, and
        /// optionally reports the procedure's return status through returnValue. Any argument may
        /// be null and then reaches the procedure as SQL NULL.
        /// </summary>
        public virtual async Task<List<Usp_GetAppliedPreferedRuleResult>> Usp_GetAppliedPreferedRuleAsync(string ApplyToType, int? ApplyToId, string Airline, string Destinationcode, string PreferedType, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            // Receives the value from the RETURN statement of the procedure, because the command
            // text assigns it with "EXEC @returnValue = ...". It is an Int output, so no Size is
            // needed.
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int
            };

            // The parameters bind by name, not by their position in this array. The EXEC text,
            // however, passes them positionally, so its order must match the order in which the
            // procedure declares its parameters.
            var _SqlParameter = new[]
            {
                new SqlParameter
                {
                    // Size caps the varchar length sent to the server. Input longer than the cap
                    // is truncated by SqlClient, so a 12-character ApplyToType would arrive as its
                    // first 10 characters. The (object)DBNull.Value cast gives both sides of ?? a
                    // common type and sends an explicit SQL NULL when the argument is null.
                    ParameterName = "ApplyToType",
                    Size = 10,
                    Value =  ApplyToType ?? (object)DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.VarChar
                },
    new SqlParameter
    {
        ParameterName = "ApplyToId",
        Value =  ApplyToId ?? (object)DBNull.Value,
        SqlDbType = System.Data.SqlDbType.Int
    },
    new SqlParameter
    {
        ParameterName = "Airline",
        Size = 10,
        Value =  Airline ?? (object)DBNull.Value,
        SqlDbType = System.Data.SqlDbType.VarChar
    },
    new SqlParameter
    {
        ParameterName = "Destinationcode",
        Size = -1,
        Value =  Destinationcode ?? (object)DBNull.Value,
        SqlDbType = System.Data.SqlDbType.VarChar
    },
    new SqlParameter
    {
        ParameterName = "PreferedType",
        Size = 10,
        Value =  PreferedType ?? (object)DBNull.Value,
        SqlDbType = System.Data.SqlDbType.VarChar
    },
    parameterreturnValue
};
            // The awaited list holds every row the procedure returns, possibly none. If the query
            // throws or is cancelled, the method exits here and returnValue is never set.
            var _ = await _context.SqlQueryAsync<Usp_GetAppliedPreferedRuleResult>("EXEC @returnValue = [dbo].[Usp_GetAppliedPreferedRule] @ApplyToType, @ApplyToId, @Airline, @Destinationcode, @PreferedType", _SqlParameter, cancellationToken);

            // An output parameter's value is available only after the command has finished, so
            // this read must stay after the await. When the caller passes no OutputParameter, the
            // status is simply dropped.
            returnValue?.SetValue(parameterreturnValue.Value);

            return _;
        }
        /// <summary>
        /// Returns the rows of Usp_GetAppliedVisaDynamicCountryRule for the given apply-to target,
        /// country values and Languageid, with the same null handling and return-status capture as
        /// the other methods here.
        /// </summary>
        public virtual async Task<List<Usp_GetAppliedVisaDynamicCountryRuleResult>> Usp_GetAppliedVisaDynamicCountryRuleAsync(string ApplyToType, int? ApplyToId, string CountryType, string DestinationCountry, int? Languageid, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int
            };

            // CountryType and DestinationCountry are capped at 50 characters and ApplyToType at
            // 10, so longer strings are cut to those lengths before reaching the procedure.
            var _SqlParameter = new[]
            {
                new SqlParameter
                {
                    ParameterName = "ApplyToType",
                    Size = 10,
                    Value =  ApplyToType ?? (object)DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.VarChar
                },
    new SqlParameter
    {
        ParameterName = "ApplyToId",
        Value =  ApplyToId ?? (object)DBNull.Value,
        SqlDbType = System.Data.SqlDbType.Int
    },
    new SqlParameter
    {
        ParameterName = "CountryType",
        Size = 50,
        Value =  CountryType ?? (object)DBNull.Value,
        SqlDbType = System.Data.SqlDbType.VarChar
    },
    new SqlParameter
    {
        ParameterName = "DestinationCountry",
        Size = 50,
        Value =  DestinationCountry ?? (object)DBNull.Value,
        SqlDbType = System.Data.SqlDbType.VarChar
    },
    new SqlParameter
    {
        ParameterName = "Languageid",
        Value =  Languageid ?? (object)DBNull.Value,
        SqlDbType = System.Data.SqlDbType.Int
    },
    parameterreturnValue
};
            // Arguments are positional, so @Languageid must remain the fifth value to line up with
            // the procedure's fifth declared parameter.
            var _ = await _context.SqlQueryAsync<Usp_GetAppliedVisaDynamicCountryRuleResult>("EXEC @returnValue = [dbo].[Usp_GetAppliedVisaDynamicCountryRule] @ApplyToType, @ApplyToId, @CountryType, @DestinationCountry, @Languageid", _SqlParameter, cancellationToken);

            returnValue?.SetValue(parameterreturnValue.Value);

            return _;
        }
        /// <summary>
        /// Returns the rows of Usp_GetAppliedVisaserviceRule for the given target, trip type, visa
        /// type and two-letter codes. It is the only method here whose EXEC text names each
        /// argument.
        /// </summary>
        public virtual async Task<List<Usp_GetAppliedVisaserviceRuleResult>> Usp_GetAppliedVisaserviceRuleAsync(string ApplyToType, int? ApplyToId, int? TripType, string VisaTypeID, string CoutryCode, string NationalityCode, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            var _SqlParameter = new[]
            {
                new SqlParameter
                {
                    // CoutryCode and NationalityCode are capped at 2 characters. A value such as
                    // "ABC" would be truncated to "AB", so callers must pass two-letter codes.
                    ParameterName = "ApplyToType",
                    Size = 10,
                    Value =  ApplyToType ?? (object)DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.VarChar
                },
                new SqlParameter
                {
                    ParameterName = "ApplyToId",
                    Value =  ApplyToId ?? (object)DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.Int
                },
    new SqlParameter
    {
        ParameterName = "TripType",
        Value =  TripType ?? (object)DBNull.Value,
        SqlDbType = System.Data.SqlDbType.Int
    },
    new SqlParameter
    {
        ParameterName = "VisaTypeID",
        Size = 10,
        Value =  VisaTypeID ?? (object)DBNull.Value,
        SqlDbType = System.Data.SqlDbType.VarChar
    },
    new SqlParameter
    {
        ParameterName = "CoutryCode",
        Size = 2,
        Value =  CoutryCode ?? (object)DBNull.Value,
        SqlDbType = System.Data.SqlDbType.VarChar
    },
    new SqlParameter
    {
        ParameterName = "NationalityCode",
        Size = 2,
        Value =  NationalityCode ?? (object)DBNull.Value,
        SqlDbType = System.Data.SqlDbType.VarChar
    },
    parameterreturnValue
};
            // Each argument is written as "@Name = @Name", which binds it to the procedure
            // parameter of that name. This call therefore keeps working even if the procedure
            // reorders its parameters, as long as the names still match exactly.
            var _ = await _context.SqlQueryAsync<Usp_GetAppliedVisaserviceRuleResult>("EXEC @returnValue = [dbo].[Usp_GetAppliedVisaserviceRule] @ApplyToType = @ApplyToType, @ApplyToId = @ApplyToId, @TripType = @TripType, @VisaTypeID = @VisaTypeID, @CoutryCode = @CoutryCode, @NationalityCode = @NationalityCode", _SqlParameter, cancellationToken);

            returnValue?.SetValue(parameterreturnValue.Value);

            return _;
        }
        /// <summary>
        /// Returns the rows of Usp_getApprovalrule for a user and a flight described by passenger
        /// counts, trip type, airline, class and the From/To values. It takes the same arguments as
        /// Usp_getApprovalruleListAsync but calls a different procedure.
        /// </summary>
        public virtual async Task<List<Usp_getApprovalruleResult>> Usp_getApprovalruleAsync(int? userid, int? Air_Adult, int? Air_Child, int? TripTypeId, string AirLine, string Air_Class, string From, string To, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int
            };

            // The string parameters here use Size -1, which SqlClient sends as varchar(max), so
            // their values are not truncated on the client side.
            var _SqlParameter = new[]
            {
                                new SqlParameter
                {
                    ParameterName = "userid",
                    Value =  userid ?? (object)DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.Int
                },
    new SqlParameter
    {
        ParameterName = "Air_Adult",
        Value =  Air_Adult ?? (object)DBNull.Value,
        SqlDbType = System.Data.SqlDbType.Int
    },
    new SqlParameter
    {
        ParameterName = "Air_Child",
        Value =  Air_Child ?? (object)DBNull.Value,
        SqlDbType = System.Data.SqlDbType.Int
    },
    new SqlParameter
    {
        ParameterName = "TripTypeId",
        Value =  TripTypeId ?? (object)DBNull.Value,
        SqlDbType = System.Data.SqlDbType.Int
    },
    new SqlParameter
    {
        ParameterName = "AirLine",
        Size = -1,
        Value =  AirLine ?? (object)DBNull.Value,
        SqlDbType = System.Data.SqlDbType.VarChar
    },
    new SqlParameter
    {
        ParameterName = "Air_Class",
        Size = -1,
        Value =  Air_Class ?? (object)DBNull.Value,
        SqlDbType = System.Data.SqlDbType.VarChar
    },
    new SqlParameter
    {
        ParameterName = "From",
        Size = -1,
        Value =  From ?? (object)DBNull.Value,
        SqlDbType = System.Data.SqlDbType.VarChar
    },
    new SqlParameter
    {
        ParameterName = "To",
        Size = -1,
        Value =  To ?? (object)DBNull.Value,
        SqlDbType = System.Data.SqlDbType.VarChar
    },
    parameterreturnValue
};
            // The eight arguments are positional, so they must stay in the procedure's declared
            // order: userid first, To last.
            var _ = await _context.SqlQueryAsync<Usp_getApprovalruleResult>("EXEC @returnValue = [dbo].[Usp_getApprovalrule] @userid, @Air_Adult, @Air_Child, @TripTypeId, @AirLine, @Air_Class, @From, @To", _SqlParameter, cancellationToken);

            returnValue?.SetValue(parameterreturnValue.Value);

            return _;
        }
        /// <summary>
        /// Returns the rows of Usp_getApprovalrulehotel for a user and a hotel stay described by
        /// days, country, city, rating and trip type. It shares its argument list with
        /// Usp_getApprovalruleListhotelAsync.
        /// </summary>
        public virtual async Task<List<Usp_getApprovalrulehotelResult>> Usp_getApprovalrulehotelAsync(int? userid, int? Hotel_Days, string Hotel_Country, string Hotel_City, int? Hotel_Rating, int? TripTypeId, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int
            };

            var _SqlParameter = new[]
            {
                new SqlParameter
                {
                    ParameterName = "userid",
                    Value =  userid ?? (object)DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.Int
                },
    new SqlParameter
    {
        ParameterName = "Hotel_Days",
        Value =  Hotel_Days ?? (object)DBNull.Value,
        SqlDbType = System.Data.SqlDbType.Int
    },
    new SqlParameter
    {
        ParameterName = "Hotel_Country",
        Size = -1,
        Value =  Hotel_Country ?? (object)DBNull.Value,
        SqlDbType = System.Data.SqlDbType.VarChar
    },
    new SqlParameter
    {
        ParameterName = "Hotel_City",
        Size = -1,
        Value =  Hotel_City ?? (object)DBNull.Value,
        SqlDbType = System.Data.SqlDbType.VarChar
    },
    new SqlParameter
    {
        ParameterName = "Hotel_Rating",
        Value =  Hotel_Rating ?? (object)DBNull.Value,
        SqlDbType = System.Data.SqlDbType.Int
    },
    new SqlParameter
    {
        ParameterName = "TripTypeId",
        Value =  TripTypeId ?? (object)DBNull.Value,
        SqlDbType = System.Data.SqlDbType.Int
    },
    parameterreturnValue
};
            // TripTypeId comes last here, unlike in the flight methods where it is fourth. The
            // positional order must follow this procedure's own parameter list.
            var _ = await _context.SqlQueryAsync<Usp_getApprovalrulehotelResult>("EXEC @returnValue = [dbo].[Usp_getApprovalrulehotel] @userid, @Hotel_Days, @Hotel_Country, @Hotel_City, @Hotel_Rating, @TripTypeId", _SqlParameter, cancellationToken);

            returnValue?.SetValue(parameterreturnValue.Value);

            return _;
        }
        /// <summary>
        /// Returns the rows of Usp_getApprovalruleins for a user, trip type, country and amount.
        /// The amount is typed as money rather than decimal, so the server stores it with four
        /// decimal places.
        /// </summary>
        public virtual async Task<List<Usp_getApprovalruleinsResult>> Usp_getApprovalruleinsAsync(int? userid, int? TripTypeId, string Country, decimal? amount, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int
            };

            // Country uses varchar(max), while amount is declared as Money with precision 19 and
            // scale 4, the fixed shape of the SQL money type.
            var _SqlParameter = new[]
            {
                new SqlParameter
                {
                    ParameterName = "userid",
                    Value =  userid ?? (object)DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.Int
                },
    new SqlParameter
    {
        ParameterName = "TripTypeId",
        Value =  TripTypeId ?? (object)DBNull.Value,
        SqlDbType = System.Data.SqlDbType.Int
    },
    new SqlParameter
    {
        ParameterName = "Country",
        Size = -1,
        Value =  Country ?? (object)DBNull.Value,
        SqlDbType = System.Data.SqlDbType.VarChar
    },
    new SqlParameter
    {
        ParameterName = "amount",
        Precision = 19,
        Scale = 4,
        Value =  amount ?? (object)DBNull.Value,
        SqlDbType = System.Data.SqlDbType.Money
    },
    parameterreturnValue
};
            // The four positional arguments must match the procedure's order: userid, TripTypeId,
            // Country, amount.
            var _ = await _context.SqlQueryAsync<Usp_getApprovalruleinsResult>("EXEC @returnValue = [dbo].[Usp_getApprovalruleins] @userid, @TripTypeId, @Country, @amount", _SqlParameter, cancellationToken);

            returnValue?.SetValue(parameterreturnValue.Value);

            return _;
        }
        /// <summary>
        /// Same inputs and parameter shapes as Usp_getApprovalruleAsync, but it runs
        /// Usp_getApprovalruleList and maps the rows to Usp_getApprovalruleListResult.
        /// </summary>
        public virtual async Task<List<Usp_getApprovalruleListResult>> Usp_getApprovalruleListAsync(int? userid, int? Air_Adult, int? Air_Child, int? TripTypeId, string AirLine, string Air_Class, string From, string To, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int
            };

            // A change to one of these parameters usually has to be repeated in
            // Usp_getApprovalruleAsync, since the two methods build identical lists.
            var _SqlParameter = new[]
            {
                                new SqlParameter
                {
                    ParameterName = "userid",
                    Value =  userid ?? (object)DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.Int
                },
    new SqlParameter
    {
        ParameterName = "Air_Adult",
        Value =  Air_Adult ?? (object)DBNull.Value,
        SqlDbType = System.Data.SqlDbType.Int
    },
    new SqlParameter
    {
        ParameterName = "Air_Child",
        Value =  Air_Child ?? (object)DBNull.Value,
        SqlDbType = System.Data.SqlDbType.Int
    },
    new SqlParameter
    {
        ParameterName = "TripTypeId",
        Value =  TripTypeId ?? (object)DBNull.Value,
        SqlDbType = System.Data.SqlDbType.Int
    },
    new SqlParameter
    {
        ParameterName = "AirLine",
        Size = -1,
        Value =  AirLine ?? (object)DBNull.Value,
        SqlDbType = System.Data.SqlDbType.VarChar
    },
    new SqlParameter
    {
        ParameterName = "Air_Class",
        Size = -1,
        Value =  Air_Class ?? (object)DBNull.Value,
        SqlDbType = System.Data.SqlDbType.VarChar
    },
    new SqlParameter
    {
        ParameterName = "From",
        Size = -1,
        Value =  From ?? (object)DBNull.Value,
        SqlDbType = System.Data.SqlDbType.VarChar
    },
    new SqlParameter
    {
        ParameterName = "To",
        Size = -1,
        Value =  To ?? (object)DBNull.Value,
        SqlDbType = System.Data.SqlDbType.VarChar
    },
    parameterreturnValue
};
            // Positional binding, in the same order as the Usp_getApprovalrule call.
            var _ = await _context.SqlQueryAsync<Usp_getApprovalruleListResult>("EXEC @returnValue = [dbo].[Usp_getApprovalruleList] @userid, @Air_Adult, @Air_Child, @TripTypeId, @AirLine, @Air_Class, @From, @To", _SqlParameter, cancellationToken);

            returnValue?.SetValue(parameterreturnValue.Value);

            return _;
        }
        /// <summary>
        /// Same inputs as Usp_getApprovalrulehotelAsync, but it runs Usp_getApprovalruleListhotel
        /// and maps the rows to Usp_getApprovalruleListhotelResult.
        /// </summary>
        public virtual async Task<List<Usp_getApprovalruleListhotelResult>> Usp_getApprovalruleListhotelAsync(int? userid, int? Hotel_Days, string Hotel_Country, string Hotel_City, int? Hotel_Rating, int? TripTypeId, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int
            };

            var _SqlParameter = new[]
            {
                new SqlParameter
                {
                    ParameterName = "userid",
                    Value =  userid ?? (object)DBNull.Value,
                    SqlDbType = System.Data.SqlDbType.Int
                },
    new SqlParameter
    {
        ParameterName = "Hotel_Days",
        Value =  Hotel_Days ?? (object)DBNull.Value,
        SqlDbType = System.Data.SqlDbType.Int
    },
    new SqlParameter
    {
        ParameterName = "Hotel_Country",
        Size = -1,
        Value =  Hotel_Country ?? (object)DBNull.Value,
        SqlDbType = System.Data.SqlDbType.VarChar
    },
    new SqlParameter
    {
        ParameterName = "Hotel_City",
        Size = -1,
        Value =  Hotel_City ?? (object)DBNull.Value,
        SqlDbType = System.Data.SqlDbType.VarChar
    },
    new SqlParameter
    {
        ParameterName = "Hotel_Rating",
        Value =  Hotel_Rating ?? (object)DBNull.Value,
        SqlDbType = System.Data.SqlDbType.Int
    },
    new SqlParameter
    {
        ParameterName = "TripTypeId",
        Value =  TripTypeId ?? (object)DBNull.Value,
        SqlDbType = System.Data.SqlDbType.Int
    },
    parameterreturnValue
};
            // Positional binding, with TripTypeId last as in the other hotel procedure call.
            var _ = await _context.SqlQueryAsync<Usp_getApprovalruleListhotelResult>("EXEC @returnValue = [dbo].[Usp_getApprovalruleListhotel] @userid, @Hotel_Days, @Hotel_Country, @Hotel_City, @Hotel_Rating, @TripTypeId", _SqlParameter, cancellationToken);

            returnValue?.SetValue(parameterreturnValue.Value);

            // The list from SqlQueryAsync is returned unchanged. The return status, if requested,
            // has already been written to returnValue.
            return _;
        }
    }
}
