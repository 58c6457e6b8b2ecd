/*
 * Wraps a set of SQL Server stored procedures as typed, synchronous methods on the partial
 * STPEntities context, one method per procedure. Every method takes the same path: it builds an
 * output SqlParameter for the procedure's integer RETURN status, builds one input parameter per
 * argument with null turned into DBNull, and runs an EXEC statement through _context.SqlQuery. It
 * then drains the rows with ToList, copies the status into the caller's optional OutputParameter,
 * and maps the rows to the public result type with Mapster's Adapt. The query type (name ending in
 * "Result") and the returned type (ending in "_Result") are distinct, so the mapping step is what
 * joins them. The methods share no state beyond _context and can be called in any order.
 */
using Mapster;
using MapsterMapper;
using Microsoft.Data.SqlClient;
using Microsoft.EntityFrameworkCore.Storage;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Threading;

namespace MELTAFEN.Data
{
    public partial class STPEntities : RENLERIXContext
    {
        /// <summary>
        /// Runs Usp_GetTopDestination_List for one airport code and language and returns its rows
        /// in the public result shape. A null FromAirportCode or LanguageId is sent as SQL NULL, so
        /// what an absent filter means is decided by the procedure. No rows give an empty list
        /// rather than null, because Adapt maps an empty source list to an empty target list.
        /// </summary>
        public virtual List<Models.Usp_GetTopDestination_List_Result> Usp_GetTopDestination_List(string FromAirportCode, short? LanguageId, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken))
        {
            // This parameter sends no value in. EXEC binds it to @returnValue, so after the call
            // it holds the procedure's RETURN status, not a column of the result set.
            SqlParameter p_returnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            // SqlClient binds these by ParameterName, so their order in the array does not matter.
            // Their order in the EXEC text does matter, because those placeholders are passed
            // positionally to the procedure's declared parameters.
            var parameters = new[]
            {
                new SqlParameter
                {
                    // The declared Size of 20 is sent as the NVarChar length, and a longer string
                    // is cut to 20 characters before it reaches the procedure.
                    ParameterName = "FromAirportCode",
                    Size = 20,
                    Value = FromAirportCode == null ? DBNull.Value : (object)FromAirportCode,
                    SqlDbType =System.Data.SqlDbType.NVarChar
                },

            new SqlParameter
                {
                ParameterName = "LanguageId",
				Value = LanguageId.HasValue
                     ? (object)LanguageId.Value
                     : System.DBNull.Value,

                SqlDbType = SqlDbType.SmallInt
                },
      					p_returnValue,
			};

            // ToList reads the whole result set here, before the next line. SQL Server sends
            // return and output values after the rows, so reading p_returnValue before the rows
            // are drained would not see the status.
            var response = _context.SqlQuery<Models.Usp_GetTopDestination_ListResult>("EXEC @returnValue = [dbo].[Usp_GetTopDestination_List] @FromAirportCode, @LanguageId", parameters, cancellationToken).ToList();
            // This runs only when the caller passed an OutputParameter. For example, passing new
            // OutputParameter<int>() receives the RETURN status, and passing nothing skips the
            // copy.
            returnValue?.SetValue(p_returnValue.Value);

            var list = new List<Models.Usp_GetTopDestination_List_Result>();
            // Adapt copies each row into the public type by matching member names. A column
            // renamed in one of the two types but not the other arrives at its default value
            // instead of raising an error.
            list = response.Adapt<List<Models.Usp_GetTopDestination_List_Result>>();

            return list;
        }

        /// <summary>
        /// Runs the corporate travel-policy checklist procedure with four optional integer filters
        /// and a service string, and returns the mapped rows. Each null integer is sent as NULL
        /// rather than zero, so a caller who wants "no filter" passes null, not 0.
        /// </summary>
        public virtual List<Models.usp_GetTravelPolicyCheckList_ByCorporate_Result> usp_GetTravelPolicyCheckList_ByCorporate(int? CorporateId, int? SubAgencyId, int? UserId, int? SearchId, string Service, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken))
        {
            // Same RETURN-status holder as in the other methods, bound to @returnValue in the EXEC
            // text below.
            SqlParameter p_returnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            // Service is the only parameter in this file declared as VarChar rather than NVarChar,
            // so it travels as non-Unicode text, limited to 20 characters.
            var parameters = new[]
            {
                new SqlParameter
                  {
				// The integer filters use HasValue, not a zero check, so CorporateId = 0 is sent
				// as 0 while null is sent as NULL.
				ParameterName = "CorporateId",
				Value = CorporateId.HasValue
                     ? (object)CorporateId.Value
                     : System.DBNull.Value,
                SqlDbType = SqlDbType.Int
				},

				new SqlParameter
                  {
				ParameterName = "SubAgencyId",
				Value = SubAgencyId.HasValue
                     ? (object)SubAgencyId.Value
                     : System.DBNull.Value,
                SqlDbType = SqlDbType.Int
				},

				new SqlParameter
                  {
				ParameterName = "UserId",
				Value = UserId.HasValue
                     ? (object)UserId.Value
                     : System.DBNull.Value,
                SqlDbType = SqlDbType.Int
				},

				new SqlParameter
                  {
				ParameterName = "SearchId",
				Value = SearchId.HasValue
                     ? (object)SearchId.Value
                     : System.DBNull.Value,
                SqlDbType = SqlDbType.Int
				},

                new SqlParameter
                {
                    ParameterName = "Service",
                    Size = 20,
                    Value = Service == null ? DBNull.Value : (object)Service,
                    SqlDbType =System.Data.SqlDbType.VarChar
                },
             					p_returnValue,
			};

            // The five placeholders follow the procedure's parameter order: corporate, sub-agency,
            // user, search, then service. Adding a parameter means adding both an array entry and
            // a placeholder in the matching position.
            var response = _context.SqlQuery<Models.usp_GetTravelPolicyCheckList_ByCorporateResult>("EXEC @returnValue = [dbo].[usp_GetTravelPolicyCheckList_ByCorporate] @CorporateId, @SubAgencyId, @UserId, @SearchId, @Service", parameters, cancellationToken).ToList();
            // The status is available only because the ToList above has already consumed every
            // row.
            returnValue?.SetValue(p_returnValue.Value);

            var list = new List<Models.usp_GetTravelPolicyCheckList_ByCorporate_Result>();
            // Rows are mapped by member name from the query shape to the public shape.
            list = response.Adapt<List<Models.usp_GetTravelPolicyCheckList_ByCorporate_Result>>();

            return list;
        }

        /// <summary>
        /// Runs Usp_GetVisaDetails with twenty optional filters and returns the mapped rows. The
        /// date-like arguments such as ApplyFromDate, DOB and DateOfArrival are strings, not
        /// DateTime, so any date parsing or comparison happens inside the procedure on the text
        /// sent.
        /// </summary>
        public virtual List<Models.Usp_GetVisaDetails_Result> Usp_GetVisaDetails(string ApplyFromDate, string ApplyToDate, int? VisaServiceId, string ApplyDate, int? NoOfPersonApplying, string ApplyForDays, string PrincipleApplicant, string PassportNumber, string Phone, string Email, string Status, string DOB, string Gender, string DateOfArrival, string DateOfDeparture, string Address, string Home_PhoneNumber, string Work_PhoneNumber, string Profession, string MaritalStatus, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken))
        {
            // Holds the RETURN status. Like every holder in this file it is created per call, so
            // concurrent calls do not share it.
            SqlParameter p_returnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            // Each string parameter has its own declared length, and a longer value is cut to it;
            // for example, a 30-character ApplyToDate reaches the procedure as its first 20
            // characters. Address alone uses Size -1, which declares NVarChar(max), so only it has
            // no cap.
            var parameters = new[]
            {
                new SqlParameter
                {
                    // The date strings here, and DOB, DateOfArrival and DateOfDeparture, are
                    // capped at 20 characters, which fits common date and date-time text but not
                    // every format.
                    ParameterName = "ApplyFromDate",
                    Size = 20,
                    Value = ApplyFromDate == null ? DBNull.Value : (object)ApplyFromDate,
                    SqlDbType =System.Data.SqlDbType.NVarChar
                },

				new SqlParameter
                {
                    ParameterName = "ApplyToDate",
                    Size = 20,
                    Value = ApplyToDate == null ? DBNull.Value : (object)ApplyToDate,
                    SqlDbType =System.Data.SqlDbType.NVarChar
                },

				new SqlParameter
				{
					ParameterName = "VisaServiceId",
					Value = VisaServiceId.HasValue
						 ? (object)VisaServiceId.Value
						 : System.DBNull.Value,
					SqlDbType = SqlDbType.Int
				},

				new SqlParameter
                {
                    ParameterName = "ApplyDate",
                    Size = 20,
                    Value = ApplyDate == null ? DBNull.Value : (object)ApplyDate,
                    SqlDbType =System.Data.SqlDbType.NVarChar
                },

				new SqlParameter
				{
					ParameterName = "NoOfPersonApplying",
					Value = NoOfPersonApplying.HasValue
						 ? (object)NoOfPersonApplying.Value
						 : System.DBNull.Value,
					SqlDbType = SqlDbType.Int
				},

				new SqlParameter
                {
                    ParameterName = "ApplyForDays",
                    Size = 400,
                    Value = ApplyForDays == null ? DBNull.Value : (object)ApplyForDays,
                    SqlDbType =System.Data.SqlDbType.NVarChar
                },

				new SqlParameter
                {
                    ParameterName = "PrincipleApplicant",
                    Size = 200,
                    Value = PrincipleApplicant == null ? DBNull.Value : (object)PrincipleApplicant,
                    SqlDbType =System.Data.SqlDbType.NVarChar
                },

				new SqlParameter
                {
                    ParameterName = "PassportNumber",
                    Size = 60,
                    Value = PassportNumber == null ? DBNull.Value : (object)PassportNumber,
                    SqlDbType =System.Data.SqlDbType.NVarChar
                },

				new SqlParameter
                {
                    ParameterName = "Phone",
                    Size = 70,
                    Value = Phone == null ? DBNull.Value : (object)Phone,
                    SqlDbType =System.Data.SqlDbType.NVarChar
                },

				new SqlParameter
                {
                    ParameterName = "Email",
                    Size = 100,
                    Value = Email == null ? DBNull.Value : (object)Email,
                    SqlDbType =System.Data.SqlDbType.NVarChar
                },

				new SqlParameter
                {
                    ParameterName = "Status",
                    Size = 100,
                    Value = Status == null ? DBNull.Value : (object)Status,
                    SqlDbType =System.Data.SqlDbType.NVarChar
                },

				new SqlParameter
                {
                    ParameterName = "DOB",
                    Size = 20,
                    Value = DOB == null ? DBNull.Value : (object)DOB,
                    SqlDbType =System.Data.SqlDbType.NVarChar
                },

				new SqlParameter
                {
                    ParameterName = "Gender",
                    Size = 20,
                    Value = Gender == null ? DBNull.Value : (object)Gender,
                    SqlDbType =System.Data.SqlDbType.NVarChar
                },

				new SqlParameter
                {
                    ParameterName = "DateOfArrival",
                    Size = 20,
                    Value = DateOfArrival == null ? DBNull.Value : (object)DateOfArrival,
                    SqlDbType =System.Data.SqlDbType.NVarChar
                },

				new SqlParameter
                {
                    ParameterName = "DateOfDeparture",
                    Size = 20,
                    Value = DateOfDeparture == null ? DBNull.Value : (object)DateOfDeparture,
                    SqlDbType =System.Data.SqlDbType.NVarChar
                },

				new SqlParameter
                {
                    ParameterName = "Address",
                    Size = -1,
                    Value = Address == null ? DBNull.Value : (object)Address,
                    SqlDbType =System.Data.SqlDbType.NVarChar
                },

				new SqlParameter
                {
                    ParameterName = "Home_PhoneNumber",
                    Size = 80,
                    Value = Home_PhoneNumber == null ? DBNull.Value : (object)Home_PhoneNumber,
                    SqlDbType =System.Data.SqlDbType.NVarChar
                },

				new SqlParameter
                {
                    ParameterName = "Work_PhoneNumber",
                    Size = 40,
                    Value = Work_PhoneNumber == null ? DBNull.Value : (object)Work_PhoneNumber,
                    SqlDbType =System.Data.SqlDbType.NVarChar
                },

				new SqlParameter
                {
                    ParameterName = "Profession",
                    Size = 100,
                    Value = Profession == null ? DBNull.Value : (object)Profession,
                    SqlDbType =System.Data.SqlDbType.NVarChar
                },

				new SqlParameter
                {
                    ParameterName = "MaritalStatus",
                    Size = 20,
                    Value = MaritalStatus == null ? DBNull.Value : (object)MaritalStatus,
                    SqlDbType =System.Data.SqlDbType.NVarChar
                },

				p_returnValue,
			};

            // The twenty placeholders must stay in the procedure's declared order. Swapping two
            // NVarChar placeholders of the same size would compile and run but feed each value to
            // the wrong procedure parameter.
            var response = _context.SqlQuery<Models.Usp_GetVisaDetailsResult>("EXEC @returnValue = [dbo].[Usp_GetVisaDetails] @ApplyFromDate, @ApplyToDate, @VisaServiceId, @ApplyDate, @NoOfPersonApplying, @ApplyForDays, @PrincipleApplicant, @PassportNumber, @Phone, @Email, @Status, @DOB, @Gender, @DateOfArrival, @DateOfDeparture, @Address, @Home_PhoneNumber, @Work_PhoneNumber, @Profession, @MaritalStatus", parameters, cancellationToken).ToList();
            // Copied after ToList so the status has arrived. The caller's OutputParameter is
            // optional.
            returnValue?.SetValue(p_returnValue.Value);

            var list = new List<Models.Usp_GetVisaDetails_Result>();
            // Adapt maps every visa row by member name into the public result type.
            list = response.Adapt<List<Models.Usp_GetVisaDetails_Result>>();

            // Returns the mapped list, which is empty when the procedure returned no rows.
            return list;
        }

        /// <summary>
        /// Runs Usp_GiataHotelByCityId for one city and returns the mapped hotel rows. A null
        /// CityId is sent as NULL, and what that selects is left to the procedure.
        /// </summary>
        public virtual List<Models.Usp_GiataHotelByCityId_Result> Usp_GiataHotelByCityId(int? CityId, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken))
        {
            // Output-only holder for the RETURN status, filled through @returnValue in the EXEC
            // text.
            SqlParameter p_returnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            var parameters = new[]
            {
                new SqlParameter
                  {
				// CityId uses a HasValue check, so 0 is passed through as a real id, not treated
				// as missing.
				ParameterName = "CityId",
				Value = CityId.HasValue
                     ? (object)CityId.Value
                     : System.DBNull.Value,
                SqlDbType = SqlDbType.Int
				},

             					p_returnValue,
			};

            // With a single placeholder, order is trivial here. The EXEC still assigns the status
            // to @returnValue before the rows are drained.
            var response = _context.SqlQuery<Models.Usp_GiataHotelByCityIdResult>("EXEC @returnValue = [dbo].[Usp_GiataHotelByCityId] @CityId", parameters, cancellationToken).ToList();
            // Set only when the caller supplied an OutputParameter.
            returnValue?.SetValue(p_returnValue.Value);

            var list = new List<Models.Usp_GiataHotelByCityId_Result>();
            // Maps each row by member name into the public shape.
            list = response.Adapt<List<Models.Usp_GiataHotelByCityId_Result>>();

            return list;
        }

        /// <summary>
        /// Runs the hotel search-rule check for a location text and language and returns the mapped
        /// rows. Unlike the other language-aware methods in this file, LanguageId here is an int
        /// sent as SqlDbType.Int rather than a short sent as SmallInt.
        /// </summary>
        public virtual List<Models.Usp_Hotel_CheckSearchRules_Result> Usp_Hotel_CheckSearchRules(string Location, int? LanguageId, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken))
        {
            // RETURN-status holder, bound to @returnValue.
            SqlParameter p_returnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            // Location may be up to 400 characters, and a longer string is cut to 400 before it is
            // sent.
            var parameters = new[]
            {
                new SqlParameter
                {
                    // A null Location is sent as NULL, not as an empty string, so the procedure
                    // can tell "no location" from "".
                    ParameterName = "Location",
                    Size = 400,
                    Value = Location == null ? DBNull.Value : (object)Location,
                    SqlDbType =System.Data.SqlDbType.NVarChar
                },

            new SqlParameter
                  {
				ParameterName = "LanguageId",
				Value = LanguageId.HasValue
                     ? (object)LanguageId.Value
                     : System.DBNull.Value,
                SqlDbType = SqlDbType.Int
				},

             					p_returnValue,
			};

            // Placeholder order is location then language, matching the procedure's parameters.
            var response = _context.SqlQuery<Models.Usp_Hotel_CheckSearchRulesResult>("EXEC @returnValue = [dbo].[Usp_Hotel_CheckSearchRules] @Location, @LanguageId", parameters, cancellationToken).ToList();
            // Copied after the rows are read, because the status arrives after the result set.
            returnValue?.SetValue(p_returnValue.Value);

            var list = new List<Models.Usp_Hotel_CheckSearchRules_Result>();
            // Maps the rule rows by member name into the public type.
            list = response.Adapt<List<Models.Usp_Hotel_CheckSearchRules_Result>>();

            return list;
        }

        /// <summary>
        /// Runs Usp_Hotel_SearchLocation with a name fragment and language and returns the mapped
        /// rows. The next method has the same parameter shape and differs only in the procedure
        /// called and the types used.
        /// </summary>
        public virtual List<Models.Usp_Hotel_SearchLocation_Result> Usp_Hotel_SearchLocation(string LocationName, short? LanguageId, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken))
        {
            // RETURN-status holder for this call.
            SqlParameter p_returnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            // LocationName is capped at 100 characters. LanguageId goes out as SmallInt, matching
            // its short type, so it cannot exceed 32767.
            var parameters = new[]
            {
                new SqlParameter
                {
                    // Null becomes NULL, and any other value, including an empty string, is sent
                    // as given.
                    ParameterName = "LocationName",
                    Size = 100,
                    Value = LocationName == null ? DBNull.Value : (object)LocationName,
                    SqlDbType =System.Data.SqlDbType.NVarChar
                },

                new SqlParameter
                  {
                    ParameterName = "LanguageId",
                    Value = LanguageId.HasValue
                     ? (object)LanguageId.Value
                     : System.DBNull.Value,
                SqlDbType = SqlDbType.SmallInt
				},

             					p_returnValue,
			};

            // Order of placeholders is name then language, matching the procedure.
            var response = _context.SqlQuery<Models.Usp_Hotel_SearchLocationResult>("EXEC @returnValue = [dbo].[Usp_Hotel_SearchLocation] @LocationName, @LanguageId", parameters, cancellationToken).ToList();
            // Copied only if the caller asked for the status.
            returnValue?.SetValue(p_returnValue.Value);

            var list = new List<Models.Usp_Hotel_SearchLocation_Result>();
            // Mapped by member name into the public location shape.
            list = response.Adapt<List<Models.Usp_Hotel_SearchLocation_Result>>();

            return list;
        }

        /// <summary>
        /// Same inputs as Usp_Hotel_SearchLocation, but calls the procedure whose name ends in
        /// _FromIataCode and maps into its own result type. The caller passes the code text through
        /// LocationName.
        /// </summary>
        public virtual List<Models.Usp_Hotel_SearchLocation_FromIataCode_Result> Usp_Hotel_SearchLocation_FromIataCode(string LocationName, short? LanguageId, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken))
        {
            // RETURN-status holder for this call.
            SqlParameter p_returnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            // LocationName and LanguageId are built exactly as in the method above: NVarChar(100)
            // and SmallInt, each with null sent as NULL.
            var parameters = new[]
            {
                new SqlParameter
                {
                    // A string longer than 100 characters is cut to 100.
                    ParameterName = "LocationName",
                    Size = 100,
                    Value = LocationName == null ? DBNull.Value : (object)LocationName,
                    SqlDbType =System.Data.SqlDbType.NVarChar
                },

                new SqlParameter
                  {
                    ParameterName = "LanguageId",
                    Value = LanguageId.HasValue
                     ? (object)LanguageId.Value
                     : System.DBNull.Value,
                SqlDbType = SqlDbType.SmallInt
				},

             					p_returnValue,
			};

            // Two positional placeholders matching the procedure's parameter order.
            var response = _context.SqlQuery<Models.Usp_Hotel_SearchLocation_FromIataCodeResult>("EXEC @returnValue = [dbo].[Usp_Hotel_SearchLocation_FromIataCode] @LocationName, @LanguageId", parameters, cancellationToken).ToList();
            // Filled after ToList has consumed the rows.
            returnValue?.SetValue(p_returnValue.Value);

            var list = new List<Models.Usp_Hotel_SearchLocation_FromIataCode_Result>();
            // Rows are mapped by member name into the public type.
            list = response.Adapt<List<Models.Usp_Hotel_SearchLocation_FromIataCode_Result>>();

            return list;
        }

        /// <summary>
        /// Runs Usp_Hotel_SearchLocation_List, which adds the LocalDataBase flag to the name and
        /// language inputs, and returns the mapped rows. LocalDataBase is a nullable bool, so the
        /// procedure can receive true, false or NULL.
        /// </summary>
        public virtual List<Models.Usp_Hotel_SearchLocation_List_Result> Usp_Hotel_SearchLocation_List(string LocationName, short? LanguageId, bool? LocalDataBase, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken))
        {
            // RETURN-status holder for this call.
            SqlParameter p_returnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            // LocalDataBase is sent as Bit: true becomes 1, false becomes 0, and null becomes
            // NULL, so three distinct states reach the procedure.
            var parameters = new[]
            {
                new SqlParameter
                {
                    // LocationName is capped at 100 characters, with null sent as NULL.
                    ParameterName = "LocationName",
                    Size = 100,
                    Value = LocationName == null ? DBNull.Value : (object)LocationName,
                    SqlDbType =System.Data.SqlDbType.NVarChar
                },

                new SqlParameter
                {
                    ParameterName = "LanguageId",
                    Value = LanguageId.HasValue
                     ? (object)LanguageId.Value
                     : System.DBNull.Value,
                SqlDbType = SqlDbType.SmallInt
				},

             					new SqlParameter
                {
				ParameterName = "LocalDataBase",
				Value = LocalDataBase.HasValue
                     ? (object)LocalDataBase.Value
                     : System.DBNull.Value,
                SqlDbType = SqlDbType.Bit
				},

                p_returnValue,
			};

            // Three placeholders, in the order name, language, flag, matching the procedure's
            // declared parameters.
            var response = _context.SqlQuery<Models.Usp_Hotel_SearchLocation_ListResult>("EXEC @returnValue = [dbo].[Usp_Hotel_SearchLocation_List] @LocationName, @LanguageId, @LocalDataBase", parameters, cancellationToken).ToList();
            // Copied after the rows are drained.
            returnValue?.SetValue(p_returnValue.Value);

            var list = new List<Models.Usp_Hotel_SearchLocation_List_Result>();
            // Mapped by member name into the public list type.
            list = response.Adapt<List<Models.Usp_Hotel_SearchLocation_List_Result>>();

            return list;
        }

        /// <summary>
        /// Runs Usp_IsIpAddress_Blocked for one address string and returns the procedure's rows
        /// mapped to the public type. The method makes no decision itself; the caller reads the
        /// answer from the returned rows or from the RETURN status.
        /// </summary>
        public virtual List<Models.Usp_IsIpAddress_Blocked_Result> Usp_IsIpAddress_Blocked(string IPAddress, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken))
        {
            // RETURN-status holder; callers that need the status pass an OutputParameter.
            SqlParameter p_returnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            // The single input is the address text, sent as NVarChar(100).
            var parameters = new[]
            {
                new SqlParameter
                {
                    // Null is sent as NULL. A string longer than 100 characters is cut to 100.
                    ParameterName = "IPAddress",
                    Size = 100,
                    Value = IPAddress == null ? DBNull.Value : (object)IPAddress,
                    SqlDbType =System.Data.SqlDbType.NVarChar
                },

             					p_returnValue,
			};

            // One placeholder follows the status assignment, and ToList reads all rows.
            var response = _context.SqlQuery<Models.Usp_IsIpAddress_BlockedResult>("EXEC @returnValue = [dbo].[Usp_IsIpAddress_Blocked] @IPAddress", parameters, cancellationToken).ToList();
            // Set only when an OutputParameter was supplied.
            returnValue?.SetValue(p_returnValue.Value);

            var list = new List<Models.Usp_IsIpAddress_Blocked_Result>();
            // Rows are mapped by member name into the public type.
            list = response.Adapt<List<Models.Usp_IsIpAddress_Blocked_Result>>();

            // An empty list means the procedure returned no rows.
            return list;
        }

        /// <summary>
        /// Runs Usp_IsIpAddress_Blocked_ByUser with an address, a Type string and an Id string, and
        /// returns the mapped rows. Id is text, not a number, so any numeric meaning is applied by
        /// the procedure.
        /// </summary>
        public virtual List<Models.Usp_IsIpAddress_Blocked_ByUser_Result> Usp_IsIpAddress_Blocked_ByUser(string IPAddress, string Type, string Id, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default(CancellationToken))
        {
            // RETURN-status holder for this call.
            SqlParameter p_returnValue = new SqlParameter
            {
                ParameterName = "returnValue",
                Direction = System.Data.ParameterDirection.Output,
                SqlDbType = System.Data.SqlDbType.Int,
            };

            // Each string has its own cap: IPAddress 100, Type 40 and Id 10. For example, a
            // 12-character Id reaches the procedure as its first 10 characters.
            var parameters = new[]
            {
                new SqlParameter
                {
                    // Null arguments are sent as NULL here and in the two parameters that follow.
                    ParameterName = "IPAddress",
                    Size = 100,
                    Value = IPAddress == null ? DBNull.Value : (object)IPAddress,
                    SqlDbType =System.Data.SqlDbType.NVarChar
                },

				new SqlParameter
                {
                    ParameterName = "Type",
                    Size = 40,
                    Value = Type == null ? DBNull.Value : (object)Type,
                    SqlDbType =System.Data.SqlDbType.NVarChar
                },

            new SqlParameter
                {
                    ParameterName = "Id",
                    Size = 10,
                    Value = Id == null ? DBNull.Value : (object)Id,
                    SqlDbType =System.Data.SqlDbType.NVarChar
                },

             					p_returnValue,
			};

            // Placeholder order is address, type, id; swapping Type and Id would still run but
            // send each value to the wrong parameter.
            var response = _context.SqlQuery<Models.Usp_IsIpAddress_Blocked_ByUserResult>("EXEC @returnValue = [dbo].[Usp_IsIpAddress_Blocked_ByUser] @IPAddress, @Type, @Id", parameters, cancellationToken).ToList();
            // Copied after the rows are read, since the status follows the result set.
            returnValue?.SetValue(p_returnValue.Value);

            var list = new List<Models.Usp_IsIpAddress_Blocked_ByUser_Result>();
            // Mapped by member name into the public type.
            list = response.Adapt<List<Models.Usp_IsIpAddress_Blocked_ByUser_Result>>();

            // Returns the mapped rows, which may be empty.
            return list;
        }
    }
}
