/*
 * Decides, for hotel, insurance and meet-and-greet requests, whether the approval rules on a
 * user's approval level force a strict filter or allow direct booking, and tests single
 * travel-policy lines against insurance and meet-and-greet results. Every rule check takes the
 * same path: the user by id, then the user's level, then the level's comma-separated
 * ApprovalRuleIds, then each rule fetched by id in list order. Strict-filter checks stop at the
 * first strict rule whose limits the request meets and return false. Direct-booking checks let the
 * last direct-booking rule in the list decide. The attribute tests read the current search request
 * from session, and the two list filters pass their results to SetPolicy with a product key.
 */
using VALDEDOR.ApprovalDetails;
using VALDEDOR.Hotel;
using VALDEDOR.LavelApproval;
using VALDEDOR.Users;
using MELTAFEN.Models;
using TalviNex;
using TalviNex.Hotel;
using TalviNex.Insurance;
using TalviNex.MeetGreet;
using STPSessionHelper;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace VALDEDOR
{
    public static partial class CommonFilterRuleBL
    {
        #region Hotel

        /// <summary>
        /// Returns false as soon as a strict-filter rule of the user's level is met by the hotel
        /// request. It returns true when at least one strict rule exists and none is met, and false
        /// when there is no strict rule or the user, level or rule list is missing. A rule is met
        /// when the net total, night count, rating, country and city all fall within its limits. A
        /// zero amount, night or rating limit skips that test.
        /// </summary>
        public static bool Hotel_IsStrictFilterRule(int UserId, Hotel_RoomDetail_Result objHotel, Hotel_Search_RQ ObjSearchRQ)
        {
            var IsAllow = false;

            try
            {
                Country country = new Country();
                City city = new City();
                // Destination is split on commas, and only the first two parts are used. Index 0
                // is compared with the rule's city name and index 1 with its country name, each
                // trimmed. A null Destination throws here and the catch returns false. A value
                // without a comma only throws once a rule actually names a country, because index
                // 1 is read only then.
                string[] DestArray = ObjSearchRQ.Destination.Split(',');
                var userObj = UsersBL.FetchUserById(UserId);

                if (userObj != null)
                {
                    // LevelId.Value throws when the user has no level, so such a user ends in the
                    // catch with false.
                    var levelObj = ApprovalLavelBL.FetchById(userObj.LevelId.Value);
                    if (levelObj != null)
                    {
                        if (levelObj.ApprovalRuleIds != null)
                        {
                            // Rule ids are tried in stored order, which matters because the loop
                            // can stop early. An empty or non-numeric entry, as with the trailing
                            // comma in "3,5,", makes Convert.ToInt32 throw, and the catch returns
                            // whatever IsAllow held at that moment.
                            var RulesIDS = levelObj.ApprovalRuleIds.Split(',');

                            foreach (var rule in RulesIDS)
                            {
                                var objApprovalRule = ApprovalRuleBL.FetchById(Convert.ToInt32(rule));

                                if (objApprovalRule != null)
                                {
                                    // Only Check if Strict FIlter is true

                                    if (objApprovalRule.StrictFilter == true)
                                    {
                                        // Check country and city
                                        country = new Country();
                                        city = new City();
                                        if (!string.IsNullOrEmpty(objApprovalRule.Hotel_Country))
                                        {
                                            // country and city start empty for each rule.
                                            // An empty name on both means
                                            // the location checks pass.
                                            country = HotelCommonBL.FetchHotelCountryById(objApprovalRule.Hotel_Country);
                                        }

                                        // A city id is only looked up when a country id is also
                                        // set; a city given on its own leaves the city empty, so
                                        // the city test passes.
                                        if (!string.IsNullOrEmpty(objApprovalRule.Hotel_Country) && !string.IsNullOrEmpty(objApprovalRule.Hotel_City))
                                        {
                                            city = HotelCommonBL.FetchHotelCityById(Convert.ToInt32(objApprovalRule.Hotel_City));
                                        }

                                        // Check Amount 
                                        if ((objApprovalRule.Hotel_Amount > 0 && ObjSearchRQ.Selected_NetTotal <= (objApprovalRule.Hotel_Amount * ObjSearchRQ.Night)) || objApprovalRule.Hotel_Amount == 0)
                                        {
                                            // Check Days
                                            if ((objApprovalRule.Hotel_days > 0 && ObjSearchRQ.Night <= objApprovalRule.Hotel_days) || objApprovalRule.Hotel_days == 0)
                                            {

                                                // Check Rating
                                                if ((objApprovalRule.Hotel_Rating > 0 && Convert.ToInt16(ObjSearchRQ.Rating) <= objApprovalRule.Hotel_Rating) || objApprovalRule.Hotel_Rating == 0)
                                                {
                                                    // Check Location
                                                    if ((country.CountryName != null && country.CountryName == DestArray[1].Trim()) || country.CountryName == null)
                                                    {
                                                        // Check City
                                                        if ((city.CityName != null && city.CityName == DestArray[0].Trim()) || city.CityName == null)
                                                        {
                                                            // Reached only when all five tests pass. The amount
                                                            // limit is per night: with Hotel_Amount 100 and
                                                            // Night 3 the cap is 300, so a Selected_NetTotal of
                                                            // 280 meets the rule and 320 does not. A negative
                                                            // amount, night or rating limit fails both halves of
                                                            // its test, so such a rule is never met.
                                                            IsAllow = false;
                                                            // Stopping here keeps later strict rules from
                                                            // setting IsAllow back to true.
                                                            break;
                                                        }
                                                    }
                                                }
                                            }
                                        }

                                        // Reached when any test failed. StrictFilter is true on
                                        // this path, so this sets true, but a later strict rule
                                        // that is met can still turn the result to false.
                                        IsAllow = objApprovalRule.StrictFilter.Value;
                                    }
                                }
                            }
                        }
                    }
                }

                return IsAllow;

            }
            catch (Exception)
            {
                // An exception returns IsAllow as last set, so a failure after an unmet strict
                // rule yields true.
                return IsAllow;
            }
        }

        /// <summary>
        /// Uses the same tests as the strict check, but on DirectBooking rules and with no early
        /// exit. Each direct-booking rule overwrites IsAllow: true when the request meets all its
        /// limits, false when it does not. The last such rule in ApprovalRuleIds therefore decides:
        /// rule 4 met then rule 7 unmet gives false, and the reverse order gives true. With no
        /// direct-booking rule, or a missing user or level, the result is false.
        /// </summary>
        public static bool Hotel_IsDirectBookingRule(int UserId, Hotel_RoomDetail_Result objHotel, Hotel_Search_RQ ObjSearchRQ)
        {
            var IsAllow = false;

            try
            {
                Country country = new Country();
                City city = new City();
                string[] DestArray = ObjSearchRQ.Destination.Split(',');
                var userObj = UsersBL.FetchUserById(UserId);

                if (userObj != null)
                {
                    var levelObj = ApprovalLavelBL.FetchById(userObj.LevelId.Value);
                    if (levelObj != null)
                    {
                        if (levelObj.ApprovalRuleIds != null)
                        {
                            var RulesIDS = levelObj.ApprovalRuleIds.Split(',');

                            foreach (var rule in RulesIDS)
                            {
                                // As in the strict check, a bad rule id throws, and the catch
                                // returns IsAllow as set by the rules before it.
                                var objApprovalRule = ApprovalRuleBL.FetchById(Convert.ToInt32(rule));

                                if (objApprovalRule != null)
                                {
                                    // Only Check if Direct Booking is true

                                    if (objApprovalRule.DirectBooking == true)
                                    {
                                        // Check country and city
                                        country = new Country();
                                        city = new City();
                                        if (!string.IsNullOrEmpty(objApprovalRule.Hotel_Country))
                                        {
                                            country = HotelCommonBL.FetchHotelCountryById(objApprovalRule.Hotel_Country);
                                        }

                                        if (!string.IsNullOrEmpty(objApprovalRule.Hotel_Country) && !string.IsNullOrEmpty(objApprovalRule.Hotel_City))
                                        {
                                            city = HotelCommonBL.FetchHotelCityById(Convert.ToInt32(objApprovalRule.Hotel_City));
                                        }

                                        // Check Amount 
                                        if ((objApprovalRule.Hotel_Amount > 0 && ObjSearchRQ.Selected_NetTotal <= (objApprovalRule.Hotel_Amount * ObjSearchRQ.Night)) || objApprovalRule.Hotel_Amount == 0)
                                        {
                                            // Check Days
                                            if ((objApprovalRule.Hotel_days > 0 && ObjSearchRQ.Night <= objApprovalRule.Hotel_days) || objApprovalRule.Hotel_days == 0)
                                            {

                                                // Check Rating
                                                if ((objApprovalRule.Hotel_Rating > 0 && Convert.ToInt16(ObjSearchRQ.Rating) <= objApprovalRule.Hotel_Rating) || objApprovalRule.Hotel_Rating == 0)
                                                {
                                                    // Check Location
                                                    if ((country.CountryName != null && country.CountryName == DestArray[1].Trim()) || country.CountryName == null)
                                                    {
                                                        // Check City
                                                        if ((city.CityName != null && city.CityName == DestArray[0].Trim()) || city.CityName == null)
                                                        {
                                                            // All tests passed, using the same per-night amount,
                                                            // night, rating, country and city rules as the
                                                            // strict check.
                                                            IsAllow = objApprovalRule.DirectBooking.Value;
                                                            // continue only skips the reset below; the loop goes
                                                            // on, so later direct-booking rules can still
                                                            // overwrite this.
                                                            continue;
                                                        }
                                                    }
                                                }
                                            }
                                        }

                                        // Any failed test for this rule cancels a true set by an
                                        // earlier rule.
                                        IsAllow = false;
                                    }
                                }
                            }
                        }
                    }
                }

                return IsAllow;

            }
            catch (Exception)
            {
                return IsAllow;
            }
        }

        #endregion

        #region Insurance

        /// <summary>
        /// Applies the travel policy to insurance quotations by handing them to SetPolicy under the
        /// "Insurance" key and returning its result. Unlike the meet-and-greet filter, nothing is
        /// caught here, so a failure inside SetPolicy reaches the caller.
        /// </summary>
        public static List<Ins_Product_Quotation> Ins_FilterByApprovalRule(List<Ins_Product_Quotation> lstQuotation, Ins_Search_RQ Ins_objSearch, int UserId)
        {
            List<Ins_Product_Quotation> objINSProductQuotationList = new List<Ins_Product_Quotation>();

            var userObj = UsersBL.FetchUserById(UserId);

            // The cast throws InvalidCastException if SetPolicy returns anything other than a
            // List<Ins_Product_Quotation>. A null result passes the cast and is returned as null.
            lstQuotation = (List<Ins_Product_Quotation>)SetPolicy(lstQuotation, "Insurance");

            return lstQuotation;
        }

        /// <summary>
        /// Tests one policy line against an insurance quotation and returns true when the quotation
        /// satisfies the line's operation. MaxAmount compares the quotation price with the line
        /// value. MarkupAmount and MarkupPercentage compare how far the price lies above the
        /// minprice in the session search request. Any other attribute or operation name yields
        /// false, and so does any exception, such as a value that will not parse or a zero
        /// minprice.
        /// </summary>
        public static bool CheckAttributeValueForInsurance(this usp_GetTravelPolicyCheckList_ByCorporate_Result objPolicyResult, Ins_Product_Quotation InsuranceResult)
        {
            bool IsValidStatus = false;
            bool CheckStatus = false;
            try
            {
                // The request is only read in the markup branch, so a MaxAmount line does not
                // depend on it. If the request is null, the markup branch throws on minprice and
                // the result is false.
                Ins_Search_RQ Ins_objSearch = SessionHelper.GetObjectFromJson<Ins_Search_RQ>(En_Session.Insurance_RQ.ToString());
                string attribute = objPolicyResult.Attribute;
                string attributeValue = objPolicyResult.AttributeValue;
                string operation = objPolicyResult.Operation;
                bool issuccess = Convert.ToBoolean(objPolicyResult.IsSuccess);
                bool ischecked = Convert.ToBoolean(objPolicyResult.IsChecked);
                string pattern = "";
                if (attribute == "MaxAmount")
                {
                    // The '#' is stripped and the rest is read as a decimal amount.
                    decimal _price = Convert.ToDecimal(attributeValue.Replace("#", ""));
                    // Convert.ToDecimal parses the policy value with the current culture; a
                    // non-numeric value throws and the result is false.
                    decimal Price = InsuranceResult.Price;
                    // Both symbols and names are accepted. "=", "EqualTo" and "In" mean equal,
                    // while "!=", "NotIn" or any name containing "notequal" in any letter case
                    // mean not equal. A null operation throws at ToLower and ends as false.
                    if (operation == "=" || operation == "EqualTo" || operation == "In")
                        CheckStatus = (Price == _price);
                    else if (operation == "!=" || operation.ToLower().Contains("notequal") || operation == "NotIn")
                        CheckStatus = (Price != _price);
                    else if (operation == "GreaterThan")
                        CheckStatus = (Price > _price);
                    else if (operation == "GreaterOrEqualTo")
                        CheckStatus = (Price >= _price);
                    else if (operation == "LessThan")
                        CheckStatus = (Price < _price);
                    else if (operation == "LessThanOrEqualTo")
                        CheckStatus = (Price <= _price);
                    else
                        CheckStatus = false;
                }
                else if (attribute == En_CommonAttributes.MarkupAmount.ToString() || attribute == En_CommonAttributes.MarkupPercentage.ToString())
                {
                    // Calculate Added Price
                    decimal MarkupValue = Convert.ToDecimal(objPolicyResult.AttributeValue.Replace("#", "").Replace("%", ""));
                    // Both '#' and '%' are stripped from the value, so "#15" and "15%" both read
                    // as 15.
                    decimal minprice = Ins_objSearch.minprice;
                    decimal diff = (InsuranceResult.Price - minprice);
                    // diff is how far the quotation price lies above the search's minprice, and it
                    // is negative when the price is below it. For MarkupPercentage it becomes a
                    // share of minprice: Price 120 with minprice 100 gives 20, and also 20 as a
                    // percentage. A minprice of 0 throws DivideByZeroException, which ends as
                    // false.
                    if (attribute == En_CommonAttributes.MarkupPercentage.ToString())
                        diff = (diff / minprice) * 100;

                    // Unlike the MaxAmount branch, only the exact name "NotEqualTo" means not
                    // equal here; other spellings fall through to false.
                    if (operation == "=" || operation == "EqualTo" || operation == "In")
                        CheckStatus = (diff == MarkupValue);
                    else if (operation == "!=" || operation == "NotEqualTo" || operation == "NotIn")
                        CheckStatus = (diff != MarkupValue);
                    else if (operation == "GreaterThan")
                        CheckStatus = (diff > MarkupValue);
                    else if (operation == "GreaterOrEqualTo")
                        CheckStatus = (diff >= MarkupValue);
                    else if (operation == "LessThan")
                        CheckStatus = (diff < MarkupValue);
                    else if (operation == "LessThanOrEqualTo")
                        CheckStatus = (diff <= MarkupValue);
                    else
                        CheckStatus = false;
                }
                else
                    pattern = "";

                if (!string.IsNullOrEmpty(pattern))
                {
                    if (operation == "!=")
                        IsValidStatus = (attributeValue != pattern);
                    else if (operation == "In" || operation == "EqualTo")
                        IsValidStatus = attributeValue.Contains(pattern);
                    else if (operation == "NotIn")
                        IsValidStatus = !attributeValue.Contains(pattern);
                }
                else
                    IsValidStatus = CheckStatus;
            }
            catch (Exception ex)
            {
                // Parse failures, a null session request, a null operation and division by zero
                // all end here.
                IsValidStatus = false;
            }
            return IsValidStatus;

        }

        /// <summary>
        /// Returns false as soon as a strict-filter rule is met by the insurance search, true when
        /// strict rules exist but none is met, and false when there are none. A rule is met when
        /// the selected product's price is within Insurance_Amount (or the amount is 0) and the
        /// destination equals Insurance_Country (or the country is empty). For example, a limit of
        /// 200 with a 150 product to the named country returns false. SelectedProduct is only read
        /// when the amount is above 0.
        /// </summary>
        public static bool Ins_IsStrictFilterRule(int UserId, Ins_Search_RQ Ins_objSearch)
        {
            var IsAllow = false;

            try
            {

                var userObj = UsersBL.FetchUserById(UserId);

                if (userObj != null)
                {
                    var levelObj = ApprovalLavelBL.FetchById(userObj.LevelId.Value);
                    if (levelObj != null)
                    {
                        if (levelObj.ApprovalRuleIds != null)
                        {
                            var RulesIDS = levelObj.ApprovalRuleIds.Split(',');

                            foreach (var rule in RulesIDS)
                            {
                                var objApprovalRule = ApprovalRuleBL.FetchById(Convert.ToInt32(rule));

                                if (objApprovalRule != null)
                                {
                                    // Only Check if Strict FIlter is true

                                    if (objApprovalRule.StrictFilter == true)
                                    {

                                        // Check Amount 
                                        if ((objApprovalRule.Insurance_Amount > 0 && Ins_objSearch.SelectedProduct.Price <= objApprovalRule.Insurance_Amount) || objApprovalRule.Insurance_Amount == 0)
                                        {
                                            // The country test is plain case-sensitive string
                                            // equality between the rule's country and the search
                                            // Destination.
                                            if ((!string.IsNullOrEmpty(objApprovalRule.Insurance_Country) && Ins_objSearch.Destination == objApprovalRule.Insurance_Country) || string.IsNullOrEmpty(objApprovalRule.Insurance_Country))
                                            {
                                                IsAllow = false;
                                                break;
                                            }

                                        }

                                        // A failed amount or country test sets true, which a later
                                        // strict rule that is met can still override.
                                        IsAllow = objApprovalRule.StrictFilter.Value;
                                    }
                                }
                            }
                        }
                    }
                }

                return IsAllow;

            }
            catch (Exception)
            {
                // As in the hotel check, an exception returns IsAllow as last set.
                return IsAllow;
            }
        }

        /// <summary>
        /// Uses the same amount and country tests as the strict insurance check. Each
        /// direct-booking rule overwrites IsAllow, so the last such rule in the list decides. No
        /// direct-booking rule, or no user or level, gives false.
        /// </summary>
        public static bool Ins_IsDirectBookingRule(int UserId, Ins_Search_RQ Ins_objSearch)
        {
            var IsAllow = false;

            try
            {

                var userObj = UsersBL.FetchUserById(UserId);

                if (userObj != null)
                {
                    var levelObj = ApprovalLavelBL.FetchById(userObj.LevelId.Value);
                    if (levelObj != null)
                    {
                        if (levelObj.ApprovalRuleIds != null)
                        {
                            var RulesIDS = levelObj.ApprovalRuleIds.Split(',');

                            foreach (var rule in RulesIDS)
                            {
                                var objApprovalRule = ApprovalRuleBL.FetchById(Convert.ToInt32(rule));

                                if (objApprovalRule != null)
                                {
                                    // Only Check if Direct Booking is true

                                    if (objApprovalRule.DirectBooking == true)
                                    {

                                        // Check Amount 
                                        if ((objApprovalRule.Insurance_Amount > 0 && Ins_objSearch.SelectedProduct.Price <= objApprovalRule.Insurance_Amount) || objApprovalRule.Insurance_Amount == 0)
                                        {
                                            if ((!string.IsNullOrEmpty(objApprovalRule.Insurance_Country) && Ins_objSearch.Destination == objApprovalRule.Insurance_Country) || string.IsNullOrEmpty(objApprovalRule.Insurance_Country))
                                            {
                                                IsAllow = objApprovalRule.DirectBooking.Value;
                                                // continue only skips the reset below; later rules
                                                // are still evaluated and can overwrite this value.
                                                continue;
                                            }

                                        }

                                        IsAllow = false;
                                    }
                                }
                            }
                        }
                    }
                }

                return IsAllow;

            }
            catch (Exception)
            {
                return IsAllow;
            }
        }

        /// <summary>
        /// Returns true when any strict-filter rule names an insurance country other than the
        /// searched destination. It returns false otherwise, including when no strict rule names a
        /// country. Once set, the flag is never cleared, so one such rule is enough. Unlike the
        /// checks above, nothing is caught: a user without a level or a bad rule id throws to the
        /// caller.
        /// </summary>
        public static bool Ins_IsSearchCntry(Ins_Search_RQ Ins_objSearch, int UserId)
        {
            var IsSearchCntry = false;
            var userObj = UsersBL.FetchUserById(UserId);
            if (userObj != null)
            {
                var levelObj = ApprovalLavelBL.FetchById(userObj.LevelId.Value);
                if (levelObj != null)
                {
                    if (levelObj.ApprovalRuleIds != null)
                    {
                        var RulesIDS = levelObj.ApprovalRuleIds.Split(',');
                        foreach (var rule in RulesIDS)
                        {
                            var objApprovalRule = ApprovalRuleBL.FetchById(Convert.ToInt32(rule));
                            if (objApprovalRule != null)
                            {
                                // Only Check if Strict FIlter is true
                                if (objApprovalRule.StrictFilter == true)
                                {
                                    // Rules with an empty Insurance_Country do not count, and a
                                    // rule naming the searched country leaves the flag as it was.
                                    if (!string.IsNullOrEmpty(objApprovalRule.Insurance_Country) && objApprovalRule.Insurance_Country != Ins_objSearch.Destination)
                                    {
                                        IsSearchCntry = true;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return IsSearchCntry;
        }

        #endregion

        #region MeetGreet

        /// <summary>
        /// Applies the travel policy to meet-and-greet results through SetPolicy with the
        /// "MeetGreet" key. Any exception, including a failed cast of SetPolicy's result, returns
        /// an empty list rather than the input. Callers then see no results instead of unfiltered
        /// ones.
        /// </summary>
        public static List<MeetGreet_Search_Result> MNG_FilterByApprovalRule(List<MeetGreet_Search_Result> ObjResultList, int UserId)
        {
            List<MeetGreet_Search_Result> objMNGProductQuotationList = new List<MeetGreet_Search_Result>();
            try
            {
                var userObj = UsersBL.FetchUserById(UserId);

                ObjResultList = (List<MeetGreet_Search_Result>)SetPolicy(ObjResultList, "MeetGreet");

                return ObjResultList;
            }
            catch (Exception)
            {
                return objMNGProductQuotationList;
            }
        }

        /// <summary>
        /// Works like the insurance attribute test, but on meet-and-greet results, reading the
        /// search request from the MeetGreet_RQ session entry. The two branches use different
        /// prices: MaxAmount compares TotalBasePrice, while the markup branches measure NetPrice.
        /// </summary>
        public static bool CheckAttributeValueForMeetGreet(this usp_GetTravelPolicyCheckList_ByCorporate_Result objPolicyResult, MeetGreet_Search_Result meetGreetResult)
        {
            bool IsValidStatus = false;
            bool CheckStatus = false;
            try
            {
                MeetGreet_Search_RQ objRQ = SessionHelper.GetObjectFromJson<MeetGreet_Search_RQ>(En_Session.MeetGreet_RQ.ToString());
                string attribute = objPolicyResult.Attribute;
                string attributeValue = objPolicyResult.AttributeValue;
                string operation = objPolicyResult.Operation;
                bool issuccess = Convert.ToBoolean(objPolicyResult.IsSuccess);
                bool ischecked = Convert.ToBoolean(objPolicyResult.IsChecked);
                string pattern = "";
                if (attribute == "MaxAmount")
                {
                    // The '#' is stripped and the rest is read as a decimal amount.
                    decimal _price = Convert.ToDecimal(attributeValue.Replace("#", ""));
                    decimal Price = meetGreetResult.TotalBasePrice;
                    // Operation names map as in the insurance test, including the case-insensitive
                    // "notequal" match for not equal.
                    if (operation == "=" || operation == "EqualTo" || operation == "In")
                        CheckStatus = (Price == _price);
                    else if (operation == "!=" || operation.ToLower().Contains("notequal") || operation == "NotIn")
                        CheckStatus = (Price != _price);
                    else if (operation == "GreaterThan")
                        CheckStatus = (Price > _price);
                    else if (operation == "GreaterOrEqualTo")
                        CheckStatus = (Price >= _price);
                    else if (operation == "LessThan")
                        CheckStatus = (Price < _price);
                    else if (operation == "LessThanOrEqualTo")
                        CheckStatus = (Price <= _price);
                    else
                        CheckStatus = false;
                }
                else if (attribute == En_CommonAttributes.MarkupAmount.ToString() || attribute == En_CommonAttributes.MarkupPercentage.ToString())
                {
                    // Calculate Added Price
                    decimal MarkupValue = Convert.ToDecimal(objPolicyResult.AttributeValue.Replace("#", "").Replace("%", ""));
                    decimal minprice = objRQ.minprice;
                    // Markup is measured from NetPrice rather than the TotalBasePrice used for
                    // MaxAmount. NetPrice 55 with minprice 50 gives 5, or 10 as a percentage. A
                    // minprice of 0 throws and ends as false.
                    decimal diff = (meetGreetResult.NetPrice - minprice);
                    if (attribute == En_CommonAttributes.MarkupPercentage.ToString())
                        diff = (diff / minprice) * 100;

                    if (operation == "=" || operation == "EqualTo" || operation == "In")
                        CheckStatus = (diff == MarkupValue);
                    else if (operation == "!=" || operation == "NotEqualTo" || operation == "NotIn")
                        CheckStatus = (diff != MarkupValue);
                    else if (operation == "GreaterThan")
                        CheckStatus = (diff > MarkupValue);
                    else if (operation == "GreaterOrEqualTo")
                        CheckStatus = (diff >= MarkupValue);
                    else if (operation == "LessThan")
                        CheckStatus = (diff < MarkupValue);
                    else if (operation == "LessThanOrEqualTo")
                        CheckStatus = (diff <= MarkupValue);
                    else
                        CheckStatus = false;
                }
                else
                    pattern = "";

                if (!string.IsNullOrEmpty(pattern))
                {
                    if (operation == "=" || operation == "EqualTo")
                        IsValidStatus = (attributeValue == pattern);
                    else if (operation == "!=")
                        IsValidStatus = (attributeValue != pattern);
                    else if (operation == "In")
                        IsValidStatus = attributeValue.Contains(pattern);
                    else if (operation == "NotIn")
                        IsValidStatus = !attributeValue.Contains(pattern);
                }
                else
                    IsValidStatus = CheckStatus;
            }
            catch (Exception ex)
            {
                // Every failure in this method, from parsing to division by zero, gives false.
                IsValidStatus = false;
            }
            return IsValidStatus;
        }

        /// <summary>
        /// Returns false once a strict-filter rule has MNG_Amount above 0 and the selected net
        /// total within it. It returns true when strict rules exist but none is met, and false when
        /// there are none. No zero-means-no-limit case exists here, so a strict rule with
        /// MNG_Amount 0 is never met and sets true. With MNG_Amount 50, a net total of 40 returns
        /// false, while 60 leaves the rule unmet.
        /// </summary>
        public static bool Mng_IsStrictFilterRule(int UserId, MeetGreet_Search_RQ MNG_objSearch)
        {
            var IsAllow = false;

            try
            {

                var userObj = UsersBL.FetchUserById(UserId);

                if (userObj != null)
                {
                    var levelObj = ApprovalLavelBL.FetchById(userObj.LevelId.Value);
                    if (levelObj != null)
                    {
                        if (levelObj.ApprovalRuleIds != null)
                        {
                            var RulesIDS = levelObj.ApprovalRuleIds.Split(',');

                            foreach (var rule in RulesIDS)
                            {
                                var objApprovalRule = ApprovalRuleBL.FetchById(Convert.ToInt32(rule));

                                if (objApprovalRule != null)
                                {
                                    // Only Check if Strict FIlter is true

                                    if (objApprovalRule.StrictFilter == true)
                                    {

                                        // Check Amount 
                                        if (objApprovalRule.MNG_Amount > 0 && MNG_objSearch.Selected_NetTotal <= objApprovalRule.MNG_Amount)
                                        {
                                            IsAllow = false;
                                            break;
                                        }

                                        // Reached when the amount test fails, which includes every
                                        // rule whose MNG_Amount is 0 or less.
                                        IsAllow = objApprovalRule.StrictFilter.Value;
                                    }
                                }
                            }
                        }
                    }
                }

                return IsAllow;

            }
            catch (Exception)
            {
                return IsAllow;
            }
        }

        /// <summary>
        /// Each direct-booking rule sets true when its MNG_Amount is above 0 and covers
        /// Selected_NetTotal, and false otherwise. The last such rule in the list therefore
        /// decides, and a rule with MNG_Amount 0 always sets false.
        /// </summary>
        public static bool Mng_IsDirectBookingRule(int UserId, MeetGreet_Search_RQ MNG_objSearch)
        {
            var IsAllow = false;

            try
            {

                var userObj = UsersBL.FetchUserById(UserId);

                if (userObj != null)
                {
                    var levelObj = ApprovalLavelBL.FetchById(userObj.LevelId.Value);
                    if (levelObj != null)
                    {
                        if (levelObj.ApprovalRuleIds != null)
                        {
                            var RulesIDS = levelObj.ApprovalRuleIds.Split(',');

                            foreach (var rule in RulesIDS)
                            {
                                var objApprovalRule = ApprovalRuleBL.FetchById(Convert.ToInt32(rule));

                                if (objApprovalRule != null)
                                {
                                    // Only Check if Direct Booking is true

                                    if (objApprovalRule.DirectBooking == true)
                                    {

                                        // Check Amount 
                                        if (objApprovalRule.MNG_Amount > 0 && MNG_objSearch.Selected_NetTotal <= objApprovalRule.MNG_Amount)
                                        {
                                            IsAllow = objApprovalRule.DirectBooking.Value;
                                            continue;
                                        }

                                        // This cancels any true left by an earlier direct-booking
                                        // rule.
                                        IsAllow = false;
                                    }
                                }
                            }
                        }
                    }
                }

                return IsAllow;

            }
            catch (Exception)
            {
                // Exceptions return IsAllow as set by the rules processed before the failure.
                return IsAllow;
            }
        }
        #endregion
    }
}
