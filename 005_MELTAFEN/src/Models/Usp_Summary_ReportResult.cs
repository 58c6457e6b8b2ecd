#nullable disable

namespace MELTAFEN.Models
{
    public partial class Usp_Summary_ReportResult
    {
        public string CreatedBy { get; set; }
        public string Type { get; set; }
    }
}
