/*
 * Card request row holding the amount and currency and the card details. It also records the
 * module and search that raised the request, and the branch, corporate, sub-agency and supplier
 * ids it belongs to.
 */
#nullable disable

namespace MELTAFEN.Models
{
    public partial class VCCRequestMaster
    {
        public decimal? Amount { get; set; }
        public int? BranchId { get; set; }
        public DateTime? CardExpiryDate { get; set; }
        public string CardNo { get; set; }
        public string CardProvider { get; set; }
        public string CardSecurityCode { get; set; }
        public string CardVendor { get; set; }
        public int? CorporateId { get; set; }
        public string CreatedBy { get; set; }
        public DateTime? CreatedOn { get; set; }
        public string CurrencyCode { get; set; }
        public string Module { get; set; }
        public string PurchaseRequestId { get; set; }
        /// <summary>
        /// RemainingVCCAmount is stored beside Amount, and nothing in this class keeps the two
        /// consistent. Whoever updates one must update the other.
        /// </summary>
        public decimal? RemainingVCCAmount { get; set; }
        public string Remark { get; set; }
        public string RequestStatus { get; set; }
        public string RequestType { get; set; }
        public int? SearchId { get; set; }
        public int? SubAgencyId { get; set; }
        public int? SupplierId { get; set; }
        public int? UserRequestId { get; set; }
        public int VCCRequestId { get; set; }
        public string VCCType { get; set; }
    }
}
