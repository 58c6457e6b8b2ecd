using System;
using System.Linq;

namespace VALDEDOR.Supplier
{
    public partial class SupplierBL
    {
        /// <summary>
        /// True when the supplier with this name has a remark of this type (En_SupplierWiceRemark),
        /// active or not as asked.
        /// </summary>
        public static bool IsSupplierWiseRemarkExists(string SupplierName, string RemarkType, bool IsActive)
        {
            int supplierId = FetchBySupplierName(SupplierName);
            using (var db = new MELTAFEN.Data.STPEntities())
            {
                return db.SupplierWiseRemark.Any(r => r.SupplierId == supplierId && r.RemarkType == RemarkType && r.IsActive == IsActive);
            }
        }
    }
}
