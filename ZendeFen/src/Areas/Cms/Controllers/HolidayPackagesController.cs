using Microsoft.AspNetCore.Mvc;
using VALDEDOR;
using VALDEDOR.CMS;

namespace ZendeFen.Areas.Cms.Controllers
{
    /// <summary>The package lists the holiday packages page loads, from the CMS packages BL.</summary>
    [Area("Cms")]
    public class HolidayPackagesController : ZendeFen.Classes.BaseController
    {
        /// <summary>The packages of a category (0: all) and type.</summary>
        public ActionResult GetAllPackagesByCategory(int categoryId, int typeId)
        {
            return PartialView("GetPackages", new PackageBAL().FetchAllPackagesByCategory(categoryId, CommonBL.GetLanguageId(), typeId));
        }

        /// <summary>The packages of a category named by its key name (or id) and type.</summary>
        public ActionResult GetAllPackagesByCategory1(string category, int typeId)
        {
            PackageBAL packageBAL = new PackageBAL();
            return PartialView("GetPackages", packageBAL.FetchAllPackagesByCategory(packageBAL.GetCategoryIdByKeyName(category), CommonBL.GetLanguageId(), typeId));
        }

        /// <summary>The packages of a destination named by its key name (or id) and type.</summary>
        public ActionResult GetAllPackagesByDestination1(string destination, int typeId)
        {
            PackageBAL packageBAL = new PackageBAL();
            return PartialView("GetPackages", packageBAL.FetchAllPackageByDestination(packageBAL.GetDestinationIdByKeyName(destination), CommonBL.GetLanguageId(), typeId));
        }
    }
}
