using TalviNex.SabreWebservices;

namespace ObbeMex.Air.Amadeus
{
    public partial class AirSearchWS
    {
        /// <summary>
        /// The seats left per booking class on the result's flights (its AvailabilitySearchResult).
        /// The call goes through AirSupplierJson.CallFor (setting Amadeus_URL).
        /// </summary>
        public static AirResult AirAvailability(AirResult objAirResult)
        {
            AirSupplierJson.CallFor("Amadeus", "AirAvailability", objAirResult);
            return objAirResult;
        }

        /// <summary>
        /// The upsell fares of the result, priced without a PNR (its BundleFareDetailsList). The
        /// call goes through AirSupplierJson.CallFor (setting Amadeus_URL).
        /// </summary>
        public static void PriceUpsellWithoutPNR(ref AirResult objAirResult)
        {
            AirSupplierJson.CallFor("Amadeus", "PriceUpsellWithoutPNR", objAirResult);
        }
    }
}
