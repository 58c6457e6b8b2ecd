using TalviNex.SabreWebservices;

namespace ObbeMex.Air.TouraBooking
{
    /// <summary>
    /// TouraBooking: opens the booking transaction of the held reservation. The call goes through AirSupplierJson (setting TouraBooking_URL).
    /// </summary>
    public class TouraBookingBeginTransaction
    {
        public static bool BeginTransactionWithReservation()
        {
            return AirSupplierJson.Call("TouraBooking", "BeginTransactionWithReservation", null, null);
        }
    }
}
