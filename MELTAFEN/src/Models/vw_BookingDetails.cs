/*
 * A booking-level summary with no passenger or segment fields, adding DisplayName, ReportingTo and
 * LevelId. It has no logic: amounts are plain decimals and counts plain shorts, so callers must
 * work out any totals themselves.
 */
using System;

namespace MELTAFEN.Models;

public class vw_BookingDetails
{
    public int BookingId { get; set; }

    /// <summary>
    /// Non-nullable, so an unset BookDate or CreatedOn reads DateTime.MinValue rather than null.
    /// </summary>
    public DateTime BookDate { get; set; }

    public string BookingType { get; set; }

    public string IPAddress { get; set; }

    public string PNRNo { get; set; }

    public bool? Air_IsTicketIssued { get; set; }

    public string EmailAddress { get; set; }

    public string MainPersonName { get; set; }

    /// <summary>
    /// Short counts max out at 32767. PaxCount is stored separately from the per-type counts and is
    /// not derived from them.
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

    public string PaymentType { get; set; }

    public DateTime? LPO_Date { get; set; }

    public string LPO_Number { get; set; }

    public string LPO_AuthorizeBy { get; set; }

    public string OBVATOReferenceId { get; set; }

    /// <summary>
    /// Non-nullable decimals default to 0, so an amount of 0 cannot be told apart from one that was
    /// never set.
    /// </summary>
    public decimal TotalAmount { get; set; }

    public decimal ServiceFee { get; set; }

    public decimal NetAmount { get; set; }

    public decimal Paid { get; set; }

    public decimal Remaining { get; set; }

    public string CurrencyCode { get; set; }

    public DateTime CreatedOn { get; set; }

    public string CreatedBy { get; set; }

    public int? UserId { get; set; }

    public string DisplayName { get; set; }

    public string OBVATO_BID { get; set; }

    public string TP_ProviderCode { get; set; }

    public string BookingDetail { get; set; }

    /// <summary>
    /// ReportingTo and LevelId are int? and may be null. The class does not check them against any
    /// other record.
    /// </summary>
    public int? ReportingTo { get; set; }

    public int? LevelId { get; set; }

    public int? Travellerid { get; set; }

    public DateTime? IssueDate { get; set; }

    public int? Issueuserid { get; set; }

    public long? OrderNo { get; set; }

    public long? RefOrderNo { get; set; }

    public int? SearchId { get; set; }
}
