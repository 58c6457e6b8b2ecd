using System;
using System.Collections.Generic;

namespace TalviNex.PackageSearchNm
{
    [Serializable]
    public partial class Package_Service_BookingDetail
    {
        /// <summary>
        /// Gets or sets the selected service identifier.
        /// </summary>
        /// <value>
        /// The selected service identifier.
        /// </value>
        public int Selected_ServiceId { get; set; }
        /// <summary>
        /// Gets or sets the name of the selected service.
        /// </summary>
        /// <value>
        /// The name of the selected service.
        /// </value>
        public string Selected_ServiceName { get; set; }
        /// <summary>
        /// Gets or sets the selected amount.
        /// </summary>
        /// <value>
        /// The selected amount.
        /// </value>
        public decimal Selected_Amount { get; set; }
        /// <summary>
        /// Gets or sets the selected original amount.
        /// </summary>
        /// <value>
        /// The selected original amount.
        /// </value>
        public decimal Selected_OriginalAmount { get; set; }
        /// <summary>
        /// Gets or sets the selected package service description.
        /// </summary>
        /// <value>
        /// The selected package service description.
        /// </value>
        public string Selected_PackageServiceDescription { get; set; }
        /// <summary>
        /// Gets or sets the service price criteria booking detail.
        /// </summary>
        /// <value>
        /// The service price criteria booking detail.
        /// </value>
        public List<ServicePriceCriteria_BookingDetail> ServicePriceCriteria_BookingDetail { get; set; }
    }
}
