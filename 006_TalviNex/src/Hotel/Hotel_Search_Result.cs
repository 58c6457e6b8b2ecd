using System;
using System.Collections.Generic;

namespace TalviNex.Hotel
{
    public class Hotel_Search_Result
    {

        public Hotel_Search_Result()
        {
        }

        /// <summary>
        /// Copies every value of the given object; lists are copied into new lists.
        /// </summary>
        public Hotel_Search_Result(Hotel_Search_Result obj)
        {
            if (obj == null)
            {
                return;
            }
        }
    }
}
