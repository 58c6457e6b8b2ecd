using System;
using System.Collections.Generic;
using TalviNex.SabreWebservices;

namespace TalviNex.Deals
{
    public class Deals
    {
        public AirSearch AirSearch { get; set; }
        public string DealsList { get; set; }
    }
}
