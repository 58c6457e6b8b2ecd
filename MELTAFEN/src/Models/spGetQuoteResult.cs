/*
 * Quote report row with the company's PCC, type and name, quote ids, number, dates and status. It
 * also holds the lead passenger, lead source and lost reason, quoted and sale prices, the
 * consultant, remarks and item type.
 */
#nullable disable

namespace MELTAFEN.Models
{
    public partial class spGetQuoteResult
    {
        public string PCC { get; set; }
        public string CompanyType { get; set; }
        public string CompanyName { get; set; }
        public int? QuoteId { get; set; }
        public int? QuotationDetailId { get; set; }
        public DateTime? QuoteDate { get; set; }
        public string QuoteNo { get; set; }
        public string Service { get; set; }
        public string LeadPaxName { get; set; }
        public string QuotedBy { get; set; }
        public string QuoteStatus { get; set; }
        public DateTime? QuoteIssueDate { get; set; }
        public string LeadSource { get; set; }
        public string LostReason { get; set; }
        /// <summary>
        /// QuotePrice and SalePrice are nullable, so any margin computed from them must handle
        /// either one being null.
        /// </summary>
        public decimal? QuotePrice { get; set; }
        public decimal? SalePrice { get; set; }
        public string Consultant { get; set; }
        public string Remarks { get; set; }
        public string ItemType { get; set; }
    }
}
