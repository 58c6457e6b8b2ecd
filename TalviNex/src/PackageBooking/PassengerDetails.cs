using System;
using System.ComponentModel.DataAnnotations;

namespace TalviNex.PackageBooking
{
    public class PassengerDetails
    {
        /// <summary>
        /// Backing fields for the name properties below; their setters store these in upper case,
        /// but writing the fields directly skips that.
        /// </summary>
        public string _FirstName, _LastName, _MiddelName, _DocumentNumber;
        public En_PaxType Type { get; set; }
        [Required]
        public string Title { get; set; }
        /// <summary>
        /// Non-empty values are stored upper-cased using the current culture, so "smith" is read
        /// back as "SMITH"; null or empty values are stored unchanged.
        /// </summary>
        [Required]
        public string FirstName { get { return _FirstName; } set { if (string.IsNullOrEmpty(value)) _FirstName = value; else _FirstName = value.ToUpper(); } }

        [Required]
        public string LastName { get { return _LastName; } set { if (string.IsNullOrEmpty(value)) _LastName = value; else _LastName = value.ToUpper(); } }
        public string MiddelName { get { return _MiddelName; } set { if (string.IsNullOrEmpty(value)) _MiddelName = value; else _MiddelName = value.ToUpper(); } }
        [Required]
        public string Gender { get; set; }
        [Required]
        [RegularExpression(@"^[A-Za-z0-9_\+-]+(\.[A-Za-z0-9_\+]+)*@[A-Za-z0-9-]+(\.[A-Za-z0-9-]+)*\.([A-Za-z]{2,10})$")]
        public string Email { get; set; }
        /// <summary>
        /// The pattern must match the whole value, so only strings of up to 15 digits pass;
        /// Required rejects an empty value.
        /// </summary>
        [Required]
        [RegularExpression(@"\d{0,15}")]
        public string Phone_PhoneNumber { get; set; }
        [Required]
        public string CountyISd_Code { get; set; }


        public En_PaymentType PaymentType { get; set; }
        public bool Terms { get; set; }
        public decimal CCPayment1Amt { get; set; }
        /// <summary>
        /// These purchase-order fields are required whenever the object is validated, whatever the
        /// PaymentType.
        /// </summary>
        [Required]
        public string LPONumber { get; set; }
        [Required]
        public DateTime LPODate { get; set; }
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
        public decimal TotalAmount { get; set; }
        public int TRNo { get; set; }
    }
}
