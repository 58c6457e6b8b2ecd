/*
 * Carries the meet-and-greet booking form as settable properties with no validation. Its payment,
 * purchase-order and policy-reason fields mirror those of the hotel request.
 */
using System;
using System.Collections.Generic;

namespace TalviNex.MeetGreet
{
    /// <summary>
    /// The meet-and-greet booking form: contact, payment and the passengers with their products.
    /// </summary>
    public partial class PassengerDetailsRequest
    {
        public En_PaymentType PaymentType { get; set; }
        public string Email { get; set; }
        public string Phone_CountryCode { get; set; }
        /// <summary>
        /// The phone number is split across country code, area code and number, and nothing here
        /// joins them.
        /// </summary>
        public string Phone_AreaCode { get; set; }
        public string Phone_PhoneNumber { get; set; }
        /// <summary>
        /// The list holds PassengerDetails from the MeetGreet namespace, not the hotel one, and it
        /// is null until assigned.
        /// </summary>
        public List<PassengerDetails> PassengerDetails { get; set; }
        public string BookCurrency { get; set; }
        /// <summary>
        /// BookCurrencyRate is nullable, so a missing rate is null rather than 0.
        /// </summary>
        public decimal? BookCurrencyRate { get; set; }
        public string TripPlannerGoTo { get; set; }
        public string JourneyName { get; set; }
        public int TRNo { get; set; }
        public bool IsTrDone { get; set; }
        public string QuoteNo { get; set; }
        public string Remarks { get; set; }
        public string UCCF { get; set; }
        public decimal InvoiceAmount { get; set; }
        public string CRVoucherNo { get; set; }
        public decimal CRVoucherAmount { get; set; }
        public decimal NetCCAmt { get; set; }
        public decimal CCCharge { get; set; }
        public decimal Cash { get; set; }
        public decimal OfflineCC { get; set; }
        public decimal OfflinePaymentFee { get; set; }
        public decimal Cheque { get; set; }
        public string LPONumber { get; set; }
        /// <summary>
        /// LPODate is non-nullable, so an unset purchase-order date is DateTime.MinValue.
        /// </summary>
        public DateTime LPODate { get; set; }
        public string LPOFileName { get; set; }
        public string AuthorizeBy { get; set; }
        public decimal CheapestAmount { get; set; }
        public string CheapestDescription { get; set; }
        public decimal MaximumAmount { get; set; }
        public string MaximumDescription { get; set; }
        public int Reasonidforbooking { get; set; }
        public string ReasonRemark { get; set; }
    }
}
