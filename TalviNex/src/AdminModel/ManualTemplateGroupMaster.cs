/*
 * Names one manual template group and its template type, both required, keyed by
 * ManualTemplateGroupID.
 */
using System.ComponentModel.DataAnnotations;

namespace TalviNex.AdminModel
{
    public class ManualTemplateGroupMaster
    {
        public int ManualTemplateGroupID { get; set; }
        [Required]
        public string GroupName { get; set; }
        [Required]
        public string TemplateType { get; set; }
    }
}
