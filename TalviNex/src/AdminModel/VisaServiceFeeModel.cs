/*
 * Plain record for a visa service fee rule. It holds who the fee applies to, country, visa type,
 * brand and coupon, fee and applicable types, and adult and child amounts and percentages. It also
 * holds sale amounts, execution order, retain and active flags, customer and nationality groups,
 * and audit fields.
 */
using System;

namespace TalviNex.AdminModel
{
    public class VisaServiceFeeModel
    {
        public int VisaServiceid { get; set; }
        public string AppliedTo { get; set; }
        public string AppliedToList { get; set; }
        public string Country { get; set; }
        public string Visatype { get; set; }
        public string BrandId { get; set; }
        public string CouponCode { get; set; }
        /// <summary>
        /// Nothing here decides whether Amount or percentage applies; ServiceFeetype and
        /// ServiceApplicableType are plain strings.
        /// </summary>
        public string ServiceFeetype { get; set; }
        public decimal? Amount { get; set; }
        /// <summary>
        /// Child amount and percentage are nullable decimals, so a missing value stays null rather
        /// than 0.
        /// </summary>
        public decimal? ChildAmount { get; set; }
        public decimal? ChildPercentage { get; set; }
        public string ServiceApplicableType { get; set; }
        public decimal? percentage { get; set; }
        /// <summary>
        /// ExcecutionSequance is nullable, and nothing here sorts rules by it.
        /// </summary>
        public int? ExcecutionSequance { get; set; }
        public bool? isRetain { get; set; }
        public bool? isActive { get; set; }
        public string Remarks { get; set; }
        public int? CustomerGroupID { get; set; }
        public int? NationalityGroupID { get; set; }
        public decimal? VisaSaleAmount { get; set; }
        public decimal? VisaChildSaleAmount { get; set; }
        public string CreatedBy { get; set; }
        public DateTime? CreatedOn { get; set; }
        public string Modifyby { get; set; }
        public DateTime? Modifyon { get; set; }
        public string CreateIP { get; set; }
        public string ModifyIP { get; set; }
    }
}
