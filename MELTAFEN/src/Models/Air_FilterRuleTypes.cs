/*
 * Pairs a filter rule type ID with its rule name.
 */
#nullable disable

namespace MELTAFEN.Models
{
    public partial class Air_FilterRuleTypes
    {
        public string FilterRuleName { get; set; }
        public int FilterRuleTypeId { get; set; }
    }
}
