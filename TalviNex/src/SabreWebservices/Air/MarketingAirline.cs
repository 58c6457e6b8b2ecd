/*
 * Holds the marketing airline's code and flight number for a segment.
 */
using System;
using System.Collections.Generic;

namespace TalviNex.SabreWebservices.Air
{
    public class MarketingAirline
    {
        public string Code { get; set; }
        public string FlightNumber { get; set; }
    }
}
