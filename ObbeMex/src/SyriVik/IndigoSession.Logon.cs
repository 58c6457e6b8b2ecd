/*
 * Logs on to IndiGo for one supplier configuration through AirSupplierJson.TextFor, returning its
 * text.
 */
using TalviNex.SabreWebservices;

namespace ObbeMex.SyriVik
{
    public partial class IndigoSession
    {
        public static string Logon(int MultiSupplierId)
        {
            return ObbeMex.Air.AirSupplierJson.TextFor("Indigo", "Logon", null, new { MultiSupplierId });
        }
    }
}
