namespace ObbeMex.Air.URAirlines
{
    /// <summary>
    /// UR Airlines: the void (within the void time), the refund and the cancellation of a booking
    /// read back (its OTA_AirBookRS): the OTA_CancelRQ of Fly Baghdad's VoidTicketing, with the
    /// URAirlines_* settings, sent to URAirlines_URL.
    /// </summary>
    public partial class VoidTicketing
    {
        public static string VoidTicket(string BookingResponse)
        {
            return Send(Flybaghdad.VoidTicketing.CancelRQ(BookingResponse, "Commit", true, "URAirlines", "UD"));
        }

        public static string GetRefundAmount(string BookingResponse)
        {
            return Flybaghdad.VoidTicketing.RefundAmount(Send(Flybaghdad.VoidTicketing.CancelRQ(BookingResponse, "Quote", false, "URAirlines", "UD")));
        }

        public static bool CancelBooking(string BookingResponse)
        {
            return Flybaghdad.VoidTicketing.Cancelled(Send(Flybaghdad.VoidTicketing.CancelRQ(BookingResponse, "Commit", false, "URAirlines", "UD")));
        }

        private static string Send(string Request)
        {
            return URAirlinesCommon.GetResponse(Request, URAirlinesCommon.En_RequestName.OTA_Cancel);
        }
    }
}
