using TalviNex.SabreWebservices;

namespace ObbeMex.Air.VerteilNDC
{
    /// <summary>
    /// Verteil NDC: the access token the order calls send (the session's VerteilNDCToken). The call goes through AirSupplierJson (setting VerteilNDC_URL).
    /// </summary>
    public partial class VerteilNDCCommon
    {
        /// <summary>The token reply (its access_token is read by the order calls), null when refused.</summary>
        public static string PostMethodGetAccessToken(string RequestName)
        {
            return AirSupplierJson.SendFor("VerteilNDC", RequestName, null)?.ToString();
        }
    }
}
