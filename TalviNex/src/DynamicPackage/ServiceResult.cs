using System.Collections.Generic;
using TalviNex.PackageServiceNm;

namespace TalviNex.DynamicPackage
{
    /// <summary>
    /// The result chosen for one service of a package (flight, hotel or activity), tied to the
    /// package's service by PackageServiceId.
    /// </summary>
    public class ServiceResult
    {
        public int PackageServiceId { get; set; }
        public FlightResult FlightResult { get; set; }
        public List<HotelResult> HotelResult { get; set; }
        public Cms_Package_ServiceModel ActivitieResultList { get; set; }
    }
}
