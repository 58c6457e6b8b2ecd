using TalviNex.SabreWebservices;

namespace ObbeMex.Air.Emirates
{
    /// <summary>
    /// Emirates: reads the order back (NDC order retrieve) and the booking in its reply. The call goes through AirSupplierJson (setting Emirates_URL).
    /// </summary>
    public partial class AirOrderRetrieveWS
    {
        /// <summary>The order's reply, null when refused.</summary>
        public static string GetOrderRetrieveResponse(string OrderID)
        {
            return AirSupplierJson.SendFor("Emirates", "OrderRetrieve", null, new { OrderID })?.ToString();
        }

        public static AirResult RetrievePNR(string Response)
        {
            return AirSupplierJson.ToAirResult(Response);
        }
    }
}
