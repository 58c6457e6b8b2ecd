/*
 * Holds one person's profile as settable properties with no behaviour: identity and contact
 * strings, meal and seat preference strings, an optional family-member link, and company or
 * sub-agency names. UserId, UserTypeId and IsUsed are the only non-nullable value members and read
 * 0 when unset; every other value-type member is nullable and reads null, as the strings do.
 */
using System;

namespace MELTAFEN.Models
{
    public class vw_Profile
    {
        public int? LanguageId { get; set; }
        public string CompanyName { get; set; }
        public int UserId { get; set; }
        public short UserTypeId { get; set; }
        public string UserTypeName { get; set; }
        public int? CorporateId { get; set; }
        public string Title { get; set; }
        public string Gender { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string DisplayName { get; set; }
        public string Email { get; set; }
        public DateTime? DOB { get; set; }
        public string Phone { get; set; }
        public string MealPerf { get; set; }
        public string SeatPref { get; set; }
        public string FFCarrierCode { get; set; }
        public string FFNo { get; set; }
        public string ExtNo { get; set; }
        public string Mobile { get; set; }
        /// <summary>
        /// Active is bool?, so a profile can hold null as well as true or false.
        /// </summary>
        public bool? Active { get; set; }
        public long? FamilyMemberid { get; set; }
        public string FamilyMember { get; set; }
        public string Relationship { get; set; }
        public string CreatedBy { get; set; }
        /// <summary>
        /// IsUsed is an int, not a bool, so it can store any integer; nothing here restricts it to
        /// 0 or 1.
        /// </summary>
        public int IsUsed { get; set; }
        public bool? IsSync { get; set; }
        public DateTime? SyncDate { get; set; }
        public string GroupType { get; set; }
        public int? SubAgencyId { get; set; }
        public string AgencyName { get; set; }
        public int? Expr1 { get; set; }
    }
}
