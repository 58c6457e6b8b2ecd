using TalviNex.SabreWebservices;

namespace ObbeMex.Air.Flybaghdad
{
    /// <summary>
    /// Fly Baghdad: the void (within the void time), the refund and the cancellation of a booking read back (its OTA reply). The call goes through AirSupplierJson (setting Flybaghdad_URL).
    /// </summary>
    public partial class VoidTicketing
    {
        public static string VoidTicket(string BookingResponse)
        {
            return AirSupplierJson.TextFor("Flybaghdad", "VoidTicket", null, new { BookingResponse });
        }

        public static string GetRefundAmount(string BookingResponse)
        {
            return AirSupplierJson.TextFor("Flybaghdad", "RefundAmount", null, new { BookingResponse });
        }

        public static bool CancelBooking(string BookingResponse)
        {
            return AirSupplierJson.CallFor("Flybaghdad", "CancelBooking", null, new { BookingResponse });
        }
    }
}
