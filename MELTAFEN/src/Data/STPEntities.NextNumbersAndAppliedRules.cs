/*
 * Runs ten SQL Server stored procedures as methods on the partial STPEntities class. Every method
 * follows the same steps. It builds SqlParameters for its arguments plus one output parameter that
 * captures the procedure's RETURN code. It executes an "EXEC @returnValue = ..." statement through
 * _context.SqlQuery into a per-procedure query type. It copies those rows with Mapster into a
 * public result list, and only after that does it pass the RETURN code to the caller's optional
 * OutputParameter. The methods share no C# state beyond _context, and returnValue and
 * cancellationToken always come last in each signature. A new procedure argument therefore goes
 * before them, and its placeholder must go into the EXEC text in the procedure's declared order.
 */
using Mapster;
using Microsoft.Data.SqlClient;
using Microsoft.EntityFrameworkCore;
using MELTAFEN.Models;
using STPSessionHelper;
using System.Data;

namespace MELTAFEN.Data
{
    /// <summary>
    /// Methods that call the stored procedures exported from the database.
    /// </summary>
    public partial class STPEntities : RENLERIXContext
    {
		/// <summary>
		/// Runs [dbo].[Usp_FetchOrderNumber] and maps its rows to response models. The procedure's
		/// return code goes to returnValue only when the caller passes one; pass null to ignore it.
		/// </summary>
		public virtual List<Usp_FetchOrderNumber_Result> Usp_FetchOrderNumber(int? CorprateId, int? SubAgencyId, string BookingType, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
		{
			  
			// The procedure's RETURN value, bound through "EXEC @returnValue = ..." in the command
			// text. Every method in this class follows the same pattern.
			var __returnValue_out = new SqlParameter
			{
				ParameterName = "returnValue",
				Direction = ParameterDirection.Output,
				SqlDbType = SqlDbType.Int,
			};

			// Arguments are passed by position in the EXEC text, so the placeholder order there
			// must match the procedure's declared parameter order. The order in this array only
			// binds names.
			var parameters = new SqlParameter[]
			{
				new SqlParameter
				{
					// A null argument becomes DBNull.Value because SqlClient treats a parameter
					// whose Value is null as not supplied at all. Sending DBNull passes SQL NULL
					// explicitly.
					ParameterName = "CorprateId",
					Value = CorprateId ?? (object) DBNull.Value,
					SqlDbType   = SqlDbType.Int,
				},
				new SqlParameter
				{
					ParameterName = "SubAgencyId",
					Value = SubAgencyId ?? (object) DBNull.Value,
					SqlDbType   = SqlDbType.Int,
				},
				new SqlParameter
				{
					ParameterName = "BookingType",
					Size = 15,
					Value = BookingType ?? (object) DBNull.Value,
					SqlDbType   = SqlDbType.VarChar,
				},
				__returnValue_out,
			};

			// Rows come back as the query type and are then mapped to the public model. Changing
			// the procedure's result columns means updating the query type, or the affected
			// members stay at their defaults.
			var results =  _context.SqlQuery<Usp_FetchOrderNumberResult>(
				@"EXEC @returnValue = [dbo].[Usp_FetchOrderNumber] @CorprateId, @SubAgencyId, @BookingType", 
				parameters, cancellationToken);

			// Mapster copies members by matching name. A member on the response model with no
			// counterpart keeps its default value.
			var __results = results.Adapt<List<Usp_FetchOrderNumber_Result>>();
		   // An output parameter only holds its value after execution completes, so this read must
		   // stay after the query call.
		   returnValue?.SetValue(__returnValue_out.Value);

			// The caller gets the Mapster-built list of Usp_FetchOrderNumber_Result objects, so
			// members present only on the query type never leave this method.
			return __results;
		}
        /// <summary>
        /// Runs [dbo].[usp_fetchRestelHotelCode] for a city and zone. Here both codes are strings,
        /// unlike the TravelGateX lookup, which takes an int zone.
        /// </summary>
        public virtual List<usp_fetchRestelHotelCode_Result> usp_fetchRestelHotelCode(string CityCode, string ZoneCode, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {

            // Same RETURN-code parameter as in Usp_FetchOrderNumber. Its name must stay
            // "returnValue" because the EXEC text assigns to @returnValue.
            var __returnValue_out = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = ParameterDirection.Output,
                SqlDbType = SqlDbType.Int,
            };

            // Both codes are declared NVarChar, so characters outside the database code page reach
            // the procedure intact, unlike the VarChar arguments of the rule lookups below.
            var parameters = new SqlParameter[]
            {
                new SqlParameter
                {
                    // Size sets the declared nvarchar(100) length. SqlClient silently truncates a
                    // longer string to this length instead of raising an error.
                    ParameterName = "CityCode",
                    Size = 100,
                    Value = CityCode ?? (object) DBNull.Value,
                    SqlDbType   = SqlDbType.NVarChar,
                },
                new SqlParameter
                {
                    ParameterName = "ZoneCode",
                    Size = 100,
                    Value = ZoneCode ?? (object) DBNull.Value,
                    SqlDbType   = SqlDbType.NVarChar,
                },
                __returnValue_out,
            };

            // The EXEC text passes @CityCode and then @ZoneCode. Both are nvarchar, so swapping
            // the placeholders would send the city as the zone without any error being raised.
            var results = _context.SqlQuery<usp_fetchRestelHotelCodeResult>(
                @"EXEC @returnValue = [dbo].[usp_fetchRestelHotelCode] @CityCode, @ZoneCode",
                parameters, cancellationToken);

            // Each returned row becomes a new usp_fetchRestelHotelCode_Result, and a result set
            // with zero rows gives an empty list.
            var __results = results.Adapt<List<usp_fetchRestelHotelCode_Result>>();
            // With returnValue null, the null-conditional skips SetValue entirely and the RETURN
            // code is dropped.
            returnValue?.SetValue(__returnValue_out.Value);

            // Returns the mapped rows whether or not the RETURN code was captured.
            return __results;
        }
        /// <summary>
        /// Runs [dbo].[usp_fetchTravelGateXHotelCode]. ZoneCode is an int here, so callers holding
        /// a string zone must convert it first.
        /// </summary>
        public virtual List<usp_fetchTravelGateXHotelCode_Result> usp_fetchTravelGateXHotelCode(string CityCode, int? ZoneCode, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {

            // Kept in its own variable so its Value can be read after execution. The array below
            // holds only a reference to this same object.
            var __returnValue_out = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = ParameterDirection.Output,
                SqlDbType = SqlDbType.Int,
            };

            // CityCode uses the same nvarchar(100) declaration as the Restel lookup. ZoneCode
            // needs no Size because int is fixed-width.
            var parameters = new SqlParameter[]
            {
                new SqlParameter
                {
                    // A city code longer than 100 characters is cut to its first 100, so two codes
                    // that differ only after character 100 reach the procedure identical.
                    ParameterName = "CityCode",
                    Size = 100,
                    Value = CityCode ?? (object) DBNull.Value,
                    SqlDbType   = SqlDbType.NVarChar,
                },
                new SqlParameter
                {
                    ParameterName = "ZoneCode",
                    Value = ZoneCode ?? (object) DBNull.Value,
                    SqlDbType   = SqlDbType.Int,
                },
                __returnValue_out,
            };

            // A null ZoneCode is sent as SQL NULL rather than 0, and the procedure decides how a
            // NULL zone filters rows.
            var results = _context.SqlQuery<usp_fetchTravelGateXHotelCodeResult>(
                @"EXEC @returnValue = [dbo].[usp_fetchTravelGateXHotelCode] @CityCode, @ZoneCode",
                parameters, cancellationToken);

            // Rows are mapped by member name into usp_fetchTravelGateXHotelCode_Result, and zero
            // rows give an empty list.
            var __results = results.Adapt<List<usp_fetchTravelGateXHotelCode_Result>>();
            // The RETURN code is handed over only after mapping, and only when the caller passed
            // an OutputParameter.
            returnValue?.SetValue(__returnValue_out.Value);

            // Returns the mapped list to the caller.
            return __results;
        }
        /// <summary>
        /// Runs [dbo].[usp_FetchWTSCountryCode] to look up codes by country name.
        /// </summary>
        public virtual List<usp_FetchWTSCountryCode_Result> usp_FetchWTSCountryCode(string CountryName, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {

            // Receives the procedure's RETURN code exactly as in the other methods of this class.
            var __returnValue_out = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = ParameterDirection.Output,
                SqlDbType = SqlDbType.Int,
            };

            // Only one argument is declared, so the EXEC text passes @CountryName alone after the
            // procedure name.
            var parameters = new SqlParameter[]
            {
                new SqlParameter
                {
                    // Names longer than 800 characters are truncated before they reach the
                    // procedure.
                    ParameterName = "CountryName",
                    Size = 800,
                    Value = CountryName ?? (object) DBNull.Value,
                    SqlDbType   = SqlDbType.NVarChar,
                },
                __returnValue_out,
            };

            // A null CountryName is sent as SQL NULL, so the call still executes and returns
            // whatever rows the procedure yields for NULL.
            var results = _context.SqlQuery<usp_FetchWTSCountryCodeResult>(
                @"EXEC @returnValue = [dbo].[usp_FetchWTSCountryCode] @CountryName",
                parameters, cancellationToken);

            // Copies each row into usp_FetchWTSCountryCode_Result by matching member names.
            var __results = results.Adapt<List<usp_FetchWTSCountryCode_Result>>();
            // Skipped when returnValue is null, and the RETURN code is then discarded.
            returnValue?.SetValue(__returnValue_out.Value);

            // Returns the mapped rows.
            return __results;
        }
        /// <summary>
        /// Runs [dbo].[Usp_GenerateNextLOPNO] for one corporate id and returns the rows it
        /// produces.
        /// </summary>
        public virtual List<Usp_GenerateNextLOPNO_Result> Usp_GenerateNextLOPNO(int? CorprateID, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {

            // Output parameter for the RETURN code, read only after the query call below.
            var __returnValue_out = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = ParameterDirection.Output,
                SqlDbType = SqlDbType.Int,
            };

            // A single input argument followed by the RETURN-code parameter.
            var parameters = new SqlParameter[]
            {
                new SqlParameter
                {
                    // Spelled CorprateID with a capital D, unlike CorprateId in
                    // Usp_FetchOrderNumber. The ParameterName must match the @CorprateID
                    // placeholder in the EXEC text, not the C# argument name.
                    ParameterName = "CorprateID",
                    Value = CorprateID ?? (object) DBNull.Value,
                    SqlDbType   = SqlDbType.Int,
                },
                __returnValue_out,
            };

            // The procedure's rows are the method's result. Its RETURN code reaches the caller
            // only through returnValue.
            var results = _context.SqlQuery<Usp_GenerateNextLOPNOResult>(
                @"EXEC @returnValue = [dbo].[Usp_GenerateNextLOPNO] @CorprateID",
                parameters, cancellationToken);

            // Maps each Usp_GenerateNextLOPNOResult row to Usp_GenerateNextLOPNO_Result, and zero
            // rows give an empty list.
            var __results = results.Adapt<List<Usp_GenerateNextLOPNO_Result>>();
            // Sets the caller's OutputParameter after execution, when one was passed.
            returnValue?.SetValue(__returnValue_out.Value);

            // Returns the mapped rows.
            return __results;
        }
        /// <summary>
        /// Runs [dbo].[Usp_GenerateNextMasterPNRNo], which takes no arguments, and returns its rows
        /// mapped to Usp_GenerateNextMasterPNRNo_Result. Every call executes the procedure again,
        /// and no result is cached here between calls.
        /// </summary>
        public virtual List<Usp_GenerateNextMasterPNRNo_Result> Usp_GenerateNextMasterPNRNo(OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {

            // The only parameter this call sends.
            var __returnValue_out = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = ParameterDirection.Output,
                SqlDbType = SqlDbType.Int,
            };

            // The array still needs the output parameter even with no arguments, because the EXEC
            // text assigns to @returnValue and executing it with that variable undeclared fails.
            var parameters = new SqlParameter[]
            {
				__returnValue_out,
            };

            // No argument placeholders follow the procedure name, which matches the empty argument
            // list of the C# method.
            var results = _context.SqlQuery<Usp_GenerateNextMasterPNRNoResult>(
                @"EXEC @returnValue = [dbo].[Usp_GenerateNextMasterPNRNo]", 
                parameters, cancellationToken);

            // Converts the query-type rows into the public model by member name.
            var __results = results.Adapt<List<Usp_GenerateNextMasterPNRNo_Result>>();
            // Passes on the RETURN code only when the caller asked for it.
            returnValue?.SetValue(__returnValue_out.Value);

            // Returns the mapped rows.
            return __results;
        }
        /// <summary>
        /// Runs [dbo].[Usp_GetActiveCouponCode]. Null filters are sent as SQL NULL, and how NULL
        /// narrows the rows is decided inside the procedure.
        /// </summary>
        public virtual List<Usp_GetActiveCouponCode_Result> Usp_GetActiveCouponCode(string ApplyToType, int? ApplyToId, string ServiceType, int? BrandID, bool? Visible, string TypeCall, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {

            // Captures the procedure's RETURN code.
            var __returnValue_out = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = ParameterDirection.Output,
                SqlDbType = SqlDbType.Int,
            };

            // Visible maps a bool? to bit, giving the procedure three distinct inputs. For
            // example, true sends 1, false sends 0, and null sends SQL NULL.
            var parameters = new SqlParameter[]
            {
                new SqlParameter
                {
                    // ApplyToType is declared varchar(10), so values longer than 10 characters are
                    // cut off before they are compared.
                    ParameterName = "ApplyToType",
                    Size = 10,
                    Value = ApplyToType ?? (object) DBNull.Value,
                    SqlDbType   = SqlDbType.VarChar,
                },
                new SqlParameter
                {
                    ParameterName = "ApplyToId",
                    Value = ApplyToId ?? (object) DBNull.Value,
                    SqlDbType   = SqlDbType.Int,
                },
                new SqlParameter
                {
                    ParameterName = "ServiceType",
                    Size = 50,
                    Value = ServiceType ?? (object) DBNull.Value,
                    SqlDbType   = SqlDbType.VarChar,
                },
                new SqlParameter
                {
                    ParameterName = "BrandID",
                    Value = BrandID ?? (object) DBNull.Value,
                    SqlDbType   = SqlDbType.Int,
                },
                new SqlParameter
                {
                    ParameterName = "Visible",
                    Value = Visible ?? (object) DBNull.Value,
                    SqlDbType   = SqlDbType.Bit,
                },
                new SqlParameter
                {
                    ParameterName = "TypeCall",
                    Size = 100,
                    Value = TypeCall ?? (object) DBNull.Value,
                    SqlDbType   = SqlDbType.NVarChar,
                },
                __returnValue_out,
            };

            // Six placeholders, in the same order as the C# arguments: ApplyToType, ApplyToId,
            // ServiceType, BrandID, Visible, TypeCall.
            var results = _context.SqlQuery<Usp_GetActiveCouponCodeResult>(
                @"EXEC @returnValue = [dbo].[Usp_GetActiveCouponCode] @ApplyToType, @ApplyToId, @ServiceType, @BrandID, @Visible, @TypeCall", 
                parameters, cancellationToken);

            // Maps each returned coupon row to Usp_GetActiveCouponCode_Result by matching member
            // names.
            var __results = results.Adapt<List<Usp_GetActiveCouponCode_Result>>();
            // Read after execution so the output parameter holds the procedure's RETURN code.
            returnValue?.SetValue(__returnValue_out.Value);

            // Returns the mapped rows, or an empty list when the procedure returns no rows.
            return __results;
        }
        /// <summary>
        /// Runs [dbo].[Usp_GetAppliedAirserviceRule] with route, trip and date filters for an
        /// agency.
        /// </summary>
        public virtual List<Usp_GetAppliedAirserviceRule_Result> Usp_GetAppliedAirserviceRule(string ApplyToType, int? ApplyToId, string Airline, string DestinationCityCode, string SourceCityCode, int? TripType, string JourneyType, DateTime? IssueDate, DateTime? Traveldate, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {

            // Captures the RETURN code of the air service rule procedure.
            var __returnValue_out = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = ParameterDirection.Output,
                SqlDbType = SqlDbType.Int,
            };

            // Nine arguments plus the RETURN code. TripType goes as int and JourneyType as a
            // string, and both reach the procedure unchanged apart from null becoming SQL NULL.
            var parameters = new SqlParameter[]
            {
                new SqlParameter
                {
                    // The declared sizes differ per argument. Size = -1 declares varchar(max), so
                    // destination and journey type are never truncated. Source city is capped at
                    // 200 characters and airline at 10.
                    ParameterName = "ApplyToType",
                    Size = 10,
                    Value = ApplyToType ?? (object) DBNull.Value,
                    SqlDbType   = SqlDbType.VarChar,
                },
                new SqlParameter
                {
                    ParameterName = "ApplyToId",
                    Value = ApplyToId ?? (object) DBNull.Value,
                    SqlDbType   = SqlDbType.Int,
                },
                new SqlParameter
                {
                    ParameterName = "Airline",
                    Size = 10,
                    Value = Airline ?? (object) DBNull.Value,
                    SqlDbType   = SqlDbType.VarChar,
                },
                new SqlParameter
                {
                    ParameterName = "DestinationCityCode",
                    Size = -1,
                    Value = DestinationCityCode ?? (object) DBNull.Value,
                    SqlDbType   = SqlDbType.VarChar,
                },
                new SqlParameter
                {
                    ParameterName = "SourceCityCode",
                    Size = 200,
                    Value = SourceCityCode ?? (object) DBNull.Value,
                    SqlDbType   = SqlDbType.VarChar,
                },
                new SqlParameter
                {
                    ParameterName = "TripType",
                    Value = TripType ?? (object) DBNull.Value,
                    SqlDbType   = SqlDbType.Int,
                },
                new SqlParameter
                {
                    ParameterName = "JourneyType",
                    Size = -1,
                    Value = JourneyType ?? (object) DBNull.Value,
                    SqlDbType   = SqlDbType.VarChar,
                },
                new SqlParameter
                {
                    ParameterName = "IssueDate",
                    Value = IssueDate ?? (object) DBNull.Value,
                    SqlDbType   = SqlDbType.DateTime,
                },
                new SqlParameter
                {
                    ParameterName = "Traveldate",
                    Value = Traveldate ?? (object) DBNull.Value,
                    SqlDbType   = SqlDbType.DateTime,
                },
                __returnValue_out,
            };

            // IssueDate and Traveldate are sent as SqlDbType.DateTime, which does not cover the
            // earliest .NET DateTime values. Passing default(DateTime) instead of null therefore
            // fails when the command executes, and valid values are rounded to the datetime type's
            // precision.
            var results = _context.SqlQuery<Usp_GetAppliedAirserviceRuleResult>(
                @"EXEC @returnValue = [dbo].[Usp_GetAppliedAirserviceRule] @ApplyToType, @ApplyToId, @Airline, @DestinationCityCode, @SourceCityCode, @TripType, @JourneyType, @IssueDate, @Traveldate", 
                parameters, cancellationToken);

            // Maps each rule row to Usp_GetAppliedAirserviceRule_Result.
            var __results = results.Adapt<List<Usp_GetAppliedAirserviceRule_Result>>();
            // Skipped when no OutputParameter was supplied.
            returnValue?.SetValue(__returnValue_out.Value);

            // Returns the mapped rule rows.
            return __results;
        }
        /// <summary>
        /// Runs [dbo].[Usp_GetAppliedDealcode]. BranchId and IsSECDeal default to 0 and false when
        /// omitted. Passing null explicitly sends SQL NULL instead, which the procedure may treat
        /// differently.
        /// </summary>
        public virtual List<Usp_GetAppliedDealcode_Result> Usp_GetAppliedDealcode(string ApplyToType, int? ApplyToId, string Airline, string Segment, string SegmentIndicator, int? TripType, DateTime? IssueDate, DateTime? Traveldate, int? BranchId = 0, bool? IsSECDeal = false, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {

            // Captures the RETURN code of the deal code procedure.
            var __returnValue_out = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = ParameterDirection.Output,
                SqlDbType = SqlDbType.Int,
            };

            // BranchId and IsSECDeal come last in both the array and the EXEC text. For example, a
            // call that gives only the first eight arguments sends BranchId = 0 and IsSECDeal = 0
            // (bit false), not NULL.
            var parameters = new SqlParameter[]
            {
                new SqlParameter
                {
                    // Airline and Segment are varchar(max) here, while the other rule lookups cap
                    // Airline at 10 characters.
                    ParameterName = "ApplyToType",
                    Size = 10,
                    Value = ApplyToType ?? (object) DBNull.Value,
                    SqlDbType   = SqlDbType.VarChar,
                },
                new SqlParameter
                {
                    ParameterName = "ApplyToId",
                    Value = ApplyToId ?? (object) DBNull.Value,
                    SqlDbType   = SqlDbType.Int,
                },
                new SqlParameter
                {
                    ParameterName = "Airline",
                    Size = -1,
                    Value = Airline ?? (object) DBNull.Value,
                    SqlDbType   = SqlDbType.VarChar,
                },
                new SqlParameter
                {
                    ParameterName = "Segment",
                    Size = -1,
                    Value = Segment ?? (object) DBNull.Value,
                    SqlDbType   = SqlDbType.VarChar,
                },
                new SqlParameter
                {
                    ParameterName = "SegmentIndicator",
                    Size = 10,
                    Value = SegmentIndicator ?? (object) DBNull.Value,
                    SqlDbType   = SqlDbType.VarChar,
                },
                new SqlParameter
                {
                    ParameterName = "TripType",
                    Value = TripType ?? (object) DBNull.Value,
                    SqlDbType   = SqlDbType.Int,
                },
                new SqlParameter
                {
                    ParameterName = "IssueDate",
                    Value = IssueDate ?? (object) DBNull.Value,
                    SqlDbType   = SqlDbType.DateTime,
                },
                new SqlParameter
                {
                    ParameterName = "Traveldate",
                    Value = Traveldate ?? (object) DBNull.Value,
                    SqlDbType   = SqlDbType.DateTime,
                },
                new SqlParameter
                {
                    ParameterName = "BranchId",
                    Value = BranchId ?? (object) DBNull.Value,
                    SqlDbType   = SqlDbType.Int,
                },
                new SqlParameter
                {
                    ParameterName = "IsSECDeal",
                    Value = IsSECDeal ?? (object) DBNull.Value,
                    SqlDbType   = SqlDbType.Bit,
                },
                __returnValue_out,
            };

            // Ten placeholders in the procedure's parameter order, with the two defaulted
            // arguments at the end.
            var results = _context.SqlQuery<Usp_GetAppliedDealcodeResult>(
                @"EXEC @returnValue = [dbo].[Usp_GetAppliedDealcode] @ApplyToType, @ApplyToId, @Airline, @Segment, @SegmentIndicator, @TripType, @IssueDate, @Traveldate, @BranchId, @IsSECDeal", 
                parameters, cancellationToken);

            // Maps each deal code row to Usp_GetAppliedDealcode_Result by member name.
            var __results = results.Adapt<List<Usp_GetAppliedDealcode_Result>>();
            // The RETURN code is available only after the query above has run.
            returnValue?.SetValue(__returnValue_out.Value);

            // Returns the mapped deal code rows.
            return __results;
        }
        /// <summary>
        /// Runs [dbo].[Usp_GetAppliedPreferedRule]. PreferedType is limited to 10 characters, and
        /// Destinationcode is varchar(max).
        /// </summary>
        public virtual List<Usp_GetAppliedPreferedRule_Result> Usp_GetAppliedPreferedRule(string ApplyToType, int? ApplyToId, string Airline, string Destinationcode, string PreferedType, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {

            // Captures the RETURN code of the preferred rule procedure.
            var __returnValue_out = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = ParameterDirection.Output,
                SqlDbType = SqlDbType.Int,
            };

            // Five arguments: three varchar(10) values, one int and one varchar(max).
            var parameters = new SqlParameter[]
            {
                new SqlParameter
                {
                    // ApplyToType is varchar(10) here as in the other rule lookups. For example, a
                    // 12-character value reaches the procedure as its first 10 characters.
                    ParameterName = "ApplyToType",
                    Size = 10,
                    Value = ApplyToType ?? (object) DBNull.Value,
                    SqlDbType   = SqlDbType.VarChar,
                },
                new SqlParameter
                {
                    ParameterName = "ApplyToId",
                    Value = ApplyToId ?? (object) DBNull.Value,
                    SqlDbType   = SqlDbType.Int,
                },
                new SqlParameter
                {
                    ParameterName = "Airline",
                    Size = 10,
                    Value = Airline ?? (object) DBNull.Value,
                    SqlDbType   = SqlDbType.VarChar,
                },
                new SqlParameter
                {
                    ParameterName = "Destinationcode",
                    Size = -1,
                    Value = Destinationcode ?? (object) DBNull.Value,
                    SqlDbType   = SqlDbType.VarChar,
                },
                new SqlParameter
                {
                    ParameterName = "PreferedType",
                    Size = 10,
                    Value = PreferedType ?? (object) DBNull.Value,
                    SqlDbType   = SqlDbType.VarChar,
                },
                __returnValue_out,
            };

            // Placeholder order matches the C# argument order: ApplyToType, ApplyToId, Airline,
            // Destinationcode, PreferedType.
            var results = _context.SqlQuery<Usp_GetAppliedPreferedRuleResult>(
                @"EXEC @returnValue = [dbo].[Usp_GetAppliedPreferedRule] @ApplyToType, @ApplyToId, @Airline, @Destinationcode, @PreferedType", 
                parameters, cancellationToken);

            // Maps each row to Usp_GetAppliedPreferedRule_Result, and zero rows give an empty
            // list.
            var __results = results.Adapt<List<Usp_GetAppliedPreferedRule_Result>>();
            // Sets the caller's OutputParameter only when one was passed.
            returnValue?.SetValue(__returnValue_out.Value);

            // Returns the mapped preferred rule rows.
            return __results;
        }
    }
}
