/*
 * Plain record for a visa action rule: the action, the visa type it acts on and the target visa
 * types, with an id, an active flag and audit fields.
 */
using System;

namespace TalviNex.AdminModel
{
    public class VisaActionModel
    {
        /// <summary>
        /// TargetVisaTypenew holds several targets as strings, while TargetVisaType holds one
        /// nullable int; nothing here keeps them in step.
        /// </summary>
        public string[] TargetVisaTypenew { get; set; }
        public int? ActionVisaType { get; set; }
        public int? TargetVisaType { get; set; }
        public string VisaAction { get; set; }
        public int Id { get; set; }
        public string CreatedBy { get; set; }
        public DateTime? CreatedOn { get; set; }
        public string ModifiedBy { get; set; }
        public DateTime? ModifiedOn { get; set; }
        public string CreatedIPAddress { get; set; }
        public string ModifiedIPAddress { get; set; }
        public bool? IsActive { get; set; }
    }
}
