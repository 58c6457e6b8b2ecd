using TalviNex.SabreWebservices;

namespace ObbeMex.Air.URAirlines
{
    /// <summary>
    /// UR Airlines: the void (within the void time), the refund and the cancellation of a booking read back (its OTA reply). The call goes through AirSupplierJson (setting URAirlines_URL).
    /// </summary>
    public partial class VoidTicketing
    {
        public static string VoidTicket(string BookingResponse)
        {
            return AirSupplierJson.TextFor("URAirlines", "VoidTicket", null, new { BookingResponse });
        }

        public static string GetRefundAmount(string BookingResponse)
        {
            return AirSupplierJson.TextFor("URAirlines", "RefundAmount", null, new { BookingResponse });
        }

        public static bool CancelBooking(string BookingResponse)
        {
            return AirSupplierJson.CallFor("URAirlines", "CancelBooking", null, new { BookingResponse });
        }
    }
}
