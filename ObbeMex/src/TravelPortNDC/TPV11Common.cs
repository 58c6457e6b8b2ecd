using TalviNex.SabreWebservices;

namespace ObbeMex.Air.TravelPortNDC
{
    /// <summary>
    /// Travelport NDC: the access token for the calls that follow. The call goes through AirSupplierJson (setting TravelPortNDC_URL).
    /// </summary>
    public partial class TPV11Common
    {
        /// <summary>The token reply (JSON with access_token), null when refused.</summary>
        public static string PostMethodGetAccessToken()
        {
            return AirSupplierJson.SendFor("TravelPortNDC", "Token", null)?.ToString();
        }
    }
}
