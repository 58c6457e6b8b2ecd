/*
 * Holds one row returned by the spGetQuote procedure, with one property per result column, filled
 * by ExecuteFunction when the context's spGetQuote result is enumerated. Value-type columns are
 * nullable, so a NULL column becomes null instead of making materialization fail.
 */
using System;

namespace ELVALIO
{
    public partial class spGetQuote_Result
    {
        public string PCC { get; set; }
        public string CompanyType { get; set; }
        public string CompanyName { get; set; }
        public Nullable<int> QuoteId { get; set; }
        public Nullable<int> QuotationDetailId { get; set; }
        public Nullable<System.DateTime> QuoteDate { get; set; }
        public string QuoteNo { get; set; }
        public string Service { get; set; }
        public string LeadPaxName { get; set; }
        public string QuotedBy { get; set; }
        public string QuoteStatus { get; set; }
        public Nullable<System.DateTime> QuoteIssueDate { get; set; }
        public string LeadSource { get; set; }
        public string LostReason { get; set; }
        /// <summary>
        /// A null price means the column was NULL, which is different from a price of 0.
        /// </summary>
        public Nullable<decimal> QuotePrice { get; set; }
        public Nullable<decimal> SalePrice { get; set; }
        public string Consultant { get; set; }
        public string Remarks { get; set; }
        public string ItemType { get; set; }
    }
}
