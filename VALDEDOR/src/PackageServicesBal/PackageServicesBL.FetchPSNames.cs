using System.Collections.Generic;
using System.Linq;

namespace VALDEDOR.PackageServicesBal
{
    public static partial class PackageServicesBL
    {
        /// <summary>The names of the active package services, for the service-rule form.</summary>
        public static List<string> FetchPSNames()
        {
            return FetchActivetedCms_Package_Service().Select(s => s.Name).ToList();
        }
    }
}
