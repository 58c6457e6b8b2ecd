/*
 * Names a template group and its TemplateType under an int id.
 */
#nullable disable

namespace MELTAFEN.Models
{
    public partial class ManualTemplateGroup
    {
        public string GroupName { get; set; }
        public int ManualTemplateGroupID { get; set; }
        public string TemplateType { get; set; }
    }
}
