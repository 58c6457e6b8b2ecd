using System;
using System.Collections.Generic;

namespace TalviNex.ManualServices
{
    public class ManualService
    {
        public int SearchId { get; set; }
    }
}
