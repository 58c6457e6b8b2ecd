/*
 * Maps an OriginalSupplier to a display name and back-office data; the lower-case int id has the
 * same type as MultiSupplierCredentialMaster.MultiSupplierId.
 */
#nullable disable

namespace MELTAFEN.Models
{
    public partial class MultiSupplierMaster
    {
        public int? BackOfficeId { get; set; }
        public string BackofficeType { get; set; }
        public string DisplaySupplierName { get; set; }
        public bool? IsActive { get; set; }
        public string OriginalSupplier { get; set; }
        public int id { get; set; }
    }
}
