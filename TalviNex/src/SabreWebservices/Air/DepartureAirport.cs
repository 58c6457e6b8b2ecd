/*
 * Holds the departure airport's location code and terminal for a flight segment.
 */
using System;
using System.Collections.Generic;

namespace TalviNex.SabreWebservices.Air
{
    public class DepartureAirport
    {
        public string LocationCode { get; set; }
        public string Terminal { get; set; }
    }
}
