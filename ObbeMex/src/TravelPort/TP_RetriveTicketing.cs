using Newtonsoft.Json.Linq;
using STPSessionHelper;
using TalviNex;
using TalviNex.SabreWebservices;
using TalviNex.SabreWebservices.Air;

namespace ObbeMex.Air.TravelPort
{
    /// <summary>
    /// Travelport fare families of a held PNR, through AirSupplierJson (setting TravelPort_URL).
    /// </summary>
    public class TP_RetriveTicketing
    {
        /// <summary>
        /// With IsOptions, asks the fare family options of the PNR's fare and keeps them on the
        /// session's flight (SelectFlightDetails, BundleFareDetailsList); else reprices the PNR in
        /// the family FareFamilyName. True when Travelport accepted the call.
        /// </summary>
        public static bool SelectFFP(AirResult objAirResult, Ticketing ticketing, PNR_info objPNR_info, string FareFamilyName, bool IsOptions)
        {
            JObject reply = AirSupplierJson.Send("TravelPort", IsOptions ? "FareFamilyOptions" : "FareFamilySelect", null,
                new { AirResult = objAirResult, Ticketing = ticketing, PNR = objPNR_info, FareFamilyName });
            if (reply == null)
            {
                return false;
            }
            if (IsOptions && objAirResult != null)
            {
                objAirResult.BundleFareDetailsList = reply["BundleFareDetailsList"]?.ToObject<System.Collections.Generic.List<BundleFareDetails>>();
                SessionHelper.SetObjectAsJson(En_Session.SelectFlightDetails.ToString(), objAirResult);
            }
            return true;
        }
    }
}
