using TalviNex.Hotel;
using TalviNex.SabreWebservices;

namespace VALDEDOR
{
    public static partial class CommonSearchDetailsBL
    {
        /// <summary>The search as saved, when no quotation is named.</summary>
        public static AirSearch FillAirSearchFromsearchDetails(int SearchId)
        {
            return FillAirSearchFromsearchDetails(SearchId, "");
        }

        /// <summary>The hotel search as saved, when no quotation is named.</summary>
        public static Hotel_Search_RQ FillHotelSearchFromsearchDetails(int SearchId)
        {
            return FillHotelSearchFromsearchDetails(SearchId, "");
        }
    }
}
