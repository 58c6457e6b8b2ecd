using ObbeMex.Air;
using TalviNex.SabreWebservices;

namespace AmadeusNDCX
{
    /// <summary>
    /// Amadeus NDC: reads an order back, voids its tickets and cancels it. The call goes through AirSupplierJson (setting AmadeusNDC_URL).
    /// </summary>
    public partial class AmadeusNDCWS
    {
        public static AirResult OrderRetrieve(string PNRNo, string OrderID, string OwnerCode)
        {
            return AirSupplierJson.ResultFor("AmadeusNDC", "OrderRetrieve", new { PNRNo, OrderID, OwnerCode });
        }

        /// <summary>The amount the void returns, null when refused.</summary>
        public static string VoidTicket(string PNRNo, AirResult objAirResult)
        {
            return AirSupplierJson.TextFor("AmadeusNDC", "VoidTicket", objAirResult, new { PNRNo });
        }

        /// <summary>The amount the cancellation returns, null when refused.</summary>
        public static string OrderCancel(string PNRNo, string OrderID, string OwnerCode)
        {
            return AirSupplierJson.TextFor("AmadeusNDC", "OrderCancel", null, new { PNRNo, OrderID, OwnerCode });
        }
    }
}
