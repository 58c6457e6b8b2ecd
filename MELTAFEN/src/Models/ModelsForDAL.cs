/*
 * Declares plain data classes in the MELTAFEN.Models namespace, each made only of public
 * auto-implemented properties with no methods, constructors or validation. Nothing in them
 * computes or cross-checks one value against another, so totals, counts and paired local/UTC
 * fields hold exactly what the caller assigns. Value-type properties that are not wrapped in
 * Nullable read as zero, false or DateTime.MinValue when never set, while Nullable ones read as
 * null, which is the only way a reader can tell a missing value from a real zero or false. The
 * using System directive is what lets the unqualified Nullable<T> spelling compile.
 */
using System;

namespace MELTAFEN.Models
{
    /// <summary>
    /// Puts booking-wide fields (ids, dates, amounts, air, hotel, insurance, meet-and-greet and
    /// other-service columns) and per-passenger fields from PaxId onward into one flat object.
    /// Since an instance holds a single PaxId, a booking with three passengers needs three
    /// instances, each carrying its own copy of the booking fields.
    /// </summary>
    public class Vw_BookPaxDetails
    {
        /// <summary>
        /// Non-nullable, so an instance whose BookingId was never assigned reads 0 and cannot be
        /// told apart from a booking whose id really is 0.
        /// </summary>
        public int BookingId { get; set; }
        public string OBVATO_BID { get; set; }
        /// <summary>
        /// BookDate is a plain DateTime and reads DateTime.MinValue if unset, while the similarly
        /// named BookDate_Air_PNR_Booking on the next line is nullable and reads null, so the two
        /// need different "not set" checks.
        /// </summary>
        public System.DateTime BookDate { get; set; }
        public Nullable<System.DateTime> BookDate_Air_PNR_Booking { get; set; }
        public string BookingType { get; set; }
        public Nullable<System.DateTime> TravelDate { get; set; }
        public string IPAddress { get; set; }
        public string IPAddress_Air_PNR_Booking { get; set; }
        public string BookingDevice { get; set; }
        /// <summary>
        /// A Nullable&lt;bool&gt; has three states, so code testing this flag must handle null
        /// separately; a plain if on .Value throws InvalidOperationException when it is null.
        /// </summary>
        public Nullable<bool> Is_Booking_Success { get; set; }
        public Nullable<int> UserId { get; set; }
        public Nullable<int> UserId_Air_PNR_Booking { get; set; }
        public Nullable<int> CorporateId { get; set; }
        public Nullable<int> SubAgencyId { get; set; }
        public string PNRNo { get; set; }
        public string TP_UniversalRecord { get; set; }
        public string TP_ProviderCode { get; set; }
        public Nullable<bool> Air_IsTicketIssued { get; set; }
        public string EmailAddress { get; set; }
        public string MainPersonName { get; set; }
        /// <summary>
        /// The counts are short, which caps each at 32767, and PaxCount is stored on its own rather
        /// than derived: with AdultCount 2, ChildCount 1 and InfantCount 1 nothing here sets
        /// PaxCount to 4. SeniorCount alone is nullable, so summing it needs a null check or
        /// GetValueOrDefault.
        /// </summary>
        public short AdultCount { get; set; }
        public short ChildCount { get; set; }
        public short InfantCount { get; set; }
        public Nullable<short> SeniorCount { get; set; }
        public short PaxCount { get; set; }
        public Nullable<int> Ins_PolicyId { get; set; }
        public string Ins_PolicyNumber { get; set; }
        public string Ins_CertificateNo { get; set; }
        public string Ins_Product { get; set; }
        public string Ins_Duration { get; set; }
        public Nullable<bool> Ins_IsAnualTrip { get; set; }
        public string Ins_AreaOfCover { get; set; }
        public Nullable<bool> Ins_Is_EmergencyMedicalType { get; set; }
        public Nullable<bool> Ins_Is_TravelInconvenienceType { get; set; }
        public Nullable<bool> Ins_Is_TerrorismCoverages { get; set; }
        public Nullable<bool> Ins_Is_AdventureSportExtension { get; set; }
        public string Hotel_DestinationCode { get; set; }
        public Nullable<System.DateTime> Hotel_Checkout { get; set; }
        /// <summary>
        /// A byte holds 0 to 255; assigning an int needs an explicit cast, and in an unchecked
        /// context a value of 300 wraps to 44 (300 minus 256) without error.
        /// </summary>
        public Nullable<byte> Hotel_TotalRooms { get; set; }
        public string PaymentType { get; set; }
        public Nullable<System.DateTime> LPO_Date { get; set; }
        public string LPO_Number { get; set; }
        public string LPO_AuthorizeBy { get; set; }
        public string OBVATOReferenceId { get; set; }
        /// <summary>
        /// The money fields use decimal, so sums of fractional amounts such as 0.1 plus 0.2 come
        /// out exactly 0.3. TotalAmount, NetAmount, Paid and Remaining are independent: with
        /// NetAmount 100 and Paid 60, Remaining stays 0 unless the caller sets it to 40.
        /// </summary>
        public decimal TotalAmount { get; set; }
        /// <summary>
        /// Expr3 is a non-nullable decimal, Expr4 further down is a string and Expr5 through Expr10
        /// are nullable decimals; the class assigns them no meaning beyond their types.
        /// </summary>
        public decimal Expr3 { get; set; }
        /// <summary>
        /// The three service-fee values are nullable, unlike PG_ServiceFee, so adding them together
        /// needs GetValueOrDefault or the lifted sum becomes null whenever any one of them is null.
        /// </summary>
        public Nullable<decimal> ADT_SF { get; set; }
        public Nullable<decimal> CNN_SF { get; set; }
        public Nullable<decimal> INF_SF { get; set; }
        public decimal PG_ServiceFee { get; set; }
        public decimal NetAmount { get; set; }
        public decimal Paid { get; set; }
        public Nullable<int> PG_ReceiptId { get; set; }
        public decimal Remaining { get; set; }
        /// <summary>
        /// Nullable byte, so a missing count reads null while a recorded count is limited to 0 to
        /// 255.
        /// </summary>
        public Nullable<byte> AttemptCount { get; set; }
        public string CurrencyCode { get; set; }
        public string BookingDetail { get; set; }
        public System.DateTime CreatedOn { get; set; }
        public string CreatedBy { get; set; }
        public string Airline { get; set; }
        public string ClassName { get; set; }
        public string HotelCity { get; set; }
        public string HotelName { get; set; }
        public string HotelCountry { get; set; }
        public string HotelChainName { get; set; }
        public string Supplier { get; set; }
        public string AirDepartureCode { get; set; }
        public string AirArrivalCode { get; set; }
        public string AirJourneyType { get; set; }
        public string Expr4 { get; set; }
        public string CompanyName { get; set; }
        public Nullable<bool> Air_UccfSupportOn { get; set; }
        public string DisplayName { get; set; }
        public Nullable<decimal> Expr5 { get; set; }
        public Nullable<int> LanguageId { get; set; }
        public Nullable<int> Travellerid { get; set; }
        public Nullable<int> ReportingTo { get; set; }
        public Nullable<int> LevelId { get; set; }
        public string GLAccountNo { get; set; }
        public Nullable<int> HotelRating { get; set; }
        public string HotelAddress { get; set; }
        public Nullable<int> NoOfNight { get; set; }
        public string ContactNo { get; set; }
        public string Dealcode { get; set; }
        public Nullable<System.DateTime> Ins_ExpiryDate { get; set; }
        public Nullable<System.DateTime> IssueDate { get; set; }
        public Nullable<int> Issueuserid { get; set; }
        /// <summary>
        /// OrderNo, RefOrderNo and MasterPNRNo are long, allowing values past int.MaxValue
        /// (2147483647); converting them to int needs a cast that can overflow.
        /// </summary>
        public Nullable<long> OrderNo { get; set; }
        public Nullable<long> RefOrderNo { get; set; }
        public Nullable<int> SearchId { get; set; }
        /// <summary>
        /// A nullable Guid separates "no code" (null) from Guid.Empty, which is a real Guid value
        /// made of all zeros, so checks must decide which of the two stands for "absent".
        /// </summary>
        public Nullable<System.Guid> EmailApproveCode { get; set; }
        public string MeetGreet_BookingRefrenceNo { get; set; }
        public string Ins_Destination { get; set; }
        public string MeetGreet_ServiceName { get; set; }
        public string HotelCode { get; set; }
        public Nullable<short> CRRequest { get; set; }
        public Nullable<long> MasterPNRNo { get; set; }
        /// <summary>
        /// Cash, OfflineCC, OfflinePaymentFee and Cheque are separate nullable amounts; nothing
        /// here adds them up or compares them with InvoiceAmount or TotalAmount.
        /// </summary>
        public Nullable<decimal> Cash { get; set; }
        public Nullable<decimal> OfflineCC { get; set; }
        public Nullable<decimal> OfflinePaymentFee { get; set; }
        public Nullable<decimal> Cheque { get; set; }
        public string QuoteNo { get; set; }
        public Nullable<decimal> InvoiceAmount { get; set; }
        public string CRVoucherNo { get; set; }
        public string UCCF { get; set; }
        public string Remarks { get; set; }
        public string LPOAttachment { get; set; }
        public Nullable<decimal> CRVoucherAmount { get; set; }
        public Nullable<int> ReportedBy { get; set; }
        public Nullable<System.DateTime> ReportedOn { get; set; }
        public Nullable<System.DateTime> RefreshDate { get; set; }
        public Nullable<int> RefreshBy { get; set; }
        public Nullable<int> VerifyBy { get; set; }
        public Nullable<System.DateTime> VerifyOn { get; set; }
        public Nullable<decimal> Expr6 { get; set; }
        public Nullable<decimal> Expr7 { get; set; }
        public Nullable<decimal> Expr8 { get; set; }
        public Nullable<decimal> Expr9 { get; set; }
        public Nullable<decimal> Expr10 { get; set; }
        public Nullable<int> TripType { get; set; }
        public Nullable<decimal> UCCF_Payment { get; set; }
        public Nullable<bool> IsAgencyPayment { get; set; }
        public string journeyName { get; set; }
        public Nullable<int> OtherService_Type { get; set; }
        public Nullable<System.DateTime> Otherservice_ToDate { get; set; }
        public string Otherservice_Duration { get; set; }
        public string Otherservice_Location { get; set; }
        public string Otherservice_Description { get; set; }
        public Nullable<bool> IsTRdone { get; set; }
        public Nullable<bool> IsTRRequest { get; set; }
        public string ServiceCityName { get; set; }
        public string ServiceTypeName { get; set; }
        public string TripTypeName { get; set; }
        public string ServiceType_Name { get; set; }
        public Nullable<int> Branchid { get; set; }
        public string CostCentreName { get; set; }
        /// <summary>
        /// First of the passenger fields. PaxId is a non-nullable int, so an instance built without
        /// passenger data still reports PaxId 0 rather than null.
        /// </summary>
        public int PaxId { get; set; }
        public string Type { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string FullName { get; set; }
        /// <summary>
        /// DOB and the document dates are nullable DateTime; any age or expiry calculation has to
        /// check HasValue first.
        /// </summary>
        public Nullable<System.DateTime> DOB { get; set; }
        public string Title { get; set; }
        public string Gender { get; set; }
        public string DocumentNumber { get; set; }
        public string DocumentCountry { get; set; }
        public string DocumentNationality { get; set; }
        public Nullable<System.DateTime> DocumentExpireDate { get; set; }
        public string TicketNo { get; set; }
        public string Email { get; set; }
        public string Phone { get; set; }
        public string Address { get; set; }
        public Nullable<System.DateTime> DocumentIssueDate { get; set; }
        public string DocumentType { get; set; }
        public string Visa_Attachment { get; set; }
        /// <summary>
        /// Plain bool, so an unset IsTakaFulPush reads false, the same as one explicitly set to
        /// false.
        /// </summary>
        public bool IsTakaFulPush { get; set; }
        public string MiddleName { get; set; }
        public string DocumentIssuePlace { get; set; }
        public string Visa_AttachmentPassport { get; set; }
        public string Visa_AttchmentExtra1 { get; set; }
        public string Visa_AttchmentExtra2 { get; set; }
        public string Visa_AttchmentExtra3 { get; set; }
        public string Visa_ConfirmVisa { get; set; }
        public Nullable<bool> IsVisaattchment_EmailSend { get; set; }
        public string gdrfad_User { get; set; }
        public string gdrfad_status { get; set; }
        public string Visa_PassportType { get; set; }
        public string MotherName { get; set; }
        public string Visa_MaritalStatus { get; set; }
        public string Visa_Religion { get; set; }
        public string Visa_Education { get; set; }
        public string Visa_Profession { get; set; }
        public string Visa_BirthCountry { get; set; }
        public string Visa_BirthPlace { get; set; }
        public string Visa_Emirate { get; set; }
        public string Visa_InsideCity { get; set; }
        public string Visa_InSideArea { get; set; }
        public string Visa_InSideStreet { get; set; }
        public string Visa_InSideBuildingVilla { get; set; }
        public string Visa_InSideFloor { get; set; }
        public string Visa_InSideFlatVillaNo { get; set; }
        public string Visa_OutSideCity { get; set; }
        public string Visa_OutSideAddress { get; set; }
        public string PreviousNationality { get; set; }
        /// <summary>
        /// Non-nullable int, defaulting to 0 when unset.
        /// </summary>
        public int RobotId { get; set; }
        public Nullable<bool> IsAttachmentVerficied { get; set; }
        public string AgencyName { get; set; }
        public string FatherName { get; set; }
        public string Visa_ChildDOBCert_Attachment { get; set; }
        public string Visa_ChildParentPassport_Attachment { get; set; }
        /// <summary>
        /// The AR-suffixed names are separate string properties; they are not filled from
        /// FirstName, MiddleName and the like, so both sets must be assigned independently.
        /// </summary>
        public string FirstNameAR { get; set; }
        public string MiddleNameAR { get; set; }
        public string LastNameAR { get; set; }
        public string BirthPlaceAR { get; set; }
        public string DocumentIssuePlaceAR { get; set; }
        public string MotherNameAR { get; set; }
        public string FatherNameAR { get; set; }
        public string Visa_Relationship { get; set; }
        public Nullable<int> VisaGroupingId { get; set; }
        public string Visa_AttachmentReturnAirTicket { get; set; }
        public string Visa_AttachmentHotelReservation { get; set; }
        public string VerifiedBy { get; set; }
        public Nullable<System.DateTime> VerifiedOn { get; set; }
        public string VisaRemark { get; set; }
        public string SupplierStatus { get; set; }
        public Nullable<bool> IsVisaVerified { get; set; }
        public string VisaNO { get; set; }
        public string VisaApplicationNo { get; set; }
        public Nullable<bool> IsVMSPost { get; set; }
        public string VisaParentRefNo { get; set; }
        public string Visa_Faith { get; set; }
        public Nullable<System.DateTime> VisaExitedDate { get; set; }
        public Nullable<System.DateTime> VisaEnteredDate { get; set; }
        public string VisaFileNo { get; set; }
        public string VMS_FileNO { get; set; }
        public string Visa_SpouseName { get; set; }
        public string VisaVerificationType { get; set; }
        public Nullable<System.DateTime> VisaReceiveDate { get; set; }
        public string VisaSalesMainCategory { get; set; }
        public string VisaSalesSubCategory { get; set; }
        public string VisaDepositRefundStatus { get; set; }
        /// <summary>
        /// DepositAmt, Supplier_Deposit and Total are nullable decimals with no link between them;
        /// Total is not computed from the other two.
        /// </summary>
        public Nullable<decimal> DepositAmt { get; set; }
        public Nullable<decimal> Supplier_Deposit { get; set; }
        public Nullable<decimal> Total { get; set; }
        public string ParentVMSFileNO { get; set; }
        public string VisaCurrentFileNo { get; set; }
        public string ImmigrationRVNo { get; set; }
        public string DepositIIMID { get; set; }
        public string DepositTrackingNo { get; set; }
    }

    /// <summary>
    /// Holds one call record with each timestamp kept twice, a local and a _UTC version, and no
    /// conversion between them. Only Ringed_On and Ringed_On_UTC are non-nullable; the answer and
    /// disconnect times are nullable, so a call that was never answered can leave Answered_On null.
    /// </summary>
    public class vw_CallDetail
    {
        public string DisplayName { get; set; }
        public Nullable<int> AttendBy { get; set; }
        public string CallerId { get; set; }
        public string ExtNo { get; set; }
        /// <summary>
        /// A DateTime keeps whatever Kind it was given, so naming this property _UTC does not make
        /// a Local or Unspecified value UTC; converting is the caller's job.
        /// </summary>
        public System.DateTime Ringed_On_UTC { get; set; }
        public Nullable<System.DateTime> DisConnected_On { get; set; }
        /// <summary>
        /// Duration is stored, not derived: answered at 10:00:00 and disconnected at 10:05:30 gives
        /// 00:05:30 only if the caller assigns it, and it stays null otherwise.
        /// </summary>
        public Nullable<System.TimeSpan> Duration { get; set; }
        public Nullable<System.DateTime> Answered_On_UTC { get; set; }
        public string Reason_Text { get; set; }
        public string Reason_Type { get; set; }
        public Nullable<int> Branchid { get; set; }
        public System.DateTime Ringed_On { get; set; }
        public Nullable<System.DateTime> Answered_On { get; set; }
        public Nullable<System.DateTime> DisConnected_On_UTC { get; set; }
    }
    /// <summary>
    /// Three strings with no id field; a city is identified here only by its CountryCode and
    /// CityCode values, and nothing enforces that a pair appears once.
    /// </summary>
    public class  vw_City
    {
        public string CountryCode { get; set; }
        public string CityName { get; set; }
        public string CityCode { get; set; }
    }
    /// <summary>
    /// Category record carrying per-language content, with LanguageId and LanguageName both present
    /// and not tied to each other by code.
    /// </summary>
    public class vw_Cms_Category
    {
        public int CategoryId { get; set; }
        public Nullable<int> TypeId { get; set; }
        public string Title { get; set; }
        public string Description { get; set; }
        public string Image { get; set; }
        /// <summary>
        /// Visible and Featured are plain bools, so an instance built without them reads false for
        /// both.
        /// </summary>
        public bool Visible { get; set; }
        public bool Featured { get; set; }
        public Nullable<System.DateTime> CreatedOn { get; set; }
        public string CreatedBy { get; set; }
        public Nullable<System.DateTime> ModifiedOn { get; set; }
        public string ModifiedBy { get; set; }
        public int LanguageId { get; set; }
        /// <summary>
        /// Price is a string and PriceBaseCurrency a nullable decimal; nothing converts one to the
        /// other, so arithmetic must use PriceBaseCurrency or parse Price itself.
        /// </summary>
        public string Price { get; set; }
        public Nullable<decimal> PriceBaseCurrency { get; set; }
        public string KeyName { get; set; }
        public string MetaTitle { get; set; }
        public string MetaDescription { get; set; }
        public string MetaTag { get; set; }

        public string LanguageName { get; set; }
    }
    /// <summary>
    /// Destination content with four fixed tab slots, each a name, description and visibility flag;
    /// the tab count is set by these properties, so a fifth tab would need new properties.
    /// </summary>
    public class vw_Cms_Destination
    {
        public int DestinationId { get; set; }
        public string Title { get; set; }
        public string ShortDescription { get; set; }
        public string FieldDescription { get; set; }
        public bool Visible { get; set; }
        public bool Featured { get; set; }
        public string Tab1Name { get; set; }
        public string Tab1Description { get; set; }
        public bool Tab1IsVisible { get; set; }
        public string Tab2Name { get; set; }
        public string Tab2Description { get; set; }
        public bool Tab2IsVisible { get; set; }
        public string Tab3Name { get; set; }
        public string Tab3Description { get; set; }
        public bool Tab3IsVisible { get; set; }
        public string Tab4Name { get; set; }
        public string Tab4Description { get; set; }
        public bool Tab4IsVisible { get; set; }
        public string MetaTitle { get; set; }
        public string MetaDescription { get; set; }
        public string MetaTag { get; set; }
        public Nullable<System.DateTime> CreatedOn { get; set; }
        public string CreatedBy { get; set; }
        public Nullable<System.DateTime> ModifiedOn { get; set; }
        public string ModifiedBy { get; set; }
        public int LanguageId { get; set; }
        public string Image { get; set; }
        public string Price { get; set; }
        public Nullable<decimal> PriceBaseCurrency { get; set; }
        /// <summary>
        /// Nullable DisplayOrder means sorting code has to choose where null entries go; OrderBy
        /// places them before any number.
        /// </summary>
        public Nullable<int> DisplayOrder { get; set; }
        public string KeyName { get; set; }
        public string LanguageName { get; set; }
    }
    /// <summary>
    /// Menu entry record. ReferenceId is nullable, so an entry may point at nothing, and the three
    /// bool flags each default to false when unset.
    /// </summary>
    public class vw_Cms_Menu
    {
        public int Id { get; set; }
        public int LanguageId { get; set; }
        public string LanguageName { get; set; }
        public string MenuType { get; set; }
        public string MenuName { get; set; }
        public Nullable<int> DisplayOrder { get; set; }
        public string URL { get; set; }
        public Nullable<int> ReferenceId { get; set; }
        public bool IsMobile { get; set; }
        public bool IsActive { get; set; }
        public bool IsSystem { get; set; }
        public string NavigationType { get; set; }
        public Nullable<System.DateTime> CreatedOn { get; set; }
        public string CreatedBy { get; set; }
        public Nullable<System.DateTime> ModifiedOn { get; set; }
        public string ModifiedBy { get; set; }
    }
    /// <summary>
    /// Package content combining prices, two date windows, four tab slots and visa-related fields
    /// in one flat object.
    /// </summary>
    public class vw_Cms_Package
    {
        public int PackageId { get; set; }
        public Nullable<int> TypeId { get; set; }
        public Nullable<int> DestinationId { get; set; }
        public string Title { get; set; }
        public string ShortDescription { get; set; }
        public string FieldDescription { get; set; }
        public string Price { get; set; }
        /// <summary>
        /// StrikePrice and StrikePercentage are strings stored separately; neither is calculated
        /// from Price here.
        /// </summary>
        public string StrikePrice { get; set; }
        public string Duration { get; set; }
        /// <summary>
        /// StartDate/EndDate and BookStartDate/BookEndDate are nullable and unchecked, so nothing
        /// stops an EndDate earlier than StartDate or only one end of a window being set.
        /// </summary>
        public Nullable<System.DateTime> StartDate { get; set; }
        public Nullable<System.DateTime> EndDate { get; set; }
        public string Tab1Name { get; set; }
        public string Tab1Description { get; set; }
        public bool Tab1IsVisible { get; set; }
        public string Tab2Name { get; set; }
        public string Tab2Description { get; set; }
        public bool Tab2IsVisible { get; set; }
        public string Tab3Name { get; set; }
        public string Tab3Description { get; set; }
        public bool Tab3IsVisible { get; set; }
        public string Tab4Name { get; set; }
        public string Tab4Description { get; set; }
        public bool Tab4IsVisible { get; set; }
        public string MetaTitle { get; set; }
        public string MetaDescription { get; set; }
        public string MetaTag { get; set; }
        public bool Visible { get; set; }
        public bool SpecialPkg { get; set; }
        public bool Featured { get; set; }
        public Nullable<System.DateTime> CreatedOn { get; set; }
        public string CreatedBy { get; set; }
        public Nullable<System.DateTime> ModifiedOn { get; set; }
        public string ModifiedBy { get; set; }
        public bool ShowOnDestination { get; set; }
        public int LanguageId { get; set; }
        public string KeyName { get; set; }
        public Nullable<decimal> PriceBaseCurrency { get; set; }
        public string PackageStructure { get; set; }
        public Nullable<System.DateTime> BookStartDate { get; set; }
        public Nullable<System.DateTime> BookEndDate { get; set; }
        public string Visa_Destination { get; set; }
        public string Visa_ResidenceCountry { get; set; }
        public string Visa_CountryOfNationality { get; set; }
        /// <summary>
        /// The Visa_ fields sit on every package instance; for a package with no visa part they are
        /// simply left null, Visa_Visatypeid included.
        /// </summary>
        public Nullable<int> Visa_Visatypeid { get; set; }
        public string LanguageName { get; set; }
        public string StrikePercentage { get; set; }
        public string GuideLanguage { get; set; }
        public string NoOfPeople { get; set; }
    }
    /// <summary>
    /// Page content record keyed by PageId and KeyName, with IsActive as a plain bool that reads
    /// false when unset.
    /// </summary>
    public class vw_Cms_Pages
    {
        public int PageId { get; set; }
        public string PageTitle { get; set; }
        public string KeyName { get; set; }
        public string ShortDescription { get; set; }
        public string FieldDescription { get; set; }
        public string MetaTitle { get; set; }
        public string MetaDescription { get; set; }
        public string MetaTag { get; set; }
        public string GroupName { get; set; }
        public bool IsActive { get; set; }
        public Nullable<System.DateTime> CreatedOn { get; set; }
        public string CreatedBy { get; set; }
        public Nullable<System.DateTime> ModifiedOn { get; set; }
        public string ModifiedBy { get; set; }
        public int LanguageId { get; set; }
        public string PageName { get; set; }
        public string LanguageName { get; set; }
    }
    /// <summary>
    /// Template record pairing header and body content with flight-search fields.
    /// DeptDate/ReturnDate and AddDeptDays/AddReturnDays are all nullable and stored side by side;
    /// no code here adds the day counts to the dates.
    /// </summary>
    public class vw_Cms_Template
    {
        public int TemplateId { get; set; }
        public string ServiceType { get; set; }
        public string TemplateTitle { get; set; }
        public string KeyName { get; set; }
        public string ShortDescription { get; set; }
        public string HeaderContent { get; set; }
        public string BodyContent { get; set; }
        public string MetaTitle { get; set; }
        public string MetaDescription { get; set; }
        public string MetaTag { get; set; }
        public bool IsActive { get; set; }
        public Nullable<System.DateTime> CreatedOn { get; set; }
        public string CreatedBy { get; set; }
        public Nullable<System.DateTime> ModifiedOn { get; set; }
        public string ModifiedBy { get; set; }
        public int LanguageId { get; set; }
        public string Origin { get; set; }
        public string Destination { get; set; }
        public string FlightType { get; set; }
        public Nullable<System.DateTime> DeptDate { get; set; }
        public Nullable<System.DateTime> ReturnDate { get; set; }
        public Nullable<int> AddDeptDays { get; set; }
        public Nullable<int> AddReturnDays { get; set; }
        public string FareClass { get; set; }
        /// <summary>
        /// AirlineCodeList is a single string; any list format inside it is not defined by this
        /// class.
        /// </summary>
        public string AirlineCodeList { get; set; }
        public string AirlineLogo { get; set; }
        public string LanguageName { get; set; }
    }
    /// <summary>
    /// Configuration entry whose value is always a string in Val, whatever type the setting
    /// represents, so callers parse it themselves.
    /// </summary>
    public class vw_Config
    {
        
        public string KeyName { get; set; }
        public string Val { get; set; }
        public string Description { get; set; }
        public bool DisplayForOther { get; set; }
        /// <summary>
        /// UserId is non-nullable, so an entry created without a user reads 0.
        /// </summary>
        public int UserId { get; set; }
        public string IpAddress { get; set; }
        public System.DateTime ModifiedOn { get; set; }
        public string ModifiedBy { get; set; }
        public System.DateTime CreatedOn { get; set; }
        public string CreatedBy { get; set; }
        /// <summary>
        /// Is_Encrypt and DoNotOverWrite are only flags: the Val setter has no check, so it neither
        /// encrypts nor refuses a new value when they are true.
        /// </summary>
        public bool Is_Encrypt { get; set; }
        public bool DoNotOverWrite { get; set; }
    }
    /// <summary>
    /// Corporate account record combining contact, address, credit, numbering and GST fields.
    /// </summary>
    public class vw_Corporate
    { 
        public int CorporateId { get; set; }
        public string BookingCode { get; set; }
        public string Logo { get; set; }
        public string Country_Dial_Code { get; set; }
        public string Area_Dial_Code { get; set; }
        public string Phone { get; set; }
        public string CityCode { get; set; }
        public string CountryCode { get; set; }
        /// <summary>
        /// CreditLimit and BalancedCredit are independent nullable decimals; this class does not
        /// reduce BalancedCredit or compare it with CreditLimit.
        /// </summary>
        public Nullable<decimal> CreditLimit { get; set; }
        public Nullable<decimal> BalancedCredit { get; set; }
        /// <summary>
        /// CorporateId_LangId and CityLangId are non-nullable ints, so they read 0 when a row
        /// carries no language data.
        /// </summary>
        public int CorporateId_LangId { get; set; }
        public int LanguageId { get; set; }
        public string Address1 { get; set; }
        public string Address2 { get; set; }
        public string CityName { get; set; }
        public string CountryName { get; set; }
        public int CityLangId { get; set; }
        public string CompanyName { get; set; }
        public string GLAccountNo { get; set; }
        /// <summary>
        /// StartOrderNo/NextOrderNo and StartLPONo/NextLPONo are nullable longs with no increment
        /// logic here; advancing the next number is up to the code that assigns them.
        /// </summary>
        public Nullable<long> StartOrderNo { get; set; }
        public Nullable<long> NextOrderNo { get; set; }
        public Nullable<long> StartLPONo { get; set; }
        public Nullable<long> NextLPONo { get; set; }
        public Nullable<bool> IswalkinCustomer { get; set; }
        public Nullable<bool> IsServiceBook { get; set; }
        public Nullable<bool> IsServiceIssue { get; set; }
        public Nullable<bool> ISTripAgenda { get; set; }
        public string TripPlannerAgenda { get; set; }
        public string Affiliate_ID { get; set; }
        public string ApprovalProcess { get; set; }
        public string ConsultantName { get; set; }
        public string BranchName { get; set; }
        public string TRPrefix { get; set; }
        public string Expr1 { get; set; }
        public string Email { get; set; }
        public Nullable<bool> IsDisallowOutPolicyBooking { get; set; }
        public string UmbrellaCorporateId { get; set; }
        public Nullable<bool> AutoCreatedUser { get; set; }
        public Nullable<int> BranchId { get; set; }
        public Nullable<bool> IsDisable { get; set; }
        public string GSTAddress { get; set; }
        public string GSTNumber { get; set; }
        public string GSTStateCode { get; set; }
        public string GSTEmailAddress { get; set; }
        public Nullable<bool> EnableAutoIssueAfterApproval { get; set; }
        public string GSTCompanyName { get; set; }
    }
    /// <summary>
    /// User record for a corporate traveler. CorporateId is nullable, so a traveler may carry no
    /// corporate link, while UserId and UserTypeId are non-nullable and read 0 when unset.
    /// </summary>
    public class vw_CorporateTraveler
    {
        public string Email { get; set; }
        /// <summary>
        /// IsApproved and IsLockedOut are plain bools that default to false, so an instance built
        /// without them looks unapproved and unlocked at the same time.
        /// </summary>
        public bool IsApproved { get; set; }
        public bool IsLockedOut { get; set; }
        public string UserName { get; set; }
        public int LanguageId { get; set; }
        public string CompanyName { get; set; }
        public int UserId { get; set; }
        /// <summary>
        /// Nullable Guid, so null and Guid.Empty are two distinct "no value" forms.
        /// </summary>
        public Nullable<System.Guid> UserUniqueId { get; set; }
        public short UserTypeId { get; set; }
        public Nullable<int> CorporateId { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string DisplayName { get; set; }
        public string Phone { get; set; }
        public string Area_Dial_Code { get; set; }
        public string Country_Dial_Code { get; set; }
        public string CityCode { get; set; }
        public string CountryCode { get; set; }
        public string Gender { get; set; }
        public Nullable<System.DateTime> DOB { get; set; }
        public string DocumentNumber { get; set; }
        public Nullable<System.DateTime> DocumentExpireDate { get; set; }
        public string Address1 { get; set; }
        public string Address2 { get; set; }
        public string Title { get; set; }
        public string CityName { get; set; }
        public string CountryName { get; set; }
        public int CityLanguageId { get; set; }
        public string Description { get; set; }
        public string MobileNumber { get; set; }
        public string Phone2 { get; set; }
    }
}
