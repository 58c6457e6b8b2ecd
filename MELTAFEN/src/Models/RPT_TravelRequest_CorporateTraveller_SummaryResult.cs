/*
 * Holds one row of a fare summary per company and traveller. It covers request count, price,
 * lowest and highest fare, and extra and saving with their percentages.
 */
using System.ComponentModel.DataAnnotations.Schema;

namespace MELTAFEN.Models;

public partial class RPT_TravelRequest_CorporateTraveller_SummaryResult
{
    public string Company { get; set; }

    public string Traveller { get; set; }

    [Column("No of Request")]
    public int? NoofRequest { get; set; }

    public decimal? Price { get; set; }

    [Column("Lowest Fare")]
    public decimal? LowestFare { get; set; }

    public decimal? Extra { get; set; }

    /// <summary>
    /// The "%" column binds to Extra1, since the name Extra belongs to the amount.
    /// </summary>
    [Column("Extra %")]
    public decimal? Extra1 { get; set; }

    [Column("Highest Fare")]
    public decimal? HighestFare { get; set; }

    public decimal? Saving { get; set; }

    [Column("Saving %")]
    public decimal? Saving1 { get; set; }
}
