using TalviNex.SabreWebservices;

namespace ObbeMex.Air.CloudFares
{
    /// <summary>
    /// CloudFares: the API token, null when refused. The call goes through AirSupplierJson (setting CloudFares_URL).
    /// </summary>
    public class CloudFares_CreateToken
    {
        public static string CreateToken()
        {
            return AirSupplierJson.Text("CloudFares", "CreateToken", null, null);
        }
    }
}
