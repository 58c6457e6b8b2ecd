/*
 * Holds one price quote: its fare, tax, fee, discount, VAT and total amounts, plus the priced
 * itinerary and per-passenger-type fares it came from. Every amount is a plain decimal with no
 * logic attached, so an unset amount reads as zero. Nothing in the class keeps Total or NetTotal
 * in step with the parts.
 */
using System;
using System.Collections.Generic;

namespace TalviNex.SabreWebservices.Air
{
    public partial class PQ
    {
        public string ValidatingCarrier { get; set; }
        public bool IsItineraryChanged { get; set; }
        public string PQNo { get; set; }
        public string TicketingRemark { get; set; }
        public bool IsCommissionAdded { get; set; }
        public decimal Commission { get; set; }
        public decimal Fare { get; set; }
        public string SegmentNo { get; set; }
        public string Segment_Class { get; set; }
        public string PaxType { get; set; }
        public int PaxQty { get; set; }
        public decimal Tax { get; set; }
        public decimal GrossServiceFee { get; set; }
        public decimal AutoDiscount { get; set; }
        public decimal VATRate { get; set; }
        public decimal VATAmount { get; set; }
        public decimal NetTotal { get; set; }
        public string PCC { get; set; }
        public string DealCode { get; set; }
        /// <summary>
        /// PriceQuote has the same type as PricedItinerary.AirItineraryPricingInfo; nothing here
        /// makes them the same instance or keeps them in step.
        /// </summary>
        public AirItineraryPricingInfo PriceQuote { get; set; }
        public PricedItinerary PricedItinerary { get; set; }
        public string SupplierCode { get; set; }
        public decimal ServiceFee { get; set; }
        /// <summary>
        /// OrginalServiceFee and OrginalGrossServiceFee are separate fields beside ServiceFee and
        /// GrossServiceFee; setting one pair does not change the other.
        /// </summary>
        public decimal OrginalServiceFee { get; set; }
        public decimal OrginalGrossServiceFee { get; set; }
        public decimal SubAgentFee { get; set; }
        public decimal Total { get; set; }
        public decimal MarkupFee { get; set; }
        public decimal ManualDiscount { get; set; }
        public decimal AgencyFee { get; set; }
        /// <summary>
        /// VATCode and VATRate use the same int and decimal types as VATDetail.VatCode and VatRate.
        /// </summary>
        public int VATCode { get; set; }
        public int Id { get; set; }
        public string Paxnumber { get; set; }
        public decimal YQ { get; set; }
        public decimal OriginalFare { get; set; }
        public decimal OfflinePaxBankCharge { get; set; }
        public string TPPriceInfoKey { get; set; }
        public string TP_SvcSegmentRef { get; set; }
        public string EmailRefKey { get; set; }
        public string RFIC { get; set; }
        public List<TPPassengerType> TPPassengerType { get; set; }
    }
}
