/*
 * Quartz job that, on each trigger, makes one call to
 * SessionAllocateWS.UpdateSessionStatePeriodically and does nothing else.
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
    public class SabreSessionRefresh : IJob
    {
        /// <summary>
        /// No try/catch, so a session refresh failure goes back to Quartz.
        /// </summary>
        public void Execute(IJobExecutionContext context)
        {
            // The context argument is not passed on, so the refresh gets no job data or trigger
            // details from Quartz.
            SessionAllocateWS.UpdateSessionStatePeriodically();
        }
    }
}
