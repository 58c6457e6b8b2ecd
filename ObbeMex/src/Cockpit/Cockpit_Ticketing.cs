using TalviNex.SabreWebservices;

namespace ObbeMex.Air.Cockpit
{
    /// <summary>
    /// Cockpit: issues the tickets of the booking; the reply is read by Cockpit_TicketingRS. The call goes through AirSupplierJson (setting Cockpit_URL).
    /// </summary>
    public class Cockpit_Ticketing
    {
        public static string Cockpit_TicketingRQ()
        {
            return AirSupplierJson.Text("Cockpit", "Ticketing", null, null);
        }

        public static bool Cockpit_TicketingRS(string Response)
        {
            return AirSupplierJson.Accepted(Response);
        }
    }
}
