/*
 * Holds one applicant record of identity, contact and travel fields, with only public
 * auto-properties.
 */
using System;

namespace MELTAFEN.Models
{
    public class Usp_GetVisaDetailsResult
    {
        /// <summary>
        /// VisaServiceId, ApplyDate, NoOfPersonApplying and DOB are non-nullable, so when unset
        /// they read 0 or DateTime.MinValue, not null.
        /// </summary>
        public int VisaServiceId { get; set; }
        public Nullable<int> Userid { get; set; }
        public string DisplayName { get; set; }
        public DateTime ApplyDate { get; set; }
        public int NoOfPersonApplying { get; set; }
        /// <summary>
        /// A string, not a number, so any day count in it has to be parsed by the caller.
        /// </summary>
        public string ApplyForDays { get; set; }
        public string PrincipleApplicant { get; set; }
        public string PassportNumber { get; set; }
        public string Phone_PhoneNumber { get; set; }
        public string Email { get; set; }
        public string Status { get; set; }
        public DateTime DOB { get; set; }
        public string Gender { get; set; }
        /// <summary>
        /// Arrival and departure dates are nullable, unlike ApplyDate and DOB, so null means no
        /// date was given.
        /// </summary>
        public DateTime? DateOfArrival { get; set; }
        public DateTime? DateOfDeparture { get; set; }
        public string Address { get; set; }
        public string Home_PhoneNumber { get; set; }
        public string Work_PhoneNumber { get; set; }
        public string Profession { get; set; }
        public string MaritalStatus { get; set; }
    }
}
