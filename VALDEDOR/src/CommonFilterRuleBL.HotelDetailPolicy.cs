/*
 * Checks hotel room types against a corporate travel policy, and filters or checks hotel searches
 * against a user's approval rules. The policy is a list of rule nodes read from session by StId.
 * Each node names an attribute, an operation, a value, success and fail next ids and an optional
 * ActionId. IsInPolicyHotelDetail walks these nodes from the root for every room type, through
 * SetPolicyInHotelDetail and CheckAttributeValueForHotelDetail. It then marks each rate basis in
 * or out of policy. Hotel_FilterByApprovalRule and Hotel_CheckRule read the strict approval rules
 * of the user's approval level from the business layer.
 */
using AutoMapper;
using VALDEDOR.ApprovalDetails;
using VALDEDOR.Hotel;
using VALDEDOR.LavelApproval;
using VALDEDOR.Users;
using MELTAFEN.Models;
using TalviNex;
using TalviNex.Hotel;
using STPSessionHelper;
using ZentaVik;
using System;
using System.Collections.Generic;
using System.Linq;
using Webdiyer.WebControls.Mvc;

namespace VALDEDOR
{
    public static partial class CommonFilterRuleBL
    {

    /// <summary>
    /// Tests one policy node against a hotel detail and one of its room types. It returns true only
    /// when the node's attribute and operation are handled and the comparison holds.
    /// </summary>
    public static bool CheckAttributeValueForHotelDetail(this usp_GetTravelPolicyCheckList_ByCorporate_Result objPolicyResult, Hotel_RoomDetail_Result hotelDetail,RoomType _roomType)
        {
            try
            {
                bool isMatched = false;

                var objHotelSearch_RQ = SessionHelper.GetObjectFromJson<Hotel_Search_RQ>(En_Session.SearchCriteria.ToString());
                var ObjTravelPolicyOrignal = SessionHelper.GetObjectFromJson<List<usp_GetTravelPolicyCheckList_ByCorporate_Result>>(En_Session.TravelPolicyResult.ToString());


                var attribute = objPolicyResult.Attribute;
                var attributeValue = objPolicyResult.AttributeValue;
                var operation = objPolicyResult.Operation;
                var isSuccess = Convert.ToBoolean(objPolicyResult.IsSuccess);
                var isChecked = Convert.ToBoolean(objPolicyResult.IsChecked);
                if (attribute == "HotelStarRating")
                {
                    // Rule values carry '#' markers, so "#4#" becomes 4; a non-numeric value
                    // throws and the catch returns false.
                    decimal attVal = Convert.ToInt16(attributeValue.Replace("#", ""));
                    decimal primaryAtt = (decimal)(attribute == "HotelStarRating" ? hotelDetail.HotelDetail.HotelCategory : hotelDetail.HotelDetail.Distance);

                    // "=", "EqualTo" and "In" all mean equality. Any inequality test matches "!=",
                    // "NotIn" or any operation containing "notequal" in any case. An operation not
                    // listed falls through to the false result at the end.
                    if (operation == "=" || operation == "EqualTo" || operation == "In")
                    {
                        return primaryAtt == attVal;
                    }
                    else if (operation == "!=" || operation.ToLower().Contains("notequal") || operation == "NotIn")
                    {
                        return primaryAtt != attVal;

                    }
                    else if (operation == "GreaterThan")
                    {
                        return primaryAtt > attVal;

                    }
                    else if (operation == "GreaterOrEqualTo")
                    {
                        return primaryAtt >= attVal;

                    }
                    else if (operation == "LessThan")
                    {
                        return primaryAtt < attVal;

                    }
                    else if (operation == "LessThanOrEqualTo")
                    {
                        return primaryAtt <= attVal;
                    }
                }

                else if (attribute == "HotelChain")
                {

                }
                else if (attribute == "HotelName")
                {
                    // The rule value may list several names, and a match means the hotel name
                    // appears inside it. For example "#Grand Plaza#Sea View#" matches a hotel
                    // named "Sea View". An empty hotel name is contained in any string.
                    string attVal = attributeValue.Replace("#", "");
                    string primaryAtt = (attribute == "HotelName" ? hotelDetail.HotelDetail.HotelName : "");
                    if (operation == "=" || operation == "EqualTo" || operation == "In")
                    {
                        return attVal.Contains(primaryAtt);

                    }
                    else if (operation == "!=" || operation.ToLower().Contains("notequal") || operation == "NotIn")
                    {
                        return !attVal.Contains(primaryAtt);

                    }

                }
                else if (attribute == "NearByInKm")
                {

                }
                else if (attribute == "ProjectLocationLongitude")
                {

                }
                else if (attribute == "ProjectLocationLatitude")
                {

                }
                else if (attribute == "HotelRoomInclusion")
                {
                }
                else if (attribute == "MaxAmount")
                {
                    // Prices are parsed as Int32; a non-numeric rule amount throws and the rule
                    // evaluates to false through the catch.
                    int price = Convert.ToInt32(attributeValue.Replace("#", ""));


                    // Every rate basis of the room type must satisfy the test. With a limit of
                    // 5000 and LessThan, net prices 4200 and 4800 match, but 4200 and 5200 do not.
                    // An empty RateBasisList matches every operation.
                    if (operation == "=" || operation == "EqualTo" || operation == "In")
                    {
                        return _roomType.RateBasisList.All(x => x.NetPrice == price);

                    }
                    else if (operation == "!=" || operation.ToLower().Contains("notequal") || operation == "NotIn")
                    {
                        return _roomType.RateBasisList.All(x => x.NetPrice != price);

                    }
                    else if (operation == "GreaterThan")
                    {
                        return _roomType.RateBasisList.All(x => x.NetPrice > price);

                    }
                    else if (operation == "GreaterOrEqualTo")
                    {
                        return _roomType.RateBasisList.All(x => x.NetPrice >= price);

                    }
                    else if (operation == "LessThan")
                    {
                        return _roomType.RateBasisList.All(x => x.NetPrice < price);

                    }
                    else if (operation == "LessThanOrEqualTo")
                    {
                        return _roomType.RateBasisList.All(x => x.NetPrice <= price);

                    }
                }
                else if (attribute == En_CommonAttributes.PricePercentCompareinGroup.ToString() || attribute == En_CommonAttributes.PricePercentCompare.ToString())
                {

                    // Strips both '#' and '%', so "#10%" becomes 10.
                    var attVal = Convert.ToDecimal(objPolicyResult.AttributeValue.Replace("#", "").Replace("%", ""));
                    // The reference is the cheapest net price across every rate basis of every
                    // room type in the hotel. An empty list at any level makes Min throw, and the
                    // catch returns false.
                    decimal minValue = hotelDetail.RoomList.Min(x => x.RoomTypeList.Min(y => y.RateBasisList.Min(z => z.NetPrice)));

                    // Percent above the cheapest price: with a minimum of 100, a net price of 110
                    // gives 10. A minimum of 0 makes the decimal division throw, giving false.
                    // Both attribute names use the same formula in every operation.
                    if (operation == "=" || operation == "EqualTo" || operation == "In")
                    {
                       if (attribute==En_CommonAttributes.PricePercentCompare.ToString())
                            return _roomType.RateBasisList.All(x => ((x.NetPrice - minValue) / minValue * 100) == attVal);
                        else
                            return _roomType.RateBasisList.All(x => ((x.NetPrice - minValue) / minValue * 100) == attVal);

                    }
                    else if (operation == "!=" || operation == "NotEqualTo" || operation == "NotIn")
                    {
                       if (attribute == En_CommonAttributes.PricePercentCompare.ToString())
                            return _roomType.RateBasisList.All(x => ((x.NetPrice - minValue) / minValue * 100) != attVal);
                        else
                            return _roomType.RateBasisList.All(x => ((x.NetPrice - minValue) / minValue * 100) != attVal);
                    }
                    else if (operation == "GreaterThan")
                    {
                        if (attribute == En_CommonAttributes.PricePercentCompare.ToString())
                            return _roomType.RateBasisList.All(x => ((x.NetPrice - minValue) / minValue * 100) > attVal);
                        else
                            return _roomType.RateBasisList.All(x => ((x.NetPrice - minValue) / minValue * 100) > attVal);
                    }
                    else if (operation == "GreaterOrEqualTo")
                    {
                        if (attribute == En_CommonAttributes.PricePercentCompare.ToString())
                            return _roomType.RateBasisList.All(x => ((x.NetPrice - minValue) / minValue * 100) >= attVal);
                        else
                            return _roomType.RateBasisList.All(x => ((x.NetPrice - minValue) / minValue * 100) >= attVal);
                    }
                    else if (operation == "LessThan")
                    {
                        if (attribute == En_CommonAttributes.PricePercentCompare.ToString())
                            return _roomType.RateBasisList.All(x => ((x.NetPrice - minValue) / minValue * 100) < attVal);
                        else
                            return _roomType.RateBasisList.All(x => ((x.NetPrice - minValue) / minValue * 100) < attVal);
                    }
                    else if (operation == "LessThanOrEqualTo")
                    {
                        if (attribute == En_CommonAttributes.PricePercentCompare.ToString())
                            return _roomType.RateBasisList.All(x => ((x.NetPrice - minValue) / minValue * 100) <= attVal);
                        else
                            return _roomType.RateBasisList.All(x => ((x.NetPrice - minValue) / minValue * 100) <= attVal);
                    }
                }
                // Reached for attributes with empty branches, such as HotelChain or NearByInKm,
                // and for unrecognised operations or attributes, all of which count as not
                // matched.
                return isMatched;
            }
        catch (Exception ex)
        {
            // Any parse, null or division failure counts as not matched, so the walk follows the
            // node's fail branch.
            return false;
        }


    }


        /// <summary>
        /// Walks the policy node tree recursively from StId for one room type and returns the
        /// ActionId of the first matched node that has one. The caller reads 1 as in policy, 2 as
        /// out of policy and 0 as neither. The walk keeps no record of visited ids, so the success
        /// and fail links must not form a loop.
        /// </summary>
        public static short SetPolicyInHotelDetail(this Hotel_RoomDetail_Result _result,RoomType _roomType, int StId)
        {
            short ActionId = 0;
            var ObjTravelPolicyOrignal = SessionHelper.GetObjectFromJson<List<usp_GetTravelPolicyCheckList_ByCorporate_Result>>(En_Session.TravelPolicyResult.ToString());

            // A StId with no node ends the walk with 0, which is also how a chain ends when a next
            // id points nowhere.
            usp_GetTravelPolicyCheckList_ByCorporate_Result objPolicyResult = ObjTravelPolicyOrignal.Where(x => x.StId == StId).FirstOrDefault();

            if (objPolicyResult == null)
            {
                return 0;
            }
            var isSuccess = false;
            var isSkip = objPolicyResult.IsSuccess;
            var isChecked = objPolicyResult.IsChecked;
            // Nodes not yet checked are evaluated against the room. Checked nodes reuse their
            // stored IsSuccess, with null treated as failure.
            if (isChecked == null || !Convert.ToBoolean(isChecked))
            {
                isSuccess = objPolicyResult.CheckAttributeValueForHotelDetail(_result, _roomType);
            }
            else if (Convert.ToBoolean(isChecked))
            {
                isSuccess = ((objPolicyResult.IsSuccess ?? false) && Convert.ToBoolean(objPolicyResult.IsSuccess));
            }


            ///////////// If Matched
            if (isSuccess)
            {
                // ToString on a null nullable gives an empty string, so this only tests whether
                // ActionId has a value. A matched node without an ActionId continues to its
                // success branch.
                if (!string.IsNullOrEmpty(objPolicyResult.ActionId.ToString()))
                {
                    return Convert.ToInt16(objPolicyResult.ActionId.Value);
                }
            }
            // Picks the success or fail link; if the chosen link is null the walk stops with 0.
            if (!string.IsNullOrEmpty((isSuccess) ? objPolicyResult.SuccessStId.ToString() : objPolicyResult.FailStId.ToString()))
            {
                var NextId = Convert.ToInt16((isSuccess) ? objPolicyResult.SuccessStId.Value : objPolicyResult.FailStId.Value);
                if (NextId > 0)
                {
                    // A next id with no node makes obj null and this line throws. That exception
                    // reaches the caller's catch, which stops marking the remaining rooms.
                    var obj = ObjTravelPolicyOrignal.Where(x => x.StId == NextId).FirstOrDefault();
                    if (obj.Attribute == "PriceCompareinGroup" || obj.Attribute == "PricePercentCompareinGroup")
                    {
                        // When the next node is a group price comparison, the current node's id is
                        // stored in GroupStId before that node is evaluated.
                        GroupStId = Convert.ToInt16(objPolicyResult.StId);
                    }
                }
                // The value of the branch followed becomes this node's result. A non-positive
                // NextId is looked up the same way and usually ends with 0.
                ActionId = _result.SetPolicyInHotelDetail(_roomType, NextId);
            }
            else
            {
                return 0;
            }
            return ActionId;
        }


        /// <summary>
        /// Reads the hotel detail and the policy list from session and sets the policy flags on
        /// every rate basis. It returns the same detail object, with its rooms changed in place.
        /// </summary>
        public static Hotel_RoomDetail_Result IsInPolicyHotelDetail(int UserId)
        {
            var Session_SearchRQ = SessionHelper.GetObjectFromJson<Hotel_Search_RQ>((En_Session.SearchCriteria.ToString()));
          var _result = SessionHelper.GetObjectFromJson<Hotel_RoomDetail_Result>((En_Session.HotelDetailData.ToString()));
            try
            {
                var ObjTravelPolicy = new HotelSearchPolicyFilter();
               

                List<usp_GetTravelPolicyCheckList_ByCorporate_Result> ObjTravelPolicyOrignal = SessionHelper.GetObjectFromJson<List<usp_GetTravelPolicyCheckList_ByCorporate_Result>>(En_Session.TravelPolicyResult.ToString());





                // With no policy list in session, the detail is returned with its flags as loaded.
                if (ObjTravelPolicyOrignal != null)
                {
                    // The root node id is taken from the first entry. An empty list throws here,
                    // and the catch returns the detail without flags changed.
                    short startstid = Convert.ToInt16(ObjTravelPolicyOrignal.FirstOrDefault().startstid);

                    foreach (var room in _result.RoomList)
                    {
                        foreach (var roomType in room.RoomTypeList)
                        {
                            // One walk per room type, so all rate bases in a room type share its
                            // result.
                            var inmatchedCount = _result.SetPolicyInHotelDetail(roomType,startstid);

                            if (inmatchedCount == 1)
                            {
                                roomType.RateBasisList.ForEach(x =>
                                {
                                    x.Is_InPolicy=true;
                                    x.Is_OutPolicy=false;
                                });
                            }
                            else if (inmatchedCount == 2)
                            {
                                roomType.RateBasisList.ForEach(x =>
                                {
                                    x.Is_InPolicy=false;
                                    x.Is_OutPolicy=true;
                                });
                            }
                            else if (inmatchedCount == 0)
                            {
                                roomType.RateBasisList.ForEach(x =>
                                {
                                    x.Is_InPolicy=false;
                                    x.Is_OutPolicy=false;
                                });
                            }
                        }
                    }




                }
                return _result;
            }
            catch (Exception )
            {
                // On failure the detail keeps the flags already set for earlier room types.
                return _result;
            }
         
        }

        #region Filter By User Approval Rules
        /// <summary>
        /// Narrows the session hotel search results using the strict approval rules of the user's
        /// approval level. It returns the result as a single page.
        /// </summary>
        public static PagedList<Hotel_Search_Result> Hotel_FilterByApprovalRule(int UserId, Hotel_Search_RQ ObjSearchRQ)
        {
            List<Hotel_Search_Result> lstHotel_Search_Result = new List<Hotel_Search_Result>();
            List<Hotel_Search_Result> PriceLstHotel_Search_Result = new List<Hotel_Search_Result>();
            try
            {
                bool IsFiltered = false;
                var HotelFiterBasedOnRule = new HotelSearchFilter();
                var user = UsersBL.FetchUserById(UserId);
                if (user != null)
                {
                    if (user.LevelId != null)
                    {
                        var objApprovalLevel = ApprovalLavelBL.FetchById(Convert.ToInt32(user.LevelId));
                        if (objApprovalLevel != null)
                        {
                            if (!string.IsNullOrEmpty(objApprovalLevel.ApprovalRuleIds))
                            {
                                // ApprovalRuleIds is a comma-separated list of rule ids. A
                                // non-numeric entry throws, and the exception is logged and
                                // rethrown below.
                                var tStartIds = objApprovalLevel.ApprovalRuleIds.Split(',');
                                for (int i = 0; i < tStartIds.Length; i++)
                                {
                                    // A fresh filter per rule, so one rule's price or rating
                                    // limits never carry into the next.
                                    HotelFiterBasedOnRule = new HotelSearchFilter();


                                    var ObjApprovalRule = ApprovalRuleBL.FetchById(Convert.ToInt32(tStartIds[i]));
                                    if (ObjApprovalRule != null)
                                    {
                                        if (ObjApprovalRule.StrictFilter ?? false)
                                        {
                                            // Hotel_Amount is a per-night limit scaled by the stay
                                            // length. With 4000 and 3 nights the range is 1 to
                                            // 12000. A null Hotel_Amount throws here.
                                            if (ObjApprovalRule.Hotel_Amount.Value > 0)
                                            {
                                                HotelFiterBasedOnRule.FromPrice = 1;
                                                HotelFiterBasedOnRule.ToPrice = ObjApprovalRule.Hotel_Amount.Value * ObjSearchRQ.Night;
                                            }

                                            if (Convert.ToInt16(ObjApprovalRule.Hotel_Rating) > 0)
                                            {
                                                // A positive rating restricts results to that single
                                                // rating.
                                                HotelFiterBasedOnRule.SelectedRating = new List<string>();
                                                HotelFiterBasedOnRule.SelectedRating.Add(ObjApprovalRule.Hotel_Rating.ToString());
                                            }

                                            lstHotel_Search_Result = HotelCommonBL.FilterResultByApprovalRule(HotelFiterBasedOnRule);
                                            // Results are a union over strict rules, so a hotel
                                            // passes if any strict rule admits it.
                                            PriceLstHotel_Search_Result = PriceLstHotel_Search_Result.Concat(lstHotel_Search_Result).Distinct().ToList();

                                            // Keeps one hotel per HotelCode, namely the first
                                            // found, from the earliest rule that admitted it.
                                            PriceLstHotel_Search_Result = PriceLstHotel_Search_Result.GroupBy(x => x.HotelCode).Select(x => x.First()).ToList();
                                            IsFiltered = true; // flag to assign new filter list to hotel list
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                // Without any strict rule the list is the one already in session, unchanged.
                if (!IsFiltered)
                {
                    // If Rule Not Found than Bind old list 
                    PriceLstHotel_Search_Result = SessionHelper.GetObjectFromJson<List<Hotel_Search_Result>>(En_Session.HotelSearchResultCustom.ToString());
                }
                else
                {
                    // The filtered list replaces the session list, so later reads of
                    // HotelSearchResultCustom see only admitted hotels.
                    SessionHelper.SetObjectAsJson(En_Session.HotelSearchResultCustom.ToString(), PriceLstHotel_Search_Result);

                }
                // Everything is returned as page 1 with a page size of 5000.
                return new PagedList<Hotel_Search_Result>(PriceLstHotel_Search_Result, 1, 5000, 1);
            }
            catch (Exception ex)
            {
                // Unlike the other methods, failures here are logged and rethrown, not turned into
                // a default result.
                Log.Error($"Error in Hotel_FilterByApprovalRule UserId {UserId}", ex);
                throw;
            }
        }
        #endregion
        #region Check Strict Rule For Hotel
        /// <summary>
        /// Returns true when the search breaks the last strict approval rule checked, and false
        /// when that rule is met or none apply. Each strict rule overwrites the result. For
        /// example, with rules A (broken) then B (met), the result is false.
        /// </summary>
        public static bool Hotel_CheckRule(Hotel_Search_RQ ObjSearchRQ, int UserId)
        {
            bool CheckStrict = false;

            Country objCountry = new Country();
            City objCity = new City();
            // Destination is split as city, country, as in "Paris, France". A null destination
            // throws to the caller, since this runs before the try. A value without a comma fails
            // inside the try when index 1 is read.
            string[] sHtlDest = ObjSearchRQ.Destination.Split(',');
            try
            {
                var user = UsersBL.FetchUserById(UserId);
                if (user != null)
                {
                    // A user without a LevelId throws here and the catch returns false.
                    var objApprovalLevel = ApprovalLavelBL.FetchById(user.LevelId.Value);
                    if (objApprovalLevel != null)
                    {
                        if (objApprovalLevel.ApprovalRuleIds != null)
                        {
                            var tStartIds = objApprovalLevel.ApprovalRuleIds.Split(',');
                            for (int i = 0; i < tStartIds.Length; i++)
                            {
                                var ObjApprovalRule = ApprovalRuleBL.FetchById(Convert.ToInt32(tStartIds[i]));

                                if (ObjApprovalRule != null)
                                {
                                    if (ObjApprovalRule.StrictFilter ?? false)
                                    {
                                        objCountry = new Country();
                                        objCity = new City();
                                        if (!string.IsNullOrEmpty(ObjApprovalRule.Hotel_Country))
                                        {
                                            // objCountry and objCity start empty for each rule, so
                                            // a rule that leaves the field empty does not take an
                                            // earlier rule's location.
                                            objCountry = HotelCommonBL.FetchHotelCountryById(ObjApprovalRule.Hotel_Country);
                                        }

                                        if (!string.IsNullOrEmpty(ObjApprovalRule.Hotel_Country))
                                        {
                                            // A city is only looked up when the rule also names a
                                            // country. A city alone leaves objCity empty, which
                                            // matches any city.
                                            if (!string.IsNullOrEmpty(ObjApprovalRule.Hotel_City))
                                            {
                                                objCity = HotelCommonBL.FetchHotelCityById(Convert.ToInt32(ObjApprovalRule.Hotel_City));
                                            }
                                        }

                                        // Hotel_days 0 means no night limit. With a limit of 5, a
                                        // 3-night stay passes and a 6-night stay breaks the rule.
                                        // A negative limit satisfies neither test.
                                        if ((ObjApprovalRule.Hotel_days > 0 && ObjSearchRQ.Night <=  ObjApprovalRule.Hotel_days) || (ObjApprovalRule.Hotel_days == 0))
                                        {
                                            // A rule without a country matches any destination
                                            // country. The same holds for the city on the next
                                            // test.
                                            if ((objCountry.CountryName != null && objCountry.CountryName == sHtlDest[1].Trim()) || objCountry.CountryName == null)
                                            {
                                                if ((objCity.CityName != null && objCity.CityName == sHtlDest[0].Trim()) || objCity.CityName == null)
                                                {
                                                    // The rule is met, so this rule's result is false
                                                    // and the loop moves on.
                                                    CheckStrict = false;
                                                    continue;
                                                }
                                            }
                                        }
                                        // Any failed test for this rule (nights, country or city)
                                        // marks the search as breaking it.
                                        CheckStrict = true;

                                    }
                                }
                            }


                        }

                    }
                }
                return CheckStrict;
            }
            catch (Exception ex)
            {
                // Returns the value reached before the failure, which is false if no strict rule
                // had been checked.
                return CheckStrict;
            }
        } 
        #endregion
    }
}
