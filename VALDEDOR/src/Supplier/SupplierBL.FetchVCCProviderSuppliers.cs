using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Mvc.Rendering;

namespace VALDEDOR.Supplier
{
    public partial class SupplierBL
    {
        /// <summary>
        /// The card providers set up for virtual cards (the CardProvider of the active VCC customer
        /// setups), as select items whose value and text are the provider's name.
        /// </summary>
        public static List<SelectListItem> FetchVCCProviderSuppliers()
        {
            using (var db = new MELTAFEN.Data.STPEntities())
            {
                return db.VCCCustomerSetupMaster.Where(v => v.IsActive == true && v.CardProvider != null && v.CardProvider != "")
                    .Select(v => v.CardProvider).Distinct().OrderBy(p => p).ToList()
                    .Select(p => new SelectListItem { Value = p, Text = p }).ToList();
            }
        }
    }
}
