/*
 * Plain filter values for a booking detail report: who booked, a booking date range, booking and
 * payment type, and payment and booking status.
 */
using System;
using System.Collections.Generic;

namespace TalviNex.AdminModel.Report
{
    public class RPT_BookingDetail
    {
        public int BookedBy { get; set; }
        /// <summary>
        /// These dates are non-nullable, so an unset date reads as DateTime.MinValue.
        /// </summary>
        public DateTime BookFromDate { get; set; }
        public DateTime BookToDate { get; set; }
        public string BookingType { get; set; }
        public string PaymentType { get; set; }
        public string PaymentStatus { get; set; }
        public string BookingStatus { get; set; }
    }
}
