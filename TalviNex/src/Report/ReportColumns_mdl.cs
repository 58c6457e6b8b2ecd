namespace TalviNex.Report
{
    /// <summary>One grid column of a report (the names are the grid's column options).</summary>
    public class ReportColumns_mdl
    {
        public string title { get; set; }
        public string data { get; set; }
        public string className { get; set; }
        public bool visible { get; set; }
        public string type { get; set; }
    }
}
