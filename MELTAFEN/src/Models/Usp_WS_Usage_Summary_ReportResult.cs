/*
 * Adds the Type column to the same web service usage summary row.
 */
#nullable disable

namespace MELTAFEN.Models
{
    public partial class Usp_WS_Usage_Summary_ReportResult
    {
        public string Type { get; set; }
    }
}
