/*
 * Holds one message rule. It carries the text, the airline, route, segment and trip-type filters,
 * to whom it applies, a date window, a priority, and default and active flags.
 */
#nullable disable

namespace MELTAFEN.Models
{
    public partial class MessagingDetail
    {
        public string AirlineCodeList { get; set; }
        public string AppliedTo_List { get; set; }
        public string AppliedTo_Type { get; set; }
        public string Destination { get; set; }
        public DateTime? FromDate { get; set; }
        public bool? IsActive { get; set; }
        public bool? IsDefault { get; set; }
        public string MessageDetail { get; set; }
        public int MessagingDetailId { get; set; }
        public string Origin { get; set; }
        /// <summary>
        /// This is short?, so a null priority is possible and must be handled before ordering.
        /// </summary>
        public short? Priority { get; set; }
        public string SegmentType { get; set; }
        public string ServiceRuleName { get; set; }
        public DateTime? ToDate { get; set; }
        public string TripTypeRuleId_List { get; set; }
    }
}
