/*
 * Holds one quotation's header: its number, status, lead passenger and contact details, total
 * price and audit fields, plus its detail and passenger collections. Neither collection has an
 * initializer, so each stays null until assigned, and callers must check for null before
 * enumerating.
 */
#nullable disable

namespace MELTAFEN.Models
{
    public partial class QuotationMaster
    {
        public string CCEmails { get; set; }
        public string ContactEmail { get; set; }
        public string ContactNo { get; set; }
        public int? CorporateId { get; set; }
        public string CreatedBy { get; set; }
        public DateTime? CreatedOn { get; set; }
        public int? HelpDeskId { get; set; }
        public string LeadPaxEmail { get; set; }
        public string LeadPaxName { get; set; }
        public string LeadPaxPhone { get; set; }
        public int? LeadPaxUserId { get; set; }
        public string LostReason { get; set; }
        public string LostTo { get; set; }
        public string ModifyBy { get; set; }
        public DateTime? ModifyOn { get; set; }
        /// <summary>
        /// Declared as an interface, so any collection type can be assigned; it is null until set.
        /// </summary>
        public ICollection<QuotationDetails> QuotationDetails { get; set; }
        public System.Collections.Generic.List<QuotationPaxDetails> QuotationPaxDetails { get; set; }
        public int? QuotationStatusId { get; set; }
        /// <summary>
        /// Non-nullable, so an instance that was never assigned an id reads 0 here.
        /// </summary>
        public int QutationId { get; set; }
        public string QutationNo { get; set; }
        public int? SearchId { get; set; }
        public string Status { get; set; }
        public int? SubAgencyId { get; set; }
        public decimal? TotalPrice { get; set; }
        public DateTime? TravelDateList { get; set; }
    }
}
