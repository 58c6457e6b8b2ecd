/*
 * Holds one payment request: user, corporate, search, profile and sub-agency ids, a RequestGUID
 * string, payer contact details, request, expiry and receive dates, status, amount and receipt
 * numbers.
 */
using System;

namespace MELTAFEN.Models
{
    public class PaymentRequest
    {
        public int PaymentRequestID { get; set; }
        public int? UserID { get; set; }
        public int? CorporateID { get; set; }
        public int? SearchID { get; set; }
        /// <summary>
        /// RequestGUID is stored as a string and is not parsed as a Guid here.
        /// </summary>
        public string RequestGUID { get; set; }
        public string PaxName { get; set; }
        public string Email { get; set; }
        public string Phone { get; set; }
        public DateTime? PaymentRequestDate { get; set; }
        /// <summary>
        /// The expiry date is only stored; comparing it with the current time is left to callers.
        /// </summary>
        public DateTime? PaymentExpiryDate { get; set; }
        public DateTime? PaymentRecivedate { get; set; }
        /// <summary>
        /// PaymentStatus is free text and PaymentRecivedate is set on its own, so the two can
        /// disagree.
        /// </summary>
        public string PaymentStatus { get; set; }
        public decimal? PaymentAmount { get; set; }
        public string Description { get; set; }
        public string DocumentNos { get; set; }
        public string StaxSeriesNumber { get; set; }
        public string StaxReceiptNumber { get; set; }
        public int? ProfileId { get; set; }
        public int? SubAgencyId { get; set; }
    }
}
