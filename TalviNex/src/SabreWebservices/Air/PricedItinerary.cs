/*
 * Bundles an itinerary's segments, its pricing info and its TPA extensions into one priced option.
 */
using System;
using System.Collections.Generic;

namespace TalviNex.SabreWebservices.Air
{
    public class PricedItinerary
    {
        public AirItinerary AirItinerary { get; set; }
        public AirItineraryPricingInfo AirItineraryPricingInfo { get; set; }
        public TPAExtensions TPAExtensions { get; set; }
    }
}
