/*
 * Holds one row of travel request counts per company and booking reason, split by policy and
 * status. Each count is paired with its percentage.
 */
using System.ComponentModel.DataAnnotations.Schema;

namespace MELTAFEN.Models;

public partial class RPT_TravelRequest_CorporateBookingReason_BreakDownResult
{
    public string Company { get; set; }

    [Column("Booking Reason")]
    public string BookingReason { get; set; }

    /// <summary>
    /// Nullable count of requests, like every count and percentage here.
    /// </summary>
    [Column("Total Travel Request")]
    public int? TotalTravelRequest { get; set; }

    [Column("In Policy")]
    public int? InPolicy { get; set; }

    /// <summary>
    /// Each count name is already used, so the matching "%" column gets the same name with a 1
    /// suffix. InPolicy1, Pending1 and Booked1 all follow this rule.
    /// </summary>
    [Column("In Policy %")]
    public decimal? InPolicy1 { get; set; }

    [Column("Out Policy")]
    public int? OutPolicy { get; set; }

    [Column("Out Policy %")]
    public decimal? OutPolicy1 { get; set; }

    public int? Pending { get; set; }

    [Column("Pending %")]
    public decimal? Pending1 { get; set; }

    public int? Rejected { get; set; }

    [Column("Rejected %")]
    public decimal? Rejected1 { get; set; }

    public int? Approved { get; set; }

    [Column("Approved %")]
    public decimal? Approved1 { get; set; }

    public int? NotAvailed { get; set; }

    [Column("NotAvailed %")]
    public decimal? NotAvailed1 { get; set; }

    public int? Booked { get; set; }

    [Column("Booked %")]
    public decimal? Booked1 { get; set; }
}
