/*
 * Decides whether flight results and cached hotel results satisfy a corporate user's travel
 * policy. Both flight checks follow one path: the user is loaded, the user's approval level gives
 * a comma-separated list of rule ids, and each rule whose StrictFilter or DirectBooking flag is
 * set is tested against every segment of every leg on amount, airline, country, city, class and
 * passenger counts. The hotel methods read the search request, the hotel list and policy rows from
 * session JSON, so those session entries must be stored before they run.
 * CheckAttributeValueForHotel tests one policy row against one hotel by attribute and operation.
 * The flight checks swallow exceptions and return their flag as it stood, and the hotel attribute
 * check returns false.
 */
using MELTAFEN.Models;
using TalviNex;
using TalviNex.SabreWebservices;
using STPSessionHelper;
using System;
using System.Collections.Generic;
using System.Linq;
namespace VALDEDOR
{
    public static partial class CommonFilterRuleBL
    {
        /// <summary>
        /// Returns true when a strict-filter rule on the user's approval level ends its leg and
        /// segment scan in a non-matching state. Rules without the flag are ignored.
        /// </summary>
        public static bool IsStrictFilterRule(int UserId, TalviNex.SabreWebservices.AirResult Airresult, TalviNex.SabreWebservices.AirSearch objAirSearch)
        {
            // Starts false, so a missing user, level or rule list, or an exception raised before
            // any mismatch, all yield false.
            bool rejected = false;
            try
            {
                bool matched = false;
                User user = VALDEDOR.Users.UsersBL.FetchUserById(UserId);
                if (user != null)
                {
                    // A user with no LevelId makes .Value throw, and the catch then returns false.
                    ApprovalLevel approvalLevel = LavelApproval.ApprovalLavelBL.FetchById(user.LevelId.Value);
                    if (approvalLevel != null && approvalLevel.ApprovalRuleIds != null)
                    {
                        // Each comma-separated piece goes through Convert.ToInt32, so an empty
                        // list or a piece such as "3 ,x" throws and ends the whole scan in the
                        // catch.
                        foreach (string ApprovalRuleId in approvalLevel.ApprovalRuleIds.Split(new char[1]
                        {
            ','
                        }))
                        {
                            ApprovalRule approvalRule = ApprovalDetails.ApprovalRuleBL.FetchById(Convert.ToInt32(ApprovalRuleId));
                            if (approvalRule != null)
                            {
                                bool? strictFilter = approvalRule.StrictFilter;
                                // A null StrictFilter counts as false, so the rule is skipped.
                                if (strictFilter.GetValueOrDefault())
                                {
                                    for (int index1 = 0; index1 < Airresult.AirResultFromTo.Count; ++index1)
                                    {
                                        for (int index2 = 0; index2 < Airresult.AirResultFromTo[index1].FlightDetails.Count(); ++index2)
                                        {
                                            // A zero amount or passenger limit, an empty airline,
                                            // country or city, and an Air_Class of "Any" each
                                            // leave that criterion unconstrained. Airline and
                                            // class come only from the first leg and the first
                                            // class entry, while country and city are checked per
                                            // segment against either departure or arrival. For
                                            // example, with Air_Amount 500 and Air_City set, a
                                            // fare of 450 whose segment arrives in that city
                                            // matches, but a fare of 520 does not. PaxType[1] is
                                            // indexed only when Air_Child is above zero.
                                            if ((approvalRule.Air_Amount > 0 && Airresult.NetPrice <= approvalRule.Air_Amount || approvalRule.Air_Amount == 0)
                                                && (!string.IsNullOrEmpty(approvalRule.Air_AirlineCode) && Airresult.AirResultFromTo[0].AirlineCode == approvalRule.Air_AirlineCode || string.IsNullOrEmpty(approvalRule.Air_AirlineCode))
                                                && (!string.IsNullOrEmpty(approvalRule.Air_Country) && (Airresult.AirResultFromTo[index1].FlightDetails[index2].DepartureCountryCode == approvalRule.Air_Country || Airresult.AirResultFromTo[index1].FlightDetails[index2].ArrivalCountryCode == approvalRule.Air_Country) || string.IsNullOrEmpty(approvalRule.Air_Country))
                                                && (!string.IsNullOrEmpty(approvalRule.Air_City) && (Airresult.AirResultFromTo[index1].FlightDetails[index2].DepartureCityCode == approvalRule.Air_City || Airresult.AirResultFromTo[index1].FlightDetails[index2].ArrivalCityCode == approvalRule.Air_City) || string.IsNullOrEmpty(approvalRule.Air_City))
                                                && (approvalRule.Air_Class != "Any" && Airresult.ClassList[0] == approvalRule.Air_Class || approvalRule.Air_Class == "Any")
                                                && (approvalRule.Air_Adult > 0 && objAirSearch.PaxType[0].Qty <= approvalRule.Air_Adult || approvalRule.Air_Adult == 0)
                                                && (approvalRule.Air_Child > 0 && objAirSearch.PaxType[1].Qty <= approvalRule.Air_Child || approvalRule.Air_Child == 0))
                                            {
                                                // A matching segment clears the flag, so a rule
                                                // reports a strict-filter violation only when the
                                                // last combination checked did not match. The
                                                // matched flag stops the outer loop after the
                                                // current leg, but it stays set for every later
                                                // rule.
                                                rejected = false;
                                                matched = true;
                                                continue;
                                            }
                                            // StrictFilter is true inside this block, so a
                                            // mismatch always sets the flag to true.
                                            rejected = approvalRule.StrictFilter.Value;
                                        }
                                        if (matched)
                                            break;
                                    }
                                    // The first rule left in the rejected state stops the rule
                                    // scan, and true is returned.
                                    if (rejected)
                                        break;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
            }
            return rejected;
        }
        /// <summary>
        /// Loads the session's NextValid results and the user's strict-filter rules, then walks the
        /// legs of the cheapest result. It returns nothing and swallows every exception.
        /// </summary>
        public static void StrictFilterForMinMaxFare(int UserId, TalviNex.SabreWebservices.AirResult Airresult)
        {
            try
            {
                // The list comes from session JSON and is only used when a strict-filter rule
                // exists.
                List<TalviNex.SabreWebservices.AirResult> objectFromJson = SessionHelper.GetObjectFromJson<List<TalviNex.SabreWebservices.AirResult>>(TalviNex.En_Session.NextValid.ToString());
                User user = VALDEDOR.Users.UsersBL.FetchUserById(UserId);
                if (user != null)
                {
                    ApprovalLevel approvalLevel = LavelApproval.ApprovalLavelBL.FetchById(user.LevelId.Value);
                    if (approvalLevel != null && approvalLevel.ApprovalRuleIds != null)
                    {
                        foreach (string ApprovalRuleId in approvalLevel.ApprovalRuleIds.Split(new char[1]
                        {
               ','
                        }))
                        {
                            ApprovalRule approvalRule = ApprovalDetails.ApprovalRuleBL.FetchById(Convert.ToInt32(ApprovalRuleId));
                            if (approvalRule != null)
                            {
                                bool? strictFilter = approvalRule.StrictFilter;
                                if (strictFilter.GetValueOrDefault())
                                {
                                    // The results are ordered by NetPrice and the first is taken,
                                    // so the loop bound is the leg count of the lowest fare. An
                                    // empty or null list throws here, and the catch absorbs it.
                                    for (int airResultFromToIndex = 0; airResultFromToIndex < objectFromJson.OrderBy<TalviNex.SabreWebservices.AirResult, decimal>(c => c.NetPrice).First<TalviNex.SabreWebservices.AirResult>().AirResultFromTo.Count; ++airResultFromToIndex)
                                    {
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
            }
        }


		/// <summary>
		/// Returns true when some direct-booking rule on the user's approval level matches the
		/// itinerary under the same criteria used by the strict filter.
		/// </summary>
		public static bool IsDirectBookingRule(
	  int UserId,
	  TalviNex.SabreWebservices.AirResult Airresult, TalviNex.SabreWebservices.AirSearch objAirSearch)
		{
			// Stays false on a missing user, level or rule list, and on exceptions raised before a
			// match.
			bool ruleMatches = false;
			try
			{
				User user = VALDEDOR.Users.UsersBL.FetchUserById(UserId);
				if (user != null)
				{
					ApprovalLevel approvalLevel = LavelApproval.ApprovalLavelBL.FetchById(user.LevelId.Value);
					if (approvalLevel != null && approvalLevel.ApprovalRuleIds != null)
					{
						foreach (string ApprovalRuleId in approvalLevel.ApprovalRuleIds.Split(new char[1]
						{
							','
						}))
						{
							ApprovalRule approvalRule = ApprovalDetails.ApprovalRuleBL.FetchById(Convert.ToInt32(ApprovalRuleId));
							if (approvalRule != null)
							{
								bool? directBooking = approvalRule.DirectBooking;
								// A null DirectBooking counts as false, and the rule is skipped.
								if (directBooking.GetValueOrDefault())
								{
									for (int index1 = 0; index1 < Airresult.AirResultFromTo.Count; ++index1)
									{
										for (int index2 = 0; index2 < Airresult.AirResultFromTo[index1].FlightDetails.Count(); ++index2)
										{
											// This applies the same test as IsStrictFilterRule:
											// zero, empty or "Any" values remove a criterion,
											// airline and class come from the first leg and first
											// class, and country or city may match either end of a
											// segment.
											if ((approvalRule.Air_Amount > 0 && Airresult.NetPrice <= approvalRule.Air_Amount || approvalRule.Air_Amount == 0)
												&& (!string.IsNullOrEmpty(approvalRule.Air_AirlineCode) && Airresult.AirResultFromTo[0].AirlineCode == approvalRule.Air_AirlineCode || string.IsNullOrEmpty(approvalRule.Air_AirlineCode))
												&& (!string.IsNullOrEmpty(approvalRule.Air_Country) && (Airresult.AirResultFromTo[index1].FlightDetails[index2].DepartureCountryCode == approvalRule.Air_Country || Airresult.AirResultFromTo[index1].FlightDetails[index2].ArrivalCountryCode == approvalRule.Air_Country) || string.IsNullOrEmpty(approvalRule.Air_Country))
												&& (!string.IsNullOrEmpty(approvalRule.Air_City) && (Airresult.AirResultFromTo[index1].FlightDetails[index2].DepartureCityCode == approvalRule.Air_City || Airresult.AirResultFromTo[index1].FlightDetails[index2].ArrivalCityCode == approvalRule.Air_City) || string.IsNullOrEmpty(approvalRule.Air_City))
												&& (approvalRule.Air_Class != "Any" && Airresult.ClassList[0] == approvalRule.Air_Class || approvalRule.Air_Class == "Any")
												&& (approvalRule.Air_Adult > 0 && objAirSearch.PaxType[0].Qty <= approvalRule.Air_Adult || approvalRule.Air_Adult == 0)
												&& (approvalRule.Air_Child > 0 && objAirSearch.PaxType[1].Qty <= approvalRule.Air_Child || approvalRule.Air_Child == 0))
											{
												// DirectBooking is true here, so a match sets the
												// flag to true.
												ruleMatches = approvalRule.DirectBooking.Value;
												continue;
											}
											// Within a leg, the last segment decides. With two
											// segments where only the first matches the rule's
											// city, the flag ends false. If only the second
											// matches, the flag ends true.
											ruleMatches = false;
										}
										// Leaving once the flag is set keeps an earlier leg's
										// match from being overwritten by later legs. Later rules
										// are then skipped.
										if (ruleMatches)
											break;
									}
									// The first rule that leaves the flag true ends the rule loop,
									// and true is returned.
									if (ruleMatches)
										break;
								}
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
			}
			return ruleMatches;
		}

		/// <summary>
		/// Returns the hotel list cached in session after policy is applied. The session reads
		/// happen outside the try block, so their failures are not caught here.
		/// </summary>
		public static List<TalviNex.Hotel.Hotel_Search_Result> IsInPolicyHotel(int UserId)
		{
			STPSessionHelper.SessionHelper.GetObjectFromJson<TalviNex.Hotel.Hotel_Search_RQ>(TalviNex.En_Session.HotelRq.ToString());
			// This is the unfiltered list that serves as the fallback result.
			List<TalviNex.Hotel.Hotel_Search_Result> hotelList = STPSessionHelper.SessionHelper.GetObjectFromJson<List<TalviNex.Hotel.Hotel_Search_Result>>(TalviNex.En_Session.hotelCityResults.ToString());
			try
			{
				// The object returned by SetPolicy for the "Hotel" category is cast back to the
				// hotel list type, and a failed cast lands in the catch.
				return (List<TalviNex.Hotel.Hotel_Search_Result>)SetPolicy(hotelList, "Hotel");
			}
			catch (Exception ex)
			{
				// If applying the policy fails in any way, callers still get every hotel,
				// unfiltered.
				return hotelList;
			}
		}

		#region Hotel
		/// <summary>
		/// Tests one travel-policy row against one hotel and returns true when the hotel satisfies
		/// the row's operation. Numeric attributes are compared directly. Name and refundability
		/// are compared as text against the raw AttributeValue, and unknown attributes or
		/// operations return false.
		/// </summary>
		public static bool CheckAttributeValueForHotel(this MELTAFEN.Models.usp_GetTravelPolicyCheckList_ByCorporate_Result objPolicyResult, TalviNex.Hotel.Hotel_Search_Result hotelResult)
		{
			try
			{
				bool result = false;
				// Hotelrq is used only by the margin attributes, and TravelPolicyData only by the
				// "less" variants. If either session entry is missing, those branches throw and
				// the method returns false.
				var Hotelrq = STPSessionHelper.SessionHelper.GetObjectFromJson<TalviNex.Hotel.Hotel_Search_RQ>(TalviNex.En_Session.HotelRq.ToString());
				var TravelPolicyData = STPSessionHelper.SessionHelper.GetObjectFromJson<List<usp_GetTravelPolicyCheckList_ByCorporate_Result>>(TalviNex.En_Session.TravelPolicyData.ToString());
				var Attribute = objPolicyResult.Attribute;
				var AttributeValue = objPolicyResult.AttributeValue;
				var Operation = objPolicyResult.Operation;
				var IsSuccess = Convert.ToBoolean(objPolicyResult.IsSuccess);
				var IsChecked = Convert.ToBoolean(objPolicyResult.IsChecked);
				var AttributeValueData = string.Empty;
				// The ternary in this branch always chooses HotelCategory, because the attribute
				// has already been matched here.
				if (Attribute == TalviNex.En_CommonAttributes.HotelStarRating.ToString())
				{
					// Every '#' is stripped before the Int16 parse. A value of "#4" gives 4, while
					// "3.5" throws and the method returns false.
					decimal attrvalue = Convert.ToInt16(AttributeValue.Replace("#", ""));
					decimal recvvalue = 0;
					recvvalue = Attribute == TalviNex.En_CommonAttributes.HotelStarRating.ToString() ? hotelResult.HotelCategory : (decimal)hotelResult.Distance;
					// With a rating of 4 and a hotel category of 5, GreaterOrEqualTo returns true
					// and LessThan returns false. An operation not listed here skips to the text
					// check, which returns false because no text was captured.
					if (Operation == "=" || Operation == "EqualTo" || Operation == "In")
					{
						return recvvalue == attrvalue ? true : false;
					}
					else if (Operation == "!=" || Operation.ToLower().Contains(TalviNex.En_OperationValue.NotEqual.ToString().ToLower()) || Operation == "NotIn")
					{
						// The not-equal test matches any operation containing "notequal" in any
						// letter case, so it accepts both "NotEqual" and "NotEqualTo".
						return recvvalue != attrvalue ? true : false;
					}
					else if (Operation == "GreaterThan")
					{
						return recvvalue > attrvalue ? true : false;
					}
					else if (Operation == "GreaterOrEqualTo")
					{
						return recvvalue >= attrvalue ? true : false;
					}
					else if (Operation == "LessThan")
					{
						return recvvalue < attrvalue ? true : false;
					}
					else if (Operation == "LessThanOrEqualTo")
					{
						return recvvalue <= attrvalue ? true : false;
					}
				}
				else if (Attribute == TalviNex.En_CommonAttributes.HotelName.ToString())
				{
					// The name is only captured here and is compared by the text rules near the
					// end of the method.
					AttributeValueData = hotelResult.HotelName.ToString();
				}
				else if (Attribute == TalviNex.En_CommonAttributes.MaxAmount.ToString())
				{
					decimal attrvalue = Convert.ToDecimal(AttributeValue.Replace("#", ""));
					decimal recvvalue = 0;
					// The starting price is compared with the limit, so a limit of 200 under
					// LessThanOrEqualTo accepts a hotel from 180.
					recvvalue = Attribute == TalviNex.En_CommonAttributes.MaxAmount.ToString() ? hotelResult.PriceFrom : (decimal)hotelResult.Distance;
					if (Operation == "=" || Operation == "EqualTo" || Operation == "In")
					{
						return recvvalue == attrvalue ? true : false;
					}
					else if (Operation == "!=" || Operation.ToLower().Contains(TalviNex.En_OperationValue.NotEqual.ToString().ToLower()) || Operation == "NotIn")
					{
						return recvvalue != attrvalue ? true : false;
					}
					else if (Operation == "GreaterThan")
					{
						return recvvalue > attrvalue ? true : false;
					}
					else if (Operation == "GreaterOrEqualTo")
					{
						return recvvalue >= attrvalue ? true : false;
					}
					else if (Operation == "LessThan")
					{
						return recvvalue < attrvalue ? true : false;
					}
					else if (Operation == "LessThanOrEqualTo")
					{
						return recvvalue <= attrvalue ? true : false;
					}
				}
				else if (Attribute == TalviNex.En_CommonAttributes.MaxAmountWith.ToString() || Attribute == TalviNex.En_CommonAttributes.MaxAmountWithPer.ToString())
				{
					// The margin is the hotel's starting price minus the request's minprice,
					// either as an amount or, for the Per variant, as a percentage of minprice.
					decimal attrvalue = Convert.ToDecimal(objPolicyResult.AttributeValue.Replace("#", ""));
					decimal MinValue = Hotelrq.minprice;
					// With minprice 100 and PriceFrom 120, the margin is 20.
					decimal recvvalue = (hotelResult.PriceFrom - MinValue);
					if (Attribute == TalviNex.En_CommonAttributes.MaxAmountWithPer.ToString())
					{
						attrvalue = Convert.ToDecimal(objPolicyResult.AttributeValue.Replace("#", "").Replace("%", ""));
						// That 20 becomes 20 percent, so a value of "#25%" under LessThanOrEqualTo
						// returns true. A minprice of 0 throws on the division and returns false.
						recvvalue = (recvvalue / MinValue) * 100;
					}
					if (Operation == "=" || Operation == "EqualTo" || Operation == "In")
					{
						return recvvalue == attrvalue ? true : false;
					}
					else if (Operation == "!=" || Operation == TalviNex.En_OperationValue.NotEqualTo.ToString() || Operation == "NotIn")
					{
						// Unlike the other numeric branches, only the exact "!=", NotEqualTo or
						// "NotIn" strings count as not-equal here. Unknown operations return
						// false.
						return recvvalue != attrvalue ? true : false;
					}
					else if (Operation == "GreaterThan")
					{
						return recvvalue > attrvalue ? true : false;
					}
					else if (Operation == "GreaterOrEqualTo")
					{
						return recvvalue >= attrvalue ? true : false;
					}
					else if (Operation == "LessThan")
					{
						return recvvalue < attrvalue ? true : false;
					}
					else if (Operation == "LessThanOrEqualTo")
					{
						return recvvalue <= attrvalue ? true : false;
					}
					else
						return false;
				}
				else if (Attribute == TalviNex.En_CommonAttributes.MaxAmountWithLess.ToString() || Attribute == TalviNex.En_CommonAttributes.MaxAmountWithLessPer.ToString())
				{
					// This branch measures the margin from the cheapest hotel in the same star
					// category, not from the request's minprice.
					decimal attrvalue = Convert.ToDecimal(objPolicyResult.AttributeValue.Replace("#", ""));
					decimal MinValue = Hotelrq.minprice;
					decimal recvvalue = (hotelResult.PriceFrom - MinValue);
					// The policy row whose StId equals GroupStId supplies the star category. If
					// there is no such row, it is null, the next line throws, and the method
					// returns false.
					var Policydata = TravelPolicyData.Where(x => x.StId == GroupStId).FirstOrDefault();
					var attribute = Policydata.Attribute;
					var attributeValue = Policydata.AttributeValue;
					var Operation1 = Policydata.Operation;
					var hotellistresult = STPSessionHelper.SessionHelper.GetObjectFromJson<List<TalviNex.Hotel.Hotel_Search_Result>>(TalviNex.En_Session.hotelCityResults.ToString());
					List<TalviNex.Hotel.Hotel_Search_Result> segmentLst = new List<TalviNex.Hotel.Hotel_Search_Result>();
					// That row must be a star-rating attribute. Otherwise the margin has no
					// category to measure against, and the method returns false.
					if (attribute == TalviNex.En_CommonAttributes.HotelStarRating.ToString())
					{
						int star = Convert.ToInt16(attributeValue.Replace("#", ""));
						// For the "less" variant the minimum is replaced by the cheapest starting
						// price among cached results with that star category. If no result has
						// that category, Min throws and the method returns false. The margin below
						// is recomputed from that per-category minimum.
						MinValue = hotellistresult.Where(x => x.HotelCategory == star).ToList().Min(x => x.PriceFrom);
						recvvalue = (hotelResult.PriceFrom - MinValue);
					}
					else
						return false;
					if (Attribute == TalviNex.En_CommonAttributes.MaxAmountWithLessPer.ToString())
					{
						attrvalue = Convert.ToDecimal(objPolicyResult.AttributeValue.Replace("#", "").Replace("%", ""));
						// With a category minimum of 80 and PriceFrom 100, the margin is 20, which
						// is 25 percent.
						recvvalue = (recvvalue / MinValue) * 100;
					}
					// An unrecognised operation leaves the result false.
					if (Operation == "=" || Operation == "EqualTo" || Operation == "In")
					{
						result = recvvalue == attrvalue ? true : false;
					}
					else if (Operation == "!=" || Operation == TalviNex.En_OperationValue.NotEqualTo.ToString() || Operation == "NotIn")
					{
						result = recvvalue != attrvalue ? true : false;
					}
					else if (Operation == "GreaterThan")
					{
						result = recvvalue > attrvalue ? true : false;
					}
					else if (Operation == "GreaterOrEqualTo")
					{
						result = recvvalue >= attrvalue ? true : false;
					}
					else if (Operation == "LessThan")
					{
						result = recvvalue < attrvalue ? true : false;
					}
					else if (Operation == "LessThanOrEqualTo")
					{
						result = recvvalue <= attrvalue ? true : false;
					}
					return result;
				}

				else if (Attribute == TalviNex.En_CommonAttributes.IsRefundable.ToString())
				{
					// The value is lower-cased, so a bool Refundable compares as "true" or "false"
					// against AttributeValue.
					AttributeValueData = hotelResult.Refundable.ToString().ToLower();
				}
				else if (Attribute == TalviNex.En_CommonAttributes.PerNightRateWithTax.ToString())
				{
					// The per-night price including tax is compared with the parsed limit, under
					// the same operation rules as the star rating.
					decimal attrvalue = Convert.ToDecimal(AttributeValue.Replace("#", ""));
					decimal recvvalue = hotelResult.NightPriceWithTax;
					if (Operation == "=" || Operation == "EqualTo" || Operation == "In")
					{
						return recvvalue == attrvalue ? true : false;
					}
					else if (Operation == "!=" || Operation.ToLower().Contains(TalviNex.En_OperationValue.NotEqual.ToString().ToLower()) || Operation == "NotIn")
					{
						return recvvalue != attrvalue ? true : false;
					}
					else if (Operation == "GreaterThan")
					{
						return recvvalue > attrvalue ? true : false;
					}
					else if (Operation == "GreaterOrEqualTo")
					{
						return recvvalue >= attrvalue ? true : false;
					}
					else if (Operation == "LessThan")
					{
						return recvvalue < attrvalue ? true : false;
					}
					else if (Operation == "LessThanOrEqualTo")
					{
						return recvvalue <= attrvalue ? true : false;
					}
				}
				else if (Attribute == TalviNex.En_CommonAttributes.PerNightRateWithoutTax.ToString())
				{
					// This branch is the same as the with-tax branch, but it uses the per-night
					// price without tax.
					decimal attrvalue = Convert.ToDecimal(AttributeValue.Replace("#", ""));
					decimal recvvalue = hotelResult.NightPriceWithoutTax;
					if (Operation == "=" || Operation == "EqualTo" || Operation == "In")
					{
						return recvvalue == attrvalue ? true : false;
					}
					else if (Operation == "!=" || Operation.ToLower().Contains(TalviNex.En_OperationValue.NotEqual.ToString().ToLower()) || Operation == "NotIn")
					{
						return recvvalue != attrvalue ? true : false;
					}
					else if (Operation == "GreaterThan")
					{
						return recvvalue > attrvalue ? true : false;
					}
					else if (Operation == "GreaterOrEqualTo")
					{
						return recvvalue >= attrvalue ? true : false;
					}
					else if (Operation == "LessThan")
					{
						return recvvalue < attrvalue ? true : false;
					}
					else if (Operation == "LessThanOrEqualTo")
					{
						return recvvalue <= attrvalue ? true : false;
					}
				}
				else
				{
					// An unknown attribute leaves the text empty, so the method returns false.
					AttributeValueData = string.Empty;
				}
				// This point is reached with text only for name and refundability. Any other
				// operation leaves the result false.
				if (!string.IsNullOrEmpty(AttributeValueData))
				{
					if (Operation == "=" || Operation == "EqualTo" || Operation == "In")
					{
						// The raw value is searched as a substring, with its '#' separators kept,
						// so "#Alpha#Beta" accepts a hotel named "Beta" and also one named "Alp".
						result = AttributeValue.Contains(AttributeValueData) ? true : false;
					}
					else if (Operation == "!=")
					{
						// Here the whole stripped value must differ from the text, so
						// "#Alpha#Beta" becomes "AlphaBeta" and differs from "Beta".
						result = AttributeValue.Replace("#", "") != AttributeValueData ? true : false;
					}
					else if (Operation == "NotIn")
					{
						// This is the inverse of the substring test used for "In".
						result = !AttributeValue.Contains(AttributeValueData) ? true : false;
					}
				}
				return result;
			}
			catch (Exception)
			{
				// Any parse, null-reference, division or lookup failure counts as not satisfying
				// the policy row.
				return false;
			}
		}
		#endregion
	}
}
