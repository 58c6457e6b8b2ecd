/*
 * Holds one condition of a policy, FieldName, Operator and Value, joined to other conditions
 * through Connector and LogicGroup; all of these are stored as strings.
 */
#nullable disable

namespace MELTAFEN.Models
{
    public partial class ExpensePolicyRules
    {
        public string Connector { get; set; }
        public string FieldName { get; set; }
        public string LogicGroup { get; set; }
        public string Operator { get; set; }
        public int PolicyID { get; set; }
        public int RuleID { get; set; }
        public string Value { get; set; }
    }
}
