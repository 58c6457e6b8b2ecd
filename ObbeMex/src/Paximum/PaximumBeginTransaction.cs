using TalviNex.SabreWebservices;

namespace ObbeMex.Air.Paximum
{
    /// <summary>
    /// Paximum: opens the booking transaction of the held reservation. The call goes through AirSupplierJson (setting Paximum_URL).
    /// </summary>
    public class PaximumBeginTransaction
    {
        public static bool BeginTransactionWithReservation()
        {
            return AirSupplierJson.Call("Paximum", "BeginTransactionWithReservation", null, null);
        }
    }
}
