using System;

namespace TalviNex.DynamicPackage
{
    /// <summary>
    /// One bookable departure of a package: from and to date, and whether the traveller chose it.
    /// </summary>
    public class PackageOperationsDateFilter
    {
        public DateTime FromDate { get; set; }
        public DateTime Todate { get; set; }
        public bool IsSelectedDate { get; set; }
    }
}
