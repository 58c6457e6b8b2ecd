/*
 * Wider approved-order row. It adds PrefixOrderNo, TRPrefix, a journey name, a traveller id, a
 * trip reason and IsMyTrip, and makes TransNo and the dates nullable. [Column] attributes bind
 * Ordered_By, Approved_By, Booking_Detail and Pax_Detail to column names that contain spaces.
 * Booking_Detail and PNRNo are non-nullable here but start as null through null!.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace MELTAFEN.Models;

public partial class Usp_ApprovedOrderList_NewResult
{
    public string PrefixOrderNo { get; set; } = null!;

    public long? OrderNo { get; set; }

    public string Corporate { get; set; } = null!;

    public int? TransNo { get; set; }

    public string? TRPrefix { get; set; }

    public DateTime? ApprovedDate { get; set; }

    public int? HandlingConSultand { get; set; }

    public string? BookingType { get; set; }

    public DateTime? BookDate { get; set; }

    public string? journeyName { get; set; }

    [Column("Ordered By")]
    public string Ordered_By { get; set; } = null!;

    [Column("Approved By")]
    public string Approved_By { get; set; } = null!;

    public string? Status { get; set; }

    public DateTime? TravelDate { get; set; }

    [Column("Booking Detail")]
    public string Booking_Detail { get; set; } = null!;

    [Column("Pax Detail")]
    public string? Pax_Detail { get; set; }

    public string PNRNo { get; set; } = null!;

    public string? LPO_Number { get; set; }

    public decimal? Total { get; set; }

    public int? CorporateId { get; set; }

    public int? UserId { get; set; }

    public int? Travellerid { get; set; }

    public int? Approveuserid { get; set; }

    public string? DocumentNumber { get; set; }

    public int? ReportingTouserid { get; set; }

    public long? MasterPNRNo { get; set; }

    public int? BranchId { get; set; }

    public string? NextApprovalId { get; set; }

    public string? TripReason { get; set; }

    /// <summary>
    /// IsMyTrip is an int rather than a bool, and this type places no limit on its values.
    /// </summary>
    public int IsMyTrip { get; set; }
}
