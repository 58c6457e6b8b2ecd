using System;
using System.Collections.Generic;
using System.Linq;
using MELTAFEN.Data;
using ObbeMex.Hotel;
using ZentaVik;

namespace VALDEDOR.Hotel
{
    /// <summary>
    /// The Expedia hotel static data kept in the portal database.
    /// </summary>
    public static class HotelStaticData
    {
        /// <summary>
        /// The Expedia job: asks Expedia (its InactiveProperties operation at the Expedia_URL
        /// setting) for the property ids made inactive since yesterday and marks those hotel codes
        /// inactive through usp_UpdateExpediaHotelCodeIsActive. Does nothing when Expedia is off.
        /// </summary>
        public static void HotelActiveDeActive()
        {
            if (ObbeMex.Shared.Value("Expedia_IsActive") != "1")
            {
                return;
            }
            List<string> inactive = HotelSupplierHttp.Post<List<string>>("Expedia", "InactiveProperties", new { since = DateTime.Today.AddDays(-1).ToString("yyyy-MM-dd") });
            if (inactive == null || inactive.Count == 0)
            {
                return;
            }
            using (RENLERIXContext db = new RENLERIXContext())
            {
                db.Procedures.usp_UpdateExpediaHotelCodeIsActiveAsync(string.Join(",", inactive)).Wait();
            }
            Log.Info("HotelStaticData.HotelActiveDeActive: " + inactive.Count + " Expedia hotels set inactive");
        }
    }
}
