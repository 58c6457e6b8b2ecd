using TalviNex.SabreWebservices;

namespace ObbeMex.SyriVik
{
    /// <summary>
    /// IndiGo: commits the changed booking (prices it again); true when the airline accepted. The call goes through AirSupplierJson (setting Indigo_URL).
    /// </summary>
    public partial class IndigoAirPricing
    {
        public static bool AirPricing(AirResult objAirResult)
        {
            return ObbeMex.Air.AirSupplierJson.CallFor("Indigo", "AirPricing", objAirResult);
        }
    }
}
