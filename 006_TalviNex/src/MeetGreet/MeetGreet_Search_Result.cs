using System;
using System.Collections.Generic;
using TalviNex.SabreWebservices;

namespace TalviNex.MeetGreet
{
    public class MeetGreet_Search_Result
    {
        public decimal TotalBasePrice { get; set; }
        public string ProductName { get; set; }
        public string ProductCode { get; set; }
        public bool Is_InPolicy { get; set; }
        public bool Is_OutPolicy { get; set; }
        public decimal NetPrice { get; set; }
        public List<AirResultFromTo> AirResultFromTo { get; set; }
        public string PriceFrom { get; set; }
        public string HotelName { get; set; }
        public string HotelCategory { get; set; }
        public string Address { get; set; }
        public decimal Price { get; set; }
        public string Duration { get; set; }
        public string AirlineName { get; set; }
        public List<FlightDetails> FlightDetails { get; set; }
        public int Stops { get; set; }
        public DateTime DepartureDateTime { get; set; }
        public DateTime ArrivalDateTime { get; set; }
        public string Location { get; set; }
        public string Remark { get; set; }
        public decimal OriginalTotalBasePrise { get; set; }
        public string CouponCode { get; set; }
        public decimal CouponAmount { get; set; }
        public bool isCouponCodeapplied { get; set; }
        public decimal ServiceFee { get; set; }
        public decimal GrossServiceFee { get; set; }
        public decimal MarkupFee { get; set; }
        public decimal AutoDiscount { get; set; }
        public decimal OriginalServiceFee { get; set; }
        public decimal InputVAT { get; set; }
        public decimal VATRate { get; set; }
        public int VATCode { get; set; }
        public decimal VATAmount { get; set; }
        public decimal SubAgentFee { get; set; }
        public decimal AgencyFee { get; set; }
        public decimal ManualDiscount { get; set; }
        public decimal OriginalPrice { get; set; }
    }
}
