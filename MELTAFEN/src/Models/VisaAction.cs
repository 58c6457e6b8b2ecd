/*
 * Rule that links an action to a source visa type and a target visa type. A list of targets can
 * instead be held in one string, and the rule has an active flag and audit fields.
 */
#nullable disable

namespace MELTAFEN.Models
{
    public partial class VisaAction
    {
        public string Action { get; set; }
        public int? ActionVisaType { get; set; }
        public string CreatedBy { get; set; }
        public string CreatedIPAddress { get; set; }
        public DateTime? CreatedOn { get; set; }
        public int Id { get; set; }
        public bool? IsActive { get; set; }
        public string ModifiedBy { get; set; }
        public string ModifiedIPAddress { get; set; }
        public DateTime? ModifiedOn { get; set; }
        public int? TargetVisaType { get; set; }
        public string TargetVisaTypelist { get; set; }
    }
}
