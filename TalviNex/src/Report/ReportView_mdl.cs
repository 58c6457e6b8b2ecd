using System.Collections.Generic;
using System.Data;

namespace TalviNex.Report
{
    /// <summary>One report as the report pages show it: its procedure, parameters, columns and rows.</summary>
    public class ReportView_mdl
    {
        public string ReportName { get; set; }
        public ReportPearameters_mdl ReportBinding { get; set; }
        public Dictionary<string, string> Perameters { get; set; }
        public List<ReportColumns_mdl> Columns { get; set; }
        /// <summary>The columns as JSON, for the grid.</summary>
        public string Column { get; set; }
        public DataTable DataTableData { get; set; }
        public bool IsAnySumColumn { get; set; }
        public bool IsGroupBySummery { get; set; }
        /// <summary>Comma list of the columns that are totalled.</summary>
        public string colToSum { get; set; }
    }
}
