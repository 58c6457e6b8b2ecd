using TalviNex.SabreWebservices;

namespace ObbeMex.Air.GoFirst
{
    /// <summary>
    /// Go First: the login for a call on an existing booking; the signature, null when refused. The call goes through AirSupplierJson (setting GoFirst_URL).
    /// </summary>
    public partial class GoFirstSession
    {
        public static string Logon()
        {
            return AirSupplierJson.TextFor("GoFirst", "Logon", null);
        }
    }
}
