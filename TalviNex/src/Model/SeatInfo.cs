using System;
using System.Collections.Generic;

namespace TalviNex.Model
{
    public class SeatInfo
    {

        public SeatInfo()
        {
        }

        /// <summary>
        /// Copies every value of the given object; lists are copied into new lists.
        /// </summary>
        public SeatInfo(SeatInfo obj)
        {
            if (obj == null)
            {
                return;
            }
        }
    }
}
