using Newtonsoft.Json;

namespace VALDEDOR.BackOffice
{
    /// <summary>Builds the requests sent to the Catalyst back office through BackOfficeWS.</summary>
    public static class CatalystServices
    {
        /// <summary>The void request of one ticket, as JSON.</summary>
        public static string Catalyst_ticketVoid(string ticketNo)
        {
            return JsonConvert.SerializeObject(new { ticketNumber = ticketNo });
        }
    }
}
