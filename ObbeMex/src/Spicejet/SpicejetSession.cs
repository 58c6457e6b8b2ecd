using TalviNex.SabreWebservices;

namespace ObbeMex.Air.Spicejet
{
    /// <summary>
    /// SpiceJet: the session's booking state and the login. The call goes through AirSupplierJson (setting SpiceJet_URL).
    /// </summary>
    public partial class SpicejetSession
    {
        public static void Clear()
        {
            AirSupplierJson.Call("SpiceJet", "Clear", null, null);
        }

        public static void Logout()
        {
            AirSupplierJson.Call("SpiceJet", "Logout", null, null);
        }
    }
}
