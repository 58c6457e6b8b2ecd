/*
 * Holds a fare rule title, its service provider and an optional active flag.
 */
#nullable disable

namespace MELTAFEN.Models
{
    public partial class Air_FareRules
    {
        public bool? IsActive { get; set; }
        public string Service_Provider { get; set; }
        public string RuleTitle { get; set; }
    }
}
