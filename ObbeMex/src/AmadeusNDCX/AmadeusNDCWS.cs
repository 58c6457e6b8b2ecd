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
            AirSupplierJson.CallFor("AmadeusNDCX", "TravelOfferPriceRQ_UPSELL", objAirResult);
        }

        /// <summary>Reads the order back; null when refused.</summary>
        public static AirResult OrderRetrieve(string PNRNo, string OrderID, string OwnerCode)
        {
            return AirSupplierJson.ResultFor("AmadeusNDCX", "OrderRetrieve", new { PNRNo, OrderID, OwnerCode });
        }

        /// <summary>The amount the void of the order's tickets returns, null when refused.</summary>
        public static string VoidTicket(string PNRNo, AirResult objAirResult)
        {
            return AirSupplierJson.TextFor("AmadeusNDCX", "VoidTicket", objAirResult, new { PNRNo });
        }

        /// <summary>The amount the cancellation of the order returns, null when refused.</summary>
        public static string OrderCancel(string PNRNo, string OrderID, string OwnerCode)
        {
            return AirSupplierJson.TextFor("AmadeusNDCX", "OrderCancel", null, new { PNRNo, OrderID, OwnerCode });
        }
    }
}
