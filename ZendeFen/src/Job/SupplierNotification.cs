/*
 * Quartz job whose Execute makes one call to ProfileBL.FetchSupplierNotificationMail and ignores
 * the execution context.
 */
#pragma warning disable

using Microsoft.Extensions.Configuration;
using Quartz;
using VALDEDOR;
using ZendeFen.AppStart;
using ZendeFen.Controllers;
using TalviNex;
using MELTAFEN.Models;
using MELTAFEN;
using VALDEDOR.Payment;
using ObbeMex.Air;
using Microsoft.EntityFrameworkCore;
using MELTAFEN.Models;
using ZendeFen.Controllers;
using ZendeFen.Models;
using VALDEDOR;
using VALDEDOR.Air;
using TalviNex;

namespace ZendeFen.Job
{
    public class SupplierNotification : IJob
    {
        /// <summary>
        /// No exception handling; any mail failure goes back to the scheduler.
        /// </summary>
        public void Execute(IJobExecutionContext context)
        {
            // The call runs on the Quartz worker thread, so the job counts as running until the
            // supplier mail work returns.
            ProfileBL.FetchSupplierNotificationMail();
        }
    }
}
