using System;
using System.Collections.Generic;

namespace TalviNex.SabreWebservices
{
    /// <summary>
    /// The priced itineraries a search cached for booking (session TOKEN_AirRQ), one grouping per
    /// itinerary with its fares, passengers, segments and extra services.
    /// </summary>
    public class InstaflightSearch
    {
        public List<AirGroupingDetail> AirGrouping { get; set; }
        public string AgentPhone { get; set; }
        public bool? CheckSeatAvailability { get; set; }
    }
}
