/*
 * Runs a hotel search across all enabled suppliers in parallel, then records the chosen room's
 * cancellation rules and prices. SearchHotels starts one thread per enabled supplier, and each
 * thread fills its own CompositeHotelClass; SearchHotels joins them all, merges their lists and
 * stores the merge in session. The CancellationDetail wrappers post a chosen room type to a
 * supplier, whose reply is written into that room type. ChooseRoom then copies the room type's
 * first rate basis onto the search's room, and KeepChosenRooms totals the chosen rooms and saves
 * the search. The session keys SearchParams, hotelSearch, HotelRoomDetail and HotelList carry
 * state between these steps, so the search must already be stored under SearchParams before a room
 * is chosen.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using STPSessionHelper;
using ObbeMex;
using ObbeMex.Hotel;
using TalviNex;
using TalviNex.Hotel;

namespace VALDEDOR.Hotel
{
    public static partial class HotelSearchBL
    {
        /// <summary>
        /// The hotel search: every supplier whose switch is on (and, when the request names
        /// SelectedSupplier, only the named ones) is searched on its own thread through its search
        /// callback (listed below with its switch's default); the results are merged, Giata-matched
        /// when Giata is on, and kept in session (Results_Hotel) for the detail step.
        /// </summary>
        public static List<Hotel_Search_Result> SearchHotels(Hotel_Search_RQ objHotel_Search_RQ, bool IsTripBasket = false)
        {
            // Each tuple holds the setting key, the value used when that setting is empty, the
            // supplier code matched against SelectedSupplier, and the thread callback. Only DOTW
            // defaults to on, so with no settings at all only DOTW is searched. The order of this
            // table is also the order of the merged results.
            var suppliers = new List<Tuple<string, string, string, ParameterizedThreadStart>>
            {
                Tuple.Create("DOTW_IsActive", "1", OBVATOStaticData.DOTWCode, (ParameterizedThreadStart)DOTWSearch),
                Tuple.Create("GTA_IsActive", "0", OBVATOStaticData.GTACode, (ParameterizedThreadStart)GTASearch),
                Tuple.Create("LOH_IsActive", "0", OBVATOStaticData.LOHCode, (ParameterizedThreadStart)LOHSearch),
                Tuple.Create("GTE_IsActive", "0", OBVATOStaticData.GTECode, (ParameterizedThreadStart)GTESearch),
                Tuple.Create("W2M_IsActive", "0", OBVATOStaticData.W2MCode, (ParameterizedThreadStart)W2MSearch),
                Tuple.Create("WTS_IsActive", "0", OBVATOStaticData.WTSCode, (ParameterizedThreadStart)WTSSearch),
                Tuple.Create("ELP_IsActive", "0", OBVATOStaticData.ELPCode, (ParameterizedThreadStart)ELPSearch),
                Tuple.Create("SabreHotel_IsActive", "0", OBVATOStaticData.SABRECode, (ParameterizedThreadStart)SBRSearch),
                Tuple.Create("24x7_IsActive", "0", OBVATOStaticData._24x7Code, (ParameterizedThreadStart)multiThread_24x7),
                Tuple.Create("Yalago_IsActive", "0", OBVATOStaticData.YalagoCode, (ParameterizedThreadStart)YalagoSearch),
                Tuple.Create("ViaCom_IsActive", "0", OBVATOStaticData.ViaComCode, (ParameterizedThreadStart)ViaComSearch),
                Tuple.Create("TBOHotel_IsActive", "0", OBVATOStaticData.TBOCode, (ParameterizedThreadStart)multiThreadTBO),
                Tuple.Create("HotelBeds_Isactive", "0", OBVATOStaticData.HotelBeds, (ParameterizedThreadStart)HotelBedsSearch),
                Tuple.Create("TeamAmerica_Isactive", "0", OBVATOStaticData.TeamAmerica, (ParameterizedThreadStart)TeamAmericSearch),
                Tuple.Create("HooJooZat_Isactive", "0", OBVATOStaticData.HooJooZat, (ParameterizedThreadStart)HooJooZatSearch),
                Tuple.Create("Booking_IsActive", "0", OBVATOStaticData.Booking, (ParameterizedThreadStart)BookingSearch),
                Tuple.Create("Restel_IsActive", "0", OBVATOStaticData.Restel, (ParameterizedThreadStart)RestelSearch),
                Tuple.Create("Irix_IsActive", "0", OBVATOStaticData.IrixCode, (ParameterizedThreadStart)IrixSearch),
                Tuple.Create("Hotelsell_IsActive", "0", OBVATOStaticData.ManualBooking_Hotel, (ParameterizedThreadStart)ManualSearch),
                Tuple.Create("RatesPro_IsActive", "0", OBVATOStaticData.RatesPro, (ParameterizedThreadStart)RatesProSearch),
                Tuple.Create("DWT_IsActive", "0", OBVATOStaticData.DWT, (ParameterizedThreadStart)DWTSearch),
                Tuple.Create("STPHotel_IsActive", "0", OBVATOStaticData.OBVATOHotel, (ParameterizedThreadStart)OBVATOSearch),
                Tuple.Create("TravelGateX_IsActive", "0", OBVATOStaticData.TravelGateX, (ParameterizedThreadStart)TravelGateXSearch),
                Tuple.Create("MultireisenHotel_IsActive", "0", OBVATOStaticData.MultireisenHotel, (ParameterizedThreadStart)MultireisenSearch),
                Tuple.Create("IrixHotel_IsActive", "0", OBVATOStaticData.IrixHotel, (ParameterizedThreadStart)IrixHotelSearch),
                Tuple.Create("RezLive_IsActive", "0", OBVATOStaticData.RezLive, (ParameterizedThreadStart)RezLiveSearch),
                Tuple.Create("Expedia_IsActive", "0", OBVATOStaticData.Expedia, (ParameterizedThreadStart)ExpediaSearch),
                Tuple.Create("DidaTravel_IsActive", "0", OBVATOStaticData.DidaTravel, (ParameterizedThreadStart)multiThreadDidaTravel),
                Tuple.Create("ITrip_IsActive", "0", OBVATOStaticData.ITrip, (ParameterizedThreadStart)ITripSearch),
                Tuple.Create("Hotelaat_IsActive", "0", OBVATOStaticData.Hotelaat, (ParameterizedThreadStart)HotelaatSearch),
                Tuple.Create("Bondai_IsActive", "0", OBVATOStaticData.Bondai, (ParameterizedThreadStart)BondaiSearch),
                Tuple.Create("Tripathon_IsActive", "0", OBVATOStaticData.Tripathon, (ParameterizedThreadStart)multiThreadTripathon),
                Tuple.Create("HotelRack_IsActive", "0", OBVATOStaticData.HotelRack, (ParameterizedThreadStart)multiThreadHotelRack),
                Tuple.Create("RateHawk_IsActive", "0", OBVATOStaticData.RateHawk, (ParameterizedThreadStart)multiThreadRateHawk),
                Tuple.Create("Sbravetec_IsActive", "0", OBVATOStaticData.Sbravetec, (ParameterizedThreadStart)multiThreadSbravetec),
                Tuple.Create("WithinEarth_IsActive", "0", OBVATOStaticData.WithinEarth, (ParameterizedThreadStart)multiThreadWithinEarth),
                Tuple.Create("Fly4AllHotel_IsActive", "0", OBVATOStaticData.Fly4AllHotel, (ParameterizedThreadStart)Fly4AllHotelSearch),
                Tuple.Create("TravelPortHotel_IsActive", "0", OBVATOStaticData.TravelPortHotel, (ParameterizedThreadStart)multiThreadTravelPort),
                Tuple.Create("RateTiger_IsActive", "0", OBVATOStaticData.RateTiger, (ParameterizedThreadStart)multiThreadRateTiger),
                Tuple.Create("Lemonde_IsActive", "0", OBVATOStaticData.Lemonde, (ParameterizedThreadStart)multiThreadLemonde),
                Tuple.Create("GRN_IsActive", "0", OBVATOStaticData.GRN, (ParameterizedThreadStart)multiThreadGRN),
                Tuple.Create("Almosafer_IsActive", "0", OBVATOStaticData.Almosafer, (ParameterizedThreadStart)multiThreadAlmosafer),
                Tuple.Create("Ibyta_IsActive", "0", OBVATOStaticData.Ibyta, (ParameterizedThreadStart)multiThreadIbyta),
            };
            // A null selection means every enabled supplier is searched. Otherwise the comma list
            // is split and trimmed, so " X , Y" gives [X, Y].
            List<string> selected = string.IsNullOrEmpty(objHotel_Search_RQ.SelectedSupplier) ? null : objHotel_Search_RQ.SelectedSupplier.Split(',').Select(s => s.Trim()).ToList();

            List<Thread> threads = new List<Thread>();
            List<CompositeHotelClass> searches = new List<CompositeHotelClass>();
            foreach (var supplier in suppliers)
            {
                string status = Shared.Value(supplier.Item1);
                // A supplier is skipped unless its setting, or its default when the setting is
                // empty, parses to 1, and, when a selection exists, its code is in that selection,
                // compared ignoring case. For example, GTA with no setting uses "0" and is skipped
                // even if selected, and a setting of "2" also skips it. A non-numeric setting
                // makes Convert.ToInt32 throw out of SearchHotels.
                if (Convert.ToInt32(string.IsNullOrEmpty(status) ? supplier.Item2 : status) != 1 || (selected != null && !selected.Contains(supplier.Item3, StringComparer.OrdinalIgnoreCase)))
                {
                    continue;
                }
                // Each thread gets its own CompositeHotelClass, which is the only place its
                // results come back. It also gets a Hotel_Search_RQ built from the request, rather
                // than the request object itself. ContextRef carries the calling thread's
                // HttpContextHelper.Current into the worker thread.
                CompositeHotelClass search = new CompositeHotelClass { ContextRef = HttpContextHelper.Current, objSearch = new Hotel_Search_RQ(objHotel_Search_RQ), IsTripBasket = IsTripBasket };
                // The batching callbacks rethrow their errors: one supplier's failure is logged as
                // a warning and ends only its own search.
                var callback = supplier;
                // Any exception thrown out of a callback is caught here and logged with the
                // supplier code, so one failing supplier never stops the other threads or the
                // merge. Its listResult is left as the callback left it, and a null list is
                // skipped below.
                Thread thread = new Thread(state =>
                {
                    try
                    {
                        callback.Item4(state);
                    }
                    catch (Exception ex)
                    {
                        ZentaVik.Log.Error("Error in " + callback.Item3 + " hotel search", ex);
                    }
                }) { Priority = ThreadPriority.Highest };
                // The CompositeHotelClass is passed in as the thread state, which the callback
                // receives as its object argument.
                thread.Start(search);
                threads.Add(thread);
                searches.Add(search);
            }
            // Join has no timeout, so the search returns only after the slowest supplier's thread
            // ends.
            threads.ForEach(t => t.Join());

            // Lists are concatenated in table order, and null lists are skipped. For example, DOTW
            // with 3 hotels, a failed GTA with null and LOH with 2 hotels give 5 results, with
            // DOTW's first.
            List<Hotel_Search_Result> lstHotel_Search_Result = searches.Where(s => s.listResult != null).SelectMany(s => s.listResult).ToList();
            // Giata matching runs only when its setting is 1 (an empty setting counts as 0) and
            // there is at least one result, so GiatahotelId never receives an empty list.
            if (Convert.ToInt32(string.IsNullOrEmpty(Shared.Value("Giata_IsActive")) ? "0" : Shared.Value("Giata_IsActive")) == 1 && lstHotel_Search_Result.Count > 0)
            {
                lstHotel_Search_Result = GiatahotelId(lstHotel_Search_Result);
            }
            // The session list is overwritten on every search, with an empty list when nothing
            // came back, so the detail step never reads an earlier search's hotels.
            SessionHelper.SetObjectAsJson(En_Session.Results_Hotel.ToString(), lstHotel_Search_Result);
            return lstHotel_Search_Result;
        }

        /// <summary>
        /// The room call of the details page: the search, the hotel and the chosen room type (with
        /// the supplier's own tokens) go to the supplier's GetCancellationPolicy operation, and the
        /// reply (the room type's rate bases with their cancellation rules) is written onto that
        /// room type, which becomes the room's choice on the search (ChooseRoom). Without a Rooms
        /// object the hotel's rooms in session (HotelRoomDetail) are used and saved back.
        /// </summary>
        private static Hotel_RoomDetail_Result CancellationDetail(string Supplier, int Room, int RoomTypeList, object Offer, Hotel_RoomDetail_Result Rooms = null)
        {
            // When a caller passes no Rooms, the session copy is used, and only then is it written
            // back. Rooms objects passed in are changed in place and left to the caller to store.
            bool fromSession = Rooms == null;
            if (fromSession)
            {
                Rooms = SessionHelper.GetObjectFromJson<Hotel_RoomDetail_Result>(En_Session.HotelRoomDetail.ToString());
            }
            // Room and RoomTypeList index the lists directly, so an out-of-range index throws
            // before any supplier call is made.
            RoomType roomType = Rooms.RoomList[Room].RoomTypeList[RoomTypeList];
            // ChooseRoom writes its choice onto this deserialized copy of the search and saves it
            // back, so nothing else needs to store the search after this call.
            Hotel_Search_RQ search = SessionHelper.GetObjectFromJson<Hotel_Search_RQ>(En_Session.SearchParams.ToString());
            // HotelCode is null when the rooms carry no HotelDetail. Offer is the
            // supplier-specific token object from the wrapper, or null.
            var request = new
            {
                Search = search,
                HotelCode = Rooms.HotelDetail?.HotelCode,
                RoomId = Rooms.RoomList[Room].RoomId,
                RoomType = roomType,
                Offer
            };
            // PostInto fills roomType from the reply. Because roomType is the object held inside
            // Rooms, Rooms carries the new rate bases and rules without being reassigned.
            HotelSupplierHttp.PostInto(Supplier, "GetCancellationPolicy", request, roomType);
            if (fromSession)
            {
                // The rooms are saved before ChooseRoom runs, so the session rooms hold the reply
                // even if ChooseRoom then throws.
                SessionHelper.SetObjectAsJson(En_Session.HotelRoomDetail.ToString(), Rooms);
            }
            // ChooseRoom runs after the reply so the booking detail is taken from the updated rate
            // bases.
            ChooseRoom(search, Room, roomType);
            return Rooms;
        }

        /// <summary>
        /// The room type chosen for the search's room at index Room: its first rate basis becomes
        /// the room's booking detail (Room_BookingDetail), which the service fee (ApplyServiceFee2,
        /// by Selected_RoomTypeCode), the guests step, the payment and the booking's save read.
        /// </summary>
        private static void ChooseRoom(Hotel_Search_RQ search, int Room, RoomType roomType)
        {
            // Only the first rate basis is used, and a room type with an empty list throws here.
            RateBasis rate = roomType.RateBasisList[0];
            // This replaces any earlier choice for this room. Because RoomDetail[Room] uses the
            // same index as the room list, the search's rooms and the supplier's rooms must line
            // up one to one.
            search.RoomDetail[Room].Room_BookingDetail = new Room_BookingDetail
            {
                Selected_RoomTypeCode = roomType.RoomTypeCode,
                Selected_RoomTypeName = roomType.RoomTypeName,
                HotelManual_AllowOnHoldBooking = roomType.HotelManual_AllowOnHoldBooking,
                Selected_RateBasisId = rate.RateBasisId,
                Selected_RateBasisName = rate.RateBasisName,
                Selected_RateBasis_ResponsePrice = rate.ResponsePrice,
                Selected_RateBasis_Base = rate.Base,
                Selected_RateBasis_Tax = rate.Tax,
                Selected_RateBasis_Price = rate.Price,
                Selected_RateBasis_OrginalPrice = rate.OrignalPrice,
                Selected_RateBasis_ServiceFee = rate.ServiceFee,
                Selected_RateBasis_OrginalServiceFee = rate.OrignalServiceFee,
                Selected_RateBasis_NetPrice = rate.NetPrice,
                Selected_RateBasis_OrginalNetPrice = rate.OrignalNetPrice,
                Selected_RateBasis_GrossServiceFee = rate.GrossServiceFee,
                Selected_RateBasis_MarkupFee = rate.MarkupFee,
                Selected_RateBasis_AdditionalFee = rate.AdditionalFee,
                Selected_RateBasis_AgencyFee = rate.AgencyFee,
                Selected_RateBasis_AutoDiscount = rate.AutoDiscount,
                Selected_RateBasis_ManualDiscount = rate.ManualDiscount,
                Selected_RateBasis_VATRate = rate.VATRate,
                Selected_RateBasis_VATAmount = rate.VATAmount,
                Selected_RateBasis_VATCode = rate.VATCode,
                Selected_RateBasis_InputVAT = rate.InputVAT
            };
            // Totals are recomputed from every room after each choice, so changing one room's pick
            // updates the sums.
            KeepChosenRooms(search);
        }

        /// <summary>
        /// The search's Selected_ totals are the sums over its chosen rooms (the price, fees and
        /// net price the payment charges and the booking's save stores), and the search is kept
        /// where the room steps (SearchParams) and the guests step and payment (hotelSearch) read it.
        /// </summary>
        public static void KeepChosenRooms(Hotel_Search_RQ search)
        {
            // Rooms not yet chosen have a null Room_BookingDetail and add nothing, so with no room
            // chosen every total is 0.
            List<Room_BookingDetail> chosen = search.RoomDetail.Where(r => r.Room_BookingDetail != null).Select(r => r.Room_BookingDetail).ToList();
            // For example, rooms chosen at prices 100 and 150, with a third room still open, give
            // a Selected_TotalAmount of 250.
            search.Selected_TotalAmount = chosen.Sum(c => c.Selected_RateBasis_Price);
            search.Selected_ServiceFee = chosen.Sum(c => c.Selected_RateBasis_ServiceFee);
            search.Selected_OrginalServiceFee = chosen.Sum(c => c.Selected_RateBasis_OrginalServiceFee);
            search.Selected_NetTotal = chosen.Sum(c => c.Selected_RateBasis_NetPrice);
            search.Selected_OrginalNetTotal = chosen.Sum(c => c.Selected_RateBasis_OrginalNetPrice);
            search.Selected_GrossServiceFee = chosen.Sum(c => c.Selected_RateBasis_GrossServiceFee);
            search.Selected_MarkupFee = chosen.Sum(c => c.Selected_RateBasis_MarkupFee);
            search.Selected_AdditionalFee = chosen.Sum(c => c.Selected_RateBasis_AdditionalFee);
            search.Selected_AgencyFee = chosen.Sum(c => c.Selected_RateBasis_AgencyFee);
            search.Selected_AutoDiscount = chosen.Sum(c => c.Selected_RateBasis_AutoDiscount);
            search.Selected_ManualDiscount = chosen.Sum(c => c.Selected_RateBasis_ManualDiscount);
            // The same search is stored under both keys, so both sets of readers see the same
            // totals.
            SessionHelper.SetObjectAsJson(En_Session.SearchParams.ToString(), search);
            SessionHelper.SetObjectAsJson(En_Session.hotelSearch.ToString(), search);
        }

        /// <summary>
        /// Each wrapper below passes its supplier name to HotelSupplierHttp and works on the
        /// session rooms. These parameterless ones send no offer tokens.
        /// </summary>
        public static void GetCancellationDetail_ViaCom(int Room, int RoomTypeList)
        {
            CancellationDetail("ViaCom", Room, RoomTypeList, null);
        }

        public static void GetCancellationDetail_HooJooZat(int Room, int RoomTypeList)
        {
            CancellationDetail("HooJooZat", Room, RoomTypeList, null);
        }

        public static void GetCancellationDetail_Restel(int Room, int RoomTypeList)
        {
            CancellationDetail("Restel", Room, RoomTypeList, null);
        }

        public static void GetCancellationDetail_DWT(int Room, int RoomTypeList)
        {
            CancellationDetail("DWT", Room, RoomTypeList, null);
        }

        public static void GetCancellationDetail_STPHotel(int Room, int RoomTypeList)
        {
            // The supplier name sent for this switch is "OBVATOHotel", not "STPHotel".
            CancellationDetail("OBVATOHotel", Room, RoomTypeList, null);
        }

        public static void GetCancellationDetail_TeamAmerica(int Room, int RoomTypeList)
        {
            CancellationDetail("TeamAmerica", Room, RoomTypeList, null);
        }

        public static void GetCancellationDetail_Tripathon(int Room, int RoomTypeList)
        {
            CancellationDetail("Tripathon", Room, RoomTypeList, null);
        }

        /// <summary>
        /// The offer is an anonymous object whose property names are the parameter names, so the
        /// page's tokens and price travel under exactly these names.
        /// </summary>
        public static void GetCancellationDetail_IrixHotel(int Room, int RoomTypeList, int RoomTypeCode, string PackageToken, string RoomToken, decimal ResponsePrice, string IrixHotel_offerId)
        {
            CancellationDetail("IrixHotel", Room, RoomTypeList, new { RoomTypeCode, PackageToken, RoomToken, ResponsePrice, IrixHotel_offerId });
        }

        /// <summary>
        /// This sends the same offer shape as IrixHotel, except that the offer id is named
        /// Hotelaat_offerId.
        /// </summary>
        public static void GetCancellationDetail_Hotelaat(int Room, int RoomTypeList, int RoomTypeCode, string PackageToken, string RoomToken, decimal ResponsePrice, string Hotelaat_offerId)
        {
            CancellationDetail("Hotelaat", Room, RoomTypeList, new { RoomTypeCode, PackageToken, RoomToken, ResponsePrice, Hotelaat_offerId });
        }

        /// <summary>Lemonde's rooms are the hotel list in session (HotelList), where the action reads them back.</summary>
        public static void GetCancellationDetail_Lemonde(int Room, int RoomTypeList, string PackageId)
        {
            // Lemonde reads HotelList. If that key holds nothing, rooms is null, so
            // CancellationDetail falls back to HotelRoomDetail and saves there, and that same
            // object is then also written to HotelList.
            Hotel_RoomDetail_Result rooms = SessionHelper.GetObjectFromJson<Hotel_RoomDetail_Result>(En_Session.HotelList.ToString());
            // The returned rooms are saved under HotelList here, because CancellationDetail does
            // not save rooms it was handed.
            SessionHelper.SetObjectAsJson(En_Session.HotelList.ToString(), CancellationDetail("Lemonde", Room, RoomTypeList, new { PackageId }, rooms));
        }

        public static Hotel_RoomDetail_Result GetCancellationDetail_RezLive(int Room, int RoomTypeList, string RoomTypeCode, Hotel_RoomDetail_Result objHotel_RoomDetail_Result)
        {
            // Rooms passed in are updated in place and returned but not saved to session. The
            // chosen room and the totals still reach SearchParams and hotelSearch through
            // ChooseRoom.
            return CancellationDetail("RezLive", Room, RoomTypeList, new { RoomTypeCode }, objHotel_RoomDetail_Result);
        }

        public static Hotel_RoomDetail_Result GetCancellationDetail_HotelRack(int Room, int RoomTypeList, string PackageID, string RoomToken, string rooomtypecode, Hotel_RoomDetail_Result objHotel_RoomDetail_Result)
        {
            // This takes the page's rooms the same way as RezLive. The offer keeps the parameter
            // spelling rooomtypecode as its field name.
            return CancellationDetail("HotelRack", Room, RoomTypeList, new { PackageID, RoomToken, rooomtypecode }, objHotel_RoomDetail_Result);
        }

        public static Hotel_RoomDetail_Result GetCancellationDetail_Ibyta(int Room, int RoomTypeList, string PackageID, string RoomToken, string rooomtypecode, Hotel_RoomDetail_Result objHotel_RoomDetail_Result)
        {
            // The request has the same shape as HotelRack's, but it is sent to Ibyta.
            return CancellationDetail("Ibyta", Room, RoomTypeList, new { PackageID, RoomToken, rooomtypecode }, objHotel_RoomDetail_Result);
        }

        /// <summary>
        /// Sbravetec names no room: the hotel code and the supplier response the page holds go to
        /// its GetCancellationPolicy operation, and the reply is written onto the hotel's rooms in
        /// session (HotelRoomDetail).
        /// </summary>
        public static void GetCancellationDetail_Sbravetec(string hotelCode, string response)
        {
            Hotel_RoomDetail_Result rooms = SessionHelper.GetObjectFromJson<Hotel_RoomDetail_Result>(En_Session.HotelRoomDetail.ToString());
            // The whole rooms object is the target, so the reply may fill any of its rooms. No
            // room is chosen, so the search's booking details and totals stay as they were.
            HotelSupplierHttp.PostInto("Sbravetec", "GetCancellationPolicy", new { HotelCode = hotelCode, Response = response }, rooms);
            // The rooms are saved back under the same key, so later CancellationDetail calls
            // without Rooms read the updated rooms.
            SessionHelper.SetObjectAsJson(En_Session.HotelRoomDetail.ToString(), rooms);
        }
    }
}
