/*
 * Wraps the list of origin-destination options of an air itinerary.
 */
using System;
using System.Collections.Generic;

namespace TalviNex.SabreWebservices.Air
{
    public class OriginDestinationOptions
    {
        public List<OriginDestinationOption> OriginDestinationOption { get; set; }
    }
}
