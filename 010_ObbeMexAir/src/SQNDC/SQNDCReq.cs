using ObbeMex.Air;
using TalviNex.SabreWebservices;

namespace SQNDC
{
    /// <summary>
    /// Singapore Airlines NDC. The calls go through AirSupplierJson (setting SQNDC_URL).
    /// </summary>
    public static partial class SQNDCReq
    {
        /// <summary>The upsell offers of the result (IATA OfferPriceRQ; its BundleFareDetailsList).</summary>
        public static void IATA_OfferPriceRQ_UPSELL(ref AirResult objAirResult)
        {
            AirSupplierJson.Update("SQNDC", "IATA_OfferPriceRQ_UPSELL", objAirResult);
        }
    }
}
