using System;
using System.Collections.Generic;
using System.Linq;

namespace VALDEDOR.Supplier
{
    public partial class SupplierBL
    {
        /// <summary>
        /// Fetch all suppliers
        /// </summary>
        public static List<MELTAFEN.Models.Supplier> FetchSupplier()
        {
            using (var db = new MELTAFEN.Data.STPEntities())
            {
                return db.Supplier.OrderBy(s => s.SupplierName).ToList();
            }
        }

        /// <summary>
        /// Id of the supplier with this name; 0 when there is none.
        /// </summary>
        public static int FetchBySupplierName(string SupplierName, string GroupType = "", bool IsGroup = false)
        {
            using (var db = new MELTAFEN.Data.STPEntities())
            {
                return db.Supplier.Where(s => s.SupplierName == SupplierName).Select(s => s.SupplierId).FirstOrDefault();
            }
        }

        /// <summary>
        /// Fetch the visa supplier by its id
        /// </summary>
        public static MELTAFEN.Models.Supplier FetchVisaSupplierByID(int SupplierId)
        {
            using (var db = new MELTAFEN.Data.STPEntities())
            {
                return db.Supplier.Where(s => s.SupplierId == SupplierId).FirstOrDefault();
            }
        }

        /// <summary>
        /// Fetch the visa supplier by its name
        /// </summary>
        public static MELTAFEN.Models.Supplier FetchVisaSupplierBySupplierName(string SupplierName)
        {
            using (var db = new MELTAFEN.Data.STPEntities())
            {
                return db.Supplier.Where(s => s.SupplierName == SupplierName).FirstOrDefault();
            }
        }

        /// <summary>
        /// The supplier's remark of this type (En_SupplierWiceRemark), active or not as asked;
        /// null when the supplier has none.
        /// </summary>
        public static MELTAFEN.Models.SupplierWiseRemark SupplierWiseRemarkDescription(int SupplierId, int CompanyId, string RemarkType, bool IsActive)
        {
            using (var db = new MELTAFEN.Data.STPEntities())
            {
                return db.SupplierWiseRemark.Where(r => r.SupplierId == SupplierId && r.RemarkType == RemarkType && r.IsActive == IsActive).FirstOrDefault();
            }
        }
    }
}
