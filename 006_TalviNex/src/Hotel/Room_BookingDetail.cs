using System;
using System.Collections.Generic;

namespace TalviNex.Hotel
{
    public class Room_BookingDetail
    {
        public int Selected_RateBasis_AgencyFee { get; set; }
        public int Selected_RateBasis_ManualDiscount { get; set; }

        public Room_BookingDetail()
        {
        }

        /// <summary>
        /// Copies every value of the given object; lists are copied into new lists.
        /// </summary>
        public Room_BookingDetail(Room_BookingDetail obj)
        {
            if (obj == null)
            {
                return;
            }
            Selected_RateBasis_AgencyFee = obj.Selected_RateBasis_AgencyFee;
            Selected_RateBasis_ManualDiscount = obj.Selected_RateBasis_ManualDiscount;
        }
    }
}
