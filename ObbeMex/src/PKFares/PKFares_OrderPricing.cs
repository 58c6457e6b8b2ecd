using TalviNex.SabreWebservices;

namespace ObbeMex.Air.PKFares
{
    /// <summary>
    /// PKFares: prices the order before ticketing. The call goes through AirSupplierJson (setting PKFares_URL).
    /// </summary>
    public class PKFares_OrderPricing
    {
        public static bool OrderPricingRQ()
        {
            return AirSupplierJson.Call("PKFares", "OrderPricing", null, null);
        }
    }
}
