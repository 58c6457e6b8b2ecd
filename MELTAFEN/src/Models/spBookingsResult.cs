/*
 * Holds one booking row with its issue, reporting and verification details; several properties map
 * to column names that contain spaces.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace MELTAFEN.Models
{
    public class spBookingsResult
    {

        /// <summary>
        /// MasterPNRNo is a nullable long here, while TransNo and IssueDate are not nullable and
        /// read as 0 and DateTime.MinValue when unset.
        /// </summary>
        public Nullable<long> MasterPNRNo { get; set; }
        public int TransNo { get; set; }
        public string Client { get; set; }
        public System.DateTime IssueDate { get; set; }
        public string BookingType { get; set; }
        public Nullable<System.DateTime> TravelDate { get; set; }
        /// <summary>
        /// The Column attribute binds the property to a column name with a space, which no C#
        /// identifier can hold; the property can be renamed, but the attribute string has to match
        /// the column exactly.
        /// </summary>
        [Column("Booking Detail")]
        public string BookingDetail { get; set; }
        [Column("Pax Detail")]
        public string PaxDetail { get; set; }
        public string PNRNo { get; set; }
        public string DocumentNumber { get; set; }
        public Nullable<decimal> Amount { get; set; }
        [Column("Issued By")]
        public string IssuedBy { get; set; }
        public string LPO_Number { get; set; }
        [Column("Reported By")]
        public string ReportedBy { get; set; }
        public Nullable<System.DateTime> ReportedOn { get; set; }
        [Column("Verify By")]
        public string VerifyBy { get; set; }
        public Nullable<System.DateTime> VerifyOn { get; set; }
        public string LPOAttachment { get; set; }
        public Nullable<int> UserId { get; set; }
    }
}
