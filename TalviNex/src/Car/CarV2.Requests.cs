/*
 * Request models for the car flow. Car_Search_RQ collects search criteria and the driver's contact
 * data, while PassengerDetailsRequest and PassengerDetails collect traveller, contact, payment and
 * corporate approval data. Checks are declarative only: the data-annotation attributes take effect
 * when model validation is invoked.
 */
using TalviNex.SabreWebservices;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace TalviNex.Car
{

    public class Car_Search_RQ
    {
        [Required]
        public string PickUpLocation { get; set; }
        [Required]
        public string DropOffLocation { get; set; }
        /// <summary>
        /// Required on DateTime never fails, since a non-nullable value is never null; an unset
        /// date is DateTime.MinValue and still passes.
        /// </summary>
        [Required]
        public DateTime PickUpDate { get; set; }
        /// <summary>
        /// Times are free strings. Required rejects null, empty and whitespace-only values, but no
        /// time format is checked, so "25:99" passes.
        /// </summary>
        [Required]
        public string PickUpTime { get; set; }
        [Required]
        public DateTime DropOffDate { get; set; }
        [Required]
        public string DropOffTime { get; set; }
        public string CarType { get; set; }
        public string CarClass { get; set; }
        public string Transmission { get; set; }
        public string CarTypeName { get; set; }
        public string CarClassName { get; set; }
        public string TransmissionName { get; set; }
        public string PreferedCarCompnay { get; set; }
        public string PreferedCarCompnayName { get; set; }
        [Required]
        public string FirstName { get; set; }
        [Required]
        public string LastName { get; set; }
        [Required]
        public string Title { get; set; }
        public DateTime DateOfBirth { get; set; }
        [Required]
        public string Gender { get; set; }
        [Required]
        public string Phone_CountryCode { get; set; }
        [Required]
        public string Phone_AreaCode { get; set; }
        [Required]
        public string Phone_PhoneNumber { get; set; }
        [Required]
        [RegularExpression(@"^[A-Za-z0-9_\+-]+(\.[A-Za-z0-9_\+]+)*@[A-Za-z0-9-]+(\.[A-Za-z0-9-]+)*\.([A-Za-z]{2,10})$")]
        public string Email { get; set; }
        [Required]
        public string CaptchaValue { get; set; }
        public string CcEmailId { get; set; }

    }

    public class PassengerDetailsRequest
    {
        public PaxType[] PaxType { get; set; }

        public List<PassengerDetails> PassengerDetails { get; set; }
        [Required]
        [RegularExpression("^[0-9]+$")]
        public string Phone_CountryCode { get; set; }
        [Required]
        [RegularExpression("^[0-9]+$")]
        public string Phone_AreaCode { get; set; }
        [Required]
        [RegularExpression("^[0-9]+$")]
        public string Phone_PhoneNumber { get; set; }
        [Required]
        [RegularExpression(@"^[A-Za-z0-9_\+-]+(\.[A-Za-z0-9_\+]+)*@[A-Za-z0-9-]+(\.[A-Za-z0-9-]+)*\.([A-Za-z]{2,10})$")]

        public string Email { get; set; }
        public En_PaymentType PaymentType { get; set; }
        /// <summary>
        /// LPONumber and AuthorizeBy are Required strings, so validating this model fails whenever
        /// either is empty, whatever PaymentType holds; LPODate, being a DateTime, always passes.
        /// </summary>
        [Required]
        public string LPONumber { get; set; }
        [Required]
        public DateTime LPODate { get; set; }
        [Required]
        public string AuthorizeBy { get; set; }
        public string LPOFileName { get; set; }
        public string Corporate { get; set; }
        public bool Terms { get; set; }
        /// <summary>
        /// Required on an int never fails, so a CorporateId or SubAgencyId of 0 passes.
        /// </summary>
        [Required]
        public int CorporateId { get; set; }
        [Required]
        public int SubAgencyId { get; set; }
        [Required]
        public string Type { get; set; }
        public string CcEmailId { get; set; }
        public decimal Cash { get; set; }
        public decimal OfflineCC { get; set; }
        public decimal OfflinePaymentFee { get; set; }
        public decimal Cheque { get; set; }
        public string QuoteNo { get; set; }
        public string TRNo { get; set; }
        public decimal InvoiceAmount { get; set; }
        public string CRVoucherNo { get; set; }
        public decimal CRVoucherAmount { get; set; }
        public DateTime CRApprovalOn { get; set; }
        public string CRApprovalBy { get; set; }
        public string UCCF { get; set; }

        public int TripType { get; set; }
        public string TripTypeName { get; set; }

        public string JourneyName { get; set; }
        public string Remarks { get; set; }
        public decimal CheapestAmount { get; set; }

        public string CheapestDescription { get; set; }

        public decimal MaximumAmount { get; set; }

        public string MaximumDescription { get; set; }

        public int Reasonidforbooking { get; set; }

        public string ReasonRemark { get; set; }
    }

    public class PassengerDetails
    {
        public En_PaxType Type { get; set; }
        [Required]
        public string Title { get; set; }
        [Required]
        public string FirstName { get; set; }
        public string SurName { get; set; }
        public int ProfileId { get; set; }
        [Required]
        public string Gender { get; set; }
        public string ServiceRemarks { get; set; }
        [RegularExpression(@"^[A-Za-z0-9_\+-]+(\.[A-Za-z0-9_\+]+)*@[A-Za-z0-9-]+(\.[A-Za-z0-9-]+)*\.([A-Za-z]{2,10})$")]
        public string Email { get; set; }

        /// <summary>
        /// RegularExpressionAttribute requires the match to span the whole value, so this accepts
        /// at most 15 digits; null or empty also passes, because the attribute skips empty values.
        /// </summary>
        [RegularExpression(@"\d{0,15}")]
        public string Phone_PhoneNumber { get; set; }

        /// <summary>
        /// A public field rather than a property, so binders and serializers that read only
        /// properties skip it.
        /// </summary>
        public string ProductCode;
    }

}
