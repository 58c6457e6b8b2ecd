/*
 * Ensures the shared OBVATOStaticData portal settings and configuration are loaded, then runs
 * CommonBL.GetCustomerLimitExceeded. Exceptions from either step are caught and discarded.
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
    public static class CheckCustomerLimitExceeded_Job
    {
        public static void GetCustomerLimitExceeded()
        {
            try
            {
                // Reload when either collection is null. For example, settings present but
                // ObvatoConfig null triggers StaticDataInitialize, and the else-if is skipped.
                if (OBVATOStaticData.ST_PORTAL_SETTINGS == null || OBVATOStaticData.ObvatoConfig == null)
                {
                    ApplicationsInitializer.StaticDataInitialize();
                }
                else if (OBVATOStaticData.ST_PORTAL_SETTINGS.Count() == 0 || OBVATOStaticData.ObvatoConfig.Count() == 0)
                {
                    ApplicationsInitializer.StaticDataInitialize();
                }


                // Skipped if initialization throws, because control jumps to the catch.
                CommonBL.GetCustomerLimitExceeded();
            }
            catch (Exception ex) { }
        }
    }
}
