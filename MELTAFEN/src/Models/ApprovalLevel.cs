/*
 * Describes one corporate approval level: its number and name, an approval rule ID string, and
 * flags for direct issue, LPO, and same-level or higher approval.
 */
#nullable disable

namespace MELTAFEN.Models
{
    public partial class ApprovalLevel
    {
        public bool? AllowDirectIssue { get; set; }
        public bool? AllowHigherApproval { get; set; }
        public bool? AllowLPO { get; set; }
        public bool? AllowSamelevelApproval { get; set; }
        public string ApprovalLevelName { get; set; }
        public string ApprovalRuleIds { get; set; }
        public int? CorporateId { get; set; }
        /// <summary>
        /// Each CutoffPref_ and MinPref_ field is an optional short, and no code here relates a
        /// pair to each other.
        /// </summary>
        public short? CutoffPref_DirectIssue { get; set; }
        public short? CutoffPref_LPOApproval { get; set; }
        public short? CutoffPref_inpolicy { get; set; }
        public short? CutoffPref_strictfilter { get; set; }
        public bool? IsMainAgency { get; set; }
        /// <summary>
        /// LevelId is a required int, while LevelNo is optional.
        /// </summary>
        public int LevelId { get; set; }
        public int? LevelNo { get; set; }
        public short? MinPref_DirectIssue { get; set; }
        public short? MinPref_LPOApproval { get; set; }
        public short? MinPref_inpolicy { get; set; }
        public short? MinPref_strictfilter { get; set; }
    }
}
