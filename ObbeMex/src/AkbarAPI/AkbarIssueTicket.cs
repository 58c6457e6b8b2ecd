using TalviNex.SabreWebservices;

namespace ObbeMex.Air.AkbarAPI
{
    /// <summary>
    /// Akbar: issues the tickets of the order. The call goes through AirSupplierJson (setting Akbar_URL).
    /// </summary>
    public class AkbarIssueTicket
    {
        public static bool IssueTicketRQ(string OrderID)
        {
            return AirSupplierJson.Call("Akbar", "IssueTicket", null, new { OrderID });
        }
    }
}
