/*
 * Defines one approval level for a corporate: its number and name, and flags for main agency, LPO,
 * higher and same-level approval and direct issue. It also holds minimum and cutoff preference
 * values for strict filter, in-policy, LPO approval and direct issue.
 */
using System.ComponentModel.DataAnnotations;

namespace TalviNex.AdminModel
{
    public class Level
    {
        public int LevelId { get; set; }

        public int LevelNo { get; set; }

        [Required]
        public string ApprovalLevelName { get; set; }

        public bool IsMainAgency { get; set; }

        public bool AllowLPO { get; set; }

        public bool AllowHigherApproval { get; set; }

        public bool AllowSamelevelApproval { get; set; }

        [Required]
        public int CorporateId { get; set; }

        public bool AllowDirectIssue { get; set; }

        public int MinPref_strictfilter { get; set; }

        public int CutoffPref_strictfilter { get; set; }

        public int MinPref_inpolicy { get; set; }

        public int CutoffPref_inpolicy { get; set; }


        public int MinPref_LPOApproval { get; set; }


        public int MinPref_DirectIssue { get; set; }

        public int CutoffPref_DirectIssue { get; set; }

        public int CutoffPref_LPOApproval { get; set; }
    }
}
