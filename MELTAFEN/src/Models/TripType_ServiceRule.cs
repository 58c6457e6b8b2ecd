/*
 * Holds one trip type rule for a corporate: whether direct issue and LPO are allowed, the approval
 * process and reporting-to ids, the list it applies to and an active flag.
 */
#nullable disable

namespace MELTAFEN.Models
{
    public partial class TripType_ServiceRule
    {
        public bool? AllowDirectIssue { get; set; }
        public bool? AllowLPO { get; set; }
        public string AppliedTo_List { get; set; }
        public string AppliedTo_Type { get; set; }
        public int? ApprovalProcessId { get; set; }
        public int? CorporateId { get; set; }
        public bool? IsActive { get; set; }
        public int? ReportingTo { get; set; }
        public string TripType { get; set; }
        public int TripTypeRuleId { get; set; }
    }
}
