/*
 * Holds one row of a result set as a flat group of read/write properties, with no behaviour of its
 * own. Nullable types (int?, DateTime?, string?) mark columns that may be empty, while
 * non-nullable value types such as BookingId, BookDate and the plain decimals expect a value in
 * every row. Many monetary properties carry a Column attribute from
 * System.ComponentModel.DataAnnotations.Schema that fixes the SQL decimal precision and scale they
 * map to. Each property is set on its own, so no shared state or call order ties them together.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace MELTAFEN.Models
{
    /// <summary>
    /// Every member is an auto-property with a public setter, so nothing here checks a value or
    /// keeps one field consistent with another. Any relation between, say, TotalAmount, Paid and
    /// Remaining holds only if whatever fills the object supplies it that way.
    /// </summary>
    public class Usp_GetHotelFreecancellationResult
    {
        public int BookingId { get; set; }
        /// <summary>
        /// The null! initializer only silences the compiler's nullable warning. The property is
        /// still null until something assigns it, so reading it straight after construction gives
        /// null despite the non-nullable string type.
        /// </summary>
        public string STP_BID { get; set; } = null!;
        public DateTime BookDate { get; set; }
        /// <summary>
        /// Properties with the _Air_PNR_Booking suffix sit beside same-named ones without it
        /// (BookDate, IPAddress, UserId) and are all nullable, so a row can carry the plain set
        /// while these stay null.
        /// </summary>
        public DateTime? BookDate_Air_PNR_Booking { get; set; }
        public string BookingType { get; set; } = null!;
        public DateTime? TravelDate { get; set; }
        public string IPAddress { get; set; } = null!;
        public string? IPAddress_Air_PNR_Booking { get; set; }
        public string? BookingDevice { get; set; }
        /// <summary>
        /// bool? gives three states here: true, false, and null when the column has no value.
        /// Callers testing this flag must handle null separately from false.
        /// </summary>
        public bool? Is_Booking_Success { get; set; }
        public int? UserId { get; set; }
        public int? UserId_Air_PNR_Booking { get; set; }
        public int? CorporateId { get; set; }
        public int? SubAgencyId { get; set; }
        public string PNRNo { get; set; } = null!;
        public string? TP_UniversalRecord { get; set; }
        public string? TP_ProviderCode { get; set; }
        public bool? Air_IsTicketIssued { get; set; }
        public string EmailAddress { get; set; } = null!;
        public string MainPersonName { get; set; } = null!;
        /// <summary>
        /// AdultCount, ChildCount and InfantCount are short (range −32,768 to 32,767). PaxCount is
        /// its own column and is not computed from them here, so they need not add up to it unless
        /// the source makes them.
        /// </summary>
        public short AdultCount { get; set; }
        public short ChildCount { get; set; }
        public short InfantCount { get; set; }
        /// <summary>
        /// Unlike the other counts, SeniorCount is nullable, so "no value" (null) and zero stay
        /// distinct.
        /// </summary>
        public short? SeniorCount { get; set; }
        public short PaxCount { get; set; }
        /// <summary>
        /// Every Ins_-prefixed property, including Ins_ExpiryDate and Ins_Destination further down,
        /// is nullable, so a row with none of these values simply leaves them all null.
        /// </summary>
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
        /// byte? holds only 0 to 255, so a room count above 255 cannot be represented by this
        /// property.
        /// </summary>
        public byte? Hotel_TotalRooms { get; set; }
        public string PaymentType { get; set; } = null!;
        public DateTime? LPO_Date { get; set; }
        public string? LPO_Number { get; set; }
        public string? LPO_AuthorizeBy { get; set; }
        public string? STPReferenceId { get; set; }
        /// <summary>
        /// The Column name repeats the property's own name, so it renames nothing. What it adds is
        /// TypeName decimal(13,5): 13 digits in total, 5 after the point, leaving 8 before it, so
        /// the largest value is 99,999,999.99999.
        /// </summary>
        [Column("TotalAmount", TypeName = "decimal(13,5)")]
        public decimal TotalAmount { get; set; }
        [Column("ServiceFee", TypeName = "decimal(13,5)")]
        public decimal ServiceFee { get; set; }
        /// <summary>
        /// decimal(10,5) is narrower than the (13,5) used for the totals: only 5 integer digits, so
        /// these three nullable fee columns top out at 99,999.99999.
        /// </summary>
        [Column("ADT_SF", TypeName = "decimal(10,5)")]
        public decimal? ADT_SF { get; set; }
        [Column("CNN_SF", TypeName = "decimal(10,5)")]
        public decimal? CNN_SF { get; set; }
        [Column("INF_SF", TypeName = "decimal(10,5)")]
        public decimal? INF_SF { get; set; }
        [Column("PG_ServiceFee", TypeName = "decimal(13,5)")]
        public decimal PG_ServiceFee { get; set; }
        [Column("NetAmount", TypeName = "decimal(13,5)")]
        public decimal NetAmount { get; set; }
        [Column("Paid", TypeName = "decimal(13,5)")]
        public decimal Paid { get; set; }
        public int? PG_ReceiptId { get; set; }
        [Column("Remaining", TypeName = "decimal(13,5)")]
        public decimal Remaining { get; set; }
        /// <summary>
        /// byte? again limits AttemptCount to 0–255, with null for no value.
        /// </summary>
        public byte? AttemptCount { get; set; }
        public string CurrencyCode { get; set; } = null!;
        public string? BookingDetail { get; set; }
        /// <summary>
        /// DateTime carries no offset, so CreatedOn and the other date properties hold whatever
        /// clock time the source wrote, with no time zone attached.
        /// </summary>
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
        /// <summary>
        /// AirJourneyType is typed non-nullable, as are Dealcode, ContactNo and HotelCode below it.
        /// Like the other null! strings, they still start as null until assigned.
        /// </summary>
        public string AirJourneyType { get; set; } = null!;
        [Column("SubAgentFee", TypeName = "decimal(13,5)")]
        public decimal? SubAgentFee { get; set; }
        public string Dealcode { get; set; } = null!;
        public string ContactNo { get; set; } = null!;
        public int? HotelRating { get; set; }
        public int? NoOfNight { get; set; }
        public string? HotelAddress { get; set; }
        public int? Travellerid { get; set; }
        /// <summary>
        /// Guid? lets an absent code be null rather than Guid.Empty.
        /// </summary>
        public Guid? EmailApproveCode { get; set; }
        public DateTime? Ins_ExpiryDate { get; set; }
        public string? MeetGreet_BookingRefrenceNo { get; set; }
        public string? Ins_Destination { get; set; }
        public string? MeetGreet_ServiceName { get; set; }
        public DateTime? IssueDate { get; set; }
        public int? Issueuserid { get; set; }
        /// <summary>
        /// OrderNo, RefOrderNo and MasterPNRNo use long, so values beyond int's maximum of
        /// 2,147,483,647 still fit.
        /// </summary>
        public long? OrderNo { get; set; }
        public long? RefOrderNo { get; set; }
        public int? SearchId { get; set; }
        public string HotelCode { get; set; } = null!;
        public short? CRRequest { get; set; }
        public long? MasterPNRNo { get; set; }
        /// <summary>
        /// Cash, OfflineCC, OfflinePaymentFee and Cheque are nullable decimal(13,5). A row that
        /// uses only some of them leaves the others null rather than 0.
        /// </summary>
        [Column("Cash", TypeName = "decimal(13,5)")]
        public decimal? Cash { get; set; }
        [Column("OfflineCC", TypeName = "decimal(13,5)")]
        public decimal? OfflineCC { get; set; }
        [Column("OfflinePaymentFee", TypeName = "decimal(13,5)")]
        public decimal? OfflinePaymentFee { get; set; }
        [Column("Cheque", TypeName = "decimal(13,5)")]
        public decimal? Cheque { get; set; }
        public string? QuoteNo { get; set; }
        [Column("InvoiceAmount", TypeName = "decimal(13,5)")]
        public decimal? InvoiceAmount { get; set; }
        public string? CRVoucherNo { get; set; }
        public string UCCF { get; set; } = null!;
        public string? Remarks { get; set; }
        public string? LPOAttachment { get; set; }
        public decimal? CRVoucherAmount { get; set; }
        public int? ReportedBy { get; set; }
        public DateTime? ReportedOn { get; set; }
        public DateTime? RefreshDate { get; set; }
        public int? RefreshBy { get; set; }
        public int? VerifyBy { get; set; }
        public DateTime? VerifyOn { get; set; }
        [Column("GrossServiceFee", TypeName = "decimal(13,5)")]
        public decimal? GrossServiceFee { get; set; }
        [Column("MarkupFee", TypeName = "decimal(13,5)")]
        public decimal? MarkupFee { get; set; }
        [Column("AdditionalFee", TypeName = "decimal(13,5)")]
        public decimal? AdditionalFee { get; set; }
        [Column("AgencyFee", TypeName = "decimal(13,5)")]
        public decimal? AgencyFee { get; set; }
        [Column("DepositAmount", TypeName = "decimal(13,5)")]
        public decimal? DepositAmount { get; set; }
        /// <summary>
        /// Both discount properties are nullable, so code summing them must treat null explicitly.
        /// For example, AutoDiscount 5 plus a null ManualDiscount yields null under C# lifted
        /// arithmetic, not 5.
        /// </summary>
        [Column("AutoDiscount", TypeName = "decimal(13,5)")]
        public decimal? AutoDiscount { get; set; }
        [Column("ManualDiscount", TypeName = "decimal(13,5)")]
        public decimal? ManualDiscount { get; set; }
        public string? CouponCode { get; set; }
        public int? TripType { get; set; }
        [Column("UCCF_Payment", TypeName = "decimal(13,5)")]
        public decimal? UCCF_Payment { get; set; }
        public bool? IsAgencyPayment { get; set; }
        public string? journeyName { get; set; }
        public int? OtherService_Type { get; set; }
        public DateTime? Otherservice_ToDate { get; set; }
        public string? Otherservice_Duration { get; set; }
        public string? Otherservice_Location { get; set; }
        public string? Otherservice_Description { get; set; }
        /// <summary>
        /// IsTRdone and IsTRRequest are three-state bool? flags, so a null value must be handled
        /// apart from false.
        /// </summary>
        public bool? IsTRdone { get; set; }
        public bool? IsTRRequest { get; set; }
        [Column("CheapestAmount", TypeName = "decimal(13,5)")]
        public decimal? CheapestAmount { get; set; }
        public string? CheapestDescription { get; set; }
        /// <summary>
        /// MaximumAmount alone uses decimal(20,7): 13 integer and 7 fractional digits. That is
        /// wider on both sides than the (13,5) CheapestAmount above it.
        /// </summary>
        [Column("MaximumAmount", TypeName = "decimal(20,7)")]
        public decimal? MaximumAmount { get; set; }
        public string? MaximumDescription { get; set; }
        public int? Reasonidforbooking { get; set; }
        public string? ReasonRemark { get; set; }
        public string? ServiceCityName { get; set; }
        public string? ServiceTypeName { get; set; }
        public bool? IsInPolicy { get; set; }
        [Column("NetRemit", TypeName = "decimal(13,5)")]
        public decimal? NetRemit { get; set; }
        public bool? IsGDSissue { get; set; }
        public string? TicketType { get; set; }
        public string Currency { get; set; } = null!;
        [Column("Rate", TypeName = "decimal(13,5)")]
        public decimal? Rate { get; set; }
        public int? HelpDeskId { get; set; }
        public string? HotelContactNo { get; set; }
        public string? ClassCode { get; set; }
        public int? QuotationDetailId { get; set; }
        public string? NextApprovalId { get; set; }
        public string? TRStatus { get; set; }
        public int? CurrentLevel { get; set; }
        public DateTime? AutoForwardTimeStamp { get; set; }
        public short? AutoActionId { get; set; }
        public bool? AutoEmailtoRequester { get; set; }
        /// <summary>
        /// Both baggage totals are nullable decimal(13,5), with the same 99,999,999.99999 ceiling
        /// as the other amounts.
        /// </summary>
        [Column("TotalBaggageAmt", TypeName = "decimal(13,5)")]
        public decimal? TotalBaggageAmt { get; set; }
        [Column("TotalCabinBaggageAmt", TypeName = "decimal(13,5)")]
        public decimal? TotalCabinBaggageAmt { get; set; }
        public int? FailedBySearchId { get; set; }
        public string? OutPolicyReason { get; set; }
        public string? TripPlanner_Summary { get; set; }
        public string? IssuedTicketNo { get; set; }
        public string? IssuedPNRNo { get; set; }
        public bool? IsModified { get; set; }
        public int? BatchVersionNo { get; set; }
        public bool? IsRemovedTP { get; set; }
        public bool? IsOutPolicy { get; set; }
        [Column("NetCC", TypeName = "decimal(13,5)")]
        public decimal? NetCC { get; set; }
        [Column("CCCharges", TypeName = "decimal(13,5)")]
        public decimal? CCCharges { get; set; }
        /// <summary>
        /// VoidedBy is a non-nullable string, while VoidedOn and VoidedByUserId next to it are
        /// nullable. Only the string is typed as always present, and it still starts null through
        /// null!.
        /// </summary>
        public string VoidedBy { get; set; } = null!;
        public DateTime? VoidedOn { get; set; }
        public int? VoidedByUserId { get; set; }
        [Column("CommissionPer", TypeName = "decimal(13,5)")]
        public decimal? CommissionPer { get; set; }
        public string? ManualSupplier { get; set; }
        public string? EmdType { get; set; }
        public string? FareType { get; set; }
        /// <summary>
        /// All GM_ properties are strings, including GM_CreationDate and GM_TotalAmount. Dates and
        /// amounts here arrive as text and must be parsed before any date or numeric use.
        /// </summary>
        public string? GM_BookingReferenceID { get; set; }
        public string? GM_CreationDate { get; set; }
        public string? GM_ForReqRnt { get; set; }
        public string? GM_TotalAmount { get; set; }
        public string? GM_TripId { get; set; }
        public int? ManualId { get; set; }
        /// <summary>
        /// IsLiveUrlBooking and IsEmailSend are plain bool, so an unset value reads false. Unlike
        /// the bool? flags elsewhere, false and "no value" cannot be told apart.
        /// </summary>
        public bool IsLiveUrlBooking { get; set; }
        public bool IsEmailSend { get; set; }
        public string? TP_PCC { get; set; }
        public string BrandId { get; set; } = null!;
        /// <summary>
        /// All Visa_-prefixed properties are nullable except Visa_IsGrouped further down, which is
        /// a plain bool defaulting to false.
        /// </summary>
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
        /// <summary>
        /// The attachment properties are strings, not byte arrays, so they hold text rather than
        /// raw file bytes.
        /// </summary>
        public string? Visa_GuarantorResidenceVisaAttachment { get; set; }
        public string? Visa_GuarantorPassportPage1Attachment { get; set; }
        public string? Visa_GuarantorPassportPage2Attachment { get; set; }
        public string? Visa_GuarantorEmiratesIDAttachment { get; set; }
        public string? CancelAPI_ConfirmationKey { get; set; }
        public int? SapTravelRequestID { get; set; }
        /// <summary>
        /// RefundInsurancePrice is a non-nullable decimal(13,5), as is ExtraServicePrice below. An
        /// unset value reads 0m rather than null.
        /// </summary>
        [Column("RefundInsurancePrice", TypeName = "decimal(13,5)")]
        public decimal RefundInsurancePrice { get; set; }
        public string? ApisoPublicToken { get; set; }
        public bool IsRefundInsuranceBook { get; set; }
        public int? ManualId_RoundTrip { get; set; }
        public string? TP_PVCCode { get; set; }
        public string? RefundBy { get; set; }
        public int? RefundById { get; set; }
        [Column("ExtraServicePrice", TypeName = "decimal(13,5)")]
        public decimal ExtraServicePrice { get; set; }
        public string? ExtraServiceDetails { get; set; }
        public int? VoidTicketingTime { get; set; }
        public int? CancelBy { get; set; }
        public DateTime? CancelOn { get; set; }
        public string? SuppilerReferenceKey { get; set; }
        /// <summary>
        /// AgentGrossFee is nullable, unlike the two price fields above, so null here means no
        /// value rather than zero.
        /// </summary>
        [Column("AgentGrossFee", TypeName = "decimal(13,5)")]
        public decimal? AgentGrossFee { get; set; }
        public int? ParentbookingId { get; set; }
        public bool Visa_IsGrouped { get; set; }
        public int? PackagebookingId { get; set; }
        /// <summary>
        /// SupplierDetails is non-nullable with null!, so the same "starts null until assigned"
        /// rule as the other such strings applies.
        /// </summary>
        public string SupplierDetails { get; set; } = null!;
        public string? DynamicPackageStatus { get; set; }
        public int? WalletID { get; set; }
        /// <summary>
        /// Cancel_Before, like CancelOn, is a nullable DateTime. Nothing here compares it with
        /// BookDate or TravelDate, so any ordering between these dates comes from the source.
        /// </summary>
        public DateTime? Cancel_Before { get; set; }
    }
}
