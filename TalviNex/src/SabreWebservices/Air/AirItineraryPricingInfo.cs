using System;
using System.Collections.Generic;

namespace TalviNex.SabreWebservices.Air
{
    public class AirItineraryPricingInfo
    {
        public ItinTotalFareDetail ItinTotalFare { get; set; }
        public FareInfo FareInfo { get; set; }
        public List<TPPassengerType> TPPassengerType { get; set; }
        /// <summary>The quote's total with the markup, set when the booking page prices it.</summary>
        public FareAmount TotalFare { get; set; }
    }
}
