/*
 * Describes one trip type rule: its id and name, corporate id, reporting-to name, and nullable
 * direct-issue, LPO and active flags.
 */
#nullable disable

namespace MELTAFEN.Models
{
    public partial class vw_TripType
    {
        public bool? AllowDirectIssue { get; set; }
        public bool? AllowLPO { get; set; }
        public int? CorporateId { get; set; }
        public decimal? CorporateName { get; set; }
        public bool? IsActive { get; set; }
        public string ReportingToName { get; set; }
        public string TripType { get; set; }
        public int? TripTypeRuleId { get; set; }
    }
}
