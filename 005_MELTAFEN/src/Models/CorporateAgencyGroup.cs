#nullable disable

namespace MELTAFEN.Models
{
    public partial class CorporateAgencyGroup
    {
        public Corporate Corporate { get; set; }
        public int GroupID { get; set; }
        public string GroupName { get; set; }
        public SubAgency SubAgency { get; set; }
    }
}
