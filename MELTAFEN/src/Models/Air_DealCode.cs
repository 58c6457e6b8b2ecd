/*
 * Describes a deal code rule: the airlines, branch, customer group, PCC and supplier it covers,
 * its sale and travel date windows, and flags for active, default and search exclusion.
 */
#nullable disable

namespace MELTAFEN.Models
{
    public partial class Air_DealCode
    {
        public string AirlineCodeList { get; set; }
        public string AppliedTo_List { get; set; }
        public string AppliedTo_Type { get; set; }
        public string BranchCode { get; set; }
        public string CouponCode { get; set; }
        public int? CustomerGroupID { get; set; }
        public string DealCode { get; set; }
        /// <summary>
        /// The only non-nullable field here, so a new instance starts with DealCodeId 0 until one
        /// is assigned.
        /// </summary>
        public int DealCodeId { get; set; }
        public string DealcodeType { get; set; }
        public string Destination { get; set; }
        public bool? ExcludeInSearch { get; set; }
        public bool? IsActive { get; set; }
        public bool? IsDefault { get; set; }
        public bool? IsSECDeal { get; set; }
        public int? MultiSupplierId { get; set; }
        public string OnlyPCCChange { get; set; }
        public string PCC { get; set; }
        public string PCCCurrency { get; set; }
        /// <summary>
        /// A nullable short, so a priority must fit between -32768 and 32767, and null means none
        /// was set.
        /// </summary>
        public short? Priority { get; set; }
        public string Remark { get; set; }
        /// <summary>
        /// Each From/To date pair is optional, and nothing in this class checks that From comes
        /// before To.
        /// </summary>
        public DateTime? SaleDateFrom { get; set; }
        public DateTime? SaleDateTo { get; set; }
        public string SegmentType { get; set; }
        public string ServiceRuleName { get; set; }
        public string Source { get; set; }
        public string Supplier { get; set; }
        public DateTime? TravelDateFrom { get; set; }
        public DateTime? TravelDateTo { get; set; }
        public string TripTypeRuleId_List { get; set; }
    }
}
