/*
 * Holds one booking's full set of details as plain, flat data: identity, dates, traveller counts,
 * air, hotel, insurance, other-service fields, payment and fee amounts, and audit fields. It has
 * no behaviour, so every value is exactly what the code that fills it assigned. Non-nullable value
 * properties always read as their type default when unset, while nullable ones can read as null.
 * It carries every property of Vw_BookMasterDetails, with the same names and types, plus six more
 * at the end.
 */
using System;

namespace MELTAFEN.Models
{
    /// <summary>
    /// There is no constructor and no validation, so a new instance has null strings, null nullable
    /// values, 0 for numbers and DateTime.MinValue for BookDate and CreatedOn until they are set.
    /// </summary>
    public class Vw_BookMasterAllDetails
    {
		
		public int BookingId { get; set; }
        public string OBVATO_BID { get; set; }
        /// <summary>
        /// BookDate is a non-nullable DateTime, so an unset value reads as DateTime.MinValue rather
        /// than null. BookDate_Air_PNR_Booking is nullable and reads as null when unset, so the two
        /// must be checked differently.
        /// </summary>
        public DateTime BookDate { get; set; }
        public DateTime? BookDate_Air_PNR_Booking { get; set; }
        public string BookingType { get; set; }
        public DateTime? TravelDate { get; set; }
        public string IPAddress { get; set; }
        public string IPAddress_Air_PNR_Booking { get; set; }
        public string BookingDevice { get; set; }
        /// <summary>
        /// Is_Booking_Success, like the other bool? flags here, has three states. Null is distinct
        /// from false, so a test such as == false does not match an unset value.
        /// </summary>
        public bool? Is_Booking_Success { get; set; }
        public int? UserId { get; set; }
        public int? UserId_Air_PNR_Booking { get; set; }
        public int? CorporateId { get; set; }
        public int? SubAgencyId { get; set; }
        public string PNRNo { get; set; }
        public string TP_UniversalRecord { get; set; }
        public string TP_ProviderCode { get; set; }
        public bool? Air_IsTicketIssued { get; set; }
        public string EmailAddress { get; set; }
        public string MainPersonName { get; set; }
        public short AdultCount { get; set; }
        public short ChildCount { get; set; }
        public short InfantCount { get; set; }
        public short? SeniorCount { get; set; }
        /// <summary>
        /// PaxCount is stored on its own and is not computed from the other counts. For example,
        /// with AdultCount 2, ChildCount 1 and InfantCount 0 assigned, PaxCount stays 0 unless it
        /// is set too. Each count is a short, capped at 32767.
        /// </summary>
        public short PaxCount { get; set; }
        public int? Ins_PolicyId { get; set; }
        public string Ins_PolicyNumber { get; set; }
        public string Ins_CertificateNo { get; set; }
        public string Ins_Product { get; set; }
        public string Ins_Duration { get; set; }
        public bool? Ins_IsAnualTrip { get; set; }
        public string Ins_AreaOfCover { get; set; }
        public bool? Ins_Is_EmergencyMedicalType { get; set; }
        public bool? Ins_Is_TravelInconvenienceType { get; set; }
        public bool? Ins_Is_TerrorismCoverages { get; set; }
        public bool? Ins_Is_AdventureSportExtension { get; set; }
        public string Hotel_DestinationCode { get; set; }
        public DateTime? Hotel_Checkout { get; set; }
        /// <summary>
        /// Hotel_TotalRooms and AttemptCount are byte?, so they hold only 0 to 255. Casting a
        /// larger int into either wraps or throws, depending on the checked context.
        /// </summary>
        public byte? Hotel_TotalRooms { get; set; }
        public string PaymentType { get; set; }
        public DateTime? LPO_Date { get; set; }
        public string LPO_Number { get; set; }
        public string LPO_AuthorizeBy { get; set; }
        public string OBVATOReferenceId { get; set; }
        public decimal TotalAmount { get; set; }
        public decimal ServiceFee { get; set; }
        /// <summary>
        /// The per-passenger fees are nullable. In C#, ADT_SF + CNN_SF gives null if either is
        /// null, for example 10 + null is null. Sums need ?? 0 or GetValueOrDefault to produce a
        /// number.
        /// </summary>
        public decimal? ADT_SF { get; set; }
        public decimal? CNN_SF { get; set; }
        public decimal? INF_SF { get; set; }
        public decimal PG_ServiceFee { get; set; }
        public decimal NetAmount { get; set; }
        public decimal Paid { get; set; }
        public int? PG_ReceiptId { get; set; }
        /// <summary>
        /// Remaining is stored, not derived. With NetAmount 100 and Paid 40 assigned, Remaining
        /// stays 0 unless it is set to 60 as well, so nothing keeps the three consistent.
        /// </summary>
        public decimal Remaining { get; set; }
        public byte? AttemptCount { get; set; }
        public string CurrencyCode { get; set; }
        public string BookingDetail { get; set; }
        public DateTime CreatedOn { get; set; }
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
        public string AgencyName { get; set; }
        public string CompanyName { get; set; }
        public bool? Air_UccfSupportOn { get; set; }
        public string DisplayName { get; set; }
        public decimal? SubAgentFee { get; set; }
        public int? LanguageId { get; set; }
        public int? Travellerid { get; set; }
        public int? ReportingTo { get; set; }
        public int? LevelId { get; set; }
        public string GLAccountNo { get; set; }
        public int? HotelRating { get; set; }
        public string HotelAddress { get; set; }
        public int? NoOfNight { get; set; }
        public string ContactNo { get; set; }
        public string Dealcode { get; set; }
        public DateTime? Ins_ExpiryDate { get; set; }
        public DateTime? IssueDate { get; set; }
        public int? Issueuserid { get; set; }
        public long? OrderNo { get; set; }
        public long? RefOrderNo { get; set; }
        public int? SearchId { get; set; }
        /// <summary>
        /// EmailApproveCode is a nullable Guid and reads as null when unset, which is distinct from
        /// Guid.Empty.
        /// </summary>
        public Guid? EmailApproveCode { get; set; }
        public string MeetGreet_BookingRefrenceNo { get; set; }
        public string Ins_Destination { get; set; }
        public string MeetGreet_ServiceName { get; set; }
        public string HotelCode { get; set; }
        public short? CRRequest { get; set; }
        public long? MasterPNRNo { get; set; }
        public decimal? Cash { get; set; }
        public decimal? OfflineCC { get; set; }
        public decimal? OfflinePaymentFee { get; set; }
        public decimal? Cheque { get; set; }
        public string QuoteNo { get; set; }
        public decimal? InvoiceAmount { get; set; }
        public string CRVoucherNo { get; set; }
        public string UCCF { get; set; }
        public string Remarks { get; set; }
        public string LPOAttachment { get; set; }
        public decimal? CRVoucherAmount { get; set; }
        public int? ReportedBy { get; set; }
        public DateTime? ReportedOn { get; set; }
        public DateTime? RefreshDate { get; set; }
        public int? RefreshBy { get; set; }
        public int? VerifyBy { get; set; }
        public DateTime? VerifyOn { get; set; }
        public decimal? GrossServiceFee { get; set; }
        public decimal? MarkupFee { get; set; }
        public decimal? AgencyFee { get; set; }
        public decimal? AutoDiscount { get; set; }
        public decimal? ManualDiscount { get; set; }
        public int? TripType { get; set; }
        public decimal? UCCF_Payment { get; set; }
        public bool? IsAgencyPayment { get; set; }
        public string journeyName { get; set; }
        public int? OtherService_Type { get; set; }
        public DateTime? Otherservice_ToDate { get; set; }
        public string Otherservice_Duration { get; set; }
        public string Otherservice_Location { get; set; }
        public string Otherservice_Description { get; set; }
        public bool? IsTRdone { get; set; }
        public bool? IsTRRequest { get; set; }
        public string ServiceCityName { get; set; }
        public string ServiceTypeName { get; set; }
        public string TripTypeName { get; set; }
        /// <summary>
        /// ServiceType_Name and ServiceTypeName are separate properties with no link between them.
        /// Setting one leaves the other unchanged.
        /// </summary>
        public string ServiceType_Name { get; set; }
        public int? Branchid { get; set; }
        /// <summary>
        /// These six properties, from CostCentreName through SourceName, exist only on this type.
        /// An object copied from Vw_BookMasterDetails leaves them at null, including the nullable
        /// DepositAmount and Supplier_Deposit.
        /// </summary>
        public string CostCentreName { get; set; }
        public string TP_PCC { get; set; }
        public decimal? DepositAmount { get; set; }
        public decimal? Supplier_Deposit { get; set; }
        public string PaymentRequestType { get; set; }
        public string SourceName { get; set; }

    }
}
