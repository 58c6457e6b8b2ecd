/*
 * Carries the hotel booking form as a single flat object: contact fields, the passenger list, and
 * a wide set of payment, voucher, purchase-order, policy-reason and approval fields. Every member
 * is an auto-property with no validation. Numeric amounts default to 0 and strings default to null
 * when the form leaves them out. The only nested data is the list of PassengerDetails from this
 * namespace.
 */
using System;
using System.Collections.Generic;

namespace TalviNex.Hotel
{
    public class PassengerDetailsRequest
    {
        public En_PaymentType PaymentType { get; set; }
        public string Email { get; set; }
        public string Phone_PhoneNumber { get; set; }
        /// <summary>
        /// PassengerDetails has no initializer, so it is null until assigned and must be checked
        /// before it is enumerated.
        /// </summary>
        public List<PassengerDetails> PassengerDetails { get; set; }
        /// <summary>
        /// CountyISd_Code and Phone_CountryCode are separate properties, and no code here keeps
        /// them in step.
        /// </summary>
        public string CountyISd_Code { get; set; }
        public string TripPlannerGoTo { get; set; }
        public string JourneyName { get; set; }
        public string GLAccountNo { get; set; }
        public string GDSDKNumber { get; set; }
        public string SubCustomerID { get; set; }
        public decimal InvoiceAmount { get; set; }
        public string CRVoucherNo { get; set; }
        public decimal CRVoucherAmount { get; set; }
        public string UCCF { get; set; }
        public string QuoteNo { get; set; }
        public string Remarks { get; set; }
        public int TRNo { get; set; }
        public bool IsTrDone { get; set; }
        public decimal NetCCAmt { get; set; }
        public decimal CCCharge { get; set; }
        public string CCType { get; set; }
        public string CCNo { get; set; }
        /// <summary>
        /// Cash, OfflineCC, OfflinePaymentFee and Cheque are independent decimals, and nothing here
        /// checks that they add up to InvoiceAmount or any other total.
        /// </summary>
        public decimal Cash { get; set; }
        public decimal OfflineCC { get; set; }
        public decimal OfflinePaymentFee { get; set; }
        public decimal Cheque { get; set; }
        public string LPONumber { get; set; }
        /// <summary>
        /// LPODate is non-nullable, so a request without a purchase order carries DateTime.MinValue
        /// here.
        /// </summary>
        public DateTime LPODate { get; set; }
        public decimal CreditLimit { get; set; }
        public string AdvanceRVNo { get; set; }
        public decimal AdvanceRVAmt { get; set; }
        public int TripType { get; set; }
        public string TripTypeName { get; set; }
        public decimal CheapestAmount { get; set; }
        public string CheapestDescription { get; set; }
        public int Reasonidforbooking { get; set; }
        public string ReasonRemark { get; set; }
        public string LPOFileName { get; set; }
        public decimal SelectFare { get; set; }
        public decimal MaximumAmount { get; set; }
        public string MaximumDescription { get; set; }
        /// <summary>
        /// StaffID and BookCurrencyRate are nullable, so null marks "not supplied" where the other
        /// numeric fields would read as 0.
        /// </summary>
        public int? StaffID { get; set; }
        public int levelNo { get; set; }
        public string TripArranger { get; set; }
        public string CcEmailId { get; set; }
        public string SpecialRequest { get; set; }
        public string BookCurrency { get; set; }
        public decimal? BookCurrencyRate { get; set; }
        public decimal UccfAmount { get; set; }
        public decimal CCPayment1Amt { get; set; }
        public bool IsPayLater { get; set; }
        public string Phone_CountryCode { get; set; }
        public string AuthorizeBy { get; set; }
        public string ConfirmationNumber { get; set; }
        public string VccRequest { get; set; }
    }
}
