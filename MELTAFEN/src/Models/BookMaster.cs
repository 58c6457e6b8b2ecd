/*
 * Holds one booking as a flat set of settable properties plus six child collections. The
 * constructor fills each collection with an empty HashSet, so callers can add children at once
 * without a null check; it leaves every scalar at its type default. No member computes, validates
 * or cross-checks anything: counts, amounts and flags hold exactly what was assigned, and any
 * agreement between them is up to the code that sets them. Nullable value types can tell "not set"
 * apart from zero or false, while non-nullable ones always carry a value, even on a new instance.
 */
using System;
using System.Collections.Generic;

namespace MELTAFEN.Models
{
    public class BookMaster
    {
        /// <summary>
        /// Only the six collections get values here, so a new instance has BookingId 0, every
        /// decimal 0m, every non-nullable bool false, and every nullable member null.
        /// </summary>
        public BookMaster()
        {
            // HashSet ignores an Add of an element it already holds by its equality rule, so
            // adding the same child instance twice leaves one entry; the call returns false the
            // second time.
            BookPaxDetails = new HashSet<BookPaxDetails>();
            BookTROtherPaxDetails = new HashSet<BookTROtherPaxDetails>();
            BookingSegment = new HashSet<BookingSegment>();
            OrderApprove = new HashSet<OrderApprove>();
            PackagePaxUser = new HashSet<PackagePaxUser>();
            RefundRequest = new HashSet<RefundRequest>();
        }

        /// <summary>
        /// Stays 0 until a caller assigns it; nothing in this class issues or checks an identifier.
        /// </summary>
        public int BookingId { get; set; }
        public string? STP_BID { get; set; }
        /// <summary>
        /// Non-nullable, so an unset BookDate reads as DateTime.MinValue rather than null; the
        /// nullable BookDate_Air_PNR_Booking below reads as null when unset.
        /// </summary>
        public DateTime BookDate { get; set; }
        public DateTime? BookDate_Air_PNR_Booking { get; set; }
        public string? BookingType { get; set; }
        public DateTime? TravelDate { get; set; }
        public string? IPAddress { get; set; }
        public string? IPAddress_Air_PNR_Booking { get; set; }
        public string? BookingDevice { get; set; }
        /// <summary>
        /// Nullable bool has three states: null (never set), false and true. A check such as "==
        /// true" treats null and false the same, while "!= false" treats null as true.
        /// </summary>
        public bool? Is_Booking_Success { get; set; }
        public int? UserId { get; set; }
        public int? UserId_Air_PNR_Booking { get; set; }
        public int? CorporateId { get; set; }
        public int? SubAgencyId { get; set; }
        public string? PNRNo { get; set; }
        public string? TP_UniversalRecord { get; set; }
        public string? TP_ProviderCode { get; set; }
        public bool? Air_IsTicketIssued { get; set; }
        public string? EmailAddress { get; set; }
        public string? MainPersonName { get; set; }
        /// <summary>
        /// The three non-nullable counts default to 0, and short allows −32768 to 32767; negative
        /// values are not rejected.
        /// </summary>
        public short AdultCount { get; set; }
        public short ChildCount { get; set; }
        public short InfantCount { get; set; }
        /// <summary>
        /// Unlike the three counts above, SeniorCount is nullable, so readers must handle null
        /// separately from 0.
        /// </summary>
        public short? SeniorCount { get; set; }
        /// <summary>
        /// Stored apart from the individual counts and never derived from them: with AdultCount 2,
        /// ChildCount 1 and InfantCount 0, PaxCount stays 0 unless it is set to 3.
        /// </summary>
        public short PaxCount { get; set; }
        public int? Ins_PolicyId { get; set; }
        public string? Ins_PolicyNumber { get; set; }
        public string? Ins_CertificateNo { get; set; }
        public string? Ins_Product { get; set; }
        public string? Ins_Duration { get; set; }
        public bool? Ins_IsAnualTrip { get; set; }
        public string? Ins_AreaOfCover { get; set; }
        public bool? Ins_Is_EmergencyMedicalType { get; set; }
        public bool? Ins_Is_TravelInconvenienceType { get; set; }
        public bool? Ins_Is_TerrorismCoverages { get; set; }
        public bool? Ins_Is_AdventureSportExtension { get; set; }
        public bool? Ins_is_FamilyPolicy { get; set; }
        public string? Hotel_DestinationCode { get; set; }
        public DateTime? Hotel_Checkout { get; set; }
        /// <summary>
        /// A byte holds only 0 to 255; a value above 255 must be narrowed explicitly by the caller
        /// before it can be assigned.
        /// </summary>
        public byte? Hotel_TotalRooms { get; set; }
        public string? PaymentType { get; set; }
        public DateTime? LPO_Date { get; set; }
        public string? LPO_Number { get; set; }
        public string? LPO_AuthorizeBy { get; set; }
        public string? STPReferenceId { get; set; }
        /// <summary>
        /// TotalAmount, ServiceFee, PG_ServiceFee, NetAmount, Paid and Remaining are plain
        /// non-nullable decimals with no arithmetic between them. Setting Paid to 40 with NetAmount
        /// 100 leaves Remaining at 0 until someone assigns it.
        /// </summary>
        public decimal TotalAmount { get; set; }
        public decimal ServiceFee { get; set; }
        /// <summary>
        /// The three per-type fee fields are nullable and independent of ServiceFee; a null here is
        /// distinct from a fee of 0.
        /// </summary>
        public decimal? ADT_SF { get; set; }
        public decimal? CNN_SF { get; set; }
        public decimal? INF_SF { get; set; }
        public decimal PG_ServiceFee { get; set; }
        public decimal NetAmount { get; set; }
        public decimal Paid { get; set; }
        public int? PG_ReceiptId { get; set; }
        public decimal Remaining { get; set; }
        /// <summary>
        /// As a byte?, incrementing from 255 wraps to 0 in an unchecked context and throws
        /// OverflowException in a checked one; incrementing null stays null.
        /// </summary>
        public byte? AttemptCount { get; set; }
        public string? CurrencyCode { get; set; }
        /// <summary>
        /// Free-form text; this class neither parses nor limits it.
        /// </summary>
        public string? BookingDetail { get; set; }
        public DateTime CreatedOn { get; set; }
        public string? CreatedBy { get; set; }
        public string? Airline { get; set; }
        public string? ClassName { get; set; }
        public string? HotelCity { get; set; }
        public string? HotelName { get; set; }
        public string? HotelCountry { get; set; }
        public string? HotelChainName { get; set; }
        public string? Supplier { get; set; }
        public string? AirDepartureCode { get; set; }
        public string? AirArrivalCode { get; set; }
        public string? AirJourneyType { get; set; }
        public decimal? SubAgentFee { get; set; }
        public string? Dealcode { get; set; }
        public string? ContactNo { get; set; }
        public int? HotelRating { get; set; }
        public int? NoOfNight { get; set; }
        public string? HotelAddress { get; set; }
        public int? Travellerid { get; set; }
        /// <summary>
        /// A nullable Guid separates "no code" (null) from Guid.Empty; the class never generates
        /// one.
        /// </summary>
        public Guid? EmailApproveCode { get; set; }
        public DateTime? Ins_ExpiryDate { get; set; }
        public string? MeetGreet_BookingRefrenceNo { get; set; }
        public string? Ins_Destination { get; set; }
        public string? MeetGreet_ServiceName { get; set; }
        public DateTime? IssueDate { get; set; }
        public int? Issueuserid { get; set; }
        /// <summary>
        /// OrderNo and RefOrderNo are long? values with no link to each other or to BookingId in
        /// this class.
        /// </summary>
        public long? OrderNo { get; set; }
        public long? RefOrderNo { get; set; }
        public int? SearchId { get; set; }
        public string? HotelCode { get; set; }
        public short? CRRequest { get; set; }
        public long? MasterPNRNo { get; set; }
        /// <summary>
        /// Cash, OfflineCC, OfflinePaymentFee and Cheque are nullable decimals; code that sums them
        /// must treat null explicitly, because lifted decimal addition yields null if any operand
        /// is null.
        /// </summary>
        public decimal? Cash { get; set; }
        public decimal? OfflineCC { get; set; }
        public decimal? OfflinePaymentFee { get; set; }
        public decimal? Cheque { get; set; }
        public string? QuoteNo { get; set; }
        public decimal? InvoiceAmount { get; set; }
        public string? CRVoucherNo { get; set; }
        public string? UCCF { get; set; }
        public string? Remarks { get; set; }
        public string? LPOAttachment { get; set; }
        public decimal? CRVoucherAmount { get; set; }
        public int? ReportedBy { get; set; }
        public DateTime? ReportedOn { get; set; }
        public DateTime? RefreshDate { get; set; }
        public int? RefreshBy { get; set; }
        public int? VerifyBy { get; set; }
        public DateTime? VerifyOn { get; set; }
        public decimal? GrossServiceFee { get; set; }
        public decimal? MarkupFee { get; set; }
        public decimal? AdditionalFee { get; set; }
        public decimal? AgencyFee { get; set; }
        public decimal? DepositAmount { get; set; }
        public decimal? AutoDiscount { get; set; }
        public decimal? ManualDiscount { get; set; }
        public string? CouponCode { get; set; }
        /// <summary>
        /// An int? with no mapping of its values shown; a consumer decides what each number means.
        /// </summary>
        public int? TripType { get; set; }
        public decimal? UCCF_Payment { get; set; }
        public bool? IsAgencyPayment { get; set; }
        public string? journeyName { get; set; }
        public int? OtherService_Type { get; set; }
        public DateTime? Otherservice_ToDate { get; set; }
        public string? Otherservice_Duration { get; set; }
        public string? Otherservice_Location { get; set; }
        public string? Otherservice_Description { get; set; }
        /// <summary>
        /// IsTRdone and IsTRRequest are separate nullable flags; nothing stops both from being true
        /// or both null.
        /// </summary>
        public bool? IsTRdone { get; set; }
        public bool? IsTRRequest { get; set; }
        public decimal? CheapestAmount { get; set; }
        public string? CheapestDescription { get; set; }
        public decimal? MaximumAmount { get; set; }
        public string? MaximumDescription { get; set; }
        public int? Reasonidforbooking { get; set; }
        public string? ReasonRemark { get; set; }
        public string? ServiceCityName { get; set; }
        public string? ServiceTypeName { get; set; }
        public bool? IsInPolicy { get; set; }
        public decimal? NetRemit { get; set; }
        public bool? IsGDSissue { get; set; }
        public string? TicketType { get; set; }
        public string? Currency { get; set; }
        public decimal? Rate { get; set; }
        public int? HelpDeskId { get; set; }
        public string? HotelContactNo { get; set; }
        public string? ClassCode { get; set; }
        public int? QuotationDetailId { get; set; }
        public string? NextApprovalId { get; set; }
        public string? TRStatus { get; set; }
        public int? CurrentLevel { get; set; }
        /// <summary>
        /// A nullable timestamp; this class adds no time-zone handling beyond what the DateTime
        /// value itself carries.
        /// </summary>
        public DateTime? AutoForwardTimeStamp { get; set; }
        public short? AutoActionId { get; set; }
        public bool? AutoEmailtoRequester { get; set; }
        public decimal? TotalBaggageAmt { get; set; }
        public decimal? TotalCabinBaggageAmt { get; set; }
        public int? FailedBySearchId { get; set; }
        public string? OutPolicyReason { get; set; }
        public string? TripPlanner_Summary { get; set; }
        public string? IssuedTicketNo { get; set; }
        public string? IssuedPNRNo { get; set; }
        public bool? IsModified { get; set; }
        /// <summary>
        /// Nullable int with no increment logic here; any versioning must be done by whoever sets
        /// it.
        /// </summary>
        public int? BatchVersionNo { get; set; }
        public bool? IsRemovedTP { get; set; }
        public bool? IsOutPolicy { get; set; }
        public decimal? NetCC { get; set; }
        public decimal? CCCharges { get; set; }
        public string? VoidedBy { get; set; }
        public DateTime? VoidedOn { get; set; }
        public int? VoidedByUserId { get; set; }
        public decimal? CommissionAmt { get; set; }
        public decimal? CommissionPer { get; set; }
        public string? ManualSupplier { get; set; }
        public string? EmdType { get; set; }
        public string? FareType { get; set; }
        public string? GM_BookingReferenceID { get; set; }
        /// <summary>
        /// GM_CreationDate and GM_TotalAmount are strings, not DateTime and decimal, so no parsing
        /// or format check happens on assignment.
        /// </summary>
        public string? GM_CreationDate { get; set; }
        public string? GM_ForReqRnt { get; set; }
        public string? GM_TotalAmount { get; set; }
        public string? GM_TripId { get; set; }
        public int? ManualId { get; set; }
        /// <summary>
        /// Both flags are non-nullable and start false, so a freshly built instance reads as "not a
        /// live URL booking" and "email not sent".
        /// </summary>
        public bool IsLiveUrlBooking { get; set; }
        public bool IsEmailSend { get; set; }
        public string? TP_PCC { get; set; }
        public string? BrandId { get; set; }
        public string? Visa_VisaType { get; set; }
        public string? Visa_Destination { get; set; }
        public string? Visa_ApplicationNo { get; set; }
        public string? Visa_Download { get; set; }
        public int? VisaTypeMasterID { get; set; }
        public string? visa_CountryOfResidence { get; set; }
        public string? Visa_GuarantorName { get; set; }
        public string? Visa_GuarantorContactNumber { get; set; }
        public string? Visa_GuarantorEmailAddress { get; set; }
        public string? Visa_GuarantorHomeAddress { get; set; }
        public string? Visa_GuarantorPassportNumber { get; set; }
        /// <summary>
        /// The guarantor passport and visa dates are nullable DateTime values; the class does not
        /// check that an issue date falls before an expiry date.
        /// </summary>
        public DateTime? Visa_GuarantorPassportDateofIssue { get; set; }
        public DateTime? Visa_GuarantorPassportDateofExpiry { get; set; }
        public string? Visa_GuarantorPassportNationality { get; set; }
        public string? Visa_GuarantorPassportVisaNumber { get; set; }
        public DateTime? Visa_GuarantorPassportVisaExpiryDate { get; set; }
        public string? Visa_GuarantorCompanyName { get; set; }
        public string? Visa_GuarantorCompanyAddress { get; set; }
        public string? Visa_GuarantorRelationshipwiththeVisitor { get; set; }
        public string? Visa_AdditionalReferenceName { get; set; }
        public string? Visa_AdditionalReferenceContactNumber { get; set; }
        public DateTime? Visa_ExpiryDateofResidenceVisa { get; set; }
        public string? Visa_GuarantorResidenceVisaAttachment { get; set; }
        public string? Visa_GuarantorPassportPage1Attachment { get; set; }
        public string? Visa_GuarantorPassportPage2Attachment { get; set; }
        public string? Visa_GuarantorEmiratesIDAttachment { get; set; }
        public string? CancelAPI_ConfirmationKey { get; set; }
        public int? SapTravelRequestID { get; set; }
        /// <summary>
        /// RefundInsurancePrice is non-nullable and starts at 0m, regardless of
        /// IsRefundInsuranceBook; the two are not kept in step here.
        /// </summary>
        public decimal RefundInsurancePrice { get; set; }
        public string? ApisoPublicToken { get; set; }
        public bool IsRefundInsuranceBook { get; set; }
        public int? ManualId_RoundTrip { get; set; }
        public string? TP_PVCCode { get; set; }
        public string? RefundBy { get; set; }
        public int? RefundById { get; set; }
        /// <summary>
        /// ExtraServicePrice defaults to 0m while ExtraServiceDetails defaults to null; a price can
        /// be set with no details and the reverse.
        /// </summary>
        public decimal ExtraServicePrice { get; set; }
        public string? ExtraServiceDetails { get; set; }
        public int? VoidTicketingTime { get; set; }
        public int? CancelBy { get; set; }
        public DateTime? CancelOn { get; set; }
        public string? SuppilerReferenceKey { get; set; }
        public decimal? AgentGrossFee { get; set; }
        /// <summary>
        /// ParentbookingId and PackagebookingId are bare int? values; this class exposes no
        /// navigation to another booking for them.
        /// </summary>
        public int? ParentbookingId { get; set; }
        /// <summary>
        /// Non-nullable, so an unset value reads as false rather than unknown.
        /// </summary>
        public bool Visa_IsGrouped { get; set; }
        public int? PackagebookingId { get; set; }
        public string? SupplierDetails { get; set; }
        public string? DynamicPackageStatus { get; set; }
        public int? WalletID { get; set; }
        /// <summary>
        /// Cancel_Before and Cancel_BeforeBySupplier are independent nullable dates; neither is
        /// derived from or compared with the other.
        /// </summary>
        public DateTime? Cancel_Before { get; set; }
        public string? HCN_No { get; set; }
        public string? PaymentRemarks { get; set; }
        public string? InternalRemarks { get; set; }
        public string? ExternalRemarks { get; set; }
        public DateTime? Cancel_BeforeBySupplier { get; set; }
        public decimal? Supplier_Deposit { get; set; }
        public int? guarantorId { get; set; }
        public string? AdvanceRVNumber { get; set; }
        /// <summary>
        /// AdvanceRVAmt is a nullable decimal paired with the string AdvanceRVNumber; either can be
        /// set without the other.
        /// </summary>
        public decimal? AdvanceRVAmt { get; set; }
        public string? StaxTransactionNo { get; set; }
        public string? AppliedVisaServiceFeeID { get; set; }
        public string? VisaVerificationType { get; set; }
        public string? HotelSpecialRequest { get; set; }
        public string? VMS_FileNO { get; set; }
        public bool? IsA2A { get; set; }
        public int? RefundByA2A { get; set; }
        public string? HotelCityCode { get; set; }
        public int? VCCRequestMasterId { get; set; }
        public decimal? Ins_CommissionAmt { get; set; }
        public string? UccfAuthCode { get; set; }
        public string? Visa_InsPlanCode { get; set; }
        public bool? Is_VisaInsurance_Book { get; set; }
        public string? CCAuthCode { get; set; }
        public string? CCType { get; set; }
        public string? CustomerBackOfficeId { get; set; }
        public string? SupplierBackOfficeId { get; set; }
        public string? ConsultantBackOfficeId { get; set; }
        public string? BranchBackOfficeId { get; set; }
        public int? BranchId { get; set; }
        public string? PGReservationID { get; set; }
        public bool? IsOffline { get; set; }
        public string? OfflineModule { get; set; }
        public string? OfflineTransactionType { get; set; }
        public int? MultiSupplierId { get; set; }
        public string? IATANumber { get; set; }
        /// <summary>
        /// InvoiceType and the other string categories are unconstrained text; no list of allowed
        /// values exists in this class.
        /// </summary>
        public string? InvoiceType { get; set; }
        public string? VisaSalesSubCategory { get; set; }
        public string? VisaSalesMainCategory { get; set; }
        public string? VisaSalesSubCategoryGenericID { get; set; }
        public string? VisaSalesMainCategoryGenericID { get; set; }
        public string? VisaSalesSubCategoryGenericCode { get; set; }
        public string? VisaSalesMainCategoryGenericCode { get; set; }
        public string? GrntEmiratesId { get; set; }
        public string? PaymentRequestType { get; set; }
        public DateTime? GrntEmiratesIdExpDate { get; set; }
        public string? OfflineTripType { get; set; }
        public string? OtherServiceType { get; set; }
        public DateTime? VCCUpdateDateTime { get; set; }
        public string? ProviderSessionId { get; set; }
        public decimal? SupplierAmount { get; set; }
        /// <summary>
        /// Nullable flag; null, false and true are all possible.
        /// </summary>
        public bool? IsXO { get; set; }
        public string? ParentVMSFileNo { get; set; }
        public string? SourceName { get; set; }
        /// <summary>
        /// BounzAppliedPoints is a decimal, so fractional points are representable; both fields are
        /// non-nullable and start at 0m.
        /// </summary>
        public decimal BounzAppliedAmount { get; set; }
        public decimal BounzAppliedPoints { get; set; }
        /// <summary>
        /// IsNoCreditLimitCheck and IsPayLater are non-nullable and start false; PayLaterStatus is
        /// a separate string that is not cleared or set when IsPayLater changes.
        /// </summary>
        public bool IsNoCreditLimitCheck { get; set; }
        public bool IsPayLater { get; set; }
        public string? PayLaterStatus { get; set; }
        public string? Hotel_SId { get; set; }
        public string? Hotel_BId { get; set; }
        public string? VCCPurchaseId { get; set; }
        public string? VCCProvider { get; set; }
        /// <summary>
        /// VCCNetAmount is nullable and independent of NetAmount and SupplierAmount.
        /// </summary>
        public decimal? VCCNetAmount { get; set; }
        public string? ParentVisaBookingCountry { get; set; }
        public string? VMSFeeId { get; set; }
        public int? OutStationBookingid { get; set; }
        /// <summary>
        /// Kept as a string, so any numeric use requires the reader to parse it.
        /// </summary>
        public string? TotalCarbonEmission { get; set; }
        public string? SupplierBookingStatus { get; set; }
        /// <summary>
        /// Nullable flag; consumers must choose how to treat null.
        /// </summary>
        public bool? IsDomesticBooking { get; set; }

        /// <summary>
        /// The navigation collections are virtual, so a derived type can override them, and they
        /// have public setters, so the non-null sets from the constructor can be replaced, null
        /// included, after construction.
        /// </summary>
        public virtual ICollection<BookPaxDetails> BookPaxDetails { get; set; }
        public virtual ICollection<BookTROtherPaxDetails> BookTROtherPaxDetails { get; set; }
        public virtual ICollection<BookingSegment> BookingSegment { get; set; }
        public virtual ICollection<OrderApprove> OrderApprove { get; set; }
        public virtual ICollection<PackagePaxUser> PackagePaxUser { get; set; }
        public virtual ICollection<RefundRequest> RefundRequest { get; set; }
        /// <summary>
        /// Sits after the collections but is an ordinary nullable scalar; it starts null like the
        /// other int? members.
        /// </summary>
        public int? ManualSearchId { get; set; }
    }
}
