/*
 * Holds the state of one hotel search in a single object: the request, the HTTP context, a
 * trip-basket flag, the results and two open-ended data bags.
 */
using Microsoft.AspNetCore.Http;
using TalviNex;
using TalviNex.Hotel;
using System.Collections.Generic;
using System.Dynamic;


namespace VALDEDOR.Hotel
{
    class CompositeHotelClass
    {
        public Hotel_Search_RQ objSearch;

        public HttpContext ContextRef;

        public bool IsTripBasket;

        public List<Hotel_Search_Result> listResult = new List<Hotel_Search_Result>();

        public Hotel_RoomDetail_Result listRoomResult = new Hotel_RoomDetail_Result();

        /// <summary>
        /// ExpandoObject takes members added at run time, so callers can attach any fields without
        /// a fixed shape.
        /// </summary>
        public dynamic objStaticData = new ExpandoObject();

        public dynamic objOtherDetail = new ExpandoObject();



    }
}
