/*
 * Holds one quotation's header fields together with its detail rows and passenger rows. The
 * Serializable attribute lets the whole object, including both lists, be serialized with it.
 */
using System;
using System.Collections.Generic;

namespace TalviNex.Quotation
{
    /// <summary>
    /// Custom class QuotationMasterModel: the quotation as the page edits it, copied onto QuotationMaster.
    /// </summary>
    [Serializable]
    public partial class QuotationMasterModel
    {
        /// <summary>
        /// Spelled QutationId here, while QuotationPaxDetailsModel uses QuotationId; code that
        /// matches the two must use each spelling as it stands.
        /// </summary>
        public int QutationId { get; set; }
        public int? SearchId { get; set; }
        public string LeadPaxEmail { get; set; }
        public string LeadPaxName { get; set; }
        public string LeadPaxPhone { get; set; }
        public string CCEmails { get; set; }
        public string Status { get; set; }
        public string LostReason { get; set; }
        public string LostTo { get; set; }
        public string ContactNo { get; set; }
        public string ContactEmail { get; set; }
        public decimal? TotalPrice { get; set; }
        public string CreatedBy { get; set; }
        public DateTime? CreatedOn { get; set; }
        public string ModifyBy { get; set; }
        public DateTime? ModifyOn { get; set; }
        public int? LeadPaxUserId { get; set; }
        public int? HelpDeskId { get; set; }
        public int? QuotationStatusId { get; set; }
        /// <summary>
        /// This is a single nullable DateTime, not a collection.
        /// </summary>
        public DateTime? TravelDateList { get; set; }
        /// <summary>
        /// Both lists stay null until assigned, so callers must check them before iterating.
        /// </summary>
        public List<QuotationDetailsModel> QuotationDetailsModel { get; set; }
        public List<QuotationPaxDetailsModel> QuotationPaxDetailsModel { get; set; }
    }
}
