using TalviNex.SabreWebservices;
using TPService.Air;

namespace ObbeMex.Air.TravelPort
{
    /// <summary>
    /// Travelport: the seats left per booking class on the result's flights. The request is the
    /// result as JSON, posted to TravelPort_URL/AvailabilitySearch (SupplierJson).
    /// </summary>
    public class AvailabilitySearch
    {
        /// <summary>The reply; null when Travelport answered nothing.</summary>
        public static AvailabilitySearchRsp AvailabilitySearchReq(AirResult objAirResult)
        {
            return SupplierJson.Post<AvailabilitySearchRsp>("TravelPort", "AvailabilitySearch", new { AirResult = objAirResult });
        }

        /// <summary>Puts the reply's availability on the result.</summary>
        public static AirResult AvailabilitySearchToAirResult(AvailabilitySearchRsp objAvailabilitySearchRsp, AirResult objAirResult)
        {
            objAirResult.AvailabilitySearchResult = objAvailabilitySearchRsp.AvailabilitySearchResult;
            return objAirResult;
        }
    }
}
