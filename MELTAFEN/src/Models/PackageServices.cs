/*
 * Holds one service offered under a package, with a nullable amount, an active flag and its price
 * criteria.
 */
using System.Collections.Generic;

namespace MELTAFEN.Models
{
    public class PackageServices
    {
        /// <summary>
        /// Starts the criteria collection as an empty set, so a new instance can be added to
        /// without a null check.
        /// </summary>
        public PackageServices()
        {
            ServicePriceCriteria = new HashSet<ServicePriceCriteria>();
        }

        public int ServiceId { get; set; }
        public string ServiceName { get; set; }
        public int? PackageId { get; set; }
        public decimal? Amount { get; set; }
        public string ServiceDescription { get; set; }
        public bool IsActive { get; set; }

        public virtual ICollection<ServicePriceCriteria> ServicePriceCriteria { get; set; }
    }
}
