/*
 * Service fee rule for visas. It is scoped by country, visa type, nationality group, customer
 * group, brand and coupon. It holds fixed amounts or percentages for adults and children, plus
 * sale amounts, an execution sequence and a retain flag.
 */
#nullable disable

namespace MELTAFEN.Models
{
    public partial class VisaServicefee
    {
        public decimal? Amount { get; set; }
        public string AppliedTo { get; set; }
        public string AppliedtoList { get; set; }
        public string BrandId { get; set; }
        public decimal? ChildAmount { get; set; }
        public decimal? ChildPercentage { get; set; }
        public decimal? ChildVisaSaleAmount { get; set; }
        public string Country { get; set; }
        public string CouponCode { get; set; }
        public string CreateIP { get; set; }
        public string CreatedBy { get; set; }
        public DateTime? CreatedOn { get; set; }
        public int? CustomerGroupID { get; set; }
        public int? ExcecutionSequance { get; set; }
        public bool? IsActive { get; set; }
        public bool? IsRetain { get; set; }
        public string ModifyBy { get; set; }
        public string ModifyIP { get; set; }
        public DateTime? ModifyOn { get; set; }
        public int? NationalityGroupID { get; set; }
        /// <summary>
        /// Percentage and Amount sit side by side, with SFtype and ServiceApplicableType held as
        /// strings. Nothing in this class enforces that only one of Percentage or Amount is set.
        /// </summary>
        public decimal? Percentage { get; set; }
        public string Remarks { get; set; }
        public string SFtype { get; set; }
        public string ServiceApplicableType { get; set; }
        public decimal? VisaSaleAmount { get; set; }
        public int VisaServiceid { get; set; }
        public string VisaType { get; set; }
    }
}
