/*
 * Quartz job that calls ProfileBL.FetchUserDocumentExpiryNotifyMail. Unlike the other jobs here,
 * it has no try/catch, so exceptions propagate to Quartz.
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
    public class DocumentExpiredMail : IJob
    {
        public void Execute(IJobExecutionContext context)
        {
            ProfileBL.FetchUserDocumentExpiryNotifyMail();
        }
    }
}
