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
            AirSupplierJson.CallFor("SQNDC", "IATA_OfferPriceRQ_UPSELL", objAirResult);
        }

        /// <summary>Reads the order PNRNo back (IATA OrderRetrieveRQ); null when refused.</summary>
        public static AirResult IATA_OrderRetrieve(string PNRNo)
        {
            return AirSupplierJson.ResultFor("SQNDC", "OrderRetrieve", new { PNRNo });
        }

        /// <summary>The amount a cancellation of the order returns (OrderReshopRQ), null when refused.</summary>
        public static string OrderReshop(string PNRNo, AirResult objAirResult)
        {
            return AirSupplierJson.TextFor("SQNDC", "OrderReshop", objAirResult, new { PNRNo });
        }

        /// <summary>The amount the cancellation returns (OrderCancelRQ), null when refused.</summary>
        public static string OrderCancel(AirResult objAirResult)
        {
            return AirSupplierJson.TextFor("SQNDC", "OrderCancel", objAirResult);
        }
    }
}
