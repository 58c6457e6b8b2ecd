#nullable disable

namespace MELTAFEN.Models
{
    /// <summary>A supplier of the markup rules, by its code.</summary>
    public partial class MasterSuppliers
    {
        public int SupplierID { get; set; }
        public string SupplierCode { get; set; }
    }
}
