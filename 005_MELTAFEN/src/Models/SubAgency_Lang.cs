#nullable disable

namespace MELTAFEN.Models
{
    public partial class SubAgency_Lang
    {
        public int SubAgencyId { get; set; }
        public int LanguageId { get; set; }
        public string AgencyName { get; set; }
    }
}
