/*
 * Decides whether a user may put a booking on LPO, or whether a search result takes the order-only
 * path, by testing the rules of the user's approval level against booking or search data. Each
 * method loads the user, splits the level's comma-separated ApprovalRuleIds, fetches each rule by
 * id and tests its fields: a zero limit or empty field matches anything, and a positive limit is
 * an upper bound. IsLPOAllow reads a stored booking and stops at the first allowing rule that
 * matches. The four search-time methods run only when neither the strict filter nor direct booking
 * is set, and a later rule can overwrite an earlier rule's outcome.
 */
using System;
using TalviNex.SabreWebservices;
using System.Linq;

namespace VALDEDOR
{
	public static partial class CommonFilterRuleBL
	{
		/// <summary>
		/// Returns true when the user's approval level allows LPO outright; otherwise only when a
		/// listed rule has AllowLPO set and passes every test for BookingType. BookingType is
		/// compared with the En_BookingType names Air, Hotel, Insurance and MNG, and any other
		/// value leaves the result false. Any exception, such as a non-numeric rule id or a booking
		/// with no segments, is caught and becomes false.
		/// </summary>
		public static bool IsLPOAllow(int userId, int BookingId, string BookingType)
		{
			bool isLPOAllow = false;
			try
			{
				using (var dataContext = new MELTAFEN.Data.STPEntities())
				{
					// SingleOrDefault throws if two bookings share the id, which the catch turns
					// into false; a missing booking gives null, and the rule tests that read it
					// throw once reached.
					var objBooking = dataContext.BookMaster.Where(c => c.BookingId == BookingId).SingleOrDefault();
					// Because this is an inner join, a user whose LevelId has no ApprovalLevel row
					// gives null, and the result stays false.
					var objUser = (from r in dataContext.User
								   join q in dataContext.ApprovalLevel on r.LevelId equals q.LevelId
								   select new { r, q.LevelNo, q.AllowLPO, q.AllowHigherApproval, q.AllowSamelevelApproval, q.ApprovalRuleIds }).Where(c => c.r.UserId == userId).FirstOrDefault();
					if (objUser != null)
					{
						isLPOAllow = Convert.ToBoolean(objUser.AllowLPO);
					}
					if (isLPOAllow == false)
					{
						if (objUser != null && objUser.ApprovalRuleIds != null)
						{
							// Each entry is parsed with Convert.ToInt32, so "3,7" fetches rules 3
							// and then 7; a blank entry, as after a trailing comma, throws and
							// ends in false.
							foreach (var item in objUser.ApprovalRuleIds.Split(','))
							{
								var objApprolRule = VALDEDOR.ApprovalDetails.ApprovalRuleBL.FetchById(Convert.ToInt32(item));
								if (BookingType == TalviNex.En_BookingType.Air.ToString())
								{
									// The trip's endpoints are the first segment's departure and
									// the last segment's arrival: for segments A to B and B to C,
									// country and city are tested against A and C only. This query
									// runs again for each rule.
									var Segment = dataContext.BookingSegment.Where(c => c.BookingId == BookingId).ToList();
									var dept =Segment.First().DeptCode;
									var arri = Segment.Last().ArrivalCode;
									var objDcountry = dataContext.Air_Airport.Where(c => c.AirportCode == dept).FirstOrDefault();
									var objAcountry = dataContext.Air_Airport.Where(c => c.AirportCode == arri).FirstOrDefault();
									if (objApprolRule != null)
									{
										if (objApprolRule.AllowLPO != true)
										{
											// continue moves to the next rule id, so a rule
											// without AllowLPO never grants LPO.
											continue;
										}
										// A positive Air_Amount caps NetAmount and zero means no
										// limit: with 500, a booking of 450 passes and 520 fails.
										// A negative amount satisfies neither side, so that rule
										// never matches.
										if ((objApprolRule.Air_Amount > 00 && objBooking.NetAmount <= objApprolRule.Air_Amount) || objApprolRule.Air_Amount == 00)
										{
											// Only the first segment's airline is compared.
											if ((!string.IsNullOrEmpty(objApprolRule.Air_AirlineCode) && Segment.First().Airline == objApprolRule.Air_AirlineCode) || string.IsNullOrEmpty(objApprolRule.Air_AirlineCode))
											{
												// objDcountry or objAcountry is null when an airport
												// code is missing from Air_Airport; reading it then
												// throws and the method returns false.
												if ((!string.IsNullOrEmpty(objApprolRule.Air_Country) && (objDcountry.CountryCode == objApprolRule.Air_Country || objAcountry.CountryCode == objApprolRule.Air_Country)) || string.IsNullOrEmpty(objApprolRule.Air_Country))
												{
													if ((!string.IsNullOrEmpty(objApprolRule.Air_City) && (objDcountry.CityCode == objApprolRule.Air_City || objAcountry.CityCode == objApprolRule.Air_City)) || string.IsNullOrEmpty(objApprolRule.Air_City))
													{
														// "Any" is the wildcard for class; any other value
														// must equal the booking's ClassName exactly.
														if ((objApprolRule.Air_Class != "Any" && objBooking.ClassName == objApprolRule.Air_Class) || objApprolRule.Air_Class == "Any")
														{
															if ((objApprolRule.Air_Adult > 0 && objBooking.AdultCount <= objApprolRule.Air_Adult) || objApprolRule.Air_Adult == 0)
															{
																if ((objApprolRule.Air_Child > 0 && objBooking.ChildCount <= objApprolRule.Air_Child) || objApprolRule.Air_Child == 0)
																{
																	// Breaking out of the foreach lets the first
																	// matching rule settle the result; later rule ids
																	// are not fetched.
																	isLPOAllow = true;
																	break;
																}
															}
														}
													}
												}
											}
										}
									}
								}
								if (BookingType == TalviNex.En_BookingType.Hotel.ToString())
								{
									// These defaults stay in place when the rule has no
									// Hotel_Country, and the country test below is then skipped
									// because the field is empty.
									MELTAFEN.Models.City RuleCity = new MELTAFEN.Models.City();
									MELTAFEN.Models.Country RuleCountry = new MELTAFEN.Models.Country();
									if (objApprolRule != null)
									{
										if (objApprolRule.AllowLPO != true)
										{
											continue;
										}
										if (!string.IsNullOrEmpty(objApprolRule.Hotel_Country))
										{
											// Hotel_Country holds the country's id; its name is
											// compared with the booking's country.
											RuleCountry = VALDEDOR.Hotel.HotelCommonBL.FetchHotelCountryById(objApprolRule.Hotel_Country);
										}

										// A city is fetched only when a country is also set. A
										// city-only rule keeps the default City, so its city
										// check fails.
										if (!string.IsNullOrEmpty(objApprolRule.Hotel_Country) && !string.IsNullOrEmpty(objApprolRule.Hotel_City))
										{
											RuleCity =VALDEDOR.Hotel.HotelCommonBL.FetchHotelCityById(Convert.ToInt32(objApprolRule.Hotel_City));
										}
										if ((objApprolRule.Hotel_Amount > 00 && objBooking.NetAmount <= objApprolRule.Hotel_Amount) || objApprolRule.Hotel_Amount == 00)
										{
											// The booking's HotelCountry and HotelCity are trimmed
											// before comparison but the fetched names are not; a
											// null HotelCountry throws only when the rule sets a
											// country.
											if ((!string.IsNullOrEmpty(objApprolRule.Hotel_Country) && RuleCountry.CountryName == objBooking.HotelCountry.Trim()) || string.IsNullOrEmpty(objApprolRule.Hotel_Country))
											{
												if ((!string.IsNullOrEmpty(objApprolRule.Hotel_City) && RuleCity.CityName == objBooking.HotelCity.Trim()) || string.IsNullOrEmpty(objApprolRule.Hotel_City))
												{
													// Nights and rating are capped like the amount: with
													// Hotel_days 5, a five-night stay passes and six
													// fails.
													if ((objApprolRule.Hotel_days > 0 && objBooking.NoOfNight <= objApprolRule.Hotel_days) || objApprolRule.Hotel_days == 0)
													{
														if ((objApprolRule.Hotel_Rating > 0 && objBooking.HotelRating <= objApprolRule.Hotel_Rating) || objApprolRule.Hotel_Rating == 0)
														{
															isLPOAllow = true;
															break;
														}
													}
												}
											}
										}
									}
								}
								if (BookingType == TalviNex.En_BookingType.Insurance.ToString())
								{
									if (objApprolRule != null)
									{
										if (objApprolRule.AllowLPO != true)
										{
											continue;
										}
										if ((objApprolRule.Insurance_Amount > 00 && objBooking.NetAmount <= objApprolRule.Insurance_Amount) || objApprolRule.Insurance_Amount == 00)
										{
											// The insurance destination must equal
											// Insurance_Country as an exact string.
											if ((!string.IsNullOrEmpty(objApprolRule.Insurance_Country) && objBooking.Ins_Destination == objApprolRule.Insurance_Country) || string.IsNullOrEmpty(objApprolRule.Insurance_Country))
											{
												isLPOAllow = true;
												break;
											}
										}
									}
								}
								if (BookingType == TalviNex.En_BookingType.MNG.ToString())
								{
									if (objApprolRule != null)
									{
										if (objApprolRule.AllowLPO == true)
										{
										// Here a zero MNG_Amount is not a wildcard: only a
										// positive amount at or above NetAmount matches.
										if ((objApprolRule.MNG_Amount > 00 && objBooking.NetAmount <= objApprolRule.MNG_Amount))
											{
												isLPOAllow = true;
												break;
											}
										}
									}
								}
							}
						}
					}
				}
				return isLPOAllow;
			}
			catch (Exception)
			{
				return false;
			}
		}
		/// <summary>
		/// Returns false at once when the filter is strict or the booking is direct. Otherwise
		/// every flight of every leg is tested against each rule; a flight passing every test sets
		/// false, and one failing any test sets true. A leg ending with true stops the leg loop for
		/// that rule, but the next rule overwrites the value, so the last flight checked decides.
		/// </summary>
		public static bool IsAllowLpoOrOrderOnly(Boolean IsDirectBooking, Boolean IsStrictFilter, int UserId, AirResult Airresult, AirSearch objAirSearch)
		{
			bool isLPOAllow = false;

			if (IsStrictFilter == false && IsDirectBooking == false)
			{
				var objUser = VALDEDOR.Users.UsersBL.FetchUserById(UserId);
				if (objUser != null)
				{
					MELTAFEN.Models.ApprovalLevel objApprolLevel = new MELTAFEN.Models.ApprovalLevel();
					if (objUser.LevelId != null)
					{
						objApprolLevel = VALDEDOR.LavelApproval.ApprovalLavelBL.FetchById(Convert.ToInt32(objUser.LevelId));
					}

					if (objApprolLevel != null && objApprolLevel.ApprovalRuleIds != null)
					{
						foreach (var item in objApprolLevel.ApprovalRuleIds.Split(','))
						{
							var objApprolRule = VALDEDOR.ApprovalDetails.ApprovalRuleBL.FetchById(Convert.ToInt32(item));
							if (objApprolRule != null)
							{
								// Example with one rule and legs of two flights: if both flights
								// of leg 0 pass, false is kept and leg 1 is checked; if its second
								// flight fails the country test, true is set and the loop stops.
								for (int i = 0; i < Airresult.AirResultFromTo.Count; i++)
								{
									for (int j = 0; j < Airresult.AirResultFromTo[i].FlightDetails.Count(); j++)
									{
										if ((objApprolRule.Air_Amount > 00 && Airresult.NetPrice <= objApprolRule.Air_Amount) || objApprolRule.Air_Amount == 00)
										{
											// The airline always comes from leg 0, whatever leg i
											// is, and the class from ClassList[0].
											if ((!string.IsNullOrEmpty(objApprolRule.Air_AirlineCode) && Airresult.AirResultFromTo[0].AirlineCode == objApprolRule.Air_AirlineCode) || string.IsNullOrEmpty(objApprolRule.Air_AirlineCode))
											{
												if ((!string.IsNullOrEmpty(objApprolRule.Air_Country) && (Airresult.AirResultFromTo[i].FlightDetails[j].DepartureCountryCode == objApprolRule.Air_Country
													|| Airresult.AirResultFromTo[i].FlightDetails[j].ArrivalCountryCode == objApprolRule.Air_Country)) || string.IsNullOrEmpty(objApprolRule.Air_Country))
												{
													if ((!string.IsNullOrEmpty(objApprolRule.Air_City) && (Airresult.AirResultFromTo[i].FlightDetails[j].DepartureCityCode == objApprolRule.Air_City
														|| Airresult.AirResultFromTo[i].FlightDetails[j].ArrivalCityCode == objApprolRule.Air_City)) || string.IsNullOrEmpty(objApprolRule.Air_City))
													{
														if ((objApprolRule.Air_Class != "Any" && Airresult.ClassList[0] == objApprolRule.Air_Class) || objApprolRule.Air_Class == "Any")
														{
															// PaxType[0] is read as the adult count and
															// PaxType[1] as the child count; index 1 is read
															// only when Air_Child is positive.
															if ((objApprolRule.Air_Adult > 0 && objAirSearch.PaxType[0].Qty <= objApprolRule.Air_Adult) || objApprolRule.Air_Adult == 0)
															{
																if ((objApprolRule.Air_Child > 0 && objAirSearch.PaxType[1].Qty <= objApprolRule.Air_Child) || objApprolRule.Air_Child == 0)
																{
																	isLPOAllow = false;
																	// continue goes to the next flight, skipping the
																	// assignment of true below.
																	continue;
																}
															}
														}
													}
												}
											}
										}
										// Reached by any flight that fails at least one test.
										isLPOAllow = true;
									}
									if (isLPOAllow)
									{
										break;
									}
								}
							}
						}
					}
				}
			}

			return isLPOAllow;

		}

		/// <summary>
		/// Same gating and rule loop as the air check, but with one test per rule and no early
		/// exit, so the last non-null rule decides: false if it fully matches, true otherwise.
		/// Destination is read as "city, country", with part 0 compared with the rule's city name
		/// and part 1 with its country name.
		/// </summary>
		public static bool Hotel_IsAllowLpoOrOrderOnly(Boolean IsDirectBooking, Boolean IsStrictFilter, int UserId, TalviNex.Hotel.Hotel_RoomDetail_Result objHotel, TalviNex.Hotel.Hotel_Search_RQ ObjSearchRQ)
		{
			bool isLPOAllow = false;
			if (IsStrictFilter == false && IsDirectBooking == false)
			{
				// Reset for each rule, so a country or city fetched for one rule does not carry
				// into later rules that leave those fields empty.
				MELTAFEN.Models.Country objCoutry = new MELTAFEN.Models.Country();
				MELTAFEN.Models.City objCity = new MELTAFEN.Models.City();
				// A destination without a comma has one part, and destination[1] then throws once
				// a rule reaches the country test; nothing here catches it.
				var destination = ObjSearchRQ.Destination.Split(',');
				var objUser = VALDEDOR.Users.UsersBL.FetchUserById(UserId);
				if (objUser != null)
				{
					MELTAFEN.Models.ApprovalLevel objApprolLevel = null;
					if (objUser.LevelId != null)
					{
						// Unlike the air check, a user without LevelId leaves the level null, so
						// no rule is read and the result is false.
						objApprolLevel = VALDEDOR.LavelApproval.ApprovalLavelBL.FetchById(objUser.LevelId.Value);
					}

					if (objApprolLevel != null && objApprolLevel.ApprovalRuleIds != null)
					{
						foreach (var item in objApprolLevel.ApprovalRuleIds.Split(','))
						{
							var objApprolRule = VALDEDOR.ApprovalDetails.ApprovalRuleBL.FetchById(Convert.ToInt32(item));
							if (objApprolRule != null)
							{
								objCoutry = new MELTAFEN.Models.Country();
								objCity = new MELTAFEN.Models.City();
								if (!string.IsNullOrEmpty(objApprolRule.Hotel_Country))
								{
									objCoutry = VALDEDOR.Hotel.HotelCommonBL.FetchHotelCountryById(objApprolRule.Hotel_Country);
								}
								if (!string.IsNullOrEmpty(objApprolRule.Hotel_Country) && !string.IsNullOrEmpty(objApprolRule.Hotel_City))
								{
									objCity = VALDEDOR.Hotel.HotelCommonBL.FetchHotelCityById(Convert.ToInt32(objApprolRule.Hotel_City));
								}
								// Hotel_Amount is a per-night cap: with 100 and three nights, a
								// selected total up to 300 matches.
								if ((objApprolRule.Hotel_Amount > 00 && ObjSearchRQ.Selected_NetTotal <= (objApprolRule.Hotel_Amount * ObjSearchRQ.Night)) || objApprolRule.Hotel_Amount == 00)
								{
									if ((objApprolRule.Hotel_days > 0 && ObjSearchRQ.Night <= objApprolRule.Hotel_days) || objApprolRule.Hotel_days == 0)
									{
										// Convert.ToInt16 throws on a non-numeric rating, and the
										// exception reaches the caller.
										if ((objApprolRule.Hotel_Rating > 0 && Convert.ToInt16(ObjSearchRQ.Rating) <= objApprolRule.Hotel_Rating) || objApprolRule.Hotel_Rating == 0)
										{
											// A country or city with no name, as the defaults have
											// when the rule leaves those fields empty, matches any
											// destination.
											if ((objCoutry.CountryName != null && objCoutry.CountryName == destination[1].Trim()) || objCoutry.CountryName == null)
											{
												if ((objCity.CityName != null && objCity.CityName == destination[0].Trim()) || objCity.CityName == null)
												{
													isLPOAllow = false;
													continue;
												}
											}
										}
									}
								}
								// Set by any rule that fails a test; a later matching rule sets it
								// back to false.
								isLPOAllow = true;
							}
						}
					}
				}
			}

			return isLPOAllow;

		}

		/// <summary>
		/// The last non-null rule decides: false when the selected product's price is within
		/// Insurance_Amount (zero meaning no limit) and Destination equals Insurance_Country or
		/// that field is empty, true otherwise. A user without LevelId gives false.
		/// </summary>
		public static bool Ins_IsAllowLpoOrOrderOnly(Boolean IsDirectBooking, Boolean IsStrictFilter, int UserId, TalviNex.Insurance.Ins_Search_RQ Ins_objSearch)
		{
			bool isLPOAllow = false;
			if (IsStrictFilter == false && IsDirectBooking == false)
			{
				var objUser = VALDEDOR.Users.UsersBL.FetchUserById(UserId);
				if (objUser != null)
				{
					if (objUser.LevelId != null)
					{
						var objApprolLevel = VALDEDOR.LavelApproval.ApprovalLavelBL.FetchById(Convert.ToInt32(objUser.LevelId));

						if (objApprolLevel != null && objApprolLevel.ApprovalRuleIds != null)
						{
							foreach (var item in objApprolLevel.ApprovalRuleIds.Split(','))
							{
								var objApprolRule = VALDEDOR.ApprovalDetails.ApprovalRuleBL.FetchById(Convert.ToInt32(item));
								if (objApprolRule != null)
								{
									if ((objApprolRule.Insurance_Amount > 00 && Ins_objSearch.SelectedProduct.Price <= objApprolRule.Insurance_Amount) || objApprolRule.Insurance_Amount == 00)
									{
										if ((!string.IsNullOrEmpty(objApprolRule.Insurance_Country) && Ins_objSearch.Destination == objApprolRule.Insurance_Country) || string.IsNullOrEmpty(objApprolRule.Insurance_Country))
										{
											isLPOAllow = false;
											continue;
										}
									}
									isLPOAllow = true;
								}
							}
						}
					}
				}
			}

			return isLPOAllow;

		}

		/// <summary>
		/// The last non-null rule decides: false when MNG_Amount is positive and at least
		/// Selected_NetTotal, true otherwise, so a rule with zero MNG_Amount always yields true.
		/// </summary>
		public static bool MNG_IsAllowLpoOrOrderOnly(Boolean IsDirectBooking, Boolean IsStrictFilter, int UserId, TalviNex.MeetGreet.MeetGreet_Search_RQ MNG_objSearch)
		{
			bool isLPOAllow = false;
			if (IsStrictFilter == false && IsDirectBooking == false)
			{ 
				var objUser = VALDEDOR.Users.UsersBL.FetchUserById(UserId);
				if (objUser != null)
				{
					if (objUser.LevelId != null)
					{
						var objApprolLevel = VALDEDOR.LavelApproval.ApprovalLavelBL.FetchById(Convert.ToInt32(objUser.LevelId));

						if (objApprolLevel != null && objApprolLevel.ApprovalRuleIds != null)
						{
							foreach (var item in objApprolLevel.ApprovalRuleIds.Split(','))
							{
								var objApprolRule = VALDEDOR.ApprovalDetails.ApprovalRuleBL.FetchById(Convert.ToInt32(item));
								if (objApprolRule != null)
								{
									// Example: with MNG_Amount 200, a total of 150 gives false and
									// 250 gives true.
									if ((objApprolRule.MNG_Amount > 00 && MNG_objSearch.Selected_NetTotal <= objApprolRule.MNG_Amount))
									{
										isLPOAllow = false;
										continue;
									}
									isLPOAllow = true;
								}
							}
						}
					}
				}
			}
			return isLPOAllow;

		}
	}
}
