using System;
using System.Collections.Generic;

namespace TalviNex.Quotation
{
    /// <summary>
    /// Custom class Quotation_FlightSummary: the quoted flight option kept as JSON in QuotationDetails.Flight_Summary.
    /// </summary>
    [Serializable]
    public partial class Quotation_FlightSummary
    {
        public List<Quote_FlightDetail> lstFlightDetails { get; set; }
        public string Rules { get; set; }
        public string SegmentList { get; set; }
        public string TravelDateList { get; set; }
        public decimal Price { get; set; }
        public int NoOfPax { get; set; }
        public string PNRNo { get; set; }
    }
}
