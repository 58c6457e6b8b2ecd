/*
 * Holds one sub-agency's full profile: its branch link, booking and GDS settings, contact and GST
 * details, credit and currency settings, per-product disable switches and audit fields. Localized
 * names and addresses live in the SubAgency_Lang collection, keyed by the SubAgencyId and
 * LanguageId pair, and ParentSubAgencyId points to another sub-agency by id. Branch and
 * SubAgency_Lang have no initializers, so both read null until assigned.
 */
#nullable disable

namespace MELTAFEN.Models
{
    public partial class SubAgency
    {
        public string ActivatedSupplier { get; set; }
        public string Affiliate_ID { get; set; }
        public string AlternatePCC { get; set; }
        public string Area_Dial_Code { get; set; }
        public string AuthorityOfficeId { get; set; }
        /// <summary>
        /// Both the balance and the limit are nullable decimals, so any credit check must decide
        /// how to treat null before subtracting or comparing.
        /// </summary>
        public decimal? BalancedCredit { get; set; }
        public string BookingCode { get; set; }
        public BranchMaster Branch { get; set; }
        public int? BranchId { get; set; }
        public string CityCode { get; set; }
        public string CountryCode { get; set; }
        public string Country_Dial_Code { get; set; }
        public string CreatedBy { get; set; }
        public DateTime? CreatedOn { get; set; }
        public decimal? CreditLimit { get; set; }
        public string CustomerCurrency { get; set; }
        public int? DefaultUsergroup { get; set; }
        /// <summary>
        /// These four switches are bool?, so null, false and true are three distinct states for
        /// callers to handle.
        /// </summary>
        public bool? DisableFlight { get; set; }
        public bool? DisableHotel { get; set; }
        public bool? DisableInsurance { get; set; }
        public bool? DisableVisa { get; set; }
        public string Email { get; set; }
        public bool? EnableEmail2FA { get; set; }
        public int? FollowupConsultant { get; set; }
        public string GDSDKNumber { get; set; }
        public string GLAccountNo { get; set; }
        public string GLAccountNo_IQD { get; set; }
        public string GSTAddress { get; set; }
        public string GSTCompanyName { get; set; }
        public string GSTEmailAddress { get; set; }
        public string GSTNumber { get; set; }
        public string GSTStateCode { get; set; }
        public string IPAddress { get; set; }
        public bool? IsDisable { get; set; }
        public bool? IsLocalCurrency { get; set; }
        public bool? IsPayLater { get; set; }
        public string Logo { get; set; }
        public string MachineID { get; set; }
        public string ModifiedBy { get; set; }
        public DateTime? ModifiedOn { get; set; }
        public bool? OnlyPublishfare { get; set; }
        public string PCC { get; set; }
        public int? ParentSubAgencyId { get; set; }
        public string Phone { get; set; }
        public string QueueNo { get; set; }
        /// <summary>
        /// A plain bool, so a sub-agency that never had it set reads false here.
        /// </summary>
        public bool RestrictExternalPNR { get; set; }
        public string RetrivalPCC { get; set; }
        public int SubAgencyId { get; set; }
        /// <summary>
        /// Null until assigned, and enumerating it with foreach on a freshly created instance
        /// throws.
        /// </summary>
        public ICollection<SubAgency_Lang> SubAgency_Lang { get; set; }
        public string SubCustomerID { get; set; }
        public string SubagencyRegNo { get; set; }
        public DateTime? SubagencyRegNoExpiryDate { get; set; }
        public string VisaVerificationType { get; set; }
    }
}
