using TalviNex.SabreWebservices;

namespace ObbeMex.Air.AegeanAir
{
    /// <summary>
    /// Aegean: reads the order back and the booking in its reply. The call goes through AirSupplierJson (setting AegeanAir_URL).
    /// </summary>
    public partial class AegeanAir_OrderRetrieve
    {
        /// <summary>The order's reply, null when refused.</summary>
        public static string OrderRetrieveRQ(string OrderID)
        {
            return AirSupplierJson.SendFor("AegeanAir", "OrderRetrieve", null, new { OrderID })?.ToString();
        }

        public static AirResult RetrievePNR(string Response, bool IsTicketing)
        {
            return AirSupplierJson.ToAirResult(Response);
        }
    }
}
