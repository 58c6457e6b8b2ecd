/*
 * Quartz job that starts PesaPalBL.PaymentInquiry on a new thread and returns right away, so the
 * job ends before the inquiry does.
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
    public class CheckPesapalPendingPaymentStatus : IJob
    {
        public void Execute(IJobExecutionContext context)
        {
            Thread getTransactionDataThread = new Thread(PesaPalBL.PaymentInquiry);
            try
            {
                // Only Start is guarded. Exceptions thrown inside PaymentInquiry occur on the new
                // thread and are not caught here.
                getTransactionDataThread.Start();
            }
            catch (Exception ex)
            {
            }
        }
    }
}
