/*
 * Main part of the partial Corporate class: ids, contact email, account codes, several nullable
 * flags, a name and links to a branch and to per-language names.
 */
#nullable disable

namespace MELTAFEN.Models
{
    public partial class Corporate
    {
        public int? BranchId { get; set; }
        public int? CorporateId { get; set; }
        /// <summary>
        /// Holds the Corporate_Lang rows, each pairing a CorporateId and a LanguageId with a
        /// CompanyName; it is not initialized here, so it can be null.
        /// </summary>
        public ICollection<Corporate_Lang> Corporate_Lang { get; set; }
        public string Email { get; set; }
        public string GDSDKNumber { get; set; }
        public string GLAccountNo { get; set; }
        public string GLAccountNo_IQD { get; set; }
        /// <summary>
        /// These flags are nullable booleans, so null differs from false; checks need == true or
        /// GetValueOrDefault().
        /// </summary>
        public bool? IsApprovalProcess { get; set; }
        public bool? IsDisable { get; set; }
        public bool? IsRetail { get; set; }
        public bool? IswalkinCustomer { get; set; }
        public string PaybackAccount_Code { get; set; }
        public string SubCustomerID { get; set; }
        public bool? EnableWhatsapp { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// Virtual reference to the BranchMaster row that sits beside the BranchId value.
        /// </summary>
        public virtual BranchMaster Branch { get; set; }
    }
}
