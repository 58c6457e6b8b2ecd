using System;
using System.Collections.Generic;

namespace TalviNex.SabreWebservices.Air
{
    public class PGTaxType
    {
        public decimal? Amount { get; set; }
        public decimal? Amount1 { get; set; }
        public decimal? Amount2 { get; set; }
        public decimal? Amount3 { get; set; }
        public decimal? Amount4 { get; set; }
        public decimal? Amount5 { get; set; }
        public decimal? Amount6 { get; set; }
    }
}
