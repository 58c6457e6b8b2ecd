using TalviNex.SabreWebservices;

namespace ObbeMex.Air.MahanAir
{
    /// <summary>
    /// Mahan Air: the refund and the cancellation of a booking read back (its reply). The call goes through AirSupplierJson (setting MahanAir_URL).
    /// </summary>
    public partial class MahanAirVoid
    {
        public static string GetRefundAmount(string BookingResponse)
        {
            return AirSupplierJson.TextFor("MahanAir", "RefundAmount", null, new { BookingResponse });
        }

        public static bool CancelBooking(string BookingResponse)
        {
            return AirSupplierJson.CallFor("MahanAir", "CancelBooking", null, new { BookingResponse });
        }
    }
}
