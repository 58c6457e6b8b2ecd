/*
 * Collects a passenger's identity, contact, payment and booking-remark fields in one object that
 * DataAnnotations can validate. The first, last and middle name setters turn any non-empty value
 * to upper case, and null or empty values are stored unchanged. The rest are plain properties, and
 * some carry Required or RegularExpression attributes that only take effect when a validator runs
 * over the object.
 */
namespace TalviNex.Activities

{

    using System.ComponentModel.DataAnnotations;



    public class PassengerDetails

    {

        #region PassengerDetails



        public En_PaxType Type { get; set; }



        [Required]

        public string Title { get; set; }



        /// <summary>
        /// The setter stores the value upper-cased with ToUpper, which uses the current culture, so
        /// "abc" reads back as "ABC". Null and empty values are stored as given, so Required still
        /// sees and rejects them.
        /// </summary>
        [Required]

        public string FirstName

        {

            get { return _FirstName; }

            set

            {

                if (string.IsNullOrEmpty(value))

                    _FirstName = value;

                else

                    _FirstName = value.ToUpper();

            }

        }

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



        public string MiddelName

        {

            get { return _MiddelName; }

            set

            {

                if (string.IsNullOrEmpty(value))

                    _MiddelName = value;

                else

                    _MiddelName = value.ToUpper();

            }

        }



        [Required]

        public string Gender { get; set; }



        [Required]

        [RegularExpression("^[A-Za-z0-9_\\+-]+(\\.[A-Za-z0-9_\\+]+)*@[A-Za-z0-9-]+(\\.[A-Za-z0-9-]+)*\\.([A-Za-z]{2,10})$")]

        public string Email { get; set; }



        /// <summary>
        /// The match must span the whole value, so only 0 to 15 digits pass. "12345" is accepted,
        /// while "+12345" and spaces fail. An empty string is caught by Required.
        /// </summary>
        [Required]

        [RegularExpression(@"\d{0,15}")]

        public string Phone_PhoneNumber { get; set; }



        [Required]

        public string CountyISd_Code { get; set; }

        /// <summary>
        /// Public backing fields for the name properties. Writing them directly skips the
        /// upper-casing done in the setters.
        /// </summary>
        public string _FirstName;

        public string _LastName;

        public string _MiddelName;

        public En_PaymentType PaymentType { get; set; }



        [Required]

        public string DocumentNationalityCountry { get; set; }



        public bool Terms { get; set; }

        public decimal CCPayment1Amt { get; set; }

        /// <summary>
        /// Public field with no property wrapper and no validation attribute, so any value, null
        /// included, is stored as given.
        /// </summary>
        public string _DocumentNumber;



        [Required]

        public string LPONumber { get; set; }



        [Required]

        public System.DateTime LPODate { get; set; }



        [Required]

        public string AuthorizeBy { get; set; }



        public string LPOFileName { get; set; }



        public decimal NetCCAmt { get; set; }



        public decimal CCCharge { get; set; }



        public string CCType { get; set; }



        public string CCNo { get; set; }



        public decimal Cash { get; set; }



        public decimal OfflineCC { get; set; }



        public decimal OfflinePaymentFee { get; set; }



        public decimal Cheque { get; set; }



        public string QuoteNo { get; set; }



        public string TripPlannerGoTo { get; set; }



        public string CcEmailId { get; set; }



        public string Remark { get; set; }



        /// <summary>
        /// Nullable, so an unset rate (null) stays apart from a rate of 0.
        /// </summary>
        public decimal? BookCurrencyRate { get; set; }



        public string BookCurrency { get; set; }



        public string CRVoucherNo { get; set; }



        public decimal CRVoucherAmount { get; set; }



        public System.DateTime CRApprovalOn { get; set; }



        public string CRApprovalBy { get; set; }



        public decimal TotalAmount { get; set; }

        public decimal InvoiceAmount { get; set; }



        public string UCCF { get; set; }



        public int TripType { get; set; }



        public string TripTypeName { get; set; }



        public string JourneyName { get; set; }

        public string Remarks { get; set; }



        /// <summary>
        /// An int here, while ActivityServiceResult holds a TRNo as a long, so copying from that
        /// model needs an explicit conversion.
        /// </summary>
        public int TRNo { get; set; }



        public bool IsTrDone { get; set; }



        public decimal CreditLimit { get; set; }



        public string PaymentRemarks { get; set; }



        public string InternalRemarks { get; set; }



        public string ExternalRemarks { get; set; }



        #endregion

    }

}
