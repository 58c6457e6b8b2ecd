using TalviNex.SabreWebservices;

namespace ObbeMex.Air.Babylon
{
    /// <summary>
    /// Babylon: opens a session; its token, null when refused. The call goes through AirSupplierJson (setting Babylon_URL).
    /// </summary>
    public class BabylonCreateSession
    {
        public static string CreateSession()
        {
            return AirSupplierJson.Text("Babylon", "CreateSession", null, null);
        }
    }
}
