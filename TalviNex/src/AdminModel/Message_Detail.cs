/*
 * Describes one message and the scope it is tied to: airlines, who it applies to, trip types,
 * origin, destination and segment type. It also holds a date range, a priority, and active and
 * default flags.
 */
using System;

namespace TalviNex.AdminModel
{
    public class Message_Detail
    {
        public int MessagingDetailId { get; set; }
        public string MessageDetail { get; set; }
        public string ServiceRuleName { get; set; }
        public string AirlineCodeList { get; set; }
        public string AppliedTo_Type { get; set; }
        public string AppliedTo_List { get; set; }
        public string TripTypeRuleId_List { get; set; }
        public string Origin { get; set; }
        public string Destination { get; set; }
        public string SegmentType { get; set; }
        public DateTime FromDate { get; set; }
        public DateTime ToDate { get; set; }
        public short Priority { get; set; }
        public bool IsActive { get; set; }
        public bool IsDefault { get; set; }
    }
}
