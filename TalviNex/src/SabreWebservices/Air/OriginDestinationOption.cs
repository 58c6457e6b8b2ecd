/*
 * Groups the flight segments of one origin-destination option into a list.
 */
using System;
using System.Collections.Generic;

namespace TalviNex.SabreWebservices.Air
{
    public class OriginDestinationOption
    {
        public List<Flight> FlightSegment { get; set; }
    }
}
