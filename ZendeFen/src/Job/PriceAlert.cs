/*
 * Quartz job that runs PriceAlertController.CheckCurrentPriceFromAPI on a newly created thread, so
 * Execute returns as soon as the thread starts.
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
using System.Threading;
using Microsoft.EntityFrameworkCore;
using MELTAFEN.Models;
using ZendeFen.Controllers;
using ZendeFen.Models;
using System.Threading;
using VALDEDOR;
using VALDEDOR.Air;
using TalviNex;

namespace ZendeFen.Job
{
    public class PriceAlert : IJob
    {
        public void Execute(IJobExecutionContext context)
        {
            // A fresh Thread is created on each run and never joined, so a later run can start
            // while an earlier price check is still working.
            Thread getTransactionDataThread = new Thread(PriceAlertController.CheckCurrentPriceFromAPI);
            try
            {
                getTransactionDataThread.Start();
            }
            catch (Exception ex)
            {
            }
        }
    }
}
