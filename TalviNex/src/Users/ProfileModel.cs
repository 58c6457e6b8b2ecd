/*
 * Holds a user's profile for forms and transfer: identity, contact, login credentials, travel
 * documents, reporting line, approval limits, booking permissions and preferences. Data-annotation
 * attributes mark the members that model validation checks. FirstName, LastName and DisplayName
 * upper-case non-empty values as they are set. They store those values in public fields that
 * callers can also write directly.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace TalviNex.Users
{
    public class ProfileModel
    {
        public int UserId { get; set; }
        public System.Guid UserUniqueId { get; set; }
        public short UserTypeId { get; set; }
        [Required]
        public int CorporateId { get; set; }
        [Required]
        public int SubAgencyId { get; set; }
        public string CompanyName { get; set; }
        /// <summary>
        /// The field is public, so assigning _FirstName directly skips the upper-casing in the
        /// FirstName setter and can leave lowercase text in place.
        /// </summary>
        public string _FirstName;
        [Required]
        public string FirstName
        {
            get
            {
                return _FirstName;
            }
            // Null and empty values are stored unchanged, since calling ToUpper on null would
            // throw. Any other value is upper-cased with the current culture, so "smith" is stored
            // as "SMITH".
            set
            {
                if (string.IsNullOrEmpty(value))
                    _FirstName = value;
                else
                    _FirstName = value.ToUpper();
            }
        }
        public string _LastName;
        [Required]
        public string LastName
        {
            get
            {
                return _LastName;
            }
            // Follows the same rule as the FirstName setter. ToUpper follows the current culture,
            // so under a Turkish culture "kim" becomes "KİM" with a dotted capital I.
            set
            {
                if (string.IsNullOrEmpty(value))
                    _LastName = value;
                else
                    _LastName = value.ToUpper();
            }
        }
        public string _DisplayName;
        /// <summary>
        /// Validation reads the stored value, so an empty DisplayName still fails Required even
        /// though the setter accepts it.
        /// </summary>
        [Required]
        public string DisplayName
        {
            get
            {
                return _DisplayName;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                    _DisplayName = value;
                else
                    _DisplayName = value.ToUpper();
            }
        }
        /// <summary>
        /// Uses the same pattern as TBPassengerDetailsRequest.Email: the text after the last dot
        /// must be 2 to 10 letters, so a one-letter ending is rejected.
        /// </summary>
        [Required]
        [RegularExpression(@"^[A-Za-z0-9_\+-]+(\.[A-Za-z0-9_\+]+)*@[A-Za-z0-9-]+(\.[A-Za-z0-9-]+)*\.([A-Za-z]{2,10})$")]
        public string Email { get; set; }
        public string CountryCode { get; set; }
        public string CityCode { get; set; }
        public string Country_Dial_Code { get; set; }
        public string Area_Dial_Code { get; set; }
        public string Phone { get; set; }

        [Required]
        public string UserName { get; set; }
        /// <summary>
        /// Password, NewPassword and ConfirmPassword are separate plain properties, and no
        /// attribute here compares them, so any matching check has to happen in the caller.
        /// </summary>
        [Required]
        public string Password { get; set; }
        public string NewPassword { get; set; }
        [Required]
        public string ConfirmPassword { get; set; }
        public string Address1 { get; set; }
        public string Address2 { get; set; }
        public string Title { get; set; }
        public string AuthenticationKey { get; set; }
        public string WebService_IpAddress { get; set; }

        public string Gender { get; set; }
        /// <summary>
        /// DOB, DocumentExpireDate, FromDate and ToDate are nullable, so an unset date reads as
        /// null rather than DateTime.MinValue.
        /// </summary>
        public DateTime? DOB { get; set; }
        public string DocumentType { get; set; }
        public bool IsImport { get; set; }
        public string DocumentNumber { get; set; }
        public DateTime? DocumentExpireDate { get; set; }
        public int ReportingTo { get; set; }
        /// <summary>
        /// LevelId is nullable, while ReportingTo and ProxyReportingTO are plain ints that read as
        /// 0 when unset.
        /// </summary>
        public int? LevelId { get; set; }
        public string ReportingToName { get; set; }
        [Required]
        public int UserGroupId { get; set; }

        /// <summary>
        /// WorkingTimeFrom and WorkingTimeTo are strings, so no time format or order between them
        /// is enforced here.
        /// </summary>
        public string WorkingTimeFrom { get; set; }
        public string WorkingTimeTo { get; set; }
        public string ApprovalCode { get; set; }
        public string RejectCode { get; set; }
        /// <summary>
        /// ApprovalLimit and CRMonthlyLimit are decimals with no range attribute, so zero and
        /// negative values pass validation.
        /// </summary>
        public decimal ApprovalLimit { get; set; }
        public string CRRule { get; set; }
        public decimal CRMonthlyLimit { get; set; }
        public int BranchId { get; set; }
        public string TravelPortSignOn { get; set; }
        public string SabreSignOn { get; set; }
        public string SabrePassword { get; set; }
        public string SabreTktPCC { get; set; }
        public string SabrePrinter { get; set; }
        public string ExtNo { get; set; }
        public string Mobile { get; set; }

        public int DepartmentId { get; set; }
        public string Department { get; set; }
        public string StaffID { get; set; }
        public string UmbrellaID { get; set; }
        public string ConsultantID { get; set; }
        public string SabreProfileID { get; set; }
        public string Nationality { get; set; }
        public long? FamilyMemberid { get; set; }
        public string Relationship { get; set; }
        public string MealPref { get; set; }
        public string SeatPref { get; set; }

        public int ProxyReportingTO { get; set; }
        public string ProxyReportingToName { get; set; }
        public DateTime? FromDate { get; set; }
        public DateTime? ToDate { get; set; }
        public string QCByPassPwd { get; set; }
        public bool IsServiceBook { get; set; }
        public bool IsServiceIssue { get; set; }
        public bool IsSalesIssue { get; set; }
        public bool IsGenerateLPO { get; set; }
        public bool IsDepartmentHead { get; set; }
        public string DocumentCountryOfIssue { get; set; }
        public string CostCentreName { get; set; }
        public int CostCentreID { get; set; }
        public int EmployeeNo { get; set; }
        public string IPAddress { get; set; }
        public string LoginIdetifier { get; set; }
        public string LoginType { get; set; }
        public string OAuth2ID { get; set; }
        public string SAPTripID { get; set; }
        public bool IsB2BRequesteduser { get; set; }
        public string SystemEmail { get; set; }
        public bool IsCreatedByAPI { get; set; }
    }
}
