/*
 * Holds one remark text for a supplier and language, with their names, a remark type, an active
 * flag, and created and modified stamps. The three ids and IsActive are non-nullable, while the
 * four audit members can be null.
 */
using System;

namespace MELTAFEN.Models
{
    public class vw_SupplierWiseRemark
    {
        public string SupplierName { get; set; }

        public string LanguageName { get; set; }

        public int SupplierWiseRemarkId { get; set; }

        public int SupplierId { get; set; }

        public int LanguageId { get; set; }

        public string RemarkType { get; set; }

        public bool IsActive { get; set; }

        public string Description { get; set; }

        public DateTime? CreatedOn { get; set; }

        public string CreatedBy { get; set; }

        public DateTime? ModifiedOn { get; set; }

        public string ModifiedBy { get; set; }
    }
}
