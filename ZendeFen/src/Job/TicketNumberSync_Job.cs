/*
 * Calls the static HomeController.TicketNumberSync with no static data check or exception
 * handling, so any exception reaches the caller.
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
    public static class TicketNumberSync_Job
    {
        public static void TicketNumberSyncData()
        {
            HomeController.TicketNumberSync();
        }
    }
}
