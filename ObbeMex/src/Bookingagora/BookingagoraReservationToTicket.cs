using TalviNex.SabreWebservices;

namespace ObbeMex.Air.Bookingagora
{
    /// <summary>
    /// Bookingagora: turns the held reservation into tickets; the second form is the retry on the reservation's ticket status. The call goes through AirSupplierJson (setting Bookingagora_URL).
    /// </summary>
    public class BookingagoraReservationToTicket
    {
        public static bool BookTicketWithPnr()
        {
            return AirSupplierJson.Call("Bookingagora", "ReservationToTicket", null, null);
        }

        public static bool BookTicketWithPnr2()
        {
            return AirSupplierJson.Call("Bookingagora", "ReservationToTicketStatus", null, null);
        }
    }
}
