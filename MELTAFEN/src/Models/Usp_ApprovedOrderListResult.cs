/*
 * Row for approved orders, with order, corporate, booking, approval, PNR and total fields. Four
 * properties carry [Column] names containing spaces, so OrderedBy, for example, binds to a column
 * literally named "Ordered By". ApprovedDate and BookDate are non-nullable DateTime and read
 * DateTime.MinValue if never set, whereas TravelDate is nullable.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace MELTAFEN.Models;

public partial class Usp_ApprovedOrderListResult
{
    public long? OrderNo { get; set; }

    public string Corporate { get; set; } = null!;

    public int TransNo { get; set; }

    public DateTime ApprovedDate { get; set; }

    public string BookingType { get; set; } = null!;

    public DateTime BookDate { get; set; }

    [Column("Ordered By")]
    public string OrderedBy { get; set; } = null!;

    [Column("Approved By")]
    public string ApprovedBy { get; set; } = null!;

    public string Status { get; set; } = null!;

    public DateTime? TravelDate { get; set; }

    [Column("Booking Detail")]
    public string? BookingDetail { get; set; }

    [Column("Pax Detail")]
    public string? PaxDetail { get; set; }

    public string? PNRNo { get; set; }

    public string? LPO_Number { get; set; }

    public decimal? Total { get; set; }

    public int? CorporateId { get; set; }

    public int? UserId { get; set; }

    public int? Approveuserid { get; set; }

    public string? DocumentNumber { get; set; }

    public int? ReportingTouserid { get; set; }

    public long? MasterPNRNo { get; set; }

    public int? BranchId { get; set; }

    /// <summary>
    /// NextApprovalId is a string, while the other id fields here are int?.
    /// </summary>
    public string? NextApprovalId { get; set; }
}
