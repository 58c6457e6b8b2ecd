using TalviNex.SabreWebservices;

namespace ObbeMex.Air.AkbarAPI
{
    /// <summary>
    /// Akbar: the API token, kept on the session's result for the next call. The call goes through AirSupplierJson (setting Akbar_URL).
    /// </summary>
    public class AuthenticationToken
    {
        public static string GetToken()
        {
            return AirSupplierJson.Text("Akbar", "GetToken", null, null);
        }
    }
}
