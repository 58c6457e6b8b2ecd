using TalviNex.SabreWebservices;

namespace ObbeMex.Air.MultireisenFlight
{
    /// <summary>
    /// Multireisen: the access token for the calls that follow; null when refused. The call goes through AirSupplierJson (setting MultireisenFlight_URL).
    /// </summary>
    public partial class MultireisenFlightSession
    {
        public static string GetAccessToken()
        {
            return AirSupplierJson.TextFor("MultireisenFlight", "Token", null);
        }
    }
}
