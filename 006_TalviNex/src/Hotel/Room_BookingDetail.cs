using System;
using System.Collections.Generic;

namespace TalviNex.Hotel
{
    public class Room_BookingDetail
    {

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
        }
    }
}
