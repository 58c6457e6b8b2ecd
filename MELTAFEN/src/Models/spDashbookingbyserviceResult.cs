/*
 * Has the same shape as the channel result but is keyed by bookingtype; the percentage is stored,
 * not computed from count or amount.
 */
using System;

namespace MELTAFEN.Models
{
    public class spDashbookingbyserviceResult
    {

        public string bookingtype { get; set; }
        public Nullable<int> bookingcount { get; set; }
        public Nullable<decimal> bookingamount { get; set; }
        public decimal bookpercentage { get; set; }
    }
}
