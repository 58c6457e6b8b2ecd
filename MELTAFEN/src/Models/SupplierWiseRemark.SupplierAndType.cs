/*
 * Holds the keys and flags of a supplier remark: supplier, language, remark type and active state;
 * the text itself sits in the other partial declaration.
 */
#nullable disable

namespace MELTAFEN.Models
{
    public partial class SupplierWiseRemark
    {
        public int SupplierWiseRemarkId { get; set; }
        public int SupplierId { get; set; }
        public int LanguageId { get; set; }
        public string RemarkType { get; set; }
        public bool IsActive { get; set; }
    }
}
