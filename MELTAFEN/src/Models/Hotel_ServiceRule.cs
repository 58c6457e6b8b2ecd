/*
 * Holds one hotel service rule. It covers how the rule applies (Amount or Percentage, ApplyOn,
 * SlabApplyOn), where and to whom (list strings, country, chain codes, customer group, zone), and
 * the booking day and amount windows, plus audit data. List-valued criteria are single strings and
 * every bound is its own nullable value, so the class checks nothing.
 */
#nullable disable

namespace MELTAFEN.Models
{
    public partial class Hotel_ServiceRule
    {
        public decimal? Amount { get; set; }
        public string AppliedTo_List { get; set; }
        public string AppliedTo_Type { get; set; }
        public string ApplyOn { get; set; }
        /// <summary>
        /// BookFromDays and BookToDays are independent int? values, so either bound may be missing
        /// on its own.
        /// </summary>
        public int? BookFromDays { get; set; }
        public int? BookToDays { get; set; }
        public string CategoryList { get; set; }
        public string CityCodeList { get; set; }
        public string CountryCode { get; set; }
        public string CouponCode { get; set; }
        public string CreatedBy { get; set; }
        public string CreatedIPAddress { get; set; }
        public DateTime? CreatedOn { get; set; }
        public int? CustomerGroupID { get; set; }
        public int? ExecutionSequence { get; set; }
        public int? FromAmount { get; set; }
        public string HotelChainCodeList { get; set; }
        public bool IsActive { get; set; }
        public bool? IsRetain { get; set; }
        public string ModifiedBy { get; set; }
        public string ModifiedIPAddress { get; set; }
        public DateTime? ModifiedOn { get; set; }
        public decimal? Percentage { get; set; }
        public string Remarks { get; set; }
        public string SFType { get; set; }
        public int ServiceRuleId { get; set; }
        /// <summary>
        /// A short here, while Hotel_ServiceRuleTypes uses int, so copying a type id into this
        /// property needs an explicit cast.
        /// </summary>
        public short ServiceRuleTypeId { get; set; }
        public string SlabApplyOn { get; set; }
        public string Supplier { get; set; }
        public int? ToAmount { get; set; }
        public string TripTypeRuleId_List { get; set; }
        public int? ZoneId { get; set; }
    }
}
