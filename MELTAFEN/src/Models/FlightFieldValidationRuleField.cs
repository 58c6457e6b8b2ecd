/*
 * Links a field id to a rule id, with IsOptional as bool?, so it can be true, false or null.
 */
#nullable disable

namespace MELTAFEN.Models
{
    public partial class FlightFieldValidationRuleField
    {
        public int FieldId { get; set; }
        public bool? IsOptional { get; set; }
        public int RuleId { get; set; }
    }
}
