/*
 * Records one phone call: caller and extension, ring, answer and disconnect times, reason,
 * duration, any transfer, and the attending user.
 */
using System;

#nullable disable

namespace MELTAFEN.Models
{
    public class CallDetail
    {
        public int CallId { get; set; }
        public int CTI_Id { get; set; }
        public int? TransferedFrom_CallId { get; set; }
        public string CallerId { get; set; }
        public string ExtNo { get; set; }
        /// <summary>
        /// Each time is kept twice, as a _UTC value and a plain one; nothing here converts between
        /// them, so each is written separately.
        /// </summary>
        public DateTime Ringed_On_UTC { get; set; }
        public DateTime? Answered_On_UTC { get; set; }
        public DateTime? DisConnected_On_UTC { get; set; }
        public DateTime Ringed_On { get; set; }
        public DateTime? Answered_On { get; set; }
        public DateTime? DisConnected_On { get; set; }
        public string Reason_Type { get; set; }
        public string Reason_Text { get; set; }
        /// <summary>
        /// Stored as given, not worked out from the answer and disconnect times.
        /// </summary>
        public TimeSpan? Duration { get; set; }
        public short? TransferdTo_ExtNo { get; set; }
        public int? AttendBy { get; set; }

        public virtual User AttendByNavigation { get; set; }
    }
}
