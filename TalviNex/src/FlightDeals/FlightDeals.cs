/*
 * Pairs an AirSearch with a list of FlightDealsResult entries, both null until set.
 */
using System;
using System.Collections.Generic;
using TalviNex.SabreWebservices;

namespace TalviNex.FlightDeals
{
    public class FlightDeals
    {
        public AirSearch AirSearch { get; set; }
        public List<FlightDealsResult> FlightDealsList { get; set; }
    }
}
