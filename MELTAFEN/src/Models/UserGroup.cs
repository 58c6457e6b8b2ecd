/*
 * Permission record for a user group: a name and group type, applicability text for corporates and
 * sub-agencies, and a long set of boolean switches for booking, issuing, admin
 * create/update/delete/report, reporting and visa actions. The class only stores values and checks
 * nothing. On a new instance the plain bool flags read false, while the bool? flags read null, a
 * third state that callers must turn into allow or deny themselves.
 */
namespace MELTAFEN.Models;

public partial class UserGroup
{
    /// <summary>
    /// Defaults to 0 on a new instance, and nothing in this class enforces uniqueness.
    /// </summary>
    public int Usergroupid { get; set; }

    /// <summary>
    /// UserGroupName and GroupType are non-nullable but start as null through null!, so a freshly
    /// constructed group has neither until they are assigned.
    /// </summary>
    public string UserGroupName { get; set; } = null!;

    public string GroupType { get; set; } = null!;

    /// <summary>
    /// ApplicableCorporate and ApplicableSubagency are free text, and this class defines no format
    /// or parsing for them.
    /// </summary>
    public string? ApplicableCorporate { get; set; }

    public string? ApplicableSubagency { get; set; }

    /// <summary>
    /// Book and issue flags come in pairs per service. Setting one does not set the other, so each
    /// must be assigned separately.
    /// </summary>
    public bool FlightBook { get; set; }

    public bool FlightBookIssue { get; set; }

    public bool HotelBook { get; set; }

    public bool HotelIssue { get; set; }

    public bool InsuranceBook { get; set; }

    public bool InsuranceIssue { get; set; }

    public bool MnABook { get; set; }

    public bool MnAIssue { get; set; }

    public bool PackageBook { get; set; }

    public bool PackageIssue { get; set; }

    public bool VisaBook { get; set; }

    public bool Visaissue { get; set; }

    public bool CarBook { get; set; }

    public bool Carissue { get; set; }

    public bool Reissue { get; set; }

    public bool Refund { get; set; }

    public bool EMD { get; set; }

    public bool BOReporting { get; set; }

    public bool TravelRequest { get; set; }

    public bool CRVoucher { get; set; }

    public bool QuoteCreate { get; set; }

    public bool QuoteUpdate { get; set; }

    public bool QuoteDelete { get; set; }

    public bool QuoteReport { get; set; }

    public bool ProfileCreate { get; set; }

    public bool ProfileUpdate { get; set; }

    public bool ProfileDelete { get; set; }

    public bool ProfileReport { get; set; }

    public bool ProfileLimited { get; set; }

    public bool ItinearyCreate { get; set; }

    public bool ItinearyUpdate { get; set; }

    public bool ItinearyDelete { get; set; }

    public bool ItinearyReport { get; set; }

    public bool AdminFlightCreate { get; set; }

    public bool AdminFlightUpdate { get; set; }

    public bool AdminFlightDelete { get; set; }

    public bool AdminFlightReport { get; set; }

    public bool AdminHotelCreate { get; set; }

    public bool AdminHotelUpdate { get; set; }

    public bool AdminHotelDelete { get; set; }

    public bool AdminHotelReport { get; set; }

    public bool AdminInsuranceCreate { get; set; }

    public bool AdminInsuranceUpdate { get; set; }

    public bool AdminInsuranceDelete { get; set; }

    public bool AdminInsuranceReport { get; set; }

    public bool AdminMnACreate { get; set; }

    public bool AdminMnAUpdate { get; set; }

    public bool AdminMnADelete { get; set; }

    public bool AdminMnAReport { get; set; }

    public bool AdminPackageCreate { get; set; }

    public bool AdminPackageUpdate { get; set; }

    public bool AdminPackageDelete { get; set; }

    public bool AdminPackageReport { get; set; }

    public bool AdminCarCreate { get; set; }

    public bool AdminCarUpdate { get; set; }

    public bool AdminCarDelete { get; set; }

    public bool AdminCarReport { get; set; }

    public bool AdminVisaCreate { get; set; }

    public bool AdminVisaUpdate { get; set; }

    public bool AdminVisaDelete { get; set; }

    public bool AdminVisaReport { get; set; }

    public bool AdminAccountingCreate { get; set; }

    public bool AdminAccountingUpdate { get; set; }

    public bool AdminAccountingDelete { get; set; }

    public bool AdminAccountingReport { get; set; }

    public bool AdminUserCreate { get; set; }

    public bool AdminUserUpdate { get; set; }

    public bool AdminUserDelete { get; set; }

    public bool AdminUserReport { get; set; }

    public bool AdminTravelRequest { get; set; }

    public bool AdminReports { get; set; }

    public bool AdminSettings { get; set; }

    public bool DSRUpdate { get; set; }

    public bool DSRReports { get; set; }

    public bool ManualBook { get; set; }

    public bool ManualIssue { get; set; }

    public bool FlightTicketVoid { get; set; }

    /// <summary>
    /// This flag is nullable, unlike most other admin report flags. `== true` reads null as denied
    /// and `!= false` reads it as granted, so callers must pick one reading and use it
    /// consistently.
    /// </summary>
    public bool? AdminReportAirline { get; set; }

    public bool? AdminReportQuotation { get; set; }

    public bool HotelCancelTicket { get; set; }

    public bool AdminReportDailyBooking { get; set; }

    public bool AdminReportAccount { get; set; }

    public bool AdminReportCorporate { get; set; }

    public bool AdminReportTravelManagement { get; set; }

    public bool LimitedRights { get; set; }

    public bool? enabledadmin { get; set; }

    public bool WorkAsSupplier { get; set; }

    public bool B2BPayment { get; set; }

    public bool IsDisplayAirlineRemark { get; set; }

    public bool B2BOTPLogin { get; set; }

    public string? IPAddress { get; set; }

    /// <summary>
    /// This is an int? here, while the quotation grid row types ModifyBy as a string.
    /// </summary>
    public int? ModifyBy { get; set; }

    public bool IsB2BIssueTicketByOTP { get; set; }

    public bool QuotationRequest { get; set; }

    public bool TwoFactorDisable { get; set; }

    public bool QueMessage { get; set; }

    public bool B2BPackageIssue { get; set; }

    public bool InhouseAgent { get; set; }

    public bool EnableWhatsappMessage { get; set; }

    public bool EnableAddNewCity { get; set; }

    public bool EnableRemoveMapping { get; set; }

    public bool EnableUnmappedToMappedCity { get; set; }

    public bool EnableSSO { get; set; }

    /// <summary>
    /// From here on most flags are bool?, and each needs the same null handling as
    /// AdminReportAirline.
    /// </summary>
    public bool? VisaCancel { get; set; }

    public bool? Visa_Extention { get; set; }

    public bool? Visa_BAN { get; set; }

    public bool? Absconding_Removal { get; set; }

    public bool? Overstay_Penalty { get; set; }

    public bool? Visa_Cancellation_Application { get; set; }

    public bool? IsAllowVisaEdit { get; set; }

    public bool? IsAllowVerifier { get; set; }

    public bool? VisaCorrection { get; set; }

    public bool? EnableQuickLinks { get; set; }

    public bool? BMRAcknowledge { get; set; }

    public bool? BMRUnderProcess { get; set; }

    public bool? BMRCompleted { get; set; }

    public bool? BMRRejected { get; set; }

    public bool? BMRClosed { get; set; }

    public bool? EnableVCCRequest { get; set; }

    public bool? EnableVCCGenerate { get; set; }

    public bool? EnableTopLevelApproval { get; set; }

    public bool? A2ASale { get; set; }

    public bool? A2AInventory { get; set; }

    public bool? EnableOffline { get; set; }

    public bool? EnableRefundToCustomer { get; set; }

    public bool? IsEnableRefundRequest { get; set; }

    /// <summary>
    /// A plain bool among bool? neighbours, so it is false rather than null when unset.
    /// </summary>
    public bool ShowServiceFeeonTravellerPage { get; set; }

    public bool? IsAllowVisaStatusModification { get; set; }

    public bool? IsAllowVisaOverstayEmailFollowUp { get; set; }
}
