#nullable disable

namespace MELTAFEN.Models
{
    public partial class Usp_Summary_ReportResult
    {
    }
}
