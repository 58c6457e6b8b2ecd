/*
 * Sends the chosen rooms of a search to a hotel supplier for a hold or a fresh price before
 * booking, with one method per supplier, each fixing only the supplier key and the operation
 * string. Most methods pass the same Hotel_Search_RQ instance to HotelSupplierHttp.PostInto as
 * both the body and the target, so the caller keeps working with the object it passed in. Only the
 * Sabre and TBO methods wrap the body in an anonymous object.
 */
using TalviNex.Hotel;

namespace ObbeMex.Hotel
{
    /// <summary>
    /// Blocking (or re-pricing) the rooms chosen in the request at the supplier before booking: the
    /// request goes to the supplier's operation through HotelSupplierHttp and the supplier's answer
    /// (held rooms, current prices, status) is written back onto the same request object.
    /// </summary>
    public static class Hotel_BlockRoomWS
    {
        public static void BlockAllRooms(Hotel_Search_RQ objHotel_Search_RQ)
        {
            // The DOTW method has no supplier prefix in its name; the supplier key "DOTW" appears
            // only in this string.
            HotelSupplierHttp.PostInto("DOTW", "BlockRooms", objHotel_Search_RQ, objHotel_Search_RQ);
        }

        public static void GTA_BlockAllRooms(Hotel_Search_RQ objHotel_Search_RQ)
        {
            HotelSupplierHttp.PostInto("GTA", "BlockRooms", objHotel_Search_RQ, objHotel_Search_RQ);
        }

        public static void LOH_BlockAllRooms(Hotel_Search_RQ objHotel_Search_RQ)
        {
            HotelSupplierHttp.PostInto("LOH", "BlockRooms", objHotel_Search_RQ, objHotel_Search_RQ);
        }

        public static void GTE_BlockRoomAll(Hotel_Search_RQ objHotel_Search_RQ)
        {
            HotelSupplierHttp.PostInto("GTE", "BlockRooms", objHotel_Search_RQ, objHotel_Search_RQ);
        }

        public static void ITrip_BlockRoomAll(Hotel_Search_RQ objHotel_Search_RQ)
        {
            HotelSupplierHttp.PostInto("ITrip", "BlockRooms", objHotel_Search_RQ, objHotel_Search_RQ);
        }

        public static void W2M_BlockRoomAll(Hotel_Search_RQ objHotel_Search_RQ)
        {
            HotelSupplierHttp.PostInto("W2M", "BlockRooms", objHotel_Search_RQ, objHotel_Search_RQ);
        }

        public static void HotelBeds_BlockAllRooms(Hotel_Search_RQ objHotel_Search_RQ)
        {
            HotelSupplierHttp.PostInto("HotelBeds", "BlockRooms", objHotel_Search_RQ, objHotel_Search_RQ);
        }

        public static void HooJooZat_BlockAllRooms(Hotel_Search_RQ objHotel_Search_RQ)
        {
            HotelSupplierHttp.PostInto("HooJooZat", "BlockRooms", objHotel_Search_RQ, objHotel_Search_RQ);
        }

        public static void TravelGateX_BlockAllRooms(Hotel_Search_RQ objHotel_Search_RQ)
        {
            HotelSupplierHttp.PostInto("TravelGateX", "BlockRooms", objHotel_Search_RQ, objHotel_Search_RQ);
        }

        public static void Multireisen_SelectRoom(Hotel_Search_RQ objHotel_Search_RQ)
        {
            // Multireisen has no BlockRooms call here; its step uses the operation "SelectRoom",
            // and the reply is written onto the request like the others.
            HotelSupplierHttp.PostInto("Multireisen", "SelectRoom", objHotel_Search_RQ, objHotel_Search_RQ);
        }

        public static void WTS_BlockRoomAll(Hotel_Search_RQ objHotel_Search_RQ)
        {
            HotelSupplierHttp.PostInto("WTS", "BlockRooms", objHotel_Search_RQ, objHotel_Search_RQ);
        }

        public static void ELP_BlockAllRooms(Hotel_Search_RQ objHotel_Search_RQ)
        {
            HotelSupplierHttp.PostInto("ELP", "BlockRooms", objHotel_Search_RQ, objHotel_Search_RQ);
        }

        public static void Expedia_PriceCheck(Hotel_Search_RQ objHotel_Search_RQ)
        {
            // Expedia, DidaTravel and RateHawk use "PriceCheck" rather than a block, and the
            // caller still reads the outcome from the request it passed.
            HotelSupplierHttp.PostInto("Expedia", "PriceCheck", objHotel_Search_RQ, objHotel_Search_RQ);
        }

        public static void DidaTravel_PriceCheck(Hotel_Search_RQ objHotel_Search_RQ)
        {
            HotelSupplierHttp.PostInto("DidaTravel", "PriceCheck", objHotel_Search_RQ, objHotel_Search_RQ);
        }

        public static void RateHawk_PriceCheck(Hotel_Search_RQ objHotel_Search_RQ)
        {
            HotelSupplierHttp.PostInto("RateHawk", "PriceCheck", objHotel_Search_RQ, objHotel_Search_RQ);
        }

        public static void WithinEarth_Recheck(Hotel_Search_RQ objHotel_Search_RQ)
        {
            // WithinEarth's operation is "Recheck" and GRN's below is "Refetch"; each is only the
            // string handed to PostInto, so renaming one changes which supplier operation is
            // reached.
            HotelSupplierHttp.PostInto("WithinEarth", "Recheck", objHotel_Search_RQ, objHotel_Search_RQ);
        }

        public static void GRN_Refetch(Hotel_Search_RQ objHotel_Search_RQ)
        {
            HotelSupplierHttp.PostInto("GRN", "Refetch", objHotel_Search_RQ, objHotel_Search_RQ);
        }

        /// <summary>Sabre price check of the chosen rooms; IsTripBasket marks a trip-basket booking.</summary>
        public static void Sabre_HotelPriceCheck(Hotel_Search_RQ objHotel_Search_RQ, bool IsTripBasket)
        {
            // The body is an anonymous wrapper holding Search and IsTripBasket, but the target is
            // the search itself, so the reply lands on the search object and the wrapper is
            // dropped after the call.
            HotelSupplierHttp.PostInto("Sabre", "PriceCheck", new { Search = objHotel_Search_RQ, IsTripBasket }, objHotel_Search_RQ);
        }

        /// <summary>TBO blocks the rooms and answers with the rooms as held; the room result is updated with them and returned.</summary>
        public static Hotel_RoomDetail_Result TBO_BlockAllRooms(Hotel_Search_RQ objHotel_Search_RQ, Hotel_RoomDetail_Result objHotel_RoomDetail_Result)
        {
            // Here the target is the room result, not the search, so the reply updates
            // objHotel_RoomDetail_Result while objHotel_Search_RQ only travels inside the body.
            HotelSupplierHttp.PostInto("TBO", "BlockRooms", new { Search = objHotel_Search_RQ, Rooms = objHotel_RoomDetail_Result }, objHotel_RoomDetail_Result);
            // The returned object is the same instance that was passed in, so a caller may use
            // either reference afterwards.
            return objHotel_RoomDetail_Result;
        }
    }
}
