using System;
using System.Collections.Generic;

namespace TalviNex.SabreWebservices.Air
{
    public class AirItineraryPricingInfo
    {
        public string ItinTotalFare { get; set; }
        public string FareInfo { get; set; }
        public TPPassengerType TPPassengerType { get; set; }
    }
}
