/*
 * Holds one cost centre that belongs to a corporate. IsActive starts true, so a new entry is
 * active.
 */
using System.ComponentModel.DataAnnotations;

namespace TalviNex.Users
{
    public class CostMasterModel
    {
        public int CostMasterID { get; set; }
        [Required]
        public int CorporateId { get; set; }
        [Required]
        public string CostCentre { get; set; } = default!;
        public bool IsActive { get; set; } = true;
    }
}
