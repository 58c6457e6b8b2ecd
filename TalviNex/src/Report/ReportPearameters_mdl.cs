using System.Collections.Generic;

namespace TalviNex.Report
{
    /// <summary>The stored procedure behind a report and its parameters.</summary>
    public class ReportPearameters_mdl
    {
        public string BindingName { get; set; }
        public List<ReportPerameter_mdl> Perameters { get; set; }
        /// <summary>The parameters as JSON.</summary>
        public string Perameter { get; set; }
    }
}
