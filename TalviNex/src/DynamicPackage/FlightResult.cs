using System.Collections.Generic;
using TalviNex.SabreWebservices;

namespace TalviNex.DynamicPackage
{
    /// <summary>
    /// The flight of a package service: the search and the chosen results.
    /// </summary>
    public class FlightResult
    {
        public List<AirResult> AirResultList { get; set; }
        public AirSearch AirSearch { get; set; }
    }
}
