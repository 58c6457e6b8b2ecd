/*
 * Stores KeyName and KeyValue string pairs with a description, keyed by the int MultiSupplierId.
 */
#nullable disable

namespace MELTAFEN.Models
{
    public partial class MultiSupplierCredentialMaster
    {
        public string Description { get; set; }
        public string KeyName { get; set; }
        public string KeyValue { get; set; }
        public int MultiSupplierId { get; set; }
    }
}
