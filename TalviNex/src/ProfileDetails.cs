/*
 * Holds a user profile for forms and validation. It covers identity and ownership ids, contact
 * details checked by Required and RegularExpression, travel preferences, a single document, and
 * refund bank details. DisplayName is stored upper-cased, while FirstName and LastName are stored
 * as given. The backing fields are public, so writing them directly bypasses the setters.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace TalviNex
{
    public class ProfileDetails
    {
        public int UserId { get; set; }
        public short UserTypeId { get; set; }
        public int CorporateId { get; set; }
        public int Subagencyid { get; set; }
        public int CreatedCustomerBranchId { get; set; }
        /// <summary>
        /// Assigning the public _DisplayName directly skips the upper-casing done in the setter.
        /// </summary>
        public string _DisplayName;
        public string DisplayName
        {
            get { return this._DisplayName; }
            set
            {
                // Null and empty are stored unchanged because ToUpper cannot be called on null.
                // Any other value is upper-cased with the current culture, so "abc" becomes "ABC".
                if (string.IsNullOrEmpty(value))
                {
                    this._DisplayName = value;
                }
                else
                {
                    this._DisplayName = value.ToUpper();
                }
            }
        }
        public DateTime CreatedOn { get; set; }
        public string CreatedBy { get; set; }
        public DateTime ModifiedOn { get; set; }
        public string ModifiedBy { get; set; }
        public string ShortName { get; set; }

        public string _FirstName;
        /// <summary>
        /// Required rejects null, empty and whitespace-only names.
        /// </summary>
        [Required(ErrorMessage = "Please enter FirstName")]
        public string FirstName
        {
            get { return this._FirstName; }
            set
            {
                // Both branches store the value unchanged, so FirstName acts like a plain
                // property; LastName below behaves the same way.
                if (string.IsNullOrEmpty(value))
                {
                    this._FirstName = value;
                }
                else
                {
                    this._FirstName = value;
                }
            }
        }
        public string _LastName;
        [Required(ErrorMessage = "Please enter LastName ")]
        public string LastName
        {
            get { return this._LastName; }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    this._LastName = value;
                }
                else
                {
                    this._LastName = value;
                }
            }
        }

        [Required(ErrorMessage = "Please enter Email ")]
        [RegularExpression(@"^[A-Za-z0-9_\+-]+(\.[A-Za-z0-9_\+]+)*@[A-Za-z0-9-]+(\.[A-Za-z0-9-]+)*\.([A-Za-z]{2,10})$",
        ErrorMessage = "Please enter a valid email address.")]
        public string Email { get; set; }
        public string Title { get; set; }
        public string Gender { get; set; }
        public DateTime? DOB { get; set; }
        /// <summary>
        /// An optional leading + followed by digits only: "+12" passes and "1-2" fails. The
        /// attribute treats null or empty as valid, so dial codes stay optional.
        /// </summary>
        [RegularExpression(@"^\+?[0-9]+$", ErrorMessage = "Please enter a valid number (digits only).")]
        public string Country_Dial_Code { get; set; }
        [RegularExpression(@"^\+?[0-9]+$", ErrorMessage = "Please enter a valid number (digits only).")]
        public string Area_Dial_Code { get; set; }
        /// <summary>
        /// Phone is required but has no digit check, while the optional Mobile below uses the digit
        /// pattern.
        /// </summary>
        [Required(ErrorMessage = "Please enter MobileNo ")]
        public string Phone { get; set; }
        public string Address1 { get; set; }
        public string Address2 { get; set; }
        public string CountryCode { get; set; }
        public string CityCode { get; set; }
        public string MealPerf { get; set; }
        public string SeatPref { get; set; }
        public string Nationality { get; set; }
        public string ExtNo { get; set; }
        [RegularExpression(@"^\+?[0-9]+$", ErrorMessage = "Please enter a valid number (digits only).")]
        public string Mobile { get; set; }
        public string SabreprofileID { get; set; }
        public string FamilyMemberid { get; set; }
        public string Relationship { get; set; }
        /// <summary>
        /// These fields describe a single document inline: its type, number, expiry, issuing
        /// country, attachment and reminder day.
        /// </summary>
        public int DocumentId { get; set; }
        public string DocumentType { get; set; }
        public string DocumentNumber { get; set; }
        public int? UserGroupid { get; set; }
        public DateTime? DocumentExpiryDate { get; set; }
        public string AttachmentPath { get; set; }
        public int ReminderDay { get; set; }
        public string DocumentCountryOfIssue { get; set; }
        public int DepartmentId { get; set; }
        public int CostMasterId { get; set; }
        public string StaffID { get; set; }
        public string UmbrellaID { get; set; }
        public long? hdfFamilyMemberId { get; set; }
        public string ImgName { get; set; }
        public string Status { get; set; }
        /// <summary>
        /// ProfileType must be chosen; Required fails on null or blank.
        /// </summary>
        [Required(ErrorMessage = "Please select ProfileType ")]
        public string ProfileType { get; set; }
        /// <summary>
        /// Refund method and bank details carry no validation attributes, so they may be empty.
        /// </summary>
        public string RefundMethod { get; set; }
        public string BankAccountNo { get; set; }
        public string BankAccountName { get; set; }
        public string BankName { get; set; }
        public string IBANNumber { get; set; }
        public bool IsGuarantor { get; set; }

    }
}
