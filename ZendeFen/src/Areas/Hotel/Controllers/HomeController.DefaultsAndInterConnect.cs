/*
 * Supplies the hotel search page and its AJAX calls with data. FillDropdown loads the ViewBag
 * lists that the search form binds to. The Fetch methods return JSON strings built from
 * business-layer lookups and session state. FetchSelectedOrder and FetchInterConnectingDetail both
 * read the itinerary cart stored in session under En_Session.CartId, so they only add cart-based
 * data once a cart has been saved there. Each Fetch method catches exceptions and returns the
 * serialized message instead of throwing, so a caller has to tell a JSON object or list apart from
 * a JSON string carrying text. ClearFilterData resets the price range of the hotel filter kept in
 * session.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using Newtonsoft.Json;
using VALDEDOR.Hotel;
using MELTAFEN.Models;
using TalviNex;
using TalviNex.Hotel;      
using TalviNex.ItineraryCart;
using STPSessionHelper;
using ZendeFen.Classes;
using ZentaVik;
using ObbeMex;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ZendeFen.Areas.Hotel.Controllers
{
    public partial class HomeController : BaseController
    {

        #region "Search Hotels"

        /// <summary>
        /// Fills the drop down lists of the hotel search
        /// </summary>    
        public void FillDropdown()
        {
            //Adding Values in Drop Down
            Int16 MaxChildrenAllow = Convert.ToInt16(string.IsNullOrEmpty(Shared.Value(En_WebMasterKey.MISC_MaxChildrenAllow)) ? "4" : Shared.Value(En_WebMasterKey.MISC_MaxChildrenAllow).ToString());
            // Both limits fall back to 4 when the web master key is empty. A value that is not a
            // number makes Convert.ToInt16 throw, and nothing in this method catches it.
            Int16 MaxAdultAllow = Convert.ToInt16(string.IsNullOrEmpty(Shared.Value(En_WebMasterKey.MISC_MaxAdultAllow)) ? "4" : Shared.Value(En_WebMasterKey.MISC_MaxAdultAllow).ToString());
            List<SelectListItem> HotelOrderBy = new List<SelectListItem>();
            List<string> names = new List<string>();
            // The sort options come from the En_HotelSortOrderColumn enum names. Each name is
            // later paired with a localized label looked up under the key "Hotel.Result.Sort."
            // plus the name.
            names = Enum.GetNames(typeof(En_HotelSortOrderColumn)).ToList();
            // The night, rating and room selectors start at 1, and so does the adult list. The
            // children list starts at 0, so children are the only selector that offers zero.
            ViewBag.Night = STPFunctions.FetchIntegerList(1, 9);
            ViewBag.Children = STPFunctions.FetchInteger16List(0, MaxChildrenAllow); ////for the room details
            ViewBag.Adult = STPFunctions.FetchInteger16List(1, MaxAdultAllow);
            ViewBag.Rating = STPFunctions.FetchIntegerList(1, 5);
            ViewBag.Rooms = STPFunctions.FetchIntegerList(1, 4);
            //maximum age for children is 15 when LOH is active, otherwise 12
            int LohComonSearchActive = Convert.ToInt32(string.IsNullOrEmpty(Shared.Value(En_WebMasterKey.LOH_IsActive)) ? "0" : Shared.Value(En_WebMasterKey.LOH_IsActive));
            // LOH_IsActive must equal exactly 1 to widen the child-age list to 15. An empty key is
            // read as "0" and gives the list up to 12.
            if (LohComonSearchActive == 1)
                ViewBag.ChildAge = STPFunctions.FetchInteger16List(1, 15);
            else
                ViewBag.ChildAge = STPFunctions.FetchInteger16List(1, 12);
            ViewBag.Nationality = VALDEDOR.Hotel.HotelCommonBL.FetchCountry();
            // Value keeps the raw enum name so it posts back unchanged, while Text shows the
            // resource string fetched for the "B2C" channel.
            HotelOrderBy = names.Select(s => new SelectListItem() { Text = TalviNex.Resources.GetResourceString("Hotel.Result.Sort." + s, true, "B2C"), Value = s }).ToList();
            ViewBag.SortCoum = HotelOrderBy;
            ViewBag.StarRating = STPFunctions.Fetch_StarRating();
            List<string> category = new List<string>();
            category = Enum.GetNames(typeof(En_Hotel_Category)).ToList();
            // The category list stays as plain strings rather than SelectListItem, so the view
            // receives the enum names as they are.
            ViewBag.HotelCategory = category;

        }
        #endregion

        #region Selected Order
        /// <summary>
        /// Returns the search details saved for an order as JSON. When the session cart holds a
        /// hotel booking, HotelName is replaced with the name on that booking. When no details
        /// exist, the reply is the JSON string "No Record Found !".
        /// </summary>
        public string FetchSelectedOrder(Int32 OrderNo)
        {
            try
            {

                MELTAFEN.Models.SearchDetails Deals = VALDEDOR.CommonSearchDetailsBL.FetchSearchDetails(OrderNo);

                if (Deals != null)
                {
                    Int32 bookingId = 0;
                    // The cart is read from session twice, once to test it and once to use it.
                    // Only the first Hotel item in ItineraryItemList is looked at, even if the
                    // cart holds several.
                    if (SessionHelper.GetObjectFromJson<ItineraryCart>(En_Session.CartId.ToString()) != null)
                    {
                        var ItineraryCartList = SessionHelper.GetObjectFromJson<ItineraryCart>(En_Session.CartId.ToString());
                        //Top level cart and hotel cart   
                        if (ItineraryCartList != null)
                        {
                            var htlcart = ItineraryCartList.ItineraryItemList.Where(s => s.BookingType == En_BookingType.Hotel).FirstOrDefault();
                            if (htlcart != null)
                            {
                                bookingId = htlcart.BookingId;
                                //Get booking detail
                                MELTAFEN.Models.BookMaster book = VALDEDOR.BookingBL.Fetch_By_BookingId(bookingId);
                                if (book != null)
                                {
                                    // The name is copied only when the booking's BookingType
                                    // string equals the Hotel module name. For a booking of any
                                    // other module, Deals.HotelName stays as stored.
                                    if (book.BookingType == En_STP_Module.Hotel.ToString()) //Hotel Booking
                                    {
                                        Deals.HotelName = book.HotelName;
                                    }
                                }
                            }
                        }
                    }
                    // Deals is serialized whether or not the cart lookup found anything, so a
                    // missing cart or booking is not reported as an error.
                    return JsonConvert.SerializeObject(Deals);

                }
                else
                {

                    return JsonConvert.SerializeObject("No Record Found !");
                }
            }
            catch (Exception ex)
            {

                // Errors come back as a serialized message string, which has the same shape as the
                // not-found reply.
                return JsonConvert.SerializeObject(ex.Message);
            }
        }        
        #endregion
        #region Default Settings
        /// <summary>
        /// Loads the default search settings for a corporate, a sub-agency and the logged-in user's
        /// level, using 0 when LevelId is null. Stored codes are then swapped for display names
        /// before the settings are returned as JSON.
        /// </summary>
        public string FetchDefaultSetting(int CorporateId, int SubAgencyId)
        {
            try
            {

                // The user object is read from the session entry keyed by En_Session.IsLoggdIN.
                // Any exception from this point on ends in the catch and is returned as a
                // serialized message.
                MELTAFEN.Models.vw_Users objUsers = SessionHelper.GetObjectFromJson<MELTAFEN.Models.vw_Users>(En_Session.IsLoggdIN.ToString());

                DefaultSetting defaultSetting = VALDEDOR.DefaultSettingsBL.FetchDefaultSettingDetailsBy(CorporateId, SubAgencyId, Convert.ToInt32(((objUsers.LevelId == null) ? 0 : objUsers.LevelId)));

                // Language 1 is the fallback used for country names when the session holds no
                // LanguageId.
                int LanguageId = 1;
                if (HttpContextHelper.Current.Session.GetString(En_Session.LanguageId.ToString()) != null)
                {
                    LanguageId = Convert.ToInt32(HttpContextHelper.Current.Session.GetString(En_Session.LanguageId.ToString()));
                }

                if (defaultSetting != null)
                {
                    if (!string.IsNullOrEmpty(defaultSetting.Hotel_DestinationCity))
                    {
                        string cityiatacode = defaultSetting.Hotel_DestinationCity.ToString();
                        string cityname = VALDEDOR.Hotel.HotelCommonBL.FetchCityNameByIata(cityiatacode.Trim());
                        // The city lookup signals a miss with the literal text "No Match Found".
                        // In that case the stored code is kept as it was, untrimmed, so the client
                        // never receives that text.
                        if (cityname != "No Match Found")
                        {

                            defaultSetting.Hotel_DestinationCity = cityname;
                        }
                        else
                        {
                            defaultSetting.Hotel_DestinationCity = cityiatacode;
                        }
                    }

                    // Nationality and residence are codes translated into country names in the
                    // session language. When the lookup gives an empty result the code is kept, so
                    // the client may receive either form.
                    if (!string.IsNullOrEmpty(defaultSetting.Nationality))
                    {
                        var countryName = VALDEDOR.CountryMasterBL.FetchByCodeAndLanguage(defaultSetting.Nationality.ToString(), LanguageId);
                        if (!string.IsNullOrEmpty(countryName))
                        {
                            defaultSetting.Nationality = countryName;
                        }
                    }

                    if (!string.IsNullOrEmpty(defaultSetting.CountryResidence))
                    {
                        var countryName = VALDEDOR.CountryMasterBL.FetchByCodeAndLanguage(defaultSetting.CountryResidence.ToString(), LanguageId);
                        if (!string.IsNullOrEmpty(countryName))
                        {
                            defaultSetting.CountryResidence = countryName;
                        }
                    }

                    return JsonConvert.SerializeObject(defaultSetting);

                }
                else
                {

                    return JsonConvert.SerializeObject("No Record Found !");
                }
            }
            catch (Exception ex)
            {

                return JsonConvert.SerializeObject(ex.Message);
            }
        }
        #endregion


        #region "Inter Connect"



        /// <summary>
        /// Builds prefill data for a connecting booking from an existing one. It loads the stored
        /// search rows for BookingType and BookingId, reshapes them for MeetGreet, and fills
        /// passenger counts from the cart when the rows carry no saved search. No rows gives a
        /// serialized empty string.
        /// </summary>
        public string FetchInterConnectingDetail(string BookingType, int BookingId)
        {
            try
            {

                List<spGetInterConnectingSearchDetail_Result> ListFinal = VALDEDOR.CommonBL.GetInterConnectingItineryDetail(BookingType, BookingId);

                if (ListFinal.Count > 0)
                {
                    // Only MeetGreet rows are reshaped, and only when at least one row departs
                    // from or arrives at DXB or DWC. All other rows pass through unchanged apart
                    // from the pax step below.
                    if (BookingType == "MeetGreet")
                    {
                        #region -----check flights from or to dubai for single flight when its only a single search---

                        List<string> lstAirportCode = new List<string>();
                        lstAirportCode.Add("DXB");
                        lstAirportCode.Add("DWC");
                        int CountofAirport = ListFinal.Where(m => lstAirportCode.Contains(m.MG_DeptCode) || lstAirportCode.Contains(m.MG_ArrivalCode)).Count();
                        if (CountofAirport > 0)
                        {
                            // With two or more rows, the row at index 1 is dropped in two cases:
                            // when the first row departs DXB/DWC, or when its arrival differs from
                            // the second row's departure. For example, LHR→DXB then DXB→BOM keeps
                            // both rows, while DXB→LHR then LHR→JFK keeps only the first. Only
                            // index 1 is ever removed, so with three rows the third moves up into
                            // index 1.
                            if (ListFinal.Count > 1) //If there is two flight in search table, check first and second 
                            {
                                if (ListFinal[0].MG_DeptCode == "DXB" || ListFinal[0].MG_DeptCode == "DWC")
                                {
                                    ListFinal.RemoveAt(1);
                                }
                                else
                                {
                                    if (ListFinal[0].MG_ArrivalCode != ListFinal[1].MG_DeptCode)
                                    {
                                        ListFinal.RemoveAt(1);
                                    }
                                }
                            }

                            // A single remaining row becomes Departure when it leaves DXB/DWC, and
                            // its MG_Destination is copied into MG_Origin. Otherwise it becomes
                            // Arrival. A longer list is marked Transfer, and only on the first
                            // row.
                            if (ListFinal.Count == 1) //check flights from or to dubai for single flight when its only a single search
                            {
                                if (ListFinal[0].MG_DeptCode == "DXB" || ListFinal[0].MG_DeptCode == "DWC")
                                {
                                    ListFinal[0].MG_Service = "Departure";
                                    ListFinal[0].MG_Origin = ListFinal[0].MG_Destination;
                                }
                                else
                                {
                                    ListFinal[0].MG_Service = "Arrival";
                                }
                            }
                            else
                            {
                                ListFinal[0].MG_Service = "Transfer";
                            }


                            // Each row's MG_Airport is set to the departure code when that is DXB
                            // or DWC. Otherwise it takes the arrival code, whatever that code is.
                            for (var i = 0; i < ListFinal.Count; i++)
                            {

                                if (ListFinal[i].MG_DeptCode == "DXB" || ListFinal[i].MG_DeptCode == "DWC")
                                {
                                    ListFinal[i].MG_Airport = ListFinal[i].MG_DeptCode;
                                }
                                else
                                {
                                    ListFinal[i].MG_Airport = ListFinal[i].MG_ArrivalCode;
                                }
                            }

                            //Fetch Starting Airport Location for Meet & Greet

                            string Code = ListFinal[0].MG_DeptCode == "DXB" || ListFinal[0].MG_DeptCode == "DWC" ? ListFinal[0].MG_ArrivalCode ?? "" : ListFinal[0].MG_DeptCode ?? "";
                            // The origin is looked up from the other end of the first row, meaning
                            // its arrival code if it departs DXB/DWC, else its departure code,
                            // with null treated as empty. MG_Origin is replaced only when a
                            // location comes back, and that replacement also overrides the
                            // Departure copy made above.
                            List<string> Locations = VALDEDOR.Air.AirportBL.FetchLocationListByCode(Code);
                            if (Locations.Count > 0)
                            {
                                ListFinal[0].MG_Origin = Locations[0];
                            }

                            //Fetch Next Destination Airport Location for Meet & Greet
                            if (ListFinal.Count > 1)
                            {
                                // The same rule fills MG_Destination on the second row. That row
                                // exists here only in the Transfer case.
                                Code = ListFinal[1].MG_DeptCode == "DXB" || ListFinal[1].MG_DeptCode == "DWC" ? ListFinal[1].MG_ArrivalCode ?? "" : ListFinal[1].MG_DeptCode ?? "";
                                Locations = VALDEDOR.Air.AirportBL.FetchLocationListByCode(Code);
                                if (Locations.Count > 0)
                                {
                                    ListFinal[1].MG_Destination = Locations[0];
                                }
                            }



                        }
                        #endregion
                    }

                    // A SearchId of zero or less on the first row means no saved search supplied
                    // the counts. Adult, child and infant counts are then taken from the cart's
                    // InterConnectPaxDetail.
                    if (ListFinal[0].SearchId <= 0)
                    {
                        ItineraryCart CartItems = SessionHelper.GetObjectFromJson<ItineraryCart>(En_Session.CartId.ToString());
                        //Assign Pax Count  
                        if (CartItems != null)
                        {
                            if (!string.IsNullOrEmpty(CartItems.InterConnectPaxDetail))
                            {
                                // InterConnectPaxDetail is a comma-separated list of TYPE-count
                                // pairs. For example, "ADT-2,CNN-1" sets Adult to 2 and Child to 1
                                // on every row. Entries with no dash or a leading dash are
                                // skipped, and so are unknown types. A count that is not a number
                                // throws into the catch.
                                List<string> TotalPax = CartItems.InterConnectPaxDetail.Split(',').ToList();
                                int paxTotal = 0; string str;

                                foreach (string pax in TotalPax)
                                {
                                    if (pax.IndexOf('-') > 0)
                                    {
                                        str = pax.Split('-')[0];
                                        paxTotal = Convert.ToInt16(pax.Split('-')[1]);
                                        switch (str)
                                        {
                                            case nameof(En_PaxType.ADT):
                                                ListFinal.ForEach(p => p.Adult = paxTotal); break;
                                            case nameof(En_PaxType.CNN):
                                                ListFinal.ForEach(p => p.Child = paxTotal); break;
                                            case nameof(En_PaxType.INF):
                                                ListFinal.ForEach(p => p.Infant = paxTotal); break;
                                        }
                                    }
                                }
                            }
                        }

                    }

                    return JsonConvert.SerializeObject(ListFinal);

                }
                else
                {
                    return JsonConvert.SerializeObject("");

                }

            }
            catch (Exception ex)
            {
                return JsonConvert.SerializeObject(ex.Message);
            }
        }

        /// <summary>
        /// Returns the user records for an interconnecting booking as a JSON list. A non-positive
        /// id, or any exception, returns the empty list as "[]", so failure and no data look the
        /// same to the caller.
        /// </summary>
        public string FetchInterConnectingUserDetail(string BookingType, int InterConnectBookingId)
        {
            List<TRUserData> result = new List<TRUserData>();
            try
            {
                if (InterConnectBookingId > 0)
                {

                    result = VALDEDOR.BookingBL.FetchInterConnectingUserDetail(InterConnectBookingId, BookingType);




                    return JsonConvert.SerializeObject(result);

                }
                else
                {
                    return JsonConvert.SerializeObject(result);

                }

            }
            catch (Exception)
            {
                return JsonConvert.SerializeObject(result);
            }
        }


        #endregion


        #region "Filter"
        /// <summary>
        /// Resets FromPrice and ToPrice to 0 on the hotel filter held in session and stores it
        /// again with SetObjectAsJson. When no filter is in session, nothing happens.
        /// </summary>
        private void ClearFilterData()
        {
            if (SessionHelper.GetObjectFromJson<TalviNex.Hotel.HotelSearchFilter>(En_Session.HotelFilter.ToString()) != null)
            {
                var filter = SessionHelper.GetObjectFromJson<TalviNex.Hotel.HotelSearchFilter>(En_Session.HotelFilter.ToString());
                filter.FromPrice = 0;
                filter.ToPrice = 0;
                SessionHelper.SetObjectAsJson(En_Session.HotelFilter.ToString(), filter);
            }
        }
        #endregion


    }

}
