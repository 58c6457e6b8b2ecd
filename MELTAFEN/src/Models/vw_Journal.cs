/*
 * Carries one journal transaction row. It holds the account, amount and customer currency, cheque
 * number and date, payment method, transaction type and subtype, and document numbers. It also
 * holds the approval flag, the corporate, sub-agency, parent sub-agency and wallet ids, and the
 * creating and modifying user, IP address and time. Every value property is nullable.
 */
#nullable disable

namespace MELTAFEN.Models
{
    public partial class vw_Journal
    {
        public string AccountName { get; set; }
        public string AccountType { get; set; }
        public decimal? Amount { get; set; }
        public DateTime? ChequeDate { get; set; }
        public string ChequeNo { get; set; }
        public int? CorporateId { get; set; }
        public decimal? CorporateName { get; set; }
        public string CreatedBy { get; set; }
        /// <summary>
        /// CreatedDate is a separate property from CreatedOn below, and nothing here ties the two
        /// together.
        /// </summary>
        public DateTime? CreatedDate { get; set; }
        public string CreatedIPAddress { get; set; }
        public DateTime? CreatedOn { get; set; }
        public string CustomerCurrency { get; set; }
        public string Description { get; set; }
        public string DocumentNos { get; set; }
        public bool? IsApprove { get; set; }
        public string ModifiedBy { get; set; }
        public string ModifiedIPAddress { get; set; }
        public DateTime? ModifiedOn { get; set; }
        public int? ParentSubAgencyId { get; set; }
        public string PaymentMethod { get; set; }
        public int? SubAgencyId { get; set; }
        public string SubAgencyName { get; set; }
        public int? TransId { get; set; }
        public string TransSubType { get; set; }
        public string TransType { get; set; }
        public DateTime? Transdate { get; set; }
        public int? WalletID { get; set; }
    }
}
