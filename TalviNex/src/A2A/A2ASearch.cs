/*
 * Holds flight search and passenger booking data as plain property bags. A2ASearch carries route,
 * dates, passenger counts, owner IDs and PNR fields, and checks none of them. A2ABookPaxDetails
 * carries one passenger's identity and travel document data and declares DataAnnotations rules.
 * Those rules take effect only when a validator runs, such as Validator.TryValidateObject or model
 * binding.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace TalviNex.A2A
{
    /// <summary>
    /// Every property is an auto-property left at its type's default until set, so unset counts and
    /// IDs are 0, dates are DateTime.MinValue and strings are null.
    /// </summary>
    public class A2ASearch
    {
        public int A2ASearchID { get; set; }
        public string DepartureLocation { get; set; }
        public string ArrivalLocation { get; set; }
        public DateTime DepartureDate { get; set; }
        public DateTime ArrivalDate { get; set; }
        public int AdultCount { get; set; }
        public int ChildCount { get; set; }
        public int InfantCount { get; set; }
        public int CorporateID { get; set; }
        public int SubAgencyID { get; set; }
        public int UserID { get; set; }
        public int ManualTemplateID { get; set; }
        public string PNRNo { get; set; }
        public DateTime CreatedDateTime { get; set; }
        public DateTime LockStartTime { get; set; }
        public DateTime ReleaseTime { get; set; }
        public int SearchID { get; set; }
        public int BookingID { get; set; }
        public int ChangedManualTemplateID { get; set; }
        public string ChangedPNRNo { get; set; }

    }
    /// <summary>
    /// Only the attributed properties below are validated; Type, Title, Gender and DocumentCountry
    /// accept any value, including null.
    /// </summary>
    public class A2ABookPaxDetails
    {
        public int PaxId { get; set; }
        public string Type { get; set; }
        /// <summary>
        /// FirstName must be non-null and not empty or whitespace-only. It must also be 2 to 50
        /// characters drawn only from the listed accented Latin letters, ASCII letters and space,
        /// so "Jo" and "José" pass, "J" fails on length and "O'Neil" fails on the apostrophe.
        /// </summary>
        [Required]
        [RegularExpression(@"^[ÀÁÂÃÄÅÆÇÈÉÊËÌÍÎÏÐÑÒÓÔÕÖØÙÚÛÜÝÞßàáâãäåæçèéêëìíîïðñòóôõöøùúûüýþÿ A-Za-z]{2,50}$")]
        public string FirstName { get; set; }
        /// <summary>
        /// LastName follows the same rule as FirstName, so a hyphenated value such as "Ab-Cd" is
        /// rejected.
        /// </summary>
        [Required]
        [RegularExpression(@"^[ÀÁÂÃÄÅÆÇÈÉÊËÌÍÎÏÐÑÒÓÔÕÖØÙÚÛÜÝÞßàáâãäåæçèéêëìíîïðñòóôõöøùúûüýþÿ A-Za-z]{2,50}$")]
        public string LastName { get; set; }
        [Required]
        public DateTime DOB { get; set; }
        public string Title { get; set; }
        public string Gender { get; set; }
        /// <summary>
        /// There is no [Required] here, and the regex attribute treats null or empty as valid, so a
        /// missing number passes. A given number must be 5 to 50 digits, ASCII letters or spaces,
        /// so "A1234" passes and "AB-12345" fails on the hyphen.
        /// </summary>
        [RegularExpression(@"^[0-9 A-Za-z]{5,50}$")]
        public string DocumentNumber { get; set; }
        public string DocumentCountry { get; set; }
        /// <summary>
        /// Rejects a null, empty or whitespace-only nationality, but checks no format.
        /// </summary>
        [Required]
        public string DocumentNationality { get; set; }
        /// <summary>
        /// The expiry and issue dates carry no attributes, so nothing checks their order against
        /// each other or against the current date.
        /// </summary>
        public DateTime DocumentExpireDate { get; set; }
        public DateTime DocumentIssueDate { get; set; }
    }

  
}
