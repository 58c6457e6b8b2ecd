using System;
using System.Collections.Generic;

namespace TalviNex.SabreWebservices.Air
{
    public class ItinTotalFareDetail
    {
        public decimal? BaseFare { get; set; }
        public decimal? Taxes { get; set; }
        public decimal? TotalFare { get; set; }
        public decimal? EquivFare { get; set; }
        public string TotalFareInfo { get; set; }
        public string MarkupPrices { get; set; }
        public decimal? Fees { get; set; }
        public string FeeDetails { get; set; }
        public string TransactionFee { get; set; }
        public string ValueAddedTax { get; set; }
        public string PassengerFare { get; set; }
        public string taxDetails { get; set; }
        public decimal NetFare { get; set; }
    }
}
