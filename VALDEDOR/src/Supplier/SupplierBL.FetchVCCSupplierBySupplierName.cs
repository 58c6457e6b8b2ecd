using System.Linq;

namespace VALDEDOR.Supplier
{
    public partial class SupplierBL
    {
        /// <summary>
        /// Fetch the virtual card supplier by its name
        /// </summary>
        public static MELTAFEN.Models.Supplier FetchVCCSupplierBySupplierName(string SupplierName)
        {
            using (var db = new MELTAFEN.Data.STPEntities())
            {
                return db.Supplier.Where(s => s.SupplierName == SupplierName).FirstOrDefault();
            }
        }
    }
}
