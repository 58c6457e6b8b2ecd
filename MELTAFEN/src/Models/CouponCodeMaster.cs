/*
 * Defines a coupon code: its name and type, a default and an Arabic description, where it applies,
 * the services and brand it covers, an optional date window, an ordering Sequence and Active and
 * Visible flags.
 */
#nullable disable

namespace MELTAFEN.Models
{
    public partial class CouponCodeMaster
    {
        public bool? Active { get; set; }
        public string AfterServices { get; set; }
        public string AppliedTo_List { get; set; }
        /// <summary>
        /// AppliedTo_Type and AppliedTo_List form a string pair; the same pair also appears on
        /// CredentialsRuleMaster and CustomerWiseQueue.
        /// </summary>
        public string AppliedTo_Type { get; set; }
        public string BrandId { get; set; }
        public string CouponCodeDescription { get; set; }
        public string CouponCodeDescription_Arabic { get; set; }
        public int CouponCodeId { get; set; }
        public string CouponCodeName { get; set; }
        public string CouponCodeType { get; set; }
        public int? CustomerGroupID { get; set; }
        public DateTime? FromDate { get; set; }
        /// <summary>
        /// NoOfCouponCode is a string, so comparing it as a number needs parsing: as text, "10" is
        /// less than "9".
        /// </summary>
        public string NoOfCouponCode { get; set; }
        public int? Sequence { get; set; }
        public string Services { get; set; }
        public DateTime? ToDate { get; set; }
        public string VMSSubCategoryCode { get; set; }
        public int? ValidDaysForA2aVisa { get; set; }
        public bool? Visible { get; set; }
    }
}
