/*
 * Checks whether any visa robot is configured. Only then does it make sure OBVATOStaticData is
 * loaded and run VisaServiceBL.GetVisaBotEmailWorking. Exceptions are caught and discarded.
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
using VALDEDOR.Visa;

namespace ZendeFen.Job
{
    public static class CheckVisaBotWorking_Job
    {
        public static void GetVisaBotEmailWorking()
        {
            try
            {
                // Asked before the static data check, so with no robot configured the method
                // returns without reloading settings or running the bot email check.
                bool IsAnyRobotConfigure = VisaServiceBL.IsAnyRobotConfigure();

                if (IsAnyRobotConfigure)
                {
                    // Null is tested before Count(), so the else-if sees an empty collection only
                    // when both are non-null.
                    if (OBVATOStaticData.ST_PORTAL_SETTINGS == null || OBVATOStaticData.ObvatoConfig == null)
                    {
                        ApplicationsInitializer.StaticDataInitialize();
                    }
                    else if (OBVATOStaticData.ST_PORTAL_SETTINGS.Count() == 0 || OBVATOStaticData.ObvatoConfig.Count() == 0)
                    {
                        ApplicationsInitializer.StaticDataInitialize();
                    }

                    VisaServiceBL.GetVisaBotEmailWorking();
                }
            }
            catch (Exception ex) { }
        }
    }
}
