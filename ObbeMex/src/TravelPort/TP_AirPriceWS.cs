using STPSessionHelper;
using TalviNex;
using TalviNex.SabreWebservices;

namespace ObbeMex.Air.TravelPort
{
    /// <summary>
    /// Travelport: prices the result again (AirPrice) to check it can still be booked, with the
    /// branded fares the price reply offers. The call goes through AirSupplierJson.CallFor (setting
    /// TravelPort_URL); the repriced result is kept as the result opened on the result page
    /// (session SearchAirResults).
    /// </summary>
    public class TP_AirPriceWS
    {
        public static bool Is_Bookable(AirResult objAirResult)
        {
            bool bookable = AirSupplierJson.CallFor("TravelPort", "AirPrice", objAirResult);
            SessionHelper.SetObjectAsJson(En_Session.SearchAirResults.ToString(), objAirResult);
            return bookable;
        }
    }
}
