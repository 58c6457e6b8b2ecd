using TalviNex.SabreWebservices;

namespace ObbeMex.Air.Paximum
{
    /// <summary>
    /// Paximum: commits the booking transaction. The call goes through AirSupplierJson (setting Paximum_URL).
    /// </summary>
    public class PaximumCommitTransaction
    {
        public static bool CommitTransaction()
        {
            return AirSupplierJson.Call("Paximum", "CommitTransaction", null, null);
        }
    }
}
