using TalviNex.SabreWebservices;

namespace ObbeMex.Air.TouraBooking
{
    /// <summary>
    /// TouraBooking: commits the booking transaction. The call goes through AirSupplierJson (setting TouraBooking_URL).
    /// </summary>
    public class TouraBookingCommitTransaction
    {
        public static bool CommitTransaction()
        {
            return AirSupplierJson.Call("TouraBooking", "CommitTransaction", null, null);
        }
    }
}
