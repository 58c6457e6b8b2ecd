using System;
using System.Collections.Generic;

namespace TalviNex.SabreWebservices.Air
{
    public class OriginDestinationOptions
    {
        public OriginDestinationOption OriginDestinationOption { get; set; }
    }
}
