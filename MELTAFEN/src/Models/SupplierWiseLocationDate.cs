/*
 * Holds an allow flag for one date under a supplier location, linked by SupplierLocationId; every
 * field, including the id, is nullable.
 */
#nullable disable

namespace MELTAFEN.Models
{
    public partial class SupplierWiseLocationDate
    {
        public bool? IsActive { get; set; }
        public bool? IsAllow { get; set; }
        public int? SupplierDateId { get; set; }
        public int? SupplierLocationId { get; set; }
        public DateTime? Date { get; set; }
    }
}
