using System;
using System.Collections.Generic;

namespace TalviNex.SabreWebservices.Air
{
    public class PGTaxType
    {
        public decimal Amount { get; set; }
        public string Amount1 { get; set; }
        public string Amount2 { get; set; }
        public string Amount3 { get; set; }
        public string Amount4 { get; set; }
        public string Amount5 { get; set; }
        public string Amount6 { get; set; }
    }
}
