using TalviNex.SabreWebservices;

namespace ObbeMex.Air.GTRSystem
{
    /// <summary>
    /// GTR: issues the tickets of the booking; the reply is read by IssueTicket_RS. The call goes through AirSupplierJson (setting GTRSystem_URL).
    /// </summary>
    public class GTRSystem_IssueTicket
    {
        public static string IssueTicket_RQ()
        {
            return AirSupplierJson.Text("GTRSystem", "IssueTicket", null, null);
        }

        public static bool IssueTicket_RS(string Response)
        {
            return AirSupplierJson.Accepted(Response);
        }
    }
}
