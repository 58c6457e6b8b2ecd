using System;
using System.Collections.Generic;

namespace TalviNex.MeetGreet
{
    public class MeetGreet_Search_RQ
    {
        public int SearchId { get; set; }
    }
}
