/*
 * Carries the filter values of the order-approval list together with the fields of one listed
 * order, as plain settable properties with no logic or checks.
 */
using System;

namespace VALDEDOR
{
    /// <summary>
    /// Search criteria of the order-approval list; a date left at default(DateTime) means no limit.
    /// </summary>
    public class OrderApprovePageViewModel
    {
        public int UserId { get; set; }
        public string ApprovedUser { get; set; }
        public int filterOption { get; set; }
        public DateTime FromDate { get; set; }
        public DateTime ToDate { get; set; }
        public DateTime FromTravelDate { get; set; }
        public DateTime ToTravelDate { get; set; }
        /// <summary>
        /// Not checked here; zero or negative values pass through unchanged.
        /// </summary>
        public int RecordPerPage { get; set; }
        public string Corporate { get; set; }
        public int TransNo { get; set; }
        /// <summary>
        /// OrderNo is long while TransNo is int, so order numbers above int.MaxValue fit here but
        /// transaction numbers do not.
        /// </summary>
        public long OrderNo { get; set; }
        public DateTime ApprovedDate { get; set; }
        public string BookingType { get; set; }
        public DateTime BookDate { get; set; }
        public string OrderedBy { get; set; }
        public string ApprovedBy { get; set; }
        public string Status { get; set; }
        public DateTime TravelDate { get; set; }
        public string BookingDetail { get; set; }
        public string PaxDetail { get; set; }
        public decimal Total { get; set; }
        public string DocumentNo { get; set; }
    }
}
