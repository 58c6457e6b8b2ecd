using TalviNex.SabreWebservices;

namespace ObbeMex.Air
{
    /// <summary>
    /// Sabre: issues the tickets of the PNR and price quotes chosen. The call goes through AirSupplierJson (setting Sabre_URL).
    /// </summary>
    public class AirTicketWS
    {
        public static bool IsssueTicket(TalviNex.SabreWebservices.Air.Ticketing ticketing_info)
        {
            return AirSupplierJson.Call("Sabre", "IssueTicket", null, ticketing_info);
        }
    }
}
