using MELTAFEN.Data;
using System.Collections.Generic;
using System.Linq;

namespace VALDEDOR.PackageServicesBal
{
    public static partial class PackageServicesBL
    {
        /// <summary>The names of the active package services, for the service-rule form.</summary>
        public static List<string> FetchPSNames()
        {
            using (STPEntities db = new STPEntities())
            {
                return db.Cms_Package_Service.Where(s => s.IsActive == true).OrderBy(s => s.Name).Select(s => s.Name).ToList();
            }
        }
    }
}
