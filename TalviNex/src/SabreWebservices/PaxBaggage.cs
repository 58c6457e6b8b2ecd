/*
 * Describes one baggage item for a passenger: code, decimal price, weight as a string, route
 * endpoints and an extra-service flag.
 */
using System;
using System.Collections.Generic;

namespace TalviNex.SabreWebservices
{
    public class PaxBaggage
    {
        public string BaggCode { get; set; }
        public decimal BaggageAmount { get; set; }
        public string BaggageKg { get; set; }
        public string Origin { get; set; }
        public string Destination { get; set; }
        public bool ISExtraservice { get; set; }
    }
}
