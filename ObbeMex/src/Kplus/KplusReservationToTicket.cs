using TalviNex.SabreWebservices;

namespace ObbeMex.Air.Kplus
{
    /// <summary>
    /// Kplus: turns the held reservation into tickets; the second form is the retry on the reservation's ticket status. The call goes through AirSupplierJson (setting Kplus_URL).
    /// </summary>
    public class KplusReservationToTicket
    {
        public static bool BookTicketWithPnr()
        {
            return AirSupplierJson.Call("Kplus", "ReservationToTicket", null, null);
        }

        public static bool BookTicketWithPnr2()
        {
            return AirSupplierJson.Call("Kplus", "ReservationToTicketStatus", null, null);
        }
    }
}
