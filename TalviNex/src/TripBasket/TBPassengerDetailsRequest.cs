/*
 * Carries what a booking step collects in one serializable object: passengers, contact phone and
 * email, fare totals, the payment split, and order-level references. The data-annotation
 * attributes mark the members that model validation checks. The other members are filled and read
 * with no checks in this class. PaxType and PassengerDetails hold types from the SabreWebservices
 * namespace, so this request follows the shapes defined there.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace TalviNex.TripBasket
{
    [Serializable]
    public class TBPassengerDetailsRequest
    {
        public SabreWebservices.PaxType[] PaxType { get; set; }
        public List<SabreWebservices.PassengerDetails> PassengerDetails { get; set; }

        /// <summary>
        /// The phone is kept as three separate required strings: country code, area code and
        /// number. Required rejects each one when it is null, empty or only whitespace.
        /// </summary>
        [Required]
        public string Phone_CountryCode { get; set; }
        [Required]
        public string Phone_AreaCode { get; set; }
        [Required]
        public string Phone_PhoneNumber { get; set; }
        /// <summary>
        /// The local part is letters, digits, underscore, plus or hyphen, optionally followed by
        /// dot-led segments that may not contain a hyphen. After the @ come hyphen-allowed domain
        /// labels, then a final label of 2 to 10 letters. A last label of one letter, of eleven
        /// letters or with a digit fails.
        /// </summary>
        [Required]
        [RegularExpression(@"^[A-Za-z0-9_\+-]+(\.[A-Za-z0-9_\+]+)*@[A-Za-z0-9-]+(\.[A-Za-z0-9-]+)*\.([A-Za-z]{2,10})$")]
        public string Email { get; set; }

        public string TripPlannerGoTo { get; set; }
        /// <summary>
        /// TotalFare, TotalTax, TotalServiceFee and NetFare are independent decimals, and this
        /// class computes none of them from the others.
        /// </summary>
        public decimal TotalFare { get; set; }
        public decimal TotalTax { get; set; }
        public decimal TotalServiceFee { get; set; }
        public decimal NetFare { get; set; }
        public En_PaymentType PaymentType { get; set; }
        //LPO Details
        [Required]
        public string? LPONumber { get; set; }
        /// <summary>
        /// Because the date is nullable, Required rejects only null; any date that is set passes.
        /// </summary>
        [Required]
        public DateTime? LPODate { get; set; }
        [Required]
        public string? AuthorizeBy { get; set; }
        public string LPOFileName { get; set; }
        public string Corporate { get; set; }
        public string AirLines { get; set; }
        public string APIS_AllowedFormats { get; set; }
        public bool Terms { get; set; }
        public string APIS_RPHNos { get; set; }
        public string APIS_Airlines { get; set; }
        [Required]
        public int CorporateId { get; set; }
        [Required]
        public int SubAgencyId { get; set; }
       [Required]
        public string Type { get; set; }
        public string Email4Queue { get; set; }
        public string QueueNum { get; set; }
        public string CategoryNo { get; set; }
        public string Pcc { get; set; }
        public string CcEmailId { get; set; }
        /// <summary>
        /// Cash, OfflineCC, OfflinePaymentFee and Cheque are separate amounts. No sum of them is
        /// kept here, and they are not compared with InvoiceAmount.
        /// </summary>
        public decimal Cash { get; set; }
        public decimal OfflineCC { get; set; }
        public decimal OfflinePaymentFee { get; set; }
        public decimal Cheque { get; set; }
        public string QuoteNo { get; set; }
        public int TRNo { get; set; }
        public bool IsTrDone { get; set; }
        public decimal InvoiceAmount { get; set; }
        public string CRVoucherNo { get; set; }
        public int TripType { get; set; }
        public string TripTypeName { get; set; }
        public string Remarks { get; set; }
        public decimal CRVoucherAmount { get; set; }
        /// <summary>
        /// CRApprovalOn is a non-nullable DateTime, so when it is never set it holds
        /// DateTime.MinValue rather than null.
        /// </summary>
        public DateTime CRApprovalOn { get; set; }
        public string CRApprovalBy { get; set; }
        public decimal UCCF_Amount { get; set; }
        public decimal UCCF { get; set; }
        public bool IsAgencyPayment { get; set; }
        public string JourneyName { get; set; }
        public bool IsInsertedInDB { get; set; }
        public decimal CheapestAmount { get; set; }
        public string CheapestDescription { get; set; }
        public decimal MaximumAmount { get; set; }
        public string MaximumDescription { get; set; }
        public int Reasonidforbooking { get; set; }
        public string ReasonRemark { get; set; }
        public string GLAccountNo { get; set; }
        public string GDSDKNumber { get; set; }
        public decimal CreditLimit { get; set; }
        public string CountyISd_Code { get; set; }
    }
}
