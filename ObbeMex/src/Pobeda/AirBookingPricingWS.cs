using TalviNex.SabreWebservices;

namespace ObbeMex.Air.Pobeda
{
    /// <summary>
    /// Pobeda: prices and confirms the paid booking; true when ticketed. The call goes through AirSupplierJson (setting Pobeda_URL).
    /// </summary>
    public class AirBookingPricingWS
    {
        public static bool AirPricing(AirResult objAirResult)
        {
            return AirSupplierJson.Call("Pobeda", "AirPricing", null, null);
        }
    }
}
