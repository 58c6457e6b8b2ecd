/*
 * Holds one traveller's entry within a booking as a flat set of get/set properties: identity and
 * travel documents, per-person fare, fee, tax and discount amounts, hotel, package, activity and
 * transfer details, baggage, meal and seat add-ons, visa processing data, and void, cancel and
 * refund markers. No property computes or checks another, so every value, totals and names
 * included, stays exactly as assigned. The Booking property holds a BookMaster beside the plain
 * BookingId number. The RefundRequest collection starts empty, so callers can add to it or loop
 * over it straight after construction.
 */
using System;
using System.Collections.Generic;

#nullable disable

namespace MELTAFEN.Models
{
    public class BookPaxDetails
    {
        /// <summary>
        /// Seeds RefundRequest with an empty HashSet so code can add to it or enumerate it without
        /// a null check; a HashSet also ignores an Add of an item it already holds by equality.
        /// </summary>
        public BookPaxDetails()
        {
            RefundRequest = new HashSet<RefundRequest>();
        }

        /// <summary>
        /// Non-nullable, so a freshly built object reports 0 here until a value is assigned.
        /// </summary>
        public int PaxId { get; set; }
        public int BookingId { get; set; }
        public string Type { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        /// <summary>
        /// Stored apart from FirstName, MiddleName and LastName; nothing here builds it from them,
        /// so changing a name part leaves FullName as it was.
        /// </summary>
        public string FullName { get; set; }
        /// <summary>
        /// Nullable, so null means no date is held, and any comparison or age calculation has to
        /// handle null first.
        /// </summary>
        public DateTime? DOB { get; set; }
        public string Title { get; set; }
        public string Gender { get; set; }
        public string DocumentNumber { get; set; }
        public string DocumentCountry { get; set; }
        public string DocumentNationality { get; set; }
        public DateTime? DocumentExpireDate { get; set; }
        public string TicketNo { get; set; }
        /// <summary>
        /// An int? holds at most 2,147,483,647, so an identifier with more than ten digits cannot
        /// be stored here, unlike the string DocumentNumber.
        /// </summary>
        public int? CivilID { get; set; }
        /// <summary>
        /// A byte? spans 0 to 255; an int of 256 needs a cast to fit, and in an unchecked context
        /// that cast wraps to 0.
        /// </summary>
        public byte? Hotel_RoomNo { get; set; }
        public string Hotel_BookingCode { get; set; }
        public string Hotel_BookingRefNo { get; set; }
        public bool? Hotel_IsConfirmed { get; set; }
        public bool? IsMainPerson { get; set; }
        /// <summary>
        /// BaseFare, Tax, Other, ServiceFee and Total are independent nullable decimals and Total
        /// is not derived from the others; summing with + gives null if any operand is null, for
        /// example 100m + 20m + null is null.
        /// </summary>
        public decimal? BaseFare { get; set; }
        public decimal? Tax { get; set; }
        public decimal? Other { get; set; }
        public decimal? ServiceFee { get; set; }
        public decimal? Total { get; set; }
        public decimal? SubAgentFee { get; set; }
        public string RoomType { get; set; }
        public string RoomCategory { get; set; }
        public string PackageServiceName { get; set; }
        public int? PackageId { get; set; }
        public int? ServiceId { get; set; }
        public int? ServiceItemId { get; set; }
        public int? ServicePriceId { get; set; }
        public string ServiceAttachment { get; set; }
        public string PackageConfirmationNo { get; set; }
        public string PackageUserId { get; set; }
        public string RoomId { get; set; }
        /// <summary>
        /// Fee, deposit, markup and discount amounts are stored separately with no rule linking
        /// them to Total or to each other.
        /// </summary>
        public decimal? GrossServiceFee { get; set; }
        public decimal? DepositAmt { get; set; }
        public decimal? MarkupFee { get; set; }
        public decimal? AdditionalFee { get; set; }
        public decimal? AgencyFee { get; set; }
        public decimal? AutoDiscount { get; set; }
        public decimal? ManualDiscount { get; set; }
        public int? ProfileId { get; set; }
        public int? VoidedBy { get; set; }
        public DateTime? VoidDate { get; set; }
        /// <summary>
        /// Kept apart from BaseFare; nothing here copies one into the other, so both stay as last
        /// assigned.
        /// </summary>
        public decimal? OriginalBaseFare { get; set; }
        public int? VoidedRefNo { get; set; }
        public string Email { get; set; }
        public string Phone { get; set; }
        public string Address { get; set; }
        /// <summary>
        /// Baggage weights are text while their amounts are nullable decimals; the Kg strings are
        /// not parsed here, so weight arithmetic needs a parse first.
        /// </summary>
        public string CabinFromBaggageKg { get; set; }
        public decimal? CabinFromBaggageAmount { get; set; }
        public string CabinToBaggageKg { get; set; }
        public decimal? CabinToBaggageAmount { get; set; }
        public string FromBaggageKg { get; set; }
        public decimal? FromBaggageAmount { get; set; }
        public string ToBaggageKg { get; set; }
        public decimal? ToBaggageAmount { get; set; }
        /// <summary>
        /// VATAmount is not worked out from VATRate; a rate of 5 with VATAmount unset still reads
        /// VATAmount as null.
        /// </summary>
        public decimal? VATRate { get; set; }
        public decimal? VATAmount { get; set; }
        public decimal? inputVAT { get; set; }
        public int? VatCode { get; set; }
        public string MeetGreet_Nationality { get; set; }
        public bool? IsEboosIssue { get; set; }
        public string ReferenceNo { get; set; }
        public string FareBasisCode { get; set; }
        public string GM_TravelerId { get; set; }
        public string CarrierCode_MembershipID { get; set; }
        public decimal? VATNotApplicable { get; set; }
        public string TicketType { get; set; }
        public string CostCentreName { get; set; }
        public DateTime? DocumentIssueDate { get; set; }
        public string DocumentType { get; set; }
        public string Visa_Attachment { get; set; }
        /// <summary>
        /// A plain bool, so it defaults to false, whereas the nullable flags around it default to
        /// null and keep null distinct from false.
        /// </summary>
        public bool IsTakaFulPush { get; set; }
        public string MiddleName { get; set; }
        public string DocumentIssuePlace { get; set; }
        public string Visa_AttachmentPassport { get; set; }
        public string Visa_AttchmentExtra1 { get; set; }
        public string Visa_AttchmentExtra2 { get; set; }
        public string Visa_AttchmentExtra3 { get; set; }
        public string Visa_PostedApplication { get; set; }
        public string Visa_ConfirmVisa { get; set; }
        public bool? IsVisaattchment_EmailSend { get; set; }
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
        public int? RobotId { get; set; }
        public bool? IsAttachmentVerficied { get; set; }
        public string AgencyName { get; set; }
        public string FatherName { get; set; }
        public string Visa_ChildDOBCert_Attachment { get; set; }
        public string Visa_ChildParentPassport_Attachment { get; set; }
        public string Audit_IP { get; set; }
        public string Audit_User { get; set; }
        public string TourType { get; set; }
        /// <summary>
        /// PackageFromDate/PackageToDate and the later FromDate/ToDate are separate pairs; nothing
        /// here ties them together or checks that the end comes after the start.
        /// </summary>
        public DateTime? PackageFromDate { get; set; }
        public DateTime? PackageToDate { get; set; }
        /// <summary>
        /// Quantity and the later Quntity are separate int? properties; writing one leaves the
        /// other unchanged.
        /// </summary>
        public int? Quantity { get; set; }
        public string PickupLocation { get; set; }
        public string DropLocation { get; set; }
        public string FlightNo { get; set; }
        /// <summary>
        /// Pick-up and drop times are strings, so no time format is enforced.
        /// </summary>
        public string PickUPTime { get; set; }
        public string DropTime { get; set; }
        public string PackageNotes { get; set; }
        public string PackageName { get; set; }
        public DateTime? FromDate { get; set; }
        public DateTime? ToDate { get; set; }
        public int? Quntity { get; set; }
        public string PackageOnRequest { get; set; }
        public int? HotelRoomMasterId { get; set; }
        /// <summary>
        /// Non-nullable decimal, so it defaults to 0 and cannot express "not set" the way the
        /// nullable amounts can.
        /// </summary>
        public decimal RefundInsurancePrice { get; set; }
        public string TaxCode { get; set; }
        public string FirstNameAR { get; set; }
        public string MiddleNameAR { get; set; }
        public string LastNameAR { get; set; }
        public string BirthPlaceAR { get; set; }
        public string DocumentIssuePlaceAR { get; set; }
        public string MotherNameAR { get; set; }
        public string FatherNameAR { get; set; }
        public string Visa_Relationship { get; set; }
        public string TicketRef { get; set; }
        public string EMDType { get; set; }
        public string EMDDescription { get; set; }
        /// <summary>
        /// Also non-nullable, so an entry with no extra service reads 0 here rather than null.
        /// </summary>
        public decimal ExtraServicePrice { get; set; }
        public string ExtraServiceDetails { get; set; }
        /// <summary>
        /// CancelBy, CancelDate and CancelRefNo, like VoidedBy, VoidDate and VoidedRefNo, are set
        /// independently; nothing here keeps the three in step.
        /// </summary>
        public int? CancelBy { get; set; }
        public DateTime? CancelDate { get; set; }
        public int? CancelRefNo { get; set; }
        public decimal? AgentGrossFee { get; set; }
        public int? ParentPaxId { get; set; }
        public string VisaCurrentFileNo { get; set; }
        public string VisaTargetFileNo { get; set; }
        public string VisaUsageStatus { get; set; }
        public DateTime? VisaValidityDate { get; set; }
        public DateTime? VisaFirstUsage { get; set; }
        public int? VisaRemainingDays { get; set; }
        public DateTime? VisaLastEntry { get; set; }
        public DateTime? VisaLastExit { get; set; }
        public DateTime? VisaStayUntil { get; set; }
        public DateTime? VisaExpiryDate { get; set; }
        public DateTime? VisaStatusUpdatedOn { get; set; }
        public int? VisaNextStayDuration { get; set; }
        public int? ParentReferenceNo { get; set; }
        public decimal? FromMealAmount { get; set; }
        public string FromMeal { get; set; }
        public decimal? ToMealAmount { get; set; }
        public string ToMeal { get; set; }
        public string VisaUIDNumber { get; set; }
        public string ActivitiesTourOption { get; set; }
        public string ActivitiesTransferName { get; set; }
        public string ActivitiesTransferTiming { get; set; }
        public int? VisaGroupingId { get; set; }
        public string FromSeats { get; set; }
        public decimal? FromSeatAmount { get; set; }
        public string ToSeats { get; set; }
        public decimal? ToSeatAmount { get; set; }
        public string Visa_AttachmentReturnAirTicket { get; set; }
        public string Visa_AttachmentHotelReservation { get; set; }
        public string Visa_AttachmentCoverPage { get; set; }
        public int? OptionPaxCount { get; set; }
        public decimal? SupplierTotalAmount { get; set; }
        public string SupplierCurrency { get; set; }
        public string VisaFileNo { get; set; }
        public DateTime? VisaEnteredDate { get; set; }
        public DateTime? VisaExitedDate { get; set; }
        /// <summary>
        /// Each visa text value, such as Visa_Religion, and its matching _GenericID number are
        /// stored separately, so updating one does not update the other.
        /// </summary>
        public int? Visa_Gender_GenericID { get; set; }
        public int? Visa_Nationality_GenericID { get; set; }
        public int? Visa_Religion_GenericID { get; set; }
        public int? Visa_PassportType_GenericID { get; set; }
        public int? Visa_MaritalStatus_GenericID { get; set; }
        public int? Visa_Education_GenericID { get; set; }
        public int? Visa_Profession_GenericID { get; set; }
        public int? Visa_Faith_GenericID { get; set; }
        public string Visa_Faith { get; set; }
        public string VisaDeposit_Remark { get; set; }
        public decimal? Supplier_Deposit { get; set; }
        public string VisaApplicationNo { get; set; }
        public DateTime? VisaReceiveDate { get; set; }
        public string VisaNO { get; set; }
        public bool? IsVMSPost { get; set; }
        public string AppliedVisaServiceFeeID { get; set; }
        public string VisaParentRefNo { get; set; }
        public bool? IsVisaVerified { get; set; }
        public string SupplierStatus { get; set; }
        public decimal? Visa_InsuranceAmt { get; set; }
        public string VerifiedBy { get; set; }
        public DateTime? VerifiedOn { get; set; }
        public string VisaRemark { get; set; }
        public string ImmigrationRVNo { get; set; }
        public string DiscountReason { get; set; }
        public string VisaCancelRemark { get; set; }
        public decimal? Ins_CommissionAmt { get; set; }
        /// <summary>
        /// A short? caps each count at 32,767.
        /// </summary>
        public short? AdultCount { get; set; }
        public short? ChildCount { get; set; }
        public decimal? CommissionAmt { get; set; }
        public decimal? CommissionPer { get; set; }
        public string Visa_Category { get; set; }
        public int? Visa_Category_GenericID { get; set; }
        public string Visa_SubCategory { get; set; }
        public int? Visa_SubCategory_GenericID { get; set; }
        public string OfflineTransType { get; set; }
        public string VehicleType { get; set; }
        public string VehicleName { get; set; }
        public string DriverName { get; set; }
        public string DriverContact { get; set; }
        public string OtherType { get; set; }
        public string A2AMasterPNR { get; set; }
        public string VisaMasterPNR { get; set; }
        public string DepositIIMID { get; set; }
        public string DepositTrackingNo { get; set; }
        public string Ins_PassportAttachment { get; set; }
        public string Visa_SpouseName { get; set; }
        public string VisaDepositRefundStatus { get; set; }
        public string Visa_InsuranceFile { get; set; }
        public string TotalCarbonEmission { get; set; }
        public int? RefundById { get; set; }
        public int? Visa_Relationship_GenericID { get; set; }
        /// <summary>
        /// Non-nullable decimals defaulting to 0; because points are decimal, fractional point
        /// values are accepted.
        /// </summary>
        public decimal BounzAppliedAmount { get; set; }
        public decimal BounzAppliedPoints { get; set; }
        public DateTime? VisaOverstayEmailFollowUpDate { get; set; }
        public DateTime? VisaOverstayEmailFollowUpUpdatedOn { get; set; }
        public int? VisaOverstayEmailFollowUpUpdatedBy { get; set; }
        public string VisaOverstayEmailFollowUpRemark { get; set; }

        /// <summary>
        /// Virtual reference to the related BookMaster; nothing in this class keeps it consistent
        /// with BookingId, so assigning one leaves the other as it was.
        /// </summary>
        public virtual BookMaster Booking { get; set; }
        /// <summary>
        /// The public setter lets callers replace the set, including with null, which undoes the
        /// empty set the constructor provides.
        /// </summary>
        public virtual ICollection<RefundRequest> RefundRequest { get; set; }
        /// <summary>
        /// Nullable flags kept apart from CancelDate and VoidDate, so an entry can carry a
        /// CancelDate while IsCancelled is still null.
        /// </summary>
        public bool? IsCancelled { get; set; }
        public bool? IsVoidedByAgent { get; set; }
    }
}
