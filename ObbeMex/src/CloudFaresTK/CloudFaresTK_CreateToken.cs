using TalviNex.SabreWebservices;

namespace ObbeMex.Air.CloudFaresTK
{
    /// <summary>
    /// CloudFaresTK: the API token, null when refused. The call goes through AirSupplierJson (setting CloudFaresTK_URL).
    /// </summary>
    public class CloudFaresTK_CreateToken
    {
        public static string CreateToken()
        {
            return AirSupplierJson.Text("CloudFaresTK", "CreateToken", null, null);
        }
    }
}
