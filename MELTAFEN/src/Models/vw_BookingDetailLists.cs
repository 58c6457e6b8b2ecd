/*
 * A flat record that puts booking-level data (amounts, payment, insurance, and hotel and air
 * summaries) beside one passenger's details and one flight segment's details, so an instance holds
 * one PaxId and one BookingSegmentID. It computes nothing: totals, counts and the paired
 * _Air_PNR_Booking fields are only as consistent as whatever fills them. Non-nullable value types
 * such as BookDate, TotalAmount and PaxId default to DateTime.MinValue or 0 when unset, while
 * nullable ones default to null.
 */
using System;

namespace MELTAFEN.Models;

public class vw_BookingDetailLists
{
    public int BookingId { get; set; }

    public string OBVATO_BID { get; set; }

    public DateTime BookDate { get; set; }

    /// <summary>
    /// This is the nullable partner of BookDate. BookDate always holds a value, DateTime.MinValue
    /// if it was never set, whereas this property can be null.
    /// </summary>
    public DateTime? BookDate_Air_PNR_Booking { get; set; }

    public string BookingType { get; set; }

    public DateTime? TravelDate { get; set; }

    public string IPAddress { get; set; }

    public string IPAddress_Air_PNR_Booking { get; set; }

    public string BookingDevice { get; set; }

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

    /// <summary>
    /// Short counts cap at 32767. Nothing here ties PaxCount to the other counts: for example,
    /// adult 2, child 1, infant 0 and senior null do not by themselves make PaxCount 3.
    /// </summary>
    public short AdultCount { get; set; }

    public short ChildCount { get; set; }

    public short InfantCount { get; set; }

    public short? SeniorCount { get; set; }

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
    /// A byte? holds only 0 to 255 rooms, or null.
    /// </summary>
    public byte? Hotel_TotalRooms { get; set; }

    public string PaymentType { get; set; }

    public DateTime? LPO_Date { get; set; }

    public string LPO_Number { get; set; }

    public string LPO_AuthorizeBy { get; set; }

    public string OBVATOReferenceId { get; set; }

    /// <summary>
    /// Money uses decimal, which keeps base-10 amounts such as 0.10 exact. NetAmount, Paid and
    /// Remaining are not derived from one another, so Remaining is not recomputed when Paid
    /// changes.
    /// </summary>
    public decimal TotalAmount { get; set; }

    public decimal ServiceFee { get; set; }

    /// <summary>
    /// These nullable per-type service fees sit apart from the non-nullable ServiceFee above, and
    /// nothing here sums them into it.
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
    /// A byte? limits the attempt count to 0 through 255.
    /// </summary>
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

    public decimal? SubAgentFee { get; set; }

    public string Dealcode { get; set; }

    public string ContactNo { get; set; }

    public int? HotelRating { get; set; }

    public int? NoOfNight { get; set; }

    public string HotelAddress { get; set; }

    public int? Travellerid { get; set; }

    /// <summary>
    /// Because this is a nullable Guid, a missing code is null rather than any Guid value.
    /// </summary>
    public Guid? EmailApproveCode { get; set; }

    public DateTime? Ins_ExpiryDate { get; set; }

    public string MeetGreet_BookingRefrenceNo { get; set; }

    public string Ins_Destination { get; set; }

    public string MeetGreet_ServiceName { get; set; }

    public DateTime? IssueDate { get; set; }

    public int? Issueuserid { get; set; }

    /// <summary>
    /// OrderNo and RefOrderNo are long?, so they hold values beyond int's 2147483647 limit.
    /// </summary>
    public long? OrderNo { get; set; }

    public long? RefOrderNo { get; set; }

    public string Type { get; set; }

    public string FirstName { get; set; }

    /// <summary>
    /// PaxId is a non-nullable int, so a record with no passenger still reports 0 here. The same
    /// applies to BookingSegmentID.
    /// </summary>
    public int PaxId { get; set; }

    public string LastName { get; set; }

    public string FullName { get; set; }

    public DateTime? DOB { get; set; }

    public string Title { get; set; }

    public string Gender { get; set; }

    public string DocumentNumber { get; set; }

    public string DocumentCountry { get; set; }

    public string DocumentNationality { get; set; }

    public DateTime? DocumentExpireDate { get; set; }

    public string TicketNo { get; set; }

    public byte? Hotel_RoomNo { get; set; }

    public string Hotel_BookingCode { get; set; }

    public string Hotel_BookingRefNo { get; set; }

    public bool? Hotel_IsConfirmed { get; set; }

    public bool? IsMainPerson { get; set; }

    /// <summary>
    /// These per-passenger amounts are all nullable. Total is stored, not computed, so BaseFare
    /// 100, Tax 20 and Other 5 do not by themselves make Total 125.
    /// </summary>
    public decimal? BaseFare { get; set; }

    public decimal? Tax { get; set; }

    public decimal? Other { get; set; }

    public decimal? PaxServiceFee { get; set; }

    public decimal? Total { get; set; }

    public decimal? PaxSubAgentFee { get; set; }

    public string RoomType { get; set; }

    public string RoomCategory { get; set; }

    public string PackageServiceName { get; set; }

    public int? ServiceItemId { get; set; }

    public string ServiceAttachment { get; set; }

    public int BookingSegmentID { get; set; }

    public string SegmentAirline { get; set; }

    public string FlightNo { get; set; }

    public string DeptCode { get; set; }

    public string ArrivalCode { get; set; }

    public string Classcode { get; set; }

    /// <summary>
    /// Departure and arrival times are nullable, and nothing checks that arrival comes after
    /// departure.
    /// </summary>
    public DateTime? DeptDateTime { get; set; }

    public DateTime? ArrivalDatetime { get; set; }

    public string SegmentClassName { get; set; }

    public int? SearchId { get; set; }
}
