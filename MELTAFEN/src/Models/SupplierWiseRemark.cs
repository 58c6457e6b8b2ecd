/*
 * Adds the remark's Description text to SupplierWiseRemark.
 */
#nullable disable

namespace MELTAFEN.Models
{
    public partial class SupplierWiseRemark
    {
        public string Description { get; set; }
    }
}
