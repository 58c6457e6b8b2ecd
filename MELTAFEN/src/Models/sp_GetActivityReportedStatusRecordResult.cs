/*
 * Plain data holder with no logic for one reported passenger entry. It carries contact details,
 * booking and service ids, dates, supplier names and four remark texts.
 */
using System;

namespace MELTAFEN.Models;

public class sp_GetActivityReportedStatusRecordResult
{
    /// <summary>
    /// BookTROtherPaxId is the only non-nullable numeric member and reads zero when unset; every
    /// other number and date is nullable.
    /// </summary>
    public int BookTROtherPaxId { get; set; }

    public string Type { get; set; }

    public string Email { get; set; }

    public string Phone { get; set; }

    public int? ReportedBy { get; set; }

    public DateTime? ReportedDate { get; set; }

    public string FullName { get; set; }

    public int? Bookingid { get; set; }

    public string PackageNotes { get; set; }

    public string TicketNo { get; set; }

    public int? ServiceId { get; set; }

    public int? ServiceItemId { get; set; }

    public string TicketType { get; set; }

    public string TourType { get; set; }

    public string PackageName { get; set; }

    public string ActivitiesTourOption { get; set; }

    public DateTime? IssueDate { get; set; }

    public DateTime? TravelDate { get; set; }

    public int? UserId { get; set; }

    public int? CorporateId { get; set; }

    public int? SubAgencyId { get; set; }

    /// <summary>
    /// PNRNo is text while MasterPNRNo is a nullable long, and the class does not relate them.
    /// </summary>
    public string PNRNo { get; set; }

    public long? MasterPNRNo { get; set; }

    public string ManualSupplier { get; set; }

    public string Supplier { get; set; }

    public string PaymentRemarks { get; set; }

    public string InternalRemarks { get; set; }

    public string ExternalRemarks { get; set; }

    public string Remarks { get; set; }
}
