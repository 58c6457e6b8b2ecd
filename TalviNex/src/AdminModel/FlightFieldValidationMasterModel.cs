using System.Collections.Generic;

namespace TalviNex.AdminModel
{
    /// <summary>
    /// A flight field validation rule as the admin form posts it: the rule, its airlines and its
    /// fields.
    /// </summary>
    public class FlightFieldValidationMasterModel
    {
        public int RuleId { get; set; }
        public string Supplier { get; set; }
        public string Country { get; set; }
        public string TransType { get; set; }
        public string FlightType { get; set; }
        public string PaxType { get; set; }
        public bool IsActive { get; set; }
        public bool IsOptional { get; set; }
        public List<string> Airlines { get; set; }
        public List<int> FieldIds { get; set; }
    }
}
