/*
 * Names each service rule type; its int id is wider than the short in Hotel_ServiceRule.
 */
#nullable disable

namespace MELTAFEN.Models
{
    public partial class Hotel_ServiceRuleTypes
    {
        public string ServiceRuleName { get; set; }
        public int ServiceRuleTypeId { get; set; }
    }
}
