using System;
using System.Collections.Generic;

namespace TalviNex.MeetGreet
{
    public class MeetGreet_Selected_Product
    {
        public decimal NetPrice { get; set; }
        public decimal AgencyFee { get; set; }
        public decimal ManualDiscount { get; set; }
    }
}
