/*
 * Holds one language's agency name, two address lines and IP address for a sub-agency, identified
 * by the SubAgencyId and LanguageId pair.
 */
#nullable disable

namespace MELTAFEN.Models
{
    public partial class SubAgency_Lang
    {
        public int SubAgencyId { get; set; }
        public int LanguageId { get; set; }
        public string AgencyName { get; set; }
        public string Address1 { get; set; }
        public string Address2 { get; set; }
        public string IPAddress { get; set; }
    }
}
