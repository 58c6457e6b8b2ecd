/*
 * Holds an itinerary's fare totals. Base fare, taxes, total, equivalent fare and fees are
 * FareAmount objects, the other fare parts are strings, and NetFare is a decimal that reads zero
 * when unset.
 */
using System;
using System.Collections.Generic;

namespace TalviNex.SabreWebservices.Air
{
    public class ItinTotalFareDetail
    {
        public FareAmount BaseFare { get; set; }
        public FareAmount Taxes { get; set; }
        public FareAmount TotalFare { get; set; }
        public FareAmount EquivFare { get; set; }
        public string TotalFareInfo { get; set; }
        public string MarkupPrices { get; set; }
        public FareAmount Fees { get; set; }
        public string FeeDetails { get; set; }
        public string TransactionFee { get; set; }
        public string ValueAddedTax { get; set; }
        public string PassengerFare { get; set; }
        public string taxDetails { get; set; }
        public decimal NetFare { get; set; }
    }
}
