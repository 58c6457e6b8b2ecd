using TalviNex.SabreWebservices;

namespace ObbeMex.Air.Amadeus
{
    /// <summary>
    /// Amadeus: issues the tickets of the PNR and price quotes chosen. The call goes through AirSupplierJson (setting Amadeus_URL).
    /// </summary>
    public partial class AirSearchWS
    {
        public static bool IssueTicket(TalviNex.SabreWebservices.Air.Ticketing ticketing_info)
        {
            return AirSupplierJson.Call("Amadeus", "IssueTicket", null, ticketing_info);
        }
    }
}
