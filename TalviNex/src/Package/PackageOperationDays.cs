/*
 * Describes when something operates: an optional date range, an active flag and an array of day
 * strings.
 */
using System;
using System.Collections.Generic;

namespace TalviNex.Package
{
    public class PackageOperationDays
    {
        public int PackageOperationDaysId { get; set; }
        public DateTime? FromDate { get; set; }
        public DateTime? ToDate { get; set; }
        public bool IsActive { get; set; }
        public string[] Days { get; set; }
    }
}
