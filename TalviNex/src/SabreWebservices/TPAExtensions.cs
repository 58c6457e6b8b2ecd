using System;
using System.Collections.Generic;

namespace TalviNex.SabreWebservices
{
    /// <summary>The itinerary's extensions: trip type, extra services, itinerary type and bundled services.</summary>
    public class TPAExtensions
    {
        public TripType TripType { get; set; }
        public List<AncillaryServices> AncillaryServices { get; set; }
        public bool GetColumn { get; set; }
        public string ItinType { get; set; }
        public BundledServices BundledServices { get; set; }
    }
}
