using System.Data;

namespace TalviNex.Report
{
    /// <summary>One parameter of a report's stored procedure.</summary>
    public class ReportPerameter_mdl
    {
        public string Name { get; set; }
        public string DataType { get; set; }
        public SqlDbType SQLPerameterType { get; set; }
        public string Value { get; set; }
    }
}
