using System.Collections.Generic;
using TalviNex.SabreWebservices;
using System.ComponentModel.DataAnnotations;
using System;

namespace TalviNex.Package
{
    public partial class PassengerDetailsRequest
    {

        /// <summary>
        /// Gets or sets the type of the person.
        /// </summary>
        /// <value>
        /// The type of the person.
        /// </value>
        public PaxType[] PaxType { get; set; }

        /// <summary>
        /// Gets or sets the passenger details.
        /// </summary>
        /// <value>
        /// The passenger details.
        /// </value>
        /// 
        public List<PassengerDetails> PassengerDetails { get; set; }

        /// <summary>
        /// Gets or sets the country code.
        /// </summary>
        /// <value>
        /// The country code.
        /// </value>
        /// 
        [Required]
        [RegularExpression(@"^[0-9]+$")]
        public string Phone_CountryCode { get; set; }

        /// <summary>
        /// Gets or sets the area code.
        /// </summary>
        /// <value>
        /// The area code.
        /// </value>
        /// 
        [Required]
        [RegularExpression(@"^[0-9]+$")]
        public string Phone_AreaCode { get; set; }

        /// <summary>
        /// Gets or sets the phone number.
        /// </summary>
        /// <value>
        /// The phone number.
        /// </value>
        /// 
        [Required]

        [RegularExpression(@"^[0-9]+$")]
        public string Phone_PhoneNumber { get; set; }

        /// <summary>
        /// Gets or sets the email.
        /// </summary>
        /// <value>
        /// The email.
        /// </value>
        /// 
        [Required]
	    [RegularExpression(@"^[A-Za-z0-9_\+-]+(\.[A-Za-z0-9_\+]+)*@[A-Za-z0-9-]+(\.[A-Za-z0-9-]+)*\.([A-Za-z]{2,10})$")]
        public string Email { get; set; }
        
        /// <summary>
        /// Gets or sets the payment type.
        /// </summary>
        /// <value>
        /// The payment type.
        /// </value>
        public En_PaymentType PaymentType { get; set; }

        /// <summary>
        /// Gets or sets the lpo number.
        /// </summary>
        /// <value>
        /// The lpo number.
        /// </value>
        [Required]
        public string LPONumber { get; set; }

        /// <summary>
        /// Gets or sets the lpo date.
        /// </summary>
        /// <value>
        /// The lpo date.
        /// </value>
        [Required]
        public DateTime LPODate { get; set; }

        /// <summary>
        /// Gets or sets the authorize by.
        /// </summary>
        /// <value>
        /// The authorize by.
        /// </value>
        [Required]
        public string AuthorizeBy { get; set; }

        /// <summary>
        /// Gets or sets the Corporate.
        /// </summary>
        /// <value>
        /// The Corporate.
        /// </value>
        public string Corporate { get; set; }

        /// <summary>
        /// Gets or sets the terms.
        /// </summary>
        /// <value>
        /// The terms.
        /// </value>
        public bool Terms { get; set; }
        
        /// <summary>
        /// Gets or sets the CorporateId.
        /// </summary>
        /// <value>
        /// The CorporateId.
        /// </value>
        [Required]
        public int CorporateId { get; set; }

        /// <summary>
        /// Gets or sets the SubAgencyId.
        /// </summary>
        /// <value>
        /// The SubAgencyId.
        /// </value>
        [Required]
        public int SubAgencyId { get; set; }

        /// <summary>
        /// Gets or sets the Type.
        /// </summary>
        /// <value>
        /// The Type.
        /// </value>
        [Required]
        public string Type { get; set; }

        /// <summary>
        /// The CC address has no Required or format attribute, unlike Email, so any text or null is
        /// accepted.
        /// </summary>
        public string CcEmailId { get; set; }
        

    }
}
