/*
 * Names a group by its integer GroupID and GroupName, with Corporate and SubAgency kept as strings
 * rather than ids.
 */
#nullable disable

namespace MELTAFEN.Models
{
    public partial class CorporateAgencyGroup
    {
        public string Corporate { get; set; }
        public int GroupID { get; set; }
        public string GroupName { get; set; }
        public string SubAgency { get; set; }
    }
}
