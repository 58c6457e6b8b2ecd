/*
 * Holds one named expense policy for a country and category, valid from ValidFrom to ValidTo;
 * ExpensePolicyRules rows point back to it through PolicyID.
 */
#nullable disable

namespace MELTAFEN.Models
{
    public partial class ExpensePolicies
    {
        public string Country { get; set; }
        public int? ExpenseCategoryID { get; set; }
        public bool? IsActive { get; set; }
        public int PolicyID { get; set; }
        public string PolicyName { get; set; }
        public DateTime? ValidFrom { get; set; }
        public DateTime? ValidTo { get; set; }
    }
}
