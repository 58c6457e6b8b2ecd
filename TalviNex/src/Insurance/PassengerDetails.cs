/*
 * Defines two input models checked by DataAnnotations: PassengerDetailsRequest gathers
 * booking-wide contact, payment, corporate and trip values plus a list of PassengerDetails, one
 * entry per traveler. The attributes only act when a validator runs, such as MVC model binding or
 * Validator.TryValidateObject; the latter, called on the request alone, does not descend into the
 * PassengerDetails items. PassengerDetails uppercases names as they are assigned.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using TalviNex.SabreWebservices;

namespace TalviNex.Insurance
{
    public class PassengerDetailsRequest
    {
        /// <summary>
        /// Nothing here ties the length of the PaxType array to the number of PassengerDetails
        /// entries; callers keep them consistent.
        /// </summary>
        public PaxType[] PaxType { get; set; }
        public List<PassengerDetails> PassengerDetails { get; set; }

        /// <summary>
        /// Required strings fail on null, empty or whitespace-only text under RequiredAttribute's
        /// default settings.
        /// </summary>
        [Required] public string Phone_CountryCode { get; set; }
        [Required] public string Phone_AreaCode { get; set; }
        [Required] public string Phone_PhoneNumber { get; set; }

        [Required]
        [RegularExpression(@"^[A-Za-z0-9_\+-]+(\.[A-Za-z0-9_\+]+)*@[A-Za-z0-9-]+(\.[A-Za-z0-9-]+)*\.([A-Za-z]{2,10})$")]
        public string Email { get; set; }

        public En_PaymentType PaymentType { get; set; }
        [Required] public string LPONumber { get; set; }
        /// <summary>
        /// Required on a non-nullable DateTime or int is always met, since such a value is never
        /// null; an unset LPODate reads as DateTime.MinValue and an unset CorporateId or
        /// SubAgencyId as 0, so callers check those values themselves.
        /// </summary>
        [Required] public DateTime LPODate { get; set; }
        [Required] public string AuthorizeBy { get; set; }
        public string LPOFileName { get; set; }
        public string CouponCode { get; set; }
        public string Corporate { get; set; }
        public bool Terms { get; set; }
        [Required] public int CorporateId { get; set; }
        [Required] public int SubAgencyId { get; set; }
        [Required] public string Type { get; set; }
        public string CcEmailId { get; set; }
        public decimal CCPayment1Amt { get; set; }
        public decimal NetCCAmt { get; set; }
        public decimal CCCharge { get; set; }
        public string CCType { get; set; }
        public string CCNo { get; set; }
        public decimal Cash { get; set; }
        public decimal AddOnsInsCash { get; set; }
        public decimal AddOnsInsNetCCAmt { get; set; }
        public decimal AddOnsInsOfflineCC { get; set; }
        public decimal OfflineCC { get; set; }
        public decimal OfflinePaymentFee { get; set; }
        public decimal Cheque { get; set; }
        public decimal AddOnsInsCheque { get; set; }
        public string QuoteNo { get; set; }
        public int TRNo { get; set; }
        public bool IsTrDone { get; set; }
        public decimal InvoiceAmount { get; set; }
        public decimal AddOnsInsInvoiceAmount { get; set; }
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
        public decimal CreditLimit { get; set; }
        public string BookCurrency { get; set; }
        /// <summary>
        /// BookCurrencyRate is nullable, so null tells "no rate given" apart from a rate of 0.
        /// </summary>
        public decimal? BookCurrencyRate { get; set; }
        public string TripPlannerGoTo { get; set; }
        public string PaymentGateWay { get; set; }

        [Required]
        public string BeneficiaryName { get; set; }

        [Required] public string Relationship { get; set; }

        public string IxdalinPolicyID { get; set; }

        public string CountyISd_Code { get; set; }
        public bool GuestRegistration_IsActive { get; set; }
        public string AdvanceRVNo { get; set; }
        public decimal AdvanceRVAmt { get; set; }
    }

    /// <summary>
    /// Holds one traveler's identity, document and contact values; FirstName, LastName and SurName
    /// normalize to upper case when set.
    /// </summary>
    public class PassengerDetails
    {
        public En_PaxType Type { get; set; }

        [Required] public string Title { get; set; }

        /// <summary>
        /// The backing field is public, so assigning _FirstName directly bypasses the uppercasing
        /// in the setter.
        /// </summary>
        public string _FirstName;
        [Required]
        public string FirstName
        {
            get { return _FirstName; }
            set
            {
                // Null or empty input is stored unchanged, so the getter can return null; any
                // other text is uppercased with the current culture, so "smith" becomes "SMITH".
                if (string.IsNullOrEmpty(value))
                    _FirstName = value;
                else
                    _FirstName = value.ToUpper();
            }
        }

        /// <summary>
        /// LastName and SurName follow the same rule as FirstName, and their public backing fields
        /// bypass it the same way.
        /// </summary>
        public string _LastName;
        [Required]
        public string LastName
        {
            get { return _LastName; }
            set
            {
                if (string.IsNullOrEmpty(value))
                    _LastName = value;
                else
                    _LastName = value.ToUpper();
            }
        }

        public string _SurName;
        [Required]
        public string SurName
        {
            get { return _SurName; }
            set
            {
                if (string.IsNullOrEmpty(value))
                    _SurName = value;
                else
                    _SurName = value.ToUpper();
            }
        }

        /// <summary>
        /// DateOfBirth, DocumentExpireDate, DocumentIssueDate and Takaful_CivilID are value types,
        /// so Required always passes for them and unset values read as DateTime.MinValue or 0.
        /// </summary>
        [Required]
        public DateTime DateOfBirth { get; set; }
        [Required] public string DocumentNationalityCountry { get; set; }
        [Required] public string Gender { get; set; }
        public int ProfileId { get; set; }

        /// <summary>
        /// Email is optional here: RegularExpressionAttribute accepts null or empty, and any other
        /// value must match the same pattern as the request's Email.
        /// </summary>
        [RegularExpression(@"^[A-Za-z0-9_\+-]+(\.[A-Za-z0-9_\+]+)*@[A-Za-z0-9-]+(\.[A-Za-z0-9-]+)*\.([A-Za-z]{2,10})$")]
        public string Email { get; set; }
        /// <summary>
        /// RegularExpressionAttribute requires the match to span the whole string, so only 0 to 15
        /// digits pass: 12345 passes, while 12-345 or a 16-digit value fails.
        /// </summary>
        [RegularExpression(@"\d{0,15}")]
        public string Phone_PhoneNumber { get; set; }

        public string _DocumentNumber;
        [Required]
        public string PassportNumber { get; set; }
        [Required] public string Address { get; set; }
        public string CostCenterName { get; set; }
        [Required] public string Family_RelationShip { get; set; }
        [Required] public int Takaful_CivilID { get; set; }
        public string Ixdalin_PolicyID { get; set; }

        [Required]
        public DateTime DocumentExpireDate { get; set; }
        [Required]
        public DateTime DocumentIssueDate { get; set; }
        [Required]
        public string NationalId { get; set; }
        public string poBox { get; set; }
        [Required]
        public string City { get; set; }
        public string Phone_CountryCode { get; set; }


        public string PassportFilePath { get; set; }

    }
}
