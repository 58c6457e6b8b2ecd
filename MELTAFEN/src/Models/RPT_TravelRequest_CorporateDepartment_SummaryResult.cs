/*
 * Holds one row of a fare summary per company and department. It gives request count, price,
 * lowest and highest fare, and the extra and saving amounts with their percentages.
 */
using System.ComponentModel.DataAnnotations.Schema;

namespace MELTAFEN.Models;

public partial class RPT_TravelRequest_CorporateDepartment_SummaryResult
{
    public string Company { get; set; }

    public string Department { get; set; }

    [Column("No of Request")]
    public int? NoofRequest { get; set; }

    public decimal? Price { get; set; }

    [Column("Lowest Fare")]
    public decimal? LowestFare { get; set; }

    public decimal? Extra { get; set; }

    /// <summary>
    /// The suffix 1 separates this "%" column from the Extra amount above. Saving1 follows the same
    /// rule.
    /// </summary>
    [Column("Extra %")]
    public decimal? Extra1 { get; set; }

    [Column("Highest Fare")]
    public decimal? HighestFare { get; set; }

    public decimal? Saving { get; set; }

    [Column("Saving %")]
    public decimal? Saving1 { get; set; }
}
