/*
 * Holds a cost centre name for a corporate, with an integer key and a nullable active flag.
 */
#nullable disable

namespace MELTAFEN.Models
{
    public partial class CostMaster
    {
        public int? CorporateID { get; set; }
        public string CostCentre { get; set; }
        public int Id { get; set; }
        public bool? IsActive { get; set; }
    }
}
