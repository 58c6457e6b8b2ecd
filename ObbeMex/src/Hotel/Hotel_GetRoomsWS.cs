/*
 * Fetches the room list of one hotel from a named supplier and keeps a copy through the session
 * helper. Every public method only fixes a supplier key and hands the request to RoomsAt. RoomsAt
 * posts the request to that supplier's GetRooms operation through HotelSupplierHttp.Post, passes
 * the reply to SessionHelper.SetObjectAsJson under the En_Session.Rooms_Hotel key and returns the
 * same object. All suppliers write under that one key, so what a page reads there comes from the
 * latest call that finished, whichever supplier it went to. Sabre is the only supplier whose
 * request is wrapped with an extra flag.
 */
using STPSessionHelper;
using TalviNex;
using TalviNex.Hotel;

namespace ObbeMex.Hotel
{
    /// <summary>
    /// Room availability of the chosen hotel at each supplier: the search request goes to the
    /// supplier's GetRooms operation through HotelSupplierHttp; the rooms of the reply are kept in
    /// session (Rooms_Hotel), where the hotel pages read them, and are returned.
    /// </summary>
    public static class Hotel_GetRoomsWS
    {
        /// <summary>
        /// Single path for every supplier: the Supplier string picks the target inside
        /// HotelSupplierHttp, and Request is sent as given, so both the typed search request and
        /// Sabre's wrapper object pass through here. Nothing is checked between the post and the
        /// store, so whatever Post returns, null included, is both stored and returned.
        /// </summary>
        private static Hotel_RoomDetail_Result RoomsAt(string Supplier, object Request)
        {
            // The operation name is GetRooms for every supplier. If Post throws, the session store
            // below never runs, and the value an earlier call left under the key stays in place
            // for the pages that read it.
            Hotel_RoomDetail_Result result = HotelSupplierHttp.Post<Hotel_RoomDetail_Result>(Supplier, "GetRooms", Request);
            // The store happens before the return, so pages that read the session see the same
            // object the caller receives. The key is the enum member's name as text from
            // ToString(), so renaming that En_Session member changes the key the data is written
            // under.
            SessionHelper.SetObjectAsJson(En_Session.Rooms_Hotel.ToString(), result);
            return result;
        }

        /// <summary>
        /// All the single-argument methods take the same Hotel_Search_RQ and differ only in the
        /// supplier key they pass.
        /// </summary>
        public static Hotel_RoomDetail_Result GetRooms(Hotel_Search_RQ objHotel_Search_RQ)
        {
            // The method without a supplier prefix goes to the key DOTW, the same key that Search
            // in Hotel_Search_WS uses.
            return RoomsAt("DOTW", objHotel_Search_RQ);
        }

        public static Hotel_RoomDetail_Result GTA_GetRooms(Hotel_Search_RQ objHotel_Search_RQ)
        {
            return RoomsAt("GTA", objHotel_Search_RQ);
        }

        public static Hotel_RoomDetail_Result LOH_GetRoomsv2(Hotel_Search_RQ objHotel_Search_RQ)
        {
            return RoomsAt("LOH", objHotel_Search_RQ);
        }

        public static Hotel_RoomDetail_Result GTE_GetRooms(Hotel_Search_RQ objHotel_Search_RQ)
        {
            return RoomsAt("GTE", objHotel_Search_RQ);
        }

        public static Hotel_RoomDetail_Result W2M_GetRooms(Hotel_Search_RQ objHotel_Search_RQ)
        {
            return RoomsAt("W2M", objHotel_Search_RQ);
        }

        public static Hotel_RoomDetail_Result WTS_GetRooms(Hotel_Search_RQ objHotel_Search_RQ)
        {
            return RoomsAt("WTS", objHotel_Search_RQ);
        }

        public static Hotel_RoomDetail_Result ELP_GetRooms(Hotel_Search_RQ objHotel_Search_RQ)
        {
            return RoomsAt("ELP", objHotel_Search_RQ);
        }

        public static Hotel_RoomDetail_Result _24x7_GetRooms(Hotel_Search_RQ objHotel_Search_RQ)
        {
            // The key keeps its leading underscore, "_24x7", matching the key Search24x7 sends for
            // the hotel search.
            return RoomsAt("_24x7", objHotel_Search_RQ);
        }

        public static Hotel_RoomDetail_Result Yalago_GetRooms(Hotel_Search_RQ objHotel_Search_RQ)
        {
            return RoomsAt("Yalago", objHotel_Search_RQ);
        }

        public static Hotel_RoomDetail_Result ViaCom_GetRooms(Hotel_Search_RQ objHotel_Search_RQ)
        {
            return RoomsAt("ViaCom", objHotel_Search_RQ);
        }

        public static Hotel_RoomDetail_Result TBO_GetRooms(Hotel_Search_RQ objHotel_Search_RQ)
        {
            return RoomsAt("TBO", objHotel_Search_RQ);
        }

        public static Hotel_RoomDetail_Result HotelBeds_GetRooms(Hotel_Search_RQ objHotel_Search_RQ)
        {
            return RoomsAt("HotelBeds", objHotel_Search_RQ);
        }

        public static Hotel_RoomDetail_Result TeamAmerica_GetRooms(Hotel_Search_RQ objHotel_Search_RQ)
        {
            return RoomsAt("TeamAmerica", objHotel_Search_RQ);
        }

        public static Hotel_RoomDetail_Result HooJooZat_GetRooms(Hotel_Search_RQ objHotel_Search_RQ)
        {
            return RoomsAt("HooJooZat", objHotel_Search_RQ);
        }

        public static Hotel_RoomDetail_Result Booking_GetRooms(Hotel_Search_RQ objHotel_Search_RQ)
        {
            return RoomsAt("Booking", objHotel_Search_RQ);
        }

        public static Hotel_RoomDetail_Result Restel_GetRooms(Hotel_Search_RQ objHotel_Search_RQ)
        {
            return RoomsAt("Restel", objHotel_Search_RQ);
        }

        public static Hotel_RoomDetail_Result Irix_GetRooms(Hotel_Search_RQ objHotel_Search_RQ)
        {
            return RoomsAt("Irix", objHotel_Search_RQ);
        }

        public static Hotel_RoomDetail_Result RatesPro_GetRooms(Hotel_Search_RQ objHotel_Search_RQ)
        {
            return RoomsAt("RatesPro", objHotel_Search_RQ);
        }

        public static Hotel_RoomDetail_Result DWT_GetRooms(Hotel_Search_RQ objHotel_Search_RQ)
        {
            return RoomsAt("DWT", objHotel_Search_RQ);
        }

        public static Hotel_RoomDetail_Result STPHotel_GetRooms(Hotel_Search_RQ objHotel_Search_RQ)
        {
            // STPHotel_GetRooms posts under the key OBVATOHotel, the same key SearchOBVATO uses,
            // so rooms are asked of the supplier that search went to.
            return RoomsAt("OBVATOHotel", objHotel_Search_RQ);
        }

        public static Hotel_RoomDetail_Result TravelGateX_GetRooms(Hotel_Search_RQ objHotel_Search_RQ)
        {
            return RoomsAt("TravelGateX", objHotel_Search_RQ);
        }

        public static Hotel_RoomDetail_Result Multireisen_GetRooms(Hotel_Search_RQ objHotel_Search_RQ)
        {
            return RoomsAt("Multireisen", objHotel_Search_RQ);
        }

        public static Hotel_RoomDetail_Result IrixHotel_GetRooms(Hotel_Search_RQ objHotel_Search_RQ)
        {
            // IrixHotel and Irix are separate keys, each paired with a search method of the same
            // key (SearchIrixHotel and SearchIrix).
            return RoomsAt("IrixHotel", objHotel_Search_RQ);
        }

        public static Hotel_RoomDetail_Result RezLive_GetRooms(Hotel_Search_RQ objHotel_Search_RQ)
        {
            return RoomsAt("RezLive", objHotel_Search_RQ);
        }

        public static Hotel_RoomDetail_Result Expedia_GetRooms(Hotel_Search_RQ objHotel_Search_RQ)
        {
            return RoomsAt("Expedia", objHotel_Search_RQ);
        }

        public static Hotel_RoomDetail_Result DidaTravel_GetRooms(Hotel_Search_RQ objHotel_Search_RQ)
        {
            return RoomsAt("DidaTravel", objHotel_Search_RQ);
        }

        public static Hotel_RoomDetail_Result ITrip_GetRooms(Hotel_Search_RQ objHotel_Search_RQ)
        {
            return RoomsAt("ITrip", objHotel_Search_RQ);
        }

        public static Hotel_RoomDetail_Result Hotelaat_GetRooms(Hotel_Search_RQ objHotel_Search_RQ)
        {
            return RoomsAt("Hotelaat", objHotel_Search_RQ);
        }

        public static Hotel_RoomDetail_Result Bondai_GetRooms(Hotel_Search_RQ objHotel_Search_RQ)
        {
            return RoomsAt("Bondai", objHotel_Search_RQ);
        }

        public static Hotel_RoomDetail_Result Tripathon_GetRooms(Hotel_Search_RQ objHotel_Search_RQ)
        {
            return RoomsAt("Tripathon", objHotel_Search_RQ);
        }

        public static Hotel_RoomDetail_Result RateHawk_GetRooms(Hotel_Search_RQ objHotel_Search_RQ)
        {
            return RoomsAt("RateHawk", objHotel_Search_RQ);
        }

        public static Hotel_RoomDetail_Result HotelRack_GetRooms(Hotel_Search_RQ objHotel_Search_RQ)
        {
            return RoomsAt("HotelRack", objHotel_Search_RQ);
        }

        public static Hotel_RoomDetail_Result Sbravetec_GetRooms(Hotel_Search_RQ objHotel_Search_RQ)
        {
            return RoomsAt("Sbravetec", objHotel_Search_RQ);
        }

        public static Hotel_RoomDetail_Result WithinEarth_GetRooms(Hotel_Search_RQ objHotel_Search_RQ)
        {
            return RoomsAt("WithinEarth", objHotel_Search_RQ);
        }

        public static Hotel_RoomDetail_Result Fly4AlllHotel_GetRooms(Hotel_Search_RQ objHotel_Search_RQ)
        {
            // The key sent is Fly4AllHotel, the same one SearchFly4AllHotel uses.
            return RoomsAt("Fly4AllHotel", objHotel_Search_RQ);
        }

        public static Hotel_RoomDetail_Result TravelPortHotel_GetRooms(Hotel_Search_RQ objHotel_Search_RQ)
        {
            return RoomsAt("TravelPortHotel", objHotel_Search_RQ);
        }

        public static Hotel_RoomDetail_Result RateTiger_GetRooms(Hotel_Search_RQ objHotel_Search_RQ)
        {
            return RoomsAt("RateTiger", objHotel_Search_RQ);
        }

        public static Hotel_RoomDetail_Result Lemonde_GetRooms(Hotel_Search_RQ objHotel_Search_RQ)
        {
            return RoomsAt("Lemonde", objHotel_Search_RQ);
        }

        public static Hotel_RoomDetail_Result GRN_GetRooms(Hotel_Search_RQ objHotel_Search_RQ)
        {
            return RoomsAt("GRN", objHotel_Search_RQ);
        }

        public static Hotel_RoomDetail_Result Almosafer_GetRooms(Hotel_Search_RQ objHotel_Search_RQ)
        {
            return RoomsAt("Almosafer", objHotel_Search_RQ);
        }

        public static Hotel_RoomDetail_Result Ibyta_GetRooms(Hotel_Search_RQ objHotel_Search_RQ)
        {
            return RoomsAt("Ibyta", objHotel_Search_RQ);
        }

        /// <summary>Sabre rooms; IsTripBasket marks rooms asked for the trip basket.</summary>
        public static Hotel_RoomDetail_Result Sabre_GetRooms(Hotel_Search_RQ objHotel_Search_RQ, bool IsTripBasket)
        {
            // Sabre is the only supplier whose request is wrapped. The body is an anonymous object
            // whose member names, Search and IsTripBasket, come from the initializer, so renaming
            // the parameter IsTripBasket changes the member name the supplier receives.
            return RoomsAt("Sabre", new { Search = objHotel_Search_RQ, IsTripBasket });
        }
    }
}
