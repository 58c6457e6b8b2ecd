/*
 * Holds one validation rule scoped by country, flight type, PaxType, supplier and TransType, with
 * active and mandatory flags and audit fields.
 */
#nullable disable

namespace MELTAFEN.Models
{
    public partial class FlightFieldValidationRule
    {
        public string Country { get; set; }
        public string FlightType { get; set; }
        public bool? IsActive { get; set; }
        /// <summary>
        /// IsMandatory is nullable, so code reading it must choose how to treat null.
        /// </summary>
        public bool? IsMandatory { get; set; }
        public string PaxType { get; set; }
        public int RuleId { get; set; }
        public string Supplier { get; set; }
        public string TransType { get; set; }
        public string CreatedBy { get; set; }
        public DateTime? CreatedOn { get; set; }
        /// <summary>
        /// Each rule owns two child collections, one of airline rows and one of field rows; nothing
        /// here initializes them, so either can be null until assigned.
        /// </summary>
        public virtual ICollection<FlightFieldValidationRuleAirline> FlightFieldValidationRuleAirline { get; set; }
        public virtual ICollection<FlightFieldValidationRuleField> FlightFieldValidationRuleField { get; set; }
        public string ModifiedBy { get; set; }
        public string ModifiedIPAddress { get; set; }
        public DateTime? ModifiedOn { get; set; }
    }
}
