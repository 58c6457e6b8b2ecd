/*
 * Holds a booking count and amount for each channel; bookpercentage is non-nullable, so it reads 0
 * when unset while the other values read null.
 */
using System;

namespace MELTAFEN.Models
{
    public class spDashbookingbychanelResult
    {

        public string Channeltype { get; set; }
        public Nullable<int> bookingcount { get; set; }
        public Nullable<decimal> bookingamount { get; set; }
        public decimal bookpercentage { get; set; }
    }
}
