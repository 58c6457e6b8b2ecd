/*
 * Holds one row of travel request counts per company and department, split by policy and status.
 * Each count is paired with a percentage whose property carries a 1 suffix.
 */
using System.ComponentModel.DataAnnotations.Schema;

namespace MELTAFEN.Models;

public partial class RPT_TravelRequest_CorporateDepartment_BreakDownResult
{
    public string Company { get; set; }

    public string Department { get; set; }

    /// <summary>
    /// The spaced header needs the attribute. Department and Company have none, so they bind by
    /// name.
    /// </summary>
    [Column("Total Travel Request")]
    public int? TotalTravelRequest { get; set; }

    [Column("In Policy")]
    public int? InPolicy { get; set; }

    /// <summary>
    /// A decimal share beside the int count above. The "%" header cannot be a C# name, and InPolicy
    /// is taken, so the suffix 1 is used.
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
