namespace TalviNex.Report
{
    /// <summary>One column of a saved report layout (profile); the flags are "TRUE"/"FALSE" text.</summary>
    public class ReportColumns
    {
        public string ColumnName { get; set; }
        public string Show { get; set; }
        public string Total { get; set; }
        public string SortOrder { get; set; }
        public string SortDirection { get; set; }
        public string GroupBy { get; set; }
        public string ColumnOrder { get; set; }
    }
}
