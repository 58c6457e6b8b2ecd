/*
 * Loads OBVATOStaticData when its portal settings or configuration are null or empty, then runs
 * HotelStaticData.HotelActiveDeActive. Any exception is caught and discarded, so the caller cannot
 * tell whether the hotel update ran.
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
using VALDEDOR.Hotel;

namespace ZendeFen.Job
{
    public static class ExpediaHotelActiveDeActive_Job
    {
        public static void HotelActiveDeActive()
        {
            try
            {
                if (OBVATOStaticData.ST_PORTAL_SETTINGS == null || OBVATOStaticData.ObvatoConfig == null)
                {
                    ApplicationsInitializer.StaticDataInitialize();
                }
                else if (OBVATOStaticData.ST_PORTAL_SETTINGS.Count() == 0 || OBVATOStaticData.ObvatoConfig.Count() == 0)
                {
                    ApplicationsInitializer.StaticDataInitialize();
                }

                // Skipped when StaticDataInitialize throws, since control jumps straight to the
                // catch. An empty ObvatoConfig with non-empty settings still reloads before this
                // call.
                HotelStaticData.HotelActiveDeActive();
            }
            catch (Exception ex) { }
        }
    }
}
