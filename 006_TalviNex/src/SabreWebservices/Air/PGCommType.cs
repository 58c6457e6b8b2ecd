using System;
using System.Collections.Generic;

namespace TalviNex.SabreWebservices.Air
{
    public class PGCommType
    {
        public decimal? Amount { get; set; }
    }
}
