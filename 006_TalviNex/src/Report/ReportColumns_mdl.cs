using System;
using System.Collections.Generic;

namespace TalviNex.Report
{
    public class ReportColumns_mdl
    {
        public string data { get; set; }
        public bool visible { get; set; }
        public string title { get; set; }
        public string className { get; set; }
        public string type { get; set; }
    }
}
