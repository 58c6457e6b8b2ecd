/*
 * Tags hotel search results and room rates held in the session with travel-policy rule ids and
 * favourite-trip markers, and runs supplier room lookups as worker callbacks. The session JSON is
 * the shared state: each method reads a list or room detail object, changes it in place, and
 * writes it back, so a change only persists once that write happens. The policy methods run in
 * pairs: an Apply method stamps unassigned items with the filter's rule id and preference, then
 * the matching Filter method compares the approved items against a margin over the lowest price
 * and clears any item above it. Each room search callback takes a CompositeHotelClass state, calls
 * one supplier lookup, stores the rooms on that state and calls Set on the shared s_reset7.
 */
using Microsoft.AspNetCore.Http;
using TalviNex;
using TalviNex.Hotel;
using STPSessionHelper;
using ZentaVik;
using ObbeMex.Hotel;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.ServiceModel;
using System.Text;

namespace VALDEDOR.Hotel
{
    public static partial class HotelSearchBL
    {
        /// <summary>
        /// Marks session search results as favourites by matching HotelName, so every result with a
        /// matching name is marked. With a positive TripId only that trip is used; otherwise the
        /// stored favourites for this search and user are looked up.
        /// </summary>
        public static void setFavouriteSearch(int SearchId, int UserId, int TripId = 0)
        {
            List<Hotel_Search_Result> lstRoom = SessionHelper.GetObjectFromJson<List<Hotel_Search_Result>>(En_Session.HotelResult_Search.ToString());

            if (lstRoom != null)
            {
                if (TripId > 0)
                {
                    var objFavouriteTrip = VALDEDOR.FavouriteTripBL.FetchById(TripId);
                    if (objFavouriteTrip != null)
                        lstRoom.Where(s => s.HotelName == objFavouriteTrip.HotelName).ToList().ForEach(s => { s.FavouriteTripId = objFavouriteTrip.TripId; s.IsFavourite = true; });
                }
                else
                {
                    // In this branch TripId is zero or negative and is passed on unchanged.
                    List<MELTAFEN.Models.spGetFavouriteSearchResult_Result> getFavResult = FavouriteTripBL.GetFavouriteResult(En_BookingType.Hotel.ToString(), SearchId, UserId, TripId);
                    if (getFavResult.Count > 0)
                    {
                        foreach (var favRslt in getFavResult)
                        {
                            // When several favourites share a hotel name, each one overwrites the
                            // previous, so the last TripId in getFavResult is the one that stays.
                            lstRoom.Where(s => s.HotelName == favRslt.HotelName).ToList().ForEach(s => { s.FavouriteTripId = favRslt.TripId; s.IsFavourite = true; });
                        }
                    }
                }

            }
            // The sort puts higher FavouriteTripId values first. OrderByDescending is stable, so
            // ties keep their earlier order. When there were no results, the session is left
            // untouched.
            if (lstRoom != null)
                SessionHelper.SetObjectAsJson(En_Session.HotelResult_Search.ToString(), lstRoom.ToList().OrderByDescending(o => o.FavouriteTripId).ToList());
        }

        /// <summary>
        /// Stamps the policy on the session results, then withdraws approval from any approved
        /// hotel priced above the allowed margin. The session is read again after
        /// ApplyPolicyForPrice because that method writes a new JSON copy.
        /// </summary>
        public static void FilterHotelResultUsingRuleApplyPolicy(HotelSearchPolicyFilter objHotelSearchFilter)
        {
            List<Hotel_Search_Result> listHotels = null;
            ApplyPolicyForPrice(objHotelSearchFilter);
            listHotels = SessionHelper.GetObjectFromJson<List<Hotel_Search_Result>>(En_Session.HotelResult_Search.ToString());
            // These are the same objects as in listHotels, so clearing fields below also changes
            // listHotels, which is what gets saved.
            List<Hotel_Search_Result> listApprovedHotels = listHotels.Where(c => c.ApprovalRuleId == objHotelSearchFilter.ApprovalRuleId).ToList();
            if (listApprovedHotels.Count > 0 && objHotelSearchFilter.Hotel_PerMarginfromlowestfare > 0)
            {
                // The base price is the cheapest approved hotel when
                // Hotel_Considerinpolicylowestfare is set, and otherwise the cheapest of all
                // results.
                decimal minAmount = objHotelSearchFilter.Hotel_Considerinpolicylowestfare ? listApprovedHotels.Min(c => c.PriceFrom) : listHotels.Min(c => c.PriceFrom);
                // Example: a minimum of 100 with a margin of 10 gives 110. A hotel at 115 loses
                // its rule, and one at exactly 110 keeps it because the test is strict.
                decimal schedulePrice = minAmount + ((objHotelSearchFilter.Hotel_PerMarginfromlowestfare * minAmount) / 100);
                foreach (var hotel in listApprovedHotels)
                {
                    if (hotel.PriceFrom > schedulePrice)
                    {
                        // A rule id of 0 passes the <= 0 test in ApplyPolicyForPrice, so a later
                        // Apply call can stamp this hotel with another rule.
                        hotel.ApprovalRuleId = 0;
                        hotel.PreferedNo = 0;
                    }
                }
                // Saved only when a margin was applied; otherwise the session keeps
                // ApplyPolicyForPrice's output.
                SessionHelper.SetObjectAsJson(En_Session.HotelResult_Search.ToString(), listHotels);
            }
        }

        /// <summary>
        /// Only results with no rule (ApprovalRuleId &lt;= 0) are stamped, so a result that already
        /// has a rule keeps it and the first matching filter wins.
        /// </summary>
        public static void ApplyPolicyForPrice(HotelSearchPolicyFilter objHotelSearchFilter)
        {
            var request = SessionHelper.GetObjectFromJson<Hotel_Search_RQ>(En_Session.RQforHotelSearch.ToString());
            List<Hotel_Search_Result> listHotels = null;
            // If the results key is missing from the session, nothing is read or written.
            if (HttpContextHelper.Current.Session.GetString(En_Session.HotelResult_Search.ToString()) != null)
            {
                listHotels = SessionHelper.GetObjectFromJson<List<Hotel_Search_Result>>(En_Session.HotelResult_Search.ToString());
                for (int i = listHotels.Count - 1; i >= 0; i--)
                {
                    // Example: with Hotel_Rating 4 only category-4 hotels are stamped; with 0 or
                    // below, every unassigned hotel is.
                    if (listHotels[i].ApprovalRuleId <= 0 && (objHotelSearchFilter.Hotel_Rating <= 0 || listHotels[i].HotelCategory == objHotelSearchFilter.Hotel_Rating))
                    {
                        listHotels[i].ApprovalRuleId = objHotelSearchFilter.ApprovalRuleId;
                        listHotels[i].PreferedNo = objHotelSearchFilter.Preference;
                    }
                }
                SessionHelper.SetObjectAsJson(En_Session.HotelResult_Search.ToString(), listHotels);

            }
        }

        /// <summary>
        /// Does the same as FilterHotelResultUsingRuleApplyPolicy, but for each rate basis nested
        /// under rooms and room types in the session's room detail, comparing NetPrice against
        /// Hotel_PerMarginforRoom.
        /// </summary>
        public static void FilterHotelResultUsingRuleApplyPolicyDetails(HotelSearchPolicyFilter objHotelSearchFilter)
        {
            Hotel_RoomDetail_Result listHotelsDetails = null;
            ApplyPolicyForPriceDetails(objHotelSearchFilter);
            listHotelsDetails = SessionHelper.GetObjectFromJson<Hotel_RoomDetail_Result>(En_Session.HotelResult_RoomDetail.ToString());
            List<RateBasis> listApprovedHotelsDetails = new List<RateBasis>();

            for (int i = listHotelsDetails.RoomList.Count - 1; i >= 0; i--)
            {
                for (int j = listHotelsDetails.RoomList[i].RoomTypeList.Count - 1; j >= 0; j--)
                {
                    for (int k = listHotelsDetails.RoomList[i].RoomTypeList[j].RateBasisList.Count - 1; k >= 0; k--)
                    {
                        if (listHotelsDetails.RoomList[i].RoomTypeList[j].RateBasisList[k].ApprovalRuleId == objHotelSearchFilter.ApprovalRuleId)
                        {
                            var AppHotel = new RateBasis();
                            AppHotel = listHotelsDetails.RoomList[i].RoomTypeList[j].RateBasisList[k];
                            listApprovedHotelsDetails.Add(AppHotel);
                        }
                    }
                }
            }

            if (listApprovedHotelsDetails.Count > 0 && objHotelSearchFilter.Hotel_PerMarginforRoom > 0)
            {
                // Without Hotel_Considerinpolicylowestfare, the base is the lowest NetPrice across
                // every rate basis of every room type.
                decimal minAmount = objHotelSearchFilter.Hotel_Considerinpolicylowestfare ? listApprovedHotelsDetails.Min(c => c.NetPrice) : listHotelsDetails.RoomList.SelectMany(r => r.RoomTypeList).SelectMany(t => t.RateBasisList).Min(c => c.NetPrice);
                // Example: a minimum NetPrice of 200 with a room margin of 5 gives 210, and any
                // approved rate above 210 is cleared.
                decimal schedulePrice = minAmount + ((objHotelSearchFilter.Hotel_PerMarginforRoom * minAmount) / 100);

                foreach (var FilterHotel in listApprovedHotelsDetails)
                {
                    if (FilterHotel.NetPrice > schedulePrice)
                    {
                        FilterHotel.ApprovalRuleId = 0;
                        FilterHotel.PreferedNo = 0;
                    }
                }
                // Written back only when a margin was applied; the Apply step has already saved
                // the stamped rules.
                SessionHelper.SetObjectAsJson(En_Session.HotelResult_RoomDetail.ToString(), listHotelsDetails);
            }
        }

        /// <summary>
        /// Proceeds only when the search results key exists in the session, then reads and stamps
        /// the room detail object.
        /// </summary>
        public static void ApplyPolicyForPriceDetails(HotelSearchPolicyFilter objHotelSearchFilter)
        {
            var request = SessionHelper.GetObjectFromJson<Hotel_Search_RQ>(En_Session.RQforHotelSearch.ToString());
            Hotel_RoomDetail_Result listHotelsDetails = null;
            if (HttpContextHelper.Current.Session.GetString(En_Session.HotelResult_Search.ToString()) != null)
            {
                listHotelsDetails = SessionHelper.GetObjectFromJson<Hotel_RoomDetail_Result>(En_Session.HotelResult_RoomDetail.ToString());
                for (int i = listHotelsDetails.RoomList.Count - 1; i >= 0; i--)
                {
                    for (int j = listHotelsDetails.RoomList[i].RoomTypeList.Count - 1; j >= 0; j--)
                    {
                        for (int k = listHotelsDetails.RoomList[i].RoomTypeList[j].RateBasisList.Count - 1; k >= 0; k--)
                        {
                            // The rating test uses the single HotelDetail category, so when a
                            // rating is set, either every unassigned rate basis is stamped or none
                            // is.
                            if (listHotelsDetails.RoomList[i].RoomTypeList[j].RateBasisList[k].ApprovalRuleId <= 0 && (objHotelSearchFilter.Hotel_Rating <= 0 || listHotelsDetails.HotelDetail.HotelCategory == objHotelSearchFilter.Hotel_Rating))
                            {
                                listHotelsDetails.RoomList[i].RoomTypeList[j].RateBasisList[k].ApprovalRuleId = objHotelSearchFilter.ApprovalRuleId;
                                listHotelsDetails.RoomList[i].RoomTypeList[j].RateBasisList[k].PreferedNo = objHotelSearchFilter.Preference;
                            }
                        }
                    }
                }
                SessionHelper.SetObjectAsJson(En_Session.HotelResult_RoomDetail.ToString(), listHotelsDetails);
            }
        }

        /// <summary>
        /// Worker callback. It returns without calling Set when the state, its ContextRef or
        /// objSearch is missing, and it also skips Set when the lookup throws.
        /// </summary>
        public static void RezLiveRoomSearch(Object state)
        {
            var objContextClass = state as CompositeHotelClass;
            try
            {
                if (objContextClass == null || objContextClass.ContextRef == null || objContextClass.objSearch == null)
                    return;
                var rezLiveRoomResult = Hotel_GetRoomsWS.RezLive_GetRooms(objContextClass.objSearch);
                objContextClass.listRoomResult = rezLiveRoomResult;
                // Set runs only after listRoomResult is assigned, so a thread that waits on
                // s_reset7 finds the rooms already stored.
                s_reset7.Set();
            }
            catch (Exception ex)
            {
                Log.Error("Error in RezliveRoomSearch", ex);
                // The exception is logged and then reported as a warning tagged with the supplier
                // code instead of being rethrown.
                ErrorHandling.ErrorMessageRoleWise(ErrorHandling.CustomErrorMessage(En_ExceptionType.WARN, System.Reflection.MethodBase.GetCurrentMethod(), ex, OBVATOStaticData.RezLive), true);
            }
        }

        /// <summary>
        /// Same callback pattern as RezLiveRoomSearch, using the HotelRack room lookup.
        /// </summary>
        public static void HotelRackRoomSearch(Object state)
        {
            var objContextClass = state as CompositeHotelClass;
            try
            {
                if (objContextClass == null || objContextClass.ContextRef == null || objContextClass.objSearch == null)
                    return;
                var hotelRackRoomResult = Hotel_GetRoomsWS.HotelRack_GetRooms(objContextClass.objSearch);
                objContextClass.listRoomResult = hotelRackRoomResult;
                s_reset7.Set();
            }
            catch (Exception ex)
            {
                Log.Error("Error in HotelRackRoomSearch", ex);
                ErrorHandling.ErrorMessageRoleWise(ErrorHandling.CustomErrorMessage(En_ExceptionType.WARN, System.Reflection.MethodBase.GetCurrentMethod(), ex, OBVATOStaticData.HotelRack), true);
            }
        }

        /// <summary>
        /// Same callback pattern, using Hotel_GetRoomsWS.GetRooms.
        /// </summary>
        public static void DotwRoomSearch(Object state)
        {
            var objContextClass = state as CompositeHotelClass;
            try
            {
                if (objContextClass == null || objContextClass.ContextRef == null || objContextClass.objSearch == null)
                    return;
                var dotwRoomResult = Hotel_GetRoomsWS.GetRooms(objContextClass.objSearch);
                objContextClass.listRoomResult = dotwRoomResult;
                s_reset7.Set();
            }
            catch (Exception ex)
            {
                Log.Error("Error in DOTWRoomSearch", ex);
                ErrorHandling.ErrorMessageRoleWise(ErrorHandling.CustomErrorMessage(En_ExceptionType.WARN, System.Reflection.MethodBase.GetCurrentMethod(), ex, OBVATOStaticData.HotelRack), true);
            }
        }

        /// <summary>
        /// Same callback pattern, using the TBO room lookup and reporting errors with TBOCode.
        /// </summary>
        public static void TBORoomSearch(Object state)
        {
            var objContextClass = state as CompositeHotelClass;
            try
            {
                if (objContextClass == null || objContextClass.ContextRef == null || objContextClass.objSearch == null)
                    return;
                var tboRoomResult = Hotel_GetRoomsWS.TBO_GetRooms(objContextClass.objSearch);
                objContextClass.listRoomResult = tboRoomResult;
                s_reset7.Set();
            }
            catch (Exception ex)
            {
                Log.Error("Error in TBORoomSearch", ex);
                ErrorHandling.ErrorMessageRoleWise(ErrorHandling.CustomErrorMessage(En_ExceptionType.WARN, System.Reflection.MethodBase.GetCurrentMethod(), ex, OBVATOStaticData.TBOCode), true);
            }
        }

        /// <summary>
        /// Same callback pattern, using the Ibyta room lookup.
        /// </summary>
        public static void IbytaRoomSearch(Object state)
        {
            var objContextClass = state as CompositeHotelClass;
            try
            {
                if (objContextClass == null || objContextClass.ContextRef == null || objContextClass.objSearch == null)
                    return;
                var ibytaRoomResult = Hotel_GetRoomsWS.Ibyta_GetRooms(objContextClass.objSearch);
                objContextClass.listRoomResult = ibytaRoomResult;
                s_reset7.Set();
            }
            catch (Exception ex)
            {
                Log.Error("Error in IbytaRoomSearch", ex);
                ErrorHandling.ErrorMessageRoleWise(ErrorHandling.CustomErrorMessage(En_ExceptionType.WARN, System.Reflection.MethodBase.GetCurrentMethod(), ex, OBVATOStaticData.Ibyta), true);
            }
        }

        /// <summary>
        /// Same callback pattern, using the TravelPortHotel room lookup.
        /// </summary>
        public static void TravelPortHotelRoomSearch(Object state)
        {
            var objContextClass = state as CompositeHotelClass;
            try
            {
                if (objContextClass == null || objContextClass.ContextRef == null || objContextClass.objSearch == null)
                    return;
                var tboRoomResult = Hotel_GetRoomsWS.TravelPortHotel_GetRooms(objContextClass.objSearch);
                objContextClass.listRoomResult = tboRoomResult;
                // As in the other callbacks, s_reset7 is set only on success, so a failed lookup
                // leaves no signal.
                s_reset7.Set();
            }
            catch (Exception ex)
            {
                Log.Error("Error in TravelPortHotelRoomSearch", ex);
                ErrorHandling.ErrorMessageRoleWise(ErrorHandling.CustomErrorMessage(En_ExceptionType.WARN, System.Reflection.MethodBase.GetCurrentMethod(), ex, OBVATOStaticData.TravelPortHotel), true);
            }
        }
    }
}
