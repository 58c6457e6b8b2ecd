using TalviNex.SabreWebservices;

namespace ObbeMex.Air.GoFirst
{
    /// <summary>
    /// Go First: commits the changed booking (prices it again); true when the airline accepted. The call goes through AirSupplierJson (setting GoFirst_URL).
    /// </summary>
    public partial class GoFirstAirPricing
    {
        public static bool AirPricing(AirResult objAirResult)
        {
            return AirSupplierJson.CallFor("GoFirst", "AirPricing", objAirResult);
        }
    }
}
