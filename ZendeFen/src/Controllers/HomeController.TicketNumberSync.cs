using Microsoft.AspNetCore.Mvc;

namespace ZendeFen.Controllers
{
    public partial class HomeController : Controller
    {
        /// <summary>
        /// The ticket-number sync the recurring job runs: the ticket numbers of the queued PNRs
        /// are read and saved (AirQueue.UpdateTicketNumber, as UpdateTicketNumbersController does).
        /// </summary>
        public static void TicketNumberSync()
        {
            VALDEDOR.Air.AirQueue.UpdateTicketNumber();
        }
    }
}
