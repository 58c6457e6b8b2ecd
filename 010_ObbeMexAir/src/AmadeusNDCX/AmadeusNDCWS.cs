using ObbeMex.Air;
using TalviNex.SabreWebservices;

namespace AmadeusNDCX
{
    /// <summary>
    /// Amadeus NDC (offers of price type "N"). The calls go through AirSupplierJson (setting
    /// AmadeusNDCX_URL).
    /// </summary>
    public static partial class AmadeusNDCWS
    {
        /// <summary>The upsell offers of the result (its BundleFareDetailsList).</summary>
        public static void TravelOfferPriceRQ_UPSELL(ref AirResult objAirResult)
        {
            AirSupplierJson.Update("AmadeusNDCX", "TravelOfferPriceRQ_UPSELL", objAirResult);
        }
    }
}
