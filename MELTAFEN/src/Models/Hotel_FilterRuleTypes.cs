/*
 * Names each filter rule type; its short id has the same type as
 * Hotel_FilterRule.FilterRuleTypeId.
 */
#nullable disable

namespace MELTAFEN.Models
{
    public partial class Hotel_FilterRuleTypes
    {
        public string FilterRuleName { get; set; }
        public short FilterRuleTypeId { get; set; }
    }
}
