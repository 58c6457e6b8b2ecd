/*
 * Pairs a service rule type ID with its name, and Air_ServiceRule holds one of these.
 */
#nullable disable

namespace MELTAFEN.Models
{
    public partial class Air_ServiceRuleTypes
    {
        public string ServiceRuleName { get; set; }
        public int ServiceRuleTypeId { get; set; }
    }
}
