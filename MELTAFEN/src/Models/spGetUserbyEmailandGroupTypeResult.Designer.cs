using System;

namespace MELTAFEN.Models;

public class spGetUserbyEmailandGroupTypeResult
{
    public int UserId
    {
        get;
        set;
    }

    public Guid? UserUniqueId
    {
        get;
        set;
    }

    public short UserTypeId
    {
        get;
        set;
    }

    public int? CorporateId
    {
        get;
        set;
    }

    public int? SubAgencyId
    {
        get;
        set;
    }

    public string Title
    {
        get;
        set;
    }

    public string Gender
    {
        get;
        set;
    }

    public string FirstName
    {
        get;
        set;
    }

    public string LastName
    {
        get;
        set;
    }

    public string DisplayName
    {
        get;
        set;
    }

    public string CompanyName
    {
        get;
        set;
    }

    public string Email
    {
        get;
        set;
    }

    public DateTime? DOB
    {
        get;
        set;
    }

    public string Country_Dial_Code
    {
        get;
        set;
    }

    public string Area_Dial_Code
    {
        get;
        set;
    }

    public string Phone
    {
        get;
        set;
    }

    public string Address1
    {
        get;
        set;
    }

    public string Address2
    {
        get;
        set;
    }

    public string CityCode
    {
        get;
        set;
    }

    public string CountryCode
    {
        get;
        set;
    }

    public string DocumentNumber
    {
        get;
        set;
    }

    public DateTime? DocumentExpireDate
    {
        get;
        set;
    }

    public string CreatedBy
    {
        get;
        set;
    }

    public DateTime CreatedOn
    {
        get;
        set;
    }

    public string ModifiedBy
    {
        get;
        set;
    }

    public DateTime? ModifiedOn
    {
        get;
        set;
    }

    public int? ReportingTo
    {
        get;
        set;
    }

    public int? LevelId
    {
        get;
        set;
    }

    public string MealPerf
    {
        get;
        set;
    }

    public string SeatPref
    {
        get;
        set;
    }

    public string Nationality
    {
        get;
        set;
    }

    public string FFCarrierCode
    {
        get;
        set;
    }

    public string FFNo
    {
        get;
        set;
    }

    public string ExtNo
    {
        get;
        set;
    }

    public string Mobile
    {
        get;
        set;
    }

    public string ApprovalCode
    {
        get;
        set;
    }

    public string RejectCode
    {
        get;
        set;
    }

    public decimal? ApprovalLimit
    {
        get;
        set;
    }

    public int? UserGroupid
    {
        get;
        set;
    }

    public DateTime? UpdateDate
    {
        get;
        set;
    }

    public int? UpdateBy
    {
        get;
        set;
    }

    public bool? Active
    {
        get;
        set;
    }

    public string SabreSignOn
    {
        get;
        set;
    }

    public string SabrePassword
    {
        get;
        set;
    }

    public string SabreTktPCC
    {
        get;
        set;
    }

    public string SabrePrinter
    {
        get;
        set;
    }

    public string WorkingTimeFrom
    {
        get;
        set;
    }

    public string WorkingTimeTo
    {
        get;
        set;
    }

    public int? Branchid
    {
        get;
        set;
    }

    public long? FamilyMemberid
    {
        get;
        set;
    }

    public string Relationship
    {
        get;
        set;
    }

    public string SabreprofileID
    {
        get;
        set;
    }

    public int? Department
    {
        get;
        set;
    }

    public string StaffID
    {
        get;
        set;
    }

    public decimal? CRMonthlyLimit
    {
        get;
        set;
    }

    public DateTime? RequestPasswordTime
    {
        get;
        set;
    }

    public string RequestPasswordKey
    {
        get;
        set;
    }

    public int? HelpDeskId
    {
        get;
        set;
    }

    public int? ProxyReportingTO
    {
        get;
        set;
    }

    public DateTime? FromDate
    {
        get;
        set;
    }

    public DateTime? ToDate
    {
        get;
        set;
    }

    public string QCByPassPwd
    {
        get;
        set;
    }

    public bool? IsModified
    {
        get;
        set;
    }

    public int? BatchVersionNo
    {
        get;
        set;
    }

    public string ImgName
    {
        get;
        set;
    }

    public bool? IsSync
    {
        get;
        set;
    }

    public DateTime? SyncDate
    {
        get;
        set;
    }

    public bool? IsServiceBook
    {
        get;
        set;
    }

    public bool? IsServiceIssue
    {
        get;
        set;
    }

    public bool? IsSalesIssue
    {
        get;
        set;
    }

    public bool? IsGenerateLPO
    {
        get;
        set;
    }

    public bool? IsDepartmentHead
    {
        get;
        set;
    }

    public int? CostMasterID
    {
        get;
        set;
    }

    public string ConsultantID
    {
        get;
        set;
    }

    public string AuthenticationKey
    {
        get;
        set;
    }

    public string IPAddress
    {
        get;
        set;
    }

    public bool? IsImport
    {
        get;
        set;
    }

    public DateTime? UpdatePWDdate
    {
        get;
        set;
    }

    public string LoginIdetifier
    {
        get;
        set;
    }

    public string LoginType
    {
        get;
        set;
    }

    public string WebService_IpAddress
    {
        get;
        set;
    }

    public string OAuth2ID
    {
        get;
        set;
    }

    public bool? IsB2BRequestedUser
    {
        get;
        set;
    }

    public string TravelPortSignOn
    {
        get;
        set;
    }

    public int? EmployeeNo
    {
        get;
        set;
    }

    public int? OTP
    {
        get;
        set;
    }

    public DateTime? OTPRequestDate
    {
        get;
        set;
    }

    public string Security2FACode
    {
        get;
        set;
    }

    public bool? IsLockedOut
    {
        get;
        set;
    }

    public bool IsApproved
    {
        get;
        set;
    }

    public string UserName
    {
        get;
        set;
    }

    public string MemberEmail
    {
        get;
        set;
    }
}
