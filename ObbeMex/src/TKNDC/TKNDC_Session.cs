using TalviNex.SabreWebservices;

namespace ObbeMex.Air.TKNDC
{
    /// <summary>
    /// Turkish Airlines NDC: the token for the calls that follow. The call goes through AirSupplierJson (setting TKNDC_URL).
    /// </summary>
    public partial class TKNDC_Session
    {
        /// <summary>The token, null when refused.</summary>
        public static string Token()
        {
            return AirSupplierJson.TextFor("TKNDC", "Token", null);
        }
    }
}
