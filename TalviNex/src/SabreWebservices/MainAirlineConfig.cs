using System;

namespace TalviNex.SabreWebservices
{
    /// <summary>
    /// The main airline's configuration for a multi-city plan: whether it covers every sector.
    /// </summary>
    public class MainAirlineConfig
    {
        public bool IsAllSectorsMatch { get; set; }
    }
}
