using System;
using System.Collections.Generic;

namespace TalviNex.Report
{
    public class ReportView_mdl
    {
        public string ReportBinding { get; set; }
        public List<string> Perameters { get; set; }
        public string ReportName { get; set; }
        public string IsGroupBySummery { get; set; }
        public bool IsAnySumColumn { get; set; }
        public string Columns { get; set; }
        public string Column { get; set; }
        public string colToSum { get; set; }
        public string DataTableData { get; set; }
    }
}
