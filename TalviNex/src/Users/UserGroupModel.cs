/*
 * Holds one user group's name, type and applicability, plus a flat set of permission flags grouped
 * into regions. The regions cover booking and issue per product, Create/Update/Delete/Report
 * rights per admin area, report rights, E-Visa, BMR, VCC, B2B2B and other switches. Every bool
 * starts false, whether through default!, an explicit false or no initializer at all, so a new
 * group grants nothing until values are assigned. The class holds no logic, so the effect of each
 * flag depends on the code that reads it.
 */
using System;

namespace TalviNex.Users
{
    public class UserGroupModel
    {
        /// <summary>
        /// A group built without an id has 0, because default! on an int is simply 0.
        /// </summary>
        public int Usergroupid { get; set; } = default!;
        /// <summary>
        /// This is null at runtime until it is set, because default! on a string only silences the
        /// nullability warning.
        /// </summary>
        public string UserGroupName { get; set; } = default!;
        public string? GroupType { get; set; }
        /// <summary>
        /// Applicability is held as a single string rather than a list of ids.
        /// </summary>
        public string? ApplicableCorporate { get; set; }
        public string? ApplicableSubagency { get; set; }

        #region For Booking & Issue Permissions
        /// <summary>
        /// Book and issue flags come in pairs per product, but nothing links a pair, so
        /// FlightBookIssue can be true while FlightBook is false.
        /// </summary>
        public Boolean FlightBook { get; set; } = default!;
        public Boolean FlightBookIssue { get; set; } = default!;
        public Boolean HotelBook { get; set; } = default!;
        public Boolean HotelIssue { get; set; } = default!;
        public Boolean InsuranceBook { get; set; } = default!;
        public Boolean InsuranceIssue { get; set; } = default!;
        public Boolean MnABook { get; set; } = default!;
        public Boolean MnAIssue { get; set; } = default!;
        public Boolean PackageBook { get; set; } = default!;
        public Boolean PackageIssue { get; set; } = default!;
        public Boolean VisaBook { get; set; } = default!;
        /// <summary>
        /// The lower-case "issue" in Visaissue and Carissue differs from the Book flags, so
        /// anything that reads these properties by name must use these exact spellings.
        /// </summary>
        public Boolean Visaissue { get; set; } = default!;
        public Boolean CarBook { get; set; } = default!;
        public Boolean Carissue { get; set; } = default!;
        public Boolean Reissue { get; set; } = default!;
        public Boolean Refund { get; set; } = default!;
        public Boolean EMD { get; set; } = default!;
        public Boolean BOReporting { get; set; } = default!;
        public Boolean TravelRequest { get; set; } = default!;
        public Boolean CRVoucher { get; set; } = default!;
        #endregion

        #region Quotation Rights
        /// <summary>
        /// This region, Profile, Itineary and every admin region below repeat the same
        /// Create/Update/Delete/Report set, and all of them start false.
        /// </summary>
        public Boolean QuoteCreate { get; set; } = default!;
        public Boolean QuoteUpdate { get; set; } = default!;
        public Boolean QuoteDelete { get; set; } = default!;
        public Boolean QuoteReport { get; set; } = default!;
        #endregion

        #region Profile Rights
        public Boolean ProfileCreate { get; set; } = default!;
        public Boolean ProfileUpdate { get; set; } = default!;
        public Boolean ProfileDelete { get; set; } = default!;
        public Boolean ProfileReport { get; set; } = default!;
        /// <summary>
        /// ProfileLimited is a fifth profile flag, and the model sets no rule between it and the
        /// other four.
        /// </summary>
        public Boolean ProfileLimited { get; set; } = default!;
        #endregion

        #region Itineary Rights
        public Boolean ItinearyCreate { get; set; } = default!;
        public Boolean ItinearyUpdate { get; set; } = default!;
        public Boolean ItinearyDelete { get; set; } = default!;
        public Boolean ItinearyReport { get; set; } = default!;
        #endregion

        #region Admin Flight Rights
        /// <summary>
        /// Each admin region from here through Admin User Rights holds exactly four flags, in
        /// Create, Update, Delete, Report order.
        /// </summary>
        public Boolean AdminFlightCreate { get; set; } = default!;
        public Boolean AdminFlightUpdate { get; set; } = default!;
        public Boolean AdminFlightDelete { get; set; } = default!;
        public Boolean AdminFlightReport { get; set; } = default!;
        #endregion

        #region Admin Hotel Rights
        public Boolean AdminHotelCreate { get; set; } = default!;
        public Boolean AdminHotelUpdate { get; set; } = default!;
        public Boolean AdminHotelDelete { get; set; } = default!;
        public Boolean AdminHotelReport { get; set; } = default!;
        #endregion

        #region Admin Insurance Rights
        public Boolean AdminInsuranceCreate { get; set; } = default!;
        public Boolean AdminInsuranceUpdate { get; set; } = default!;
        public Boolean AdminInsuranceDelete { get; set; } = default!;
        public Boolean AdminInsuranceReport { get; set; } = default!;
        #endregion

        #region Admin MnA Rights
        public Boolean AdminMnACreate { get; set; } = default!;
        public Boolean AdminMnAUpdate { get; set; } = default!;
        public Boolean AdminMnADelete { get; set; } = default!;
        public Boolean AdminMnAReport { get; set; } = default!;
        #endregion

        #region Admin Package Rights
        public Boolean AdminPackageCreate { get; set; } = default!;
        public Boolean AdminPackageUpdate { get; set; } = default!;
        public Boolean AdminPackageDelete { get; set; } = default!;
        public Boolean AdminPackageReport { get; set; } = default!;
        #endregion

        #region Admin Car Rights
        public Boolean AdminCarCreate { get; set; } = default!;
        public Boolean AdminCarUpdate { get; set; } = default!;
        public Boolean AdminCarDelete { get; set; } = default!;
        public Boolean AdminCarReport { get; set; } = default!;
        #endregion

        #region Admin Visa Rights
        public Boolean AdminVisaCreate { get; set; } = default!;
        public Boolean AdminVisaUpdate { get; set; } = default!;
        public Boolean AdminVisaDelete { get; set; } = default!;
        public Boolean AdminVisaReport { get; set; } = default!;
        #endregion

        #region Accounting Rights
        public Boolean AdminAccountingCreate { get; set; } = default!;
        public Boolean AdminAccountingUpdate { get; set; } = default!;
        public Boolean AdminAccountingDelete { get; set; } = default!;
        public Boolean AdminAccountingReport { get; set; } = default!;
        #endregion

        #region Admin User Rights
        public Boolean AdminUserCreate { get; set; } = default!;
        public Boolean AdminUserUpdate { get; set; } = default!;
        public Boolean AdminUserDelete { get; set; } = default!;
        public Boolean AdminUserReport { get; set; } = default!;
        #endregion

        /// <summary>
        /// This flag sits outside any region and is separate from TravelRequest in the booking
        /// block, so the two can hold different values.
        /// </summary>
        public Boolean AdminTravelRequest { get; set; } = default!; 
        #region Manage Airline/DSR Rights
        /// <summary>
        /// Besides the DSR flags, this region holds the general AdminReports and AdminSettings
        /// switches.
        /// </summary>
        public Boolean AdminReports { get; set; } = default!; 
        public Boolean AdminSettings { get; set; } = default!; 
        public Boolean DSRUpdate { get; set; } = default!; 
        public Boolean DSRReports { get; set; } = default!; 
        #endregion

        /// <summary>
        /// Manual booking and issue form a pair like the product flags, but they are kept outside
        /// the booking region.
        /// </summary>
        public Boolean ManualBook { get; set; } = default!;
        public Boolean ManualIssue { get; set; } = default!;

        public Boolean FlightTicketVoid { get; set; } = default!;

        #region report rights
        public Boolean AdminReportAirline { get; set; } = default!;
        public Boolean AdminReportQuotation { get; set; } = default!;
        /// <summary>
        /// Regions only group lines in the editor, so placing this flag among the report rights has
        /// no effect on behaviour.
        /// </summary>
        public Boolean HotelCancelTicket { get; set; } = default!;
        public Boolean AdminReportDailyBooking { get; set; } = default!;
        public Boolean AdminReportAccount { get; set; } = default!;
        public Boolean AdminReportCorporate { get; set; } = default!;
        public Boolean AdminReportTravelManagement { get; set; } = default!;

        /// <summary>
        /// LimitedRights is a separate flag, and the model does not clear or limit any other flag
        /// when it is true.
        /// </summary>
        public Boolean LimitedRights { get; set; } = default!;
        /// <summary>
        /// The name is all lower case, so reflection and serializers see it as "enabledadmin",
        /// unlike the PascalCase flags around it.
        /// </summary>
        public Boolean enabledadmin { get; set; } = false;
        /// <summary>
        /// Writing false! is the same as false, because the ! has no effect on a bool value.
        /// </summary>
        public Boolean WorkAsSupplier { get; set; } = false!;
        #endregion

        #region b2b payment
        /// <summary>
        /// This is the only flag in its region and starts false like the rest.
        /// </summary>
        public Boolean B2BPayment { get; set; } = false!;
        #endregion

        public Boolean IsDisplayAirlineRemark { get; set; } = false;
        public Boolean B2BOTPLogin { get; set; } = false;
        /// <summary>
        /// IPAddress and ModifyBy are plain data rather than permissions. IPAddress stays null and
        /// ModifyBy stays 0 until they are assigned.
        /// </summary>
        public string? IPAddress { get; set; }
        public int ModifyBy { get; set; }
        /// <summary>
        /// The OTP-related flags here and B2BOTPLogin above are independent, so either can be true
        /// without the other.
        /// </summary>
        public Boolean IsB2BIssueTicketByOTP { get; set; } = false;
        public Boolean QuotationRequest { get; set; } = false;
        public Boolean TwoFactorDisable { get; set; } = false;
        public Boolean QueMessage { get; set; } = false;
        public Boolean B2BPackageIssue { get; set; } = false;
        public Boolean InhouseAgent { get; set; } = false;

        /// <summary>
        /// Each Enable flag from here to EnableSSO starts false, so a new group has none of these
        /// options until it is set.
        /// </summary>
        public bool EnableWhatsappMessage { get; set; } = false;
        public bool EnableAddNewCity { get; set; } = false;
        public bool EnableRemoveMapping { get; set; } = false;
        public bool EnableUnmappedToMappedCity { get; set; } = false;
        public bool EnableSSO { get; set; } = false;

        #region E-Visa
        /// <summary>
        /// The first five E-Visa flags have no initializer and the rest set false explicitly. Both
        /// forms give false, so a new group behaves the same either way.
        /// </summary>
        public Boolean VisaCancel { get; set; }
        public Boolean Visa_Extention { get; set; }
        public Boolean Visa_BAN { get; set; }
        public Boolean Absconding_Removal { get; set; }
        public Boolean Overstay_Penalty { get; set; }
        public Boolean Visa_Cancellation_Application { get; set; } = false;
        public bool IsAllowVisaEdit { get; set; } = false;
        public bool IsAllowVerifier { get; set; } = false;
        public bool VisaCorrection { get; set; } = false;
        #endregion

        /// <summary>
        /// With no initializer, this starts false like the flags around it.
        /// </summary>
        public bool EnableQuickLinks { get; set; }

        #region BMR
        /// <summary>
        /// There is one BMR flag per state name, and the model allows any mix of them to be true at
        /// once.
        /// </summary>
        public bool BMRAcknowledge { get; set; } = false;
        public bool BMRUnderProcess { get; set; } = false;
        public bool BMRCompleted { get; set; } = false;
        public bool BMRRejected { get; set; } = false;
        public bool BMRClosed { get; set; } = false;
        #endregion

        /// <summary>
        /// The VCC request, update and generate flags are separate, so holding Generate does not
        /// imply Request.
        /// </summary>
        public bool EnableVCCRequest { get; set; } = false;
        public bool EnableVCCUpdate { get; set; } = false;
        public bool EnableVCCGenerate { get; set; } = false;
        /// <summary>
        /// Top-level approval is a lone flag, and no other flag here is tied to it.
        /// </summary>
        public bool EnableTopLevelApproval { get; set; } = false;

        #region B2B2B
        /// <summary>
        /// The A2A sale and inventory flags are independent and both start false.
        /// </summary>
        public bool A2ASale { get; set; } = false;
        public bool A2AInventory { get; set; } = false;
        #endregion

        /// <summary>
        /// These offline and refund switches are independent flags, so enabling a refund request
        /// does not enable refunds to customers.
        /// </summary>
        public bool EnableOffline { get; set; } = false;
        public bool EnableRefundToCustomer { get; set; } = false;
        public bool IsEnableRefundRequest { get; set; } = false;
        public bool ShowServiceFeeonTravellerPage { get; set; } = false;
        /// <summary>
        /// The last two flags have no initializer and also start false.
        /// </summary>
        public bool IsAllowVisaStatusModification { get; set; }
        public bool IsAllowVisaOverstayEmailFollowUp { get; set; }
    }
}
