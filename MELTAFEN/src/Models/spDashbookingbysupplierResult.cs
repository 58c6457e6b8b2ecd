/*
 * Is keyed by supplier, with the same count, amount and percentage fields; bookpercentage is never
 * null.
 */
using System;

namespace MELTAFEN.Models
{
    public class spDashbookingbysupplierResult
    {

        public string supplier { get; set; }
        public Nullable<int> bookingcount { get; set; }
        public Nullable<decimal> bookingamount { get; set; }
        public decimal bookpercentage { get; set; }
    }
}
