using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Mvc.Rendering;

namespace VALDEDOR.Supplier
{
    public partial class SupplierBL
    {
        /// <summary>
        /// The suppliers that can be paid by virtual card, i.e. those mapped to a VMS supplier
        /// (VMS_SupplierID), as select items (SupplierId, SupplierName).
        /// </summary>
        public static List<SelectListItem> FetchVCCSupportedSuppliers()
        {
            using (var db = new MELTAFEN.Data.STPEntities())
            {
                return db.Supplier.Where(s => s.VMS_SupplierID != null).OrderBy(s => s.SupplierName)
                    .Select(s => new SelectListItem { Value = s.SupplierId.ToString(), Text = s.SupplierName }).ToList();
            }
        }
    }
}
