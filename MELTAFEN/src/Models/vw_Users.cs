/*
 * Carries one user's profile: names, title, gender, birth date, phone, mobile and email, and
 * document number and expiry. It also holds employee, staff and family-member ids, the branch,
 * corporate, department and reporting ids, and the group, level, profile and user type. Supplier
 * sign-on and password fields are included as well. The compiler merges it with the partial
 * declaration that adds PassengerEmail. SubAgencyId and UserId are the only non-nullable value
 * properties, so both always hold a number, zero when unset.
 */
#nullable disable

namespace MELTAFEN.Models
{
    public partial class vw_Users
    {
        public string DisplayName { get; set; }
        public string Almenix_Password { get; set; }
        public string Almenix_Username { get; set; }
        public string Area_Dial_Code { get; set; }
        public string AuthenticationKey { get; set; }
        public int? Branchid { get; set; }
        public int? CorporateId { get; set; }
        public string CostCentreName { get; set; }
        public string CountryCode { get; set; }
        public string Country_Dial_Code { get; set; }
        public DateTime? DOB { get; set; }
        public int? Department { get; set; }
        public DateTime? DocumentExpireDate { get; set; }
        public string DocumentNumber { get; set; }
        public string Email { get; set; }
        public int? EmployeeNo { get; set; }
        public string ExtNo { get; set; }
        public int? FamilyMemberid { get; set; }
        public string FirstName { get; set; }
        public string Gender { get; set; }
        public string GroupType { get; set; }
        public bool? IsApproved { get; set; }
        public bool? IsImport { get; set; }
        public string LastName { get; set; }
        public int? LevelId { get; set; }
        public string Mobile { get; set; }
        public string Phone { get; set; }
        public string ProfileType { get; set; }
        public int? ReportingTo { get; set; }
        public string SabrePassword { get; set; }
        public string SabreSignOn { get; set; }
        public int? StaffID { get; set; }
        public int SubAgencyId { get; set; }
        public string Title { get; set; }
        public string TravelPortSignOn { get; set; }
        public DateTime? UpdatePWDdate { get; set; }
        /// <summary>
        /// This id is a short, unlike the integer ids around it.
        /// </summary>
        public short? UserGroupid { get; set; }
        public int UserId { get; set; }
        public string UserName { get; set; }
        public int? UserTypeId { get; set; }
        public string UserTypeName { get; set; }
        /// <summary>
        /// A nullable Guid, separate from the integer UserId.
        /// </summary>
        public Guid? UserUniqueId { get; set; }
        public string WebService_IpAddress { get; set; }
    }
}
