/*
 * Runs rule-lookup stored procedures on SQL Server and returns their rows as model lists. Every
 * method follows the same path. It wraps each argument in a typed SqlParameter and adds an output
 * parameter that receives the procedure's RETURN status. It then runs an EXEC through
 * _context.SqlQuery with the caller's cancellation token, copies that status into the optional
 * OutputParameter, and maps the raw rows with Mapster into the public _Result type. The methods
 * share only _context, do not call one another, and need no particular call order.
 */
using MELTAFEN.Models;
using Mapster;
using Microsoft.Data.SqlClient;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Data;
using System.Threading;

namespace MELTAFEN.Data
{
    public partial class STPEntities : RENLERIXContext
    {
        /// <summary>
        /// Looks up the dynamic country rules for the given apply-to scope, country type,
        /// destination and language. Null arguments reach the procedure as SQL NULL. The method is
        /// virtual, so a derived class can replace the database call.
        /// </summary>
        public virtual List<Usp_GetAppliedVisaDynamicCountryRule_Result> Usp_GetAppliedVisaDynamicCountryRule(string ApplyToType, int? ApplyToId, string CountryType, string DestinationCountry, int? Languageid, OutputParameter<int> returnValue = default(OutputParameter<int>), CancellationToken cancellationToken = default)
        {
            // Receives the integer the procedure passes to RETURN, through the EXEC @returnValue =
            // form in the query text. No Value is set because the server writes it, not the
            // caller.
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            // Each ParameterName must match an @ placeholder in the EXEC text. The placeholders
            // are handed to the procedure positionally, so the text's order must follow the
            // procedure's declared parameter order. The order inside this array does not affect
            // binding.
            var sqlParameter = new SqlParameter[] {
            new SqlParameter
            {
            // For a VarChar input, Size caps how many characters SqlClient sends, so an
            // ApplyToType of 12 characters is cut to its first 10 rather than rejected. The ??
            // Convert.DBNull on every value matters: a parameter whose Value is null is not sent
            // at all, which would leave its @ name undeclared in the EXEC text.
            ParameterName = "ApplyToType",
            Size = 10,
            Value =   ApplyToType ?? Convert.DBNull,
            SqlDbType =  System.Data.SqlDbType.VarChar,
            },
            new SqlParameter
            {
            ParameterName = "ApplyToId",
            Value =   ApplyToId ?? Convert.DBNull,
            SqlDbType =  System.Data.SqlDbType.Int,
            },
            new SqlParameter
            {
            ParameterName = "CountryType",
            Size = 50,
            Value =   CountryType ?? Convert.DBNull,
            SqlDbType =  System.Data.SqlDbType.VarChar,
            },
            new SqlParameter
            {
            ParameterName = "DestinationCountry",
            Size = 50,
            Value =   DestinationCountry ?? Convert.DBNull,
            SqlDbType =  System.Data.SqlDbType.VarChar,
            },
            new SqlParameter
            {
            ParameterName = "Languageid",
            Value =   Languageid ?? Convert.DBNull,
            SqlDbType =  System.Data.SqlDbType.Int,
            },
            parameterreturnValue,
            };
            // The row type here, spelled without the underscore, is the shape SqlQuery
            // materializes. It is converted to the public _Result type further down.
            var _result = _context.SqlQuery<Usp_GetAppliedVisaDynamicCountryRuleResult>(
                "EXEC @returnValue = [dbo].[Usp_GetAppliedVisaDynamicCountryRule] @ApplyToType, @ApplyToId, @CountryType, @DestinationCountry, @Languageid",
                sqlParameter, cancellationToken);
            // Output parameter values are filled only once the command's results have been
            // consumed, which is why this line runs after the query call. The ?. skips the copy
            // when the caller passed no OutputParameter, which is the default.
            returnValue?.SetValue(parameterreturnValue.Value);

            var _objResult = new List<Usp_GetAppliedVisaDynamicCountryRule_Result>();
            // Mapster copies members from the row type into the public type by matching names.
            // Members with no counterpart keep their default values, so renaming a column or
            // property on one side silently drops that value.
            _objResult = _result.Adapt<List<Usp_GetAppliedVisaDynamicCountryRule_Result>>();

            return _objResult;
        }

        /// <summary>
        /// Fetches the visa service rules for an apply-to scope, trip type, visa type, country code
        /// and nationality code. It uses the same build, execute, report-status and map sequence as
        /// the country-rule lookup above.
        /// </summary>
        public virtual List<Usp_GetAppliedVisaserviceRule_Result> Usp_GetAppliedVisaserviceRule(string ApplyToType, int? ApplyToId, int? TripType, string VisaTypeID, string CoutryCode, string NationalityCode, OutputParameter<int> returnValue = default(OutputParameter<int>), CancellationToken cancellationToken = default)
        {
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            // CoutryCode and NationalityCode are capped at 2 characters, so a value such as "ABC"
            // is sent as "AB". VisaTypeID and ApplyToType are capped at 10. TripType travels as an
            // int, unlike the string codes.
            var sqlParameter = new SqlParameter[] {
            new SqlParameter
            {
            ParameterName = "ApplyToType",
            Size = 10,
            Value =   ApplyToType ?? Convert.DBNull,
            SqlDbType =  System.Data.SqlDbType.VarChar,
            },
            new SqlParameter
            {
            ParameterName = "ApplyToId",
            Value =   ApplyToId ?? Convert.DBNull,
            SqlDbType =  System.Data.SqlDbType.Int,
            },
            new SqlParameter
            {
            ParameterName = "TripType",
            Value =   TripType ?? Convert.DBNull,
            SqlDbType =  System.Data.SqlDbType.Int,
            },
            new SqlParameter
            {
            ParameterName = "VisaTypeID",
            Size = 10,
            Value =   VisaTypeID ?? Convert.DBNull,
            SqlDbType =  System.Data.SqlDbType.VarChar,
            },
            new SqlParameter
            {
            ParameterName = "CoutryCode",
            Size = 2,
            Value =   CoutryCode ?? Convert.DBNull,
            SqlDbType =  System.Data.SqlDbType.VarChar,
            },
            new SqlParameter
            {
            ParameterName = "NationalityCode",
            Size = 2,
            Value =   NationalityCode ?? Convert.DBNull,
            SqlDbType =  System.Data.SqlDbType.VarChar,
            },
            parameterreturnValue,
            };
            // The placeholder @CoutryCode matches the parameter name exactly. Renaming one without
            // the other leaves the placeholder unbound and the EXEC fails.
            var _result = _context.SqlQuery<Usp_GetAppliedVisaserviceRuleResult>(
                "EXEC @returnValue = [dbo].[Usp_GetAppliedVisaserviceRule] @ApplyToType, @ApplyToId, @TripType, @VisaTypeID, @CoutryCode, @NationalityCode",
                sqlParameter, cancellationToken);
            // When returnValue is supplied, it receives the procedure's RETURN status
            // independently of the rows mapped below.
            returnValue?.SetValue(parameterreturnValue.Value);

            var _objResult = new List<Usp_GetAppliedVisaserviceRule_Result>();
            _objResult = _result.Adapt<List<Usp_GetAppliedVisaserviceRule_Result>>();

            return _objResult;
        }

        /// <summary>
        /// Returns the flight approval rules for a user's booking, given adult and child counts,
        /// trip type, airline, class and route. It takes exactly the same arguments as
        /// Usp_getApprovalruleList but calls a different procedure and yields a different row type.
        /// </summary>
        public virtual List<Usp_getApprovalrule_Result> Usp_getApprovalrule(int? userid, int? Air_Adult, int? Air_Child, int? TripTypeId, string AirLine, string Air_Class, string From, string To, OutputParameter<int> returnValue = default(OutputParameter<int>), CancellationToken cancellationToken = default)
        {
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            // The four string filters use Size -1, which SqlClient sends as varchar(max), so none
            // of them is truncated. The passenger counts, trip type and user id travel as SQL int,
            // and null becomes SQL NULL.
            var sqlParameter = new SqlParameter[] {
            new SqlParameter
            {
            ParameterName = "userid",
            Value =   userid ?? Convert.DBNull,
            SqlDbType =  System.Data.SqlDbType.Int,
            },
            new SqlParameter
            {
            ParameterName = "Air_Adult",
            Value =   Air_Adult ?? Convert.DBNull,
            SqlDbType =  System.Data.SqlDbType.Int,
            },
            new SqlParameter
            {
            ParameterName = "Air_Child",
            Value =   Air_Child ?? Convert.DBNull,
            SqlDbType =  System.Data.SqlDbType.Int,
            },
            new SqlParameter
            {
            ParameterName = "TripTypeId",
            Value =   TripTypeId ?? Convert.DBNull,
            SqlDbType =  System.Data.SqlDbType.Int,
            },
            new SqlParameter
            {
            ParameterName = "AirLine",
            Size = -1,
            Value =   AirLine ?? Convert.DBNull,
            SqlDbType =  System.Data.SqlDbType.VarChar,
            },
            new SqlParameter
            {
            ParameterName = "Air_Class",
            Size = -1,
            Value =   Air_Class ?? Convert.DBNull,
            SqlDbType =  System.Data.SqlDbType.VarChar,
            },
            new SqlParameter
            {
            ParameterName = "From",
            Size = -1,
            Value =   From ?? Convert.DBNull,
            SqlDbType =  System.Data.SqlDbType.VarChar,
            },
            new SqlParameter
            {
            ParameterName = "To",
            Size = -1,
            Value =   To ?? Convert.DBNull,
            SqlDbType =  System.Data.SqlDbType.VarChar,
            },
            parameterreturnValue,
            };
            // The @ prefix makes @From and @To ordinary T-SQL variables, so they do not clash with
            // the reserved words FROM and TO in the EXEC text.
            var _result = _context.SqlQuery<Usp_getApprovalruleResult>(
                "EXEC @returnValue = [dbo].[Usp_getApprovalrule] @userid, @Air_Adult, @Air_Child, @TripTypeId, @AirLine, @Air_Class, @From, @To",
                sqlParameter, cancellationToken);
            // The status is copied only after SqlQuery returns, for the same reason as in the
            // other lookups.
            returnValue?.SetValue(parameterreturnValue.Value);

            var _objResult = new List<Usp_getApprovalrule_Result>();
            // Maps the raw rows into the public result list that the caller receives.
            _objResult = _result.Adapt<List<Usp_getApprovalrule_Result>>();

            return _objResult;
        }

        /// <summary>
        /// Returns the hotel approval rules for a user's stay, filtered by number of days, country,
        /// city, rating and trip type. Its arguments mirror Usp_getApprovalruleListhotel exactly,
        /// so a change to one parameter list usually has to be made in both.
        /// </summary>
        public virtual List<Usp_getApprovalrulehotel_Result> Usp_getApprovalrulehotel(int? userid, int? Hotel_Days, string Hotel_Country, string Hotel_City, int? Hotel_Rating, int? TripTypeId, OutputParameter<int> returnValue = default(OutputParameter<int>), CancellationToken cancellationToken = default)
        {
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            // Country and city go as varchar(max) because of Size -1 and are never cut short.
            // Days, rating and trip type go as SQL int, with null turning into SQL NULL.
            var sqlParameter = new SqlParameter[] {
            new SqlParameter
            {
            ParameterName = "userid",
            Value =   userid ?? Convert.DBNull,
            SqlDbType =  System.Data.SqlDbType.Int,
            },
            new SqlParameter
            {
            ParameterName = "Hotel_Days",
            Value =   Hotel_Days ?? Convert.DBNull,
            SqlDbType =  System.Data.SqlDbType.Int,
            },
            new SqlParameter
            {
            ParameterName = "Hotel_Country",
            Size = -1,
            Value =   Hotel_Country ?? Convert.DBNull,
            SqlDbType =  System.Data.SqlDbType.VarChar,
            },
            new SqlParameter
            {
            ParameterName = "Hotel_City",
            Size = -1,
            Value =   Hotel_City ?? Convert.DBNull,
            SqlDbType =  System.Data.SqlDbType.VarChar,
            },
            new SqlParameter
            {
            ParameterName = "Hotel_Rating",
            Value =   Hotel_Rating ?? Convert.DBNull,
            SqlDbType =  System.Data.SqlDbType.Int,
            },
            new SqlParameter
            {
            ParameterName = "TripTypeId",
            Value =   TripTypeId ?? Convert.DBNull,
            SqlDbType =  System.Data.SqlDbType.Int,
            },
            parameterreturnValue,
            };
            // The six placeholders must stay in the procedure's declared order, because the EXEC
            // passes them positionally.
            var _result = _context.SqlQuery<Usp_getApprovalrulehotelResult>(
                "EXEC @returnValue = [dbo].[Usp_getApprovalrulehotel] @userid, @Hotel_Days, @Hotel_Country, @Hotel_City, @Hotel_Rating, @TripTypeId",
                sqlParameter, cancellationToken);
            // The status is left untouched when the caller passed no OutputParameter.
            returnValue?.SetValue(parameterreturnValue.Value);

            var _objResult = new List<Usp_getApprovalrulehotel_Result>();
            _objResult = _result.Adapt<List<Usp_getApprovalrulehotel_Result>>();

            return _objResult;
        }

        /// <summary>
        /// Returns the rows that Usp_getApprovalruleins yields for a user, trip type, country and
        /// amount.
        /// </summary>
        public virtual List<Usp_getApprovalruleins_Result> Usp_getApprovalruleins(int? userid, int? TripTypeId, string Country, decimal? amount, OutputParameter<int> returnValue = default(OutputParameter<int>), CancellationToken cancellationToken = default)
        {
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            // amount is sent as SQL money, which keeps four decimal places; Precision 19 and Scale
            // 4 describe that type. A decimal with more places reaches the server rounded to four,
            // so 12.34567 becomes 12.3457.
            var sqlParameter = new SqlParameter[] {
            new SqlParameter
            {
            ParameterName = "userid",
            Value =   userid ?? Convert.DBNull,
            SqlDbType =  System.Data.SqlDbType.Int,
            },
            new SqlParameter
            {
            ParameterName = "TripTypeId",
            Value =   TripTypeId ?? Convert.DBNull,
            SqlDbType =  System.Data.SqlDbType.Int,
            },
            new SqlParameter
            {
            ParameterName = "Country",
            Size = -1,
            Value =   Country ?? Convert.DBNull,
            SqlDbType =  System.Data.SqlDbType.VarChar,
            },
            new SqlParameter
            {
            ParameterName = "amount",
            Precision = 19,
            Scale = 4,
            Value =   amount ?? Convert.DBNull,
            SqlDbType =  System.Data.SqlDbType.Money,
            },
            parameterreturnValue,
            };
            // Only four arguments are passed here, in the order user, trip type, country, amount,
            // matching the parameter array.
            var _result = _context.SqlQuery<Usp_getApprovalruleinsResult>(
                "EXEC @returnValue = [dbo].[Usp_getApprovalruleins] @userid, @TripTypeId, @Country, @amount",
                sqlParameter, cancellationToken);
            // The caller's OutputParameter, if any, receives the RETURN status here.
            returnValue?.SetValue(parameterreturnValue.Value);

            var _objResult = new List<Usp_getApprovalruleins_Result>();
            // The rows are mapped into the public type by member name.
            _objResult = _result.Adapt<List<Usp_getApprovalruleins_Result>>();

            return _objResult;
        }

        /// <summary>
        /// Takes the same arguments as Usp_getApprovalrule and builds an identical parameter set,
        /// but executes Usp_getApprovalruleList and maps into its own row types. Changes to the
        /// shared inputs therefore have to be made in both methods.
        /// </summary>
        public virtual List<Usp_getApprovalruleList_Result> Usp_getApprovalruleList(int? userid, int? Air_Adult, int? Air_Child, int? TripTypeId, string AirLine, string Air_Class, string From, string To, OutputParameter<int> returnValue = default(OutputParameter<int>), CancellationToken cancellationToken = default)
        {
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            // This parameter set is a copy of the one in Usp_getApprovalrule: four int values
            // followed by four varchar(max) strings.
            var sqlParameter = new SqlParameter[] {
            new SqlParameter
            {
            ParameterName = "userid",
            Value =   userid ?? Convert.DBNull,
            SqlDbType =  System.Data.SqlDbType.Int,
            },
            new SqlParameter
            {
            ParameterName = "Air_Adult",
            Value =   Air_Adult ?? Convert.DBNull,
            SqlDbType =  System.Data.SqlDbType.Int,
            },
            new SqlParameter
            {
            ParameterName = "Air_Child",
            Value =   Air_Child ?? Convert.DBNull,
            SqlDbType =  System.Data.SqlDbType.Int,
            },
            new SqlParameter
            {
            ParameterName = "TripTypeId",
            Value =   TripTypeId ?? Convert.DBNull,
            SqlDbType =  System.Data.SqlDbType.Int,
            },
            new SqlParameter
            {
            ParameterName = "AirLine",
            Size = -1,
            Value =   AirLine ?? Convert.DBNull,
            SqlDbType =  System.Data.SqlDbType.VarChar,
            },
            new SqlParameter
            {
            ParameterName = "Air_Class",
            Size = -1,
            Value =   Air_Class ?? Convert.DBNull,
            SqlDbType =  System.Data.SqlDbType.VarChar,
            },
            new SqlParameter
            {
            ParameterName = "From",
            Size = -1,
            Value =   From ?? Convert.DBNull,
            SqlDbType =  System.Data.SqlDbType.VarChar,
            },
            new SqlParameter
            {
            ParameterName = "To",
            Size = -1,
            Value =   To ?? Convert.DBNull,
            SqlDbType =  System.Data.SqlDbType.VarChar,
            },
            parameterreturnValue,
            };
            // The procedure name and row type are the only differences from the
            // Usp_getApprovalrule call. Passing the wrong row type here would map no columns.
            var _result = _context.SqlQuery<Usp_getApprovalruleListResult>(
                "EXEC @returnValue = [dbo].[Usp_getApprovalruleList] @userid, @Air_Adult, @Air_Child, @TripTypeId, @AirLine, @Air_Class, @From, @To",
                sqlParameter, cancellationToken);
            // The RETURN status is available only once the query has run, so it is read after the
            // call.
            returnValue?.SetValue(parameterreturnValue.Value);

            var _objResult = new List<Usp_getApprovalruleList_Result>();
            // The result is a new list of public result objects, built by Mapster from the raw
            // rows.
            _objResult = _result.Adapt<List<Usp_getApprovalruleList_Result>>();

            return _objResult;
        }

        /// <summary>
        /// This is the hotel counterpart of the list lookup. It takes the same six arguments as
        /// Usp_getApprovalrulehotel but runs them against Usp_getApprovalruleListhotel.
        /// </summary>
        public virtual List<Usp_getApprovalruleListhotel_Result> Usp_getApprovalruleListhotel(int? userid, int? Hotel_Days, string Hotel_Country, string Hotel_City, int? Hotel_Rating, int? TripTypeId, OutputParameter<int> returnValue = default(OutputParameter<int>), CancellationToken cancellationToken = default)
        {
            var parameterreturnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            // The parameter set is the same as the hotel rule lookup: int user id, days, rating
            // and trip type, plus varchar(max) country and city.
            var sqlParameter = new SqlParameter[] {
            new SqlParameter
            {
            ParameterName = "userid",
            Value =   userid ?? Convert.DBNull,
            SqlDbType =  System.Data.SqlDbType.Int,
            },
            new SqlParameter
            {
            ParameterName = "Hotel_Days",
            Value =   Hotel_Days ?? Convert.DBNull,
            SqlDbType =  System.Data.SqlDbType.Int,
            },
            new SqlParameter
            {
            ParameterName = "Hotel_Country",
            Size = -1,
            Value =   Hotel_Country ?? Convert.DBNull,
            SqlDbType =  System.Data.SqlDbType.VarChar,
            },
            new SqlParameter
            {
            ParameterName = "Hotel_City",
            Size = -1,
            Value =   Hotel_City ?? Convert.DBNull,
            SqlDbType =  System.Data.SqlDbType.VarChar,
            },
            new SqlParameter
            {
            ParameterName = "Hotel_Rating",
            Value =   Hotel_Rating ?? Convert.DBNull,
            SqlDbType =  System.Data.SqlDbType.Int,
            },
            new SqlParameter
            {
            ParameterName = "TripTypeId",
            Value =   TripTypeId ?? Convert.DBNull,
            SqlDbType =  System.Data.SqlDbType.Int,
            },
            parameterreturnValue,
            };
            // The argument order in the EXEC text is user, days, country, city, rating, trip type,
            // and it must match the procedure's declaration.
            var _result = _context.SqlQuery<Usp_getApprovalruleListhotelResult>(
                "EXEC @returnValue = [dbo].[Usp_getApprovalruleListhotel] @userid, @Hotel_Days, @Hotel_Country, @Hotel_City, @Hotel_Rating, @TripTypeId",
                sqlParameter, cancellationToken);
            // The status is copied into the optional OutputParameter and ignored when none was
            // passed.
            returnValue?.SetValue(parameterreturnValue.Value);

            var _objResult = new List<Usp_getApprovalruleListhotel_Result>();
            // Member names shared between the row type and the public type decide which values
            // survive the mapping.
            _objResult = _result.Adapt<List<Usp_getApprovalruleListhotel_Result>>();

            return _objResult;
        }
    }
}
