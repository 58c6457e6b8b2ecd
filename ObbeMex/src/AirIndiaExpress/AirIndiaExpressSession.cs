using TalviNex.SabreWebservices;

namespace ObbeMex.Air.AirIndiaExpress
{
    /// <summary>
    /// Air India Express: the token for the calls that follow; null when refused. The call goes through AirSupplierJson (setting AirIndiaExpress_URL).
    /// </summary>
    public partial class AirIndiaExpressSession
    {
        public static string GetToken()
        {
            return AirSupplierJson.Text("AirIndiaExpress", "GetToken", null, null);
        }
    }
}
