using System;
using System.Collections.Generic;

namespace TalviNex.Hotel
{
    public class Hotel_Search_RQ
    {
        public int SearchId { get; set; }
    }
}
