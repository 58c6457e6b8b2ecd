/*
 * Logs on to SpiceJet through AirSupplierJson.TextFor, returning its text.
 */
using TalviNex.SabreWebservices;

namespace ObbeMex.Air.Spicejet
{
    public partial class SpicejetSession
    {
        public static string Logon()
        {
            return AirSupplierJson.TextFor("SpiceJet", "Logon", null);
        }
    }
}
