/*
 * Attaches admin-list and TCList strings to a rule by its IPAddressRuleId.
 */
#nullable disable

namespace MELTAFEN.Models
{
    public partial class IPAddressRule_User_Link
    {
        public string CorporateAdminList { get; set; }
        public int IPAddressRuleId { get; set; }
        public string SubAgencyAdminList { get; set; }
        public string TCList { get; set; }
    }
}
