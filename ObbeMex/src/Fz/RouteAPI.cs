using System.Collections.Generic;
using MELTAFEN.Data;
using Microsoft.EntityFrameworkCore;

namespace ObbeMex.Air.Fz
{
    /// <summary>
    /// FlyDubai's routes: asked as JSON at FlyDubai_URL/FlightRoutes (reply: a list of Origin and
    /// Destination airport codes) and kept as the allowed web-service locations of the supplier
    /// (SupplierWiseLocationDetail), in place of the ones kept before.
    /// </summary>
    public static class RouteAPI
    {
        public class Route
        {
            public string Origin { get; set; }
            public string Destination { get; set; }
        }

        public static void FlightRoutes()
        {
            KeepRoutes("FlyDubai", SupplierJson.Post<List<Route>>("FlyDubai", "FlightRoutes", new { }));
        }

        /// <summary>Replaces the supplier's web-service flight locations with the routes given.</summary>
        public static void KeepRoutes(string Supplier, List<Route> Routes)
        {
            using (STPEntities db = new STPEntities())
            {
                db.Database.ExecuteSqlRaw("delete from SupplierWiseLocationDetail where Supplier={0} and ServiceType='Flight' and AppliedTo_Type='WebService'", Supplier);
                foreach (Route route in Routes ?? new List<Route>())
                {
                    db.Database.ExecuteSqlRaw("insert into SupplierWiseLocationDetail (Supplier, ServiceType, AppliedTo_Type, OriginAirport, DestinationAirport, IsAllow, IsActive) values ({0}, 'Flight', 'WebService', {1}, {2}, 1, 1)",
                        Supplier, route.Origin, route.Destination);
                }
            }
        }
    }
}
