using TalviNex.SabreWebservices;

namespace ObbeMex.Air.AkasaAir
{
    /// <summary>
    /// Akasa Air: the token for the result's credentials; null when refused. The call goes through AirSupplierJson (setting AkasaAir_URL).
    /// </summary>
    public partial class AkasaAirToken
    {
        public static string Token(AirResult objAirResult)
        {
            return AirSupplierJson.TextFor("AkasaAir", "Token", null, new { objAirResult.AkasaAirCredentials });
        }
    }
}
