using System;
using System.Collections.Generic;
using TalviNex.ItineraryCart;

namespace TalviNex.TripBasket
{
    public class TripBasket
    {
        public string TB_ItineraryCart { get; set; }
        public string IsFlightWithIns { get; set; }
        public List<string> ListTripBasketService { get; set; }
        public decimal PG_ServiceFee { get; set; }
        public bool IsTripBasket { get; set; }
        public string TB_Hotel_Search_RQ { get; set; }
        public string TB_AirResult { get; set; }
        public string MasterPNRNo { get; set; }
        public string TB_ItineraryItem { get; set; }
        public string TB_Ins_Search_RQ { get; set; }
        public string TB_MeetGreet_Search_RQ { get; set; }
    }
}
