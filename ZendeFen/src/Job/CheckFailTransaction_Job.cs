/*
 * Refreshes OBVATOStaticData when its portal settings or configuration are absent, then runs
 * CommonBL.GetFailTransaction. Any exception raised along the way is swallowed by the empty catch,
 * so nothing reaches the caller.
 */
#pragma warning disable

using System;
using System.Linq;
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
    public static class CheckFailTransaction_Job
    {
        public static void GetFailTransaction()
        {
            try
            {
                // A null or empty ST_PORTAL_SETTINGS or ObvatoConfig causes a reload, so the
                // check never starts with empty settings.
                if (OBVATOStaticData.ST_PORTAL_SETTINGS == null || OBVATOStaticData.ObvatoConfig == null)
                {
                    ApplicationsInitializer.StaticDataInitialize();
                }
                else if (OBVATOStaticData.ST_PORTAL_SETTINGS.Count() == 0 || OBVATOStaticData.ObvatoConfig.Count() == 0)
                {
                    // Count() here cannot see a null, because the first branch already handled
                    // null collections; 0 entries in either one reloads.
                    ApplicationsInitializer.StaticDataInitialize();
                }

                // Called only after any reload has returned on the same thread.
                CommonBL.GetFailTransaction();
            }
            catch (Exception ex) { }
        }
    }
}
