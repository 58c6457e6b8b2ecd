using TalviNex.SabreWebservices;

namespace ObbeMex.Air.SabreNDC
{
    /// <summary>
    /// Sabre NDC: reads the order back and the booking in its reply. The call goes through AirSupplierJson (setting SabreNDC_URL).
    /// </summary>
    public partial class SabreNDC_RetrievePNR
    {
        /// <summary>The order's reply, null when refused.</summary>
        public static string OrderRetrieve(string OrderID, bool IsTicketing)
        {
            return AirSupplierJson.SendFor("SabreNDC", "OrderRetrieve", null, new { OrderID, IsTicketing })?.ToString();
        }

        public static AirResult OrderRetrieveRes(string Response)
        {
            return AirSupplierJson.ToAirResult(Response);
        }
    }
}
