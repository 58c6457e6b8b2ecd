/*
 * Holds the operating airline's code and flight number, plus an extra Value string.
 */
using System;
using System.Collections.Generic;

namespace TalviNex.SabreWebservices.Air
{
    public class OperatingAirline
    {
        public string Code { get; set; }
        public string FlightNumber { get; set; }
        public string Value { get; set; }
    }
}
