/*
 * Holds one PG receipt: session and device details, booking type, amounts, PG codes and
 * references, contact details, timestamps and statuses. Only PG_ReceiptId is non-nullable; every
 * other numeric, date and flag field is nullable, so a partly filled receipt can be held and a
 * reader must handle null for each one.
 */
using System;

namespace MELTAFEN.Models
{
    public class PG_Receipt
    {
        public int PG_ReceiptId { get; set; }
        public string IPAddress { get; set; }
        public string SessionId { get; set; }
        public string BookingDevice { get; set; }
        public string BookingType { get; set; }
        public string Air_PNRNo { get; set; }
        public bool? Air_UccfSupportOn { get; set; }
        public string Hotel_Remarks { get; set; }
        /// <summary>
        /// PG_Amount and UCCF_Amount are separate nullable decimals; neither is derived from the
        /// other here, and CurrencyCode is a separate string.
        /// </summary>
        public decimal? PG_Amount { get; set; }
        public string PG_ReceiptNo { get; set; }
        public string PG_TransactionNo { get; set; }
        public string UCCF_ApprovalCode { get; set; }
        public decimal? UCCF_Amount { get; set; }
        public string CurrencyCode { get; set; }
        public string EmailAddress { get; set; }
        public string MainPersonName { get; set; }
        public bool? Is_Sent_BookingFailed_Notification { get; set; }
        public DateTime? CollectedOn { get; set; }
        public DateTime? CreatedOn { get; set; }
        public string CreatedBy { get; set; }
        public string PG_ResultCode { get; set; }
        public string PG_AuthCode { get; set; }
        public string PG_TrackID { get; set; }
        /// <summary>
        /// PG_UDF1 to PG_UDF5 are five free string slots whose meaning this class does not fix.
        /// </summary>
        public string PG_UDF1 { get; set; }
        public string PG_UDF2 { get; set; }
        public string PG_UDF3 { get; set; }
        public string PG_UDF4 { get; set; }
        public string PG_UDF5 { get; set; }
        public string PG_ReferenceID { get; set; }
        public int? SearchId { get; set; }
        public string Provider { get; set; }
        /// <summary>
        /// PG_Status and PaymentStatus are independent strings, so the two can disagree.
        /// </summary>
        public string PG_Status { get; set; }
        public string PaymentStatus { get; set; }
        public string CardType { get; set; }
    }
}
