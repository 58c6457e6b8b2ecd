/*
 * Quartz job that has ProfileBL send birthday notification mails and reports each run through
 * ProfileBL.ServiceWorkProperlyMail status messages.
 */
#pragma warning disable

using System;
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
    public class BirthdayGreetingMail : IJob
    {
        public void Execute(IJobExecutionContext context)
        {
            try
            {
                ProfileBL.FetchUserBirthdayNotifyMail();
            }
            catch (Exception ex)
            {
                // Reached only when the birthday fetch throws; the original exception is not
                // rethrown.
                ProfileBL.ServiceWorkProperlyMail("BirthdayGreetingMail Not Working Porperly.");
            }
            finally
            {
                // Runs after both the normal path and the catch path.
                ProfileBL.ServiceWorkProperlyMail("BirthdayGreetingMail Working Porperly.");
            }
        }
    }
}
