/*
 * Gathers one trip's pieces across products in a single object: the itinerary cart and item, the
 * hotel, insurance and meet-and-greet search requests, the flight result, a master PNR number, a
 * payment-gateway service fee and two flags. It holds no logic, and every reference stays null
 * until a caller assigns it.
 */
using System;
using System.Collections.Generic;
using TalviNex.ItineraryCart;

namespace TalviNex.TripBasket
{
    public class TripBasket
    {
        public TalviNex.ItineraryCart.ItineraryCart TB_ItineraryCart { get; set; }
        public bool IsFlightWithIns { get; set; }
        public List<TripBasketServiceList> ListTripBasketService { get; set; }
        public decimal PG_ServiceFee { get; set; }
        public bool IsTripBasket { get; set; }
        public TalviNex.Hotel.Hotel_Search_RQ TB_Hotel_Search_RQ { get; set; }
        public TalviNex.SabreWebservices.AirResult TB_AirResult { get; set; }
        public long MasterPNRNo { get; set; }
        public ItineraryItem TB_ItineraryItem { get; set; }
        public TalviNex.Insurance.Ins_Search_RQ TB_Ins_Search_RQ { get; set; }
        public TalviNex.MeetGreet.MeetGreet_Search_RQ TB_MeetGreet_Search_RQ { get; set; }
    }
}
