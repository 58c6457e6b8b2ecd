using MELTAFEN.Data;
using MELTAFEN.Models;
using System.Collections.Generic;
using System.Linq;

namespace VALDEDOR.PackageServicesBal
{
    /// <summary>
    /// The package services (activities, table Cms_Package_Service) a package can include.
    /// </summary>
    public static partial class PackageServicesBL
    {
        public static List<Cms_Package_Service> FetchActivetedCms_Package_Service()
        {
            using (STPEntities db = new STPEntities())
            {
                return db.Cms_Package_Service.Where(s => s.IsActive == true).OrderBy(s => s.Name).ToList();
            }
        }
    }
}
