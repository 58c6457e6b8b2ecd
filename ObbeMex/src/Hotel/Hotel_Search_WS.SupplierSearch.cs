/*
 * Runs a hotel search at one named supplier and returns the hotels found as a list that is never
 * null. Each public search fixes a supplier key, and usually the Search operation, then calls
 * SearchAt, which posts through HotelSupplierHttp.Post and replaces a null reply with an empty
 * list. Suppliers that need more than the request get a wrapper object that holds it together with
 * static data, other details or flags. TravelPortHotel also has a next-page operation and a
 * by-city call that writes its result back into the request. GetBatch and GetBatchReadOnly cut a
 * list into batches of Take items starting at Skip.
 */
using System.Collections.Generic;
using System.Linq;
using TalviNex.Hotel;

namespace ObbeMex.Hotel
{
    /// <summary>
    /// Hotel search at each supplier: the search request (with the supplier's static data where the
    /// caller has it) goes to the supplier's Search operation through HotelSupplierHttp, and the
    /// hotels of the reply come back as Hotel_Search_Result rows (an empty list when none).
    /// </summary>
    public partial class Hotel_Search_WS
    {
        /// <summary>Take items of the list from position Skip on (one batch of hotel codes).</summary>
        public static List<T> GetBatch<T>(List<T> List, int Skip, int Take)
        {
            // Positions are zero-based: for a list of 10 codes, Skip 4 and Take 3 return the items
            // at positions 4, 5 and 6. A Skip past the end gives an empty list, a short tail gives
            // fewer than Take items, a Take of 0 or less gives an empty list, and a negative Skip
            // counts as 0. A null List throws ArgumentNullException.
            return List.Skip(Skip).Take(Take).ToList();
        }

        /// <summary>Take items from position Skip on, as a read-only view over a new List.</summary>
        public static IReadOnlyList<T> GetBatchReadOnly<T>(IEnumerable<T> List, int Skip, int Take)
        {
            // ToList copies the chosen items into a new List, so later changes to the source do
            // not show in the result. The batch rules are the same as in GetBatch: Skip 4 and Take
            // 3 over 10 items give positions 4 to 6.
            return List.Skip(Skip).Take(Take).ToList();
        }

        /// <summary>
        /// Unlike RoomsAt in Hotel_GetRoomsWS, a null reply becomes a new empty list, so callers
        /// can count or loop over the result without a null check, and nothing is written to the
        /// session here. Exceptions from Post are not caught and reach the caller.
        /// </summary>
        private static List<Hotel_Search_Result> SearchAt(string Supplier, string Operation, object Request)
        {
            return HotelSupplierHttp.Post<List<Hotel_Search_Result>>(Supplier, Operation, Request) ?? new List<Hotel_Search_Result>();
        }

        public static List<Hotel_Search_Result> Search(Hotel_Search_RQ objSearch)
        {
            // The plain Search method uses the supplier key DOTW, as GetRooms does on the rooms
            // side.
            return SearchAt("DOTW", "Search", objSearch);
        }

        public static List<Hotel_Search_Result> SearchGTA(Hotel_Search_RQ objSearch)
        {
            return SearchAt("GTA", "Search", objSearch);
        }

        public static List<Hotel_Search_Result> SearchLOHV2(Hotel_Search_RQ objSearch)
        {
            return SearchAt("LOH", "Search", objSearch);
        }

        public static List<Hotel_Search_Result> SearchGTE(Hotel_Search_RQ objSearch)
        {
            return SearchAt("GTE", "Search", objSearch);
        }

        public static List<Hotel_Search_Result> SearchW2M(Hotel_Search_RQ objSearch)
        {
            return SearchAt("W2M", "Search", objSearch);
        }

        public static List<Hotel_Search_Result> SearchTeamAmerica(Hotel_Search_RQ objSearch)
        {
            return SearchAt("TeamAmerica", "Search", objSearch);
        }

        public static List<Hotel_Search_Result> SearchHotelBeds(Hotel_Search_RQ objSearch)
        {
            return SearchAt("HotelBeds", "Search", objSearch);
        }

        public static List<Hotel_Search_Result> SearchHoojooZat(Hotel_Search_RQ objSearch)
        {
            // The key sent is HooJooZat, the same spelling HooJooZat_GetRooms uses.
            return SearchAt("HooJooZat", "Search", objSearch);
        }

        public static List<Hotel_Search_Result> SearchBooking(Hotel_Search_RQ objSearch)
        {
            return SearchAt("Booking", "Search", objSearch);
        }

        public static List<Hotel_Search_Result> SearchRestel(Hotel_Search_RQ objSearch)
        {
            return SearchAt("Restel", "Search", objSearch);
        }

        public static List<Hotel_Search_Result> SearchITrip(Hotel_Search_RQ objSearch)
        {
            return SearchAt("ITrip", "Search", objSearch);
        }

        public static List<Hotel_Search_Result> SearchHotelaat(Hotel_Search_RQ objSearch)
        {
            return SearchAt("Hotelaat", "Search", objSearch);
        }

        public static List<Hotel_Search_Result> SearchBondai(Hotel_Search_RQ objSearch)
        {
            return SearchAt("Bondai", "Search", objSearch);
        }

        public static List<Hotel_Search_Result> SearchTripathon(Hotel_Search_RQ objSearch)
        {
            return SearchAt("Tripathon", "Search", objSearch);
        }

        public static List<Hotel_Search_Result> SearchWithinEarth(Hotel_Search_RQ objSearch)
        {
            return SearchAt("WithinEarth", "Search", objSearch);
        }

        public static List<Hotel_Search_Result> SearchFly4AllHotel(Hotel_Search_RQ objSearch)
        {
            return SearchAt("Fly4AllHotel", "Search", objSearch);
        }

        public static List<Hotel_Search_Result> SearchIrix(Hotel_Search_RQ objSearch)
        {
            return SearchAt("Irix", "Search", objSearch);
        }

        public static List<Hotel_Search_Result> SearchManual(Hotel_Search_RQ objSearch)
        {
            // Manual has a search key but no GetRooms method in Hotel_GetRoomsWS.
            return SearchAt("Manual", "Search", objSearch);
        }

        public static List<Hotel_Search_Result> SearchRatesPro(Hotel_Search_RQ objSearch)
        {
            return SearchAt("RatesPro", "Search", objSearch);
        }

        public static List<Hotel_Search_Result> SearchDWT(Hotel_Search_RQ objSearch)
        {
            return SearchAt("DWT", "Search", objSearch);
        }

        public static List<Hotel_Search_Result> SearchTravelGateX(Hotel_Search_RQ objSearch)
        {
            return SearchAt("TravelGateX", "Search", objSearch);
        }

        public static List<Hotel_Search_Result> SearchMultireisen(Hotel_Search_RQ objSearch)
        {
            return SearchAt("Multireisen", "Search", objSearch);
        }

        public static List<Hotel_Search_Result> SearchIrixHotel(Hotel_Search_RQ objSearch)
        {
            return SearchAt("IrixHotel", "Search", objSearch);
        }

        public static List<Hotel_Search_Result> SearchRezLive(Hotel_Search_RQ objSearch)
        {
            return SearchAt("RezLive", "Search", objSearch);
        }

        public static List<Hotel_Search_Result> SearchOBVATO(Hotel_Search_RQ objSearch)
        {
            // OBVATOHotel is also the key behind STPHotel_GetRooms.
            return SearchAt("OBVATOHotel", "Search", objSearch);
        }

        public static List<Hotel_Search_Result> SearchWTS(Hotel_Search_RQ objSearch)
        {
            return SearchAt("WTS", "Search", objSearch);
        }

        public static List<Hotel_Search_Result> SearchELP(Hotel_Search_RQ objSearch)
        {
            return SearchAt("ELP", "Search", objSearch);
        }

        public static List<Hotel_Search_Result> Search24x7(Hotel_Search_RQ objSearch)
        {
            // The key keeps its leading underscore, matching _24x7_GetRooms.
            return SearchAt("_24x7", "Search", objSearch);
        }

        public static List<Hotel_Search_Result> SearchYalago(Hotel_Search_RQ objSearch)
        {
            return SearchAt("Yalago", "Search", objSearch);
        }

        public static List<Hotel_Search_Result> SearchViaCom(Hotel_Search_RQ objSearch)
        {
            return SearchAt("ViaCom", "Search", objSearch);
        }

        public static List<Hotel_Search_Result> SearchExpedia(Hotel_Search_RQ objSearch)
        {
            return SearchAt("Expedia", "Search", objSearch);
        }

        public static List<Hotel_Search_Result> SearchTravelPortHotel(Hotel_Search_RQ objSearch)
        {
            return SearchAt("TravelPortHotel", "Search", objSearch);
        }

        public static List<Hotel_Search_Result> SearchRateTiger(Hotel_Search_RQ objSearch)
        {
            return SearchAt("RateTiger", "Search", objSearch);
        }

        public static List<Hotel_Search_Result> SearchLemonde(Hotel_Search_RQ objSearch)
        {
            return SearchAt("Lemonde", "Search", objSearch);
        }

        public static List<Hotel_Search_Result> SearchGRN(Hotel_Search_RQ objSearch)
        {
            return SearchAt("GRN", "Search", objSearch);
        }

        public static List<Hotel_Search_Result> SearchAlmosafer(Hotel_Search_RQ objSearch)
        {
            return SearchAt("Almosafer", "Search", objSearch);
        }

        public static List<Hotel_Search_Result> SearchDidaTravel(Hotel_Search_RQ objSearch, dynamic objStaticData)
        {
            // Suppliers that take static data get one body with two members, Search and
            // StaticData, instead of the bare request. Because the parameter is dynamic, the cast
            // is what fixes the member's compile-time type as object.
            return SearchAt("DidaTravel", "Search", new { Search = objSearch, StaticData = (object)objStaticData });
        }

        public static List<Hotel_Search_Result> SearchRateHawk(Hotel_Search_RQ objSearch, dynamic objStaticData)
        {
            return SearchAt("RateHawk", "Search", new { Search = objSearch, StaticData = (object)objStaticData });
        }

        public static List<Hotel_Search_Result> SearchHotelRack(Hotel_Search_RQ objSearch, dynamic objStaticData)
        {
            return SearchAt("HotelRack", "Search", new { Search = objSearch, StaticData = (object)objStaticData });
        }

        public static List<Hotel_Search_Result> SearchSbravetec(Hotel_Search_RQ objSearch, dynamic objStaticData)
        {
            return SearchAt("Sbravetec", "Search", new { Search = objSearch, StaticData = (object)objStaticData });
        }

        public static List<Hotel_Search_Result> SearchIbyta(Hotel_Search_RQ objSearch, dynamic objStaticData)
        {
            return SearchAt("Ibyta", "Search", new { Search = objSearch, StaticData = (object)objStaticData });
        }

        public static List<Hotel_Search_Result> SearchTBO(Hotel_Search_RQ objSearch, dynamic objStaticData, dynamic objOtherDetail)
        {
            // TBO adds a third member, OtherDetail, beside the search and the static data, both
            // cast to object for the same reason as above.
            return SearchAt("TBO", "Search", new { Search = objSearch, StaticData = (object)objStaticData, OtherDetail = (object)objOtherDetail });
        }

        /// <summary>Sabre hotel availability; IsTripBasket marks a search made for the trip basket.</summary>
        public static List<Hotel_Search_Result> SearchSBR(Hotel_Search_RQ objSearch, bool IsRefresh, bool IsTripBasket)
        {
            // The body's member names come from the parameter names IsRefresh and IsTripBasket, so
            // renaming either parameter changes what the supplier receives.
            return SearchAt("Sabre", "Search", new { Search = objSearch, IsRefresh, IsTripBasket });
        }

        /// <summary>The next page of the TravelPortHotel search the request already started.</summary>
        public static List<Hotel_Search_Result> SearchTravelportNextPage(Hotel_Search_RQ objSearch)
        {
            // This uses the same supplier key as SearchTravelPortHotel but the SearchNextPage
            // operation. A null reply again becomes an empty list, which the caller cannot tell
            // apart from a page with no hotels.
            return SearchAt("TravelPortHotel", "SearchNextPage", objSearch);
        }

        /// <summary>The TravelPortHotel hotels of the request's city; the reply fills the request.</summary>
        public static void SearchTravelPortHotelbyCity(Hotel_Search_RQ objSearch)
        {
            // This call does not go through SearchAt. PostInto gets objSearch both as the body and
            // as the object to fill, and the method returns nothing, so the caller reads the
            // outcome from that same request after the call, and there is no empty-list default
            // here.
            HotelSupplierHttp.PostInto("TravelPortHotel", "SearchByCity", objSearch, objSearch);
        }
    }
}
