/*
 * Holds one booking row with its type, dates, device, reference, passenger, payment and ticket
 * fields, with only public auto-properties.
 */
using System;

namespace MELTAFEN.Models
{
    public class Usp_Schedule_Daily_BookingsResult
    {
        public string BookingType { get; set; }
        /// <summary>
        /// Non-nullable, so an unset instance reads DateTime.MinValue, while TravelDate below is
        /// nullable and reads null.
        /// </summary>
        public DateTime BookDate { get; set; }
        public string BookingDevice { get; set; }
        public DateTime? TravelDate { get; set; }
        public string PNRNo { get; set; }
        public string IPAddress { get; set; }
        public string MainPersonName { get; set; }
        public string PaymentType { get; set; }
        public string TicketNo { get; set; }
        /// <summary>
        /// PG_Amount and UCCF_Amount are separate nullable decimals, so summing them gives null if
        /// either one is unset.
        /// </summary>
        public decimal? PG_Amount { get; set; }
        public string PG_ReceiptNo { get; set; }
        public string PG_TransactionNo { get; set; }
        public string UCCF_ApprovalCode { get; set; }
        public decimal? UCCF_Amount { get; set; }
    }
}
