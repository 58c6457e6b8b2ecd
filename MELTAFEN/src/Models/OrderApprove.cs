/*
 * Holds one approval record for a booking, with nullable date, user, status and approval flag.
 */
using System;

namespace MELTAFEN.Models
{
    public class OrderApprove
    {
        public int ApprovedID { get; set; }
        public DateTime? ApprovedDate { get; set; }
        public int? BookingMasterID { get; set; }
        public int? UserID { get; set; }
        public string Remarks { get; set; }
        public int? Helpdeskid { get; set; }
        public int? TRStatus { get; set; }
        public bool? IsApproved { get; set; }

        /// <summary>
        /// Object reference kept beside the BookingMasterID key; nothing here keeps the two in
        /// step.
        /// </summary>
        public virtual BookMaster BookingMaster { get; set; }
    }
}
