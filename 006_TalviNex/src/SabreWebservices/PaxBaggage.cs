using System;
using System.Collections.Generic;

namespace TalviNex.SabreWebservices
{
    public class PaxBaggage
    {
        public string BaggCode { get; set; }
    }
}
