using System;
using System.Collections.Generic;

namespace TalviNex.SabreWebservices.Air
{
    public class AirItinerary
    {
        public string OriginDestinationOptions { get; set; }
    }
}
