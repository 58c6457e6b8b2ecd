using System.Collections.Generic;
using ObbeMex.Air.Fz;

namespace ObbeMex.Air.Aljazeera
{
    /// <summary>
    /// Jazeera Airways' available stations: asked as JSON at Jazeera_URL/AvailableStations (reply: the
    /// routes between them, Origin and Destination airport codes) and kept as the supplier's allowed
    /// web-service locations, as FlyDubai's routes are.
    /// </summary>
    public static class AJazeera_AvailableStations
    {
        public static void AvailableStation()
        {
            RouteAPI.KeepRoutes("Jazeera", SupplierJson.Post<List<RouteAPI.Route>>("Jazeera", "AvailableStations", new { }));
        }
    }
}
