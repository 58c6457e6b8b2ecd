/*
 * Exposes one static method, not a Quartz IJob, that forwards to
 * BookingBL.SendOverstayReminderEmailNotification and discards any exception it raises.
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
    /// <summary>
    /// Static job entry for overstay reminders; no static-data check runs before the send.
    /// </summary>
    public static class OverstayNotification
    {
        public static void SendOverstayEmailNotification()
        {
            // The empty catch swallows every exception, so callers see a normal return even when
            // the reminder send fails.
            try
            {
                BookingBL.SendOverstayReminderEmailNotification();
            }
            catch (Exception ex) { }
        }
    }
}
