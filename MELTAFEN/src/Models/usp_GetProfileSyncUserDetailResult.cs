/*
 * Holds one user profile record: identity, contact, travel preferences, approval, Sabre settings,
 * branch and sync-status fields. The class has only public auto-properties and no logic. UserId,
 * UserTypeId and CreatedOn are its only non-nullable value types, so they read 0 or
 * DateTime.MinValue when unset, while every other value-type field uses null for "no value".
 */
using System;

namespace MELTAFEN.Models
{
    public class usp_GetProfileSyncUserDetailResult
    {
        public string ProfileType { get; set; }
        /// <summary>
        /// Non-nullable int, while UserUniqueId is a nullable Guid, so a record can hold a numeric
        /// id with no Guid.
        /// </summary>
        public int UserId { get; set; }
        public Nullable<System.Guid> UserUniqueId { get; set; }
        /// <summary>
        /// Declared as short, so values outside -32768 to 32767 cannot be stored in it.
        /// </summary>
        public short UserTypeId { get; set; }
        public Nullable<int> CorporateId { get; set; }
        public Nullable<int> SubAgencyId { get; set; }
        public string Title { get; set; }
        public string Gender { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string DisplayName { get; set; }
        public string CompanyName { get; set; }
        public string Email { get; set; }
        public Nullable<System.DateTime> DOB { get; set; }
        /// <summary>
        /// Country and area dial codes and the phone number are three separate strings; nothing
        /// here joins them or checks their format.
        /// </summary>
        public string Country_Dial_Code { get; set; }
        public string Area_Dial_Code { get; set; }
        public string Phone { get; set; }
        public string Address1 { get; set; }
        public string Address2 { get; set; }
        public string CityCode { get; set; }
        public string CountryCode { get; set; }
        public string DocumentNumber { get; set; }
        public Nullable<System.DateTime> DocumentExpireDate { get; set; }
        public string CreatedBy { get; set; }
        /// <summary>
        /// CreatedOn is required by the type, while ModifiedOn and ModifiedBy can be left null.
        /// </summary>
        public System.DateTime CreatedOn { get; set; }
        public string ModifiedBy { get; set; }
        public Nullable<System.DateTime> ModifiedOn { get; set; }
        public Nullable<int> ReportingTo { get; set; }
        public Nullable<int> LevelId { get; set; }
        public string MealPerf { get; set; }
        public string SeatPref { get; set; }
        public string Nationality { get; set; }
        public string FFCarrierCode { get; set; }
        public string FFNo { get; set; }
        public string ExtNo { get; set; }
        public string Mobile { get; set; }
        public string ApprovalCode { get; set; }
        public string RejectCode { get; set; }
        /// <summary>
        /// Nullable decimal, so null is distinct from a limit of 0.
        /// </summary>
        public Nullable<decimal> ApprovalLimit { get; set; }
        public Nullable<int> UserGroupid { get; set; }
        public Nullable<System.DateTime> UpdateDate { get; set; }
        public Nullable<int> UpdateBy { get; set; }
        public Nullable<bool> Active { get; set; }
        public string SabreSignOn { get; set; }
        public string SabrePassword { get; set; }
        public string SabreTktPCC { get; set; }
        public string SabrePrinter { get; set; }
        public string WorkingTimeFrom { get; set; }
        public string WorkingTimeTo { get; set; }
        public Nullable<int> Branchid { get; set; }
        /// <summary>
        /// Declared as nullable long, unlike the int-based ids elsewhere in this class.
        /// </summary>
        public Nullable<long> FamilyMemberid { get; set; }
        public string Relationship { get; set; }
        public string SabreprofileID { get; set; }
        public Nullable<int> Department { get; set; }
        public string StaffID { get; set; }
        public Nullable<decimal> CRMonthlyLimit { get; set; }
        /// <summary>
        /// The request time and key are separate fields; no expiry rule is applied between them in
        /// this class.
        /// </summary>
        public Nullable<System.DateTime> RequestPasswordTime { get; set; }
        public string RequestPasswordKey { get; set; }
        public Nullable<int> HelpDeskId { get; set; }
        public Nullable<int> ProxyReportingTO { get; set; }
        public Nullable<System.DateTime> FromDate { get; set; }
        public Nullable<System.DateTime> ToDate { get; set; }
        public string QCByPassPwd { get; set; }
        public Nullable<bool> IsModified { get; set; }
        /// <summary>
        /// BatchVersionNo, IsSync and SyncDate are independent nullable fields; nothing here keeps
        /// IsSync and SyncDate consistent.
        /// </summary>
        public Nullable<int> BatchVersionNo { get; set; }
        public Nullable<bool> IsSync { get; set; }
        public string ImgName { get; set; }
        public string GDSDKNumber { get; set; }
        public Nullable<System.DateTime> SyncDate { get; set; }
    }
}
