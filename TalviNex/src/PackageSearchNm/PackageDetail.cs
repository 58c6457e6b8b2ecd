using System;

namespace TalviNex.PackageSearchNm
{
    /// <summary>
    /// PackageDetail
    /// </summary>
    [Serializable]
    public partial class PackageDetail
    {
        /// <summary>
        /// Gets or sets the package service booking detail.
        /// </summary>
        /// <value>
        /// The package service booking detail.
        /// </value>
        public Package_Service_BookingDetail Package_Service_BookingDetail { get; set; }
    }
}
