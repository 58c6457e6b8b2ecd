/*
 * Reloads the shared OBVATOStaticData settings when they are missing or empty, then runs
 * AASegmentFileController.AASegmentFile. Any exception from either step is caught and discarded,
 * so the caller sees a normal return.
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
    public static class AirArabiaSegment_Job
    {
        public static void GenerateSegment()
        {
            try
            {
                // The null test comes first because || stops there, so Count() in the else-if
                // never runs on a null collection.
                if (OBVATOStaticData.ST_PORTAL_SETTINGS == null || OBVATOStaticData.ObvatoConfig == null)
                {
                    ApplicationsInitializer.StaticDataInitialize();
                }
                else if (OBVATOStaticData.ST_PORTAL_SETTINGS.Count() == 0 || OBVATOStaticData.ObvatoConfig.Count() == 0)
                {
                    ApplicationsInitializer.StaticDataInitialize();
                }

                AASegmentFileController.AASegmentFile();
            }
            catch (Exception ex) { }
        }
    }
}
