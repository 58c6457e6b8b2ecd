using TalviNex.SabreWebservices;

namespace ObbeMex.Air.Pobeda
{
    /// <summary>
    /// Pobeda: logs in for a call on an existing booking; the session token, null when refused. The call goes through AirSupplierJson (setting Pobeda_URL).
    /// </summary>
    public partial class AirLoginWS
    {
        public static string Login()
        {
            return AirSupplierJson.TextFor("Pobeda", "Login", null);
        }
    }
}
