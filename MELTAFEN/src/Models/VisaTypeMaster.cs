/*
 * Visa type definition covering the destination country, nationality or nationality group,
 * purpose, entry type and duration. It holds adult and child costs, visa, urgent and output VAT
 * fees, and an optional insurance plan and amount. It also carries descriptions in three languages
 * and flags for B2C visibility, family grouping, guarantor change restriction and automatic rate
 * assignment.
 */
#nullable disable

namespace MELTAFEN.Models
{
    public partial class VisaTypeMaster
    {
        public bool? Active { get; set; }
        public decimal? AdultCost { get; set; }
        public decimal? ChildCost { get; set; }
        public string Corporate { get; set; }
        public string Country { get; set; }
        public string CreatedBy { get; set; }
        public string CreatedIPAddress { get; set; }
        public DateTime? CreatedOn { get; set; }
        public string Description { get; set; }
        public string Description_Arabic { get; set; }
        public string Description_Chinese { get; set; }
        public string Duration { get; set; }
        public string EntryType { get; set; }
        public decimal? InsuranceAmt { get; set; }
        public string InsurancePlanCode { get; set; }
        public bool? IsA2AVisaType { get; set; }
        public bool? IsAutoassignVisRate { get; set; }
        public bool? IsFamilyGroupVisa { get; set; }
        public bool? IsGuarantorChangeRestricted { get; set; }
        public bool? IsInternalType { get; set; }
        public bool? IsVisible_B2C { get; set; }
        /// <summary>
        /// MaxDays and MaxValidityDays are strings. Comparing them with day counts needs a parse,
        /// which can fail on empty or non-numeric text.
        /// </summary>
        public string MaxDays { get; set; }
        public decimal? MaxDiscountAmount { get; set; }
        public string MaxValidityDays { get; set; }
        public string ModifiedBy { get; set; }
        public string ModifiedIPAddress { get; set; }
        public DateTime? ModifiedOn { get; set; }
        public string Nationality { get; set; }
        public string NationalityGroup { get; set; }
        public decimal? OutVATFee { get; set; }
        public decimal? OutVATUrgentFee { get; set; }
        public string Purpose { get; set; }
        public string Subagency { get; set; }
        public string Supplier { get; set; }
        public decimal? UrgentFee { get; set; }
        public decimal? VisaFee { get; set; }
        public int? VisaFeeId { get; set; }
        public string VisaGroupType { get; set; }
        public string VisaType { get; set; }
        public int VisaTypeId { get; set; }
        /// <summary>
        /// Visa_Child_Upper_Age is nullable, so code that separates adults from children must pick
        /// a rule for when it is null.
        /// </summary>
        public int? Visa_Child_Upper_Age { get; set; }
        public string WSVisaCode { get; set; }
    }
}
