/*
 * Holds an in or out rule with an id, text fields and an optional group and quantity. The from and
 * to dates are strings, not DateTime, so nothing here parses or checks them.
 */
using System;

namespace TalviNex.PackageBooking
{
    public class PackageInOut
    {
        public int Id { get; set; }
        public string ApplyOn { get; set; }
        public string Type { get; set; }
        public int? PackageGroupId { get; set; }
        public int PackageType { get; set; }
        public int PackageId { get; set; }
        public string FromDate { get; set; }
        public string ToDate { get; set; }
        public int? Quantity { get; set; }
        public bool IsActive { get; set; }
    }
}
