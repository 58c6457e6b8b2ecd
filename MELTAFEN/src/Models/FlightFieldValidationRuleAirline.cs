/*
 * Links an airline string to a rule through the non-nullable int RuleId.
 */
#nullable disable

namespace MELTAFEN.Models
{
    public partial class FlightFieldValidationRuleAirline
    {
        public string Airline { get; set; }
        public int RuleId { get; set; }
    }
}
