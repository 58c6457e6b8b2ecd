/*
 * Collects a customer account for create and edit forms: Eng and Ara display, first, last, address
 * and company names, logos, country and city, phone parts, and an email with password
 * confirmation. It also holds the customer type and credit, parent and user ids, Old email and
 * customer type values, and grid, mail and password-change flags.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace TalviNex.AdminModel
{
    public class ManageCustomers
    {
        public int CustomerId { get; set; }

        public int ParentId { get; set; }

        public Guid ParentUserId { get; set; }

        public Guid UserId { get; set; }

        /// <summary>
        /// Every name, address and company field comes as an Eng and an Ara pair, each separately
        /// [Required] with the same message, so a form missing either variant fails validation.
        /// </summary>
        [Required(ErrorMessage = "Please Enter Display Name.")]
        public string DisplayNameEng { get; set; }

        [Required(ErrorMessage = "Please Enter Display Name.")]
        public string DisplayNameAra { get; set; }

        [Required(ErrorMessage = "Please Enter First Name.")]
        public string FirstNameEng { get; set; }

        [Required(ErrorMessage = "Please Enter First Name.")]
        public string FirstNameAra { get; set; }

        [Required(ErrorMessage = "Please Enter Last Name.")]
        public string LastNameEng { get; set; }

        [Required(ErrorMessage = "Please Enter Last Name.")]
        public string LastNameAra { get; set; }

        [Required(ErrorMessage = "Please Enter Address1.")]
        public string AddressEng1 { get; set; }

        [Required(ErrorMessage = "Please Enter Address1.")]
        public string AddressAra1 { get; set; }


        [Required(ErrorMessage = "Please Enter Address2.")]
        public string AddressEng2 { get; set; }

        [Required(ErrorMessage = "Please Enter Address2.")]
        public string AddressAra2 { get; set; }


        [Required(ErrorMessage = "Please Enter Company Name.")]
        public string CompanyNameEng { get; set; }

        [Required(ErrorMessage = "Please Enter Company Name.")]
        public string CompanyNameAra { get; set; }

        public string CompanyLogoEng { get; set; }
        public string CompanyLogoAra { get; set; }

        [Required(ErrorMessage = "Please Enter Country.")]
        public string Country { get; set; }

        [Required(ErrorMessage = "Please Enter City.")]
        public string City { get; set; }

        [Required(ErrorMessage = "Please Enter CountryCode.")]
        public string Phone_CountryCode { get; set; }

        [Required(ErrorMessage = "Please Enter AreaCode.")]
        public string Phone_AreaCode { get; set; }

        [Required(ErrorMessage = "Please Enter Number.")]
        public string Phone_PhoneNumber { get; set; }

        /// <summary>
        /// The pattern has no uppercase ranges, so any capital letter fails. The local part takes
        /// letters, digits, _, + and -, then optional dot-separated parts without -. After @ comes
        /// a host of letters, digits and -, optional dotted labels, and a final label of 2 to 10
        /// letters, so a one-letter ending such as .x fails.
        /// </summary>
        [RegularExpression(@"^[a-z0-9_\+-]+(\.[a-z0-9_\+]+)*@[a-z0-9-]+(\.[a-z0-9-]+)*\.([a-z]{2,10})$"
                          ,ErrorMessage = "Invalid Email.")]
        [Required(ErrorMessage = "Please Enter EmailAdress.")]
        public string Email { get; set; }

        [Required(ErrorMessage = "Please Enter Password.")]
        public string Password { get; set; }

        /// <summary>
        /// [Compare] fails unless ConfirmPassword equals Password exactly, case included.
        /// </summary>
        [Compare("Password")]
        [Required(ErrorMessage = "Please Enter Confirm Password.")]
        public string ConfirmPassword { get; set; }

        [Required(ErrorMessage = "Please Enter Customer Type.")]
        public string CustomerType { get; set; }

        [Required(ErrorMessage = "Please Enter Credit Limit.")]
        public decimal CreditLimit { get; set; }

        /// <summary>
        /// BalanceCredit is nullable, so [Required] rejects it when no value is given.
        /// </summary>
        [Required(ErrorMessage = "Please Enter Balance Credit.")]
        public decimal? BalanceCredit { get; set; }

        /// <summary>
        /// Old values sit next to Email and CustomerType, so both the earlier and the current value
        /// reach the handler.
        /// </summary>
        public string OldEmail { get; set; }
        public string OldCustType { get; set; }
        public bool IsChildGrid { get; set; }
        public Guid parentgriduserid { get; set; }
        public bool IsMailSent { get; set; }
        public string Pswdchng { get; set; }
    }
}
