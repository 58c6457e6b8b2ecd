/*
 * Wraps the origin-destination options of a priced itinerary as the root of its segment tree.
 */
using System;
using System.Collections.Generic;

namespace TalviNex.SabreWebservices.Air
{
    public class AirItinerary
    {
        public OriginDestinationOptions OriginDestinationOptions { get; set; }
    }
}
