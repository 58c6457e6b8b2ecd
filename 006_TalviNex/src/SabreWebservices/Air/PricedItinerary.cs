using System;
using System.Collections.Generic;

namespace TalviNex.SabreWebservices.Air
{
    public class PricedItinerary
    {
        public string AirItinerary { get; set; }
        public string TPAExtensions { get; set; }
    }
}
