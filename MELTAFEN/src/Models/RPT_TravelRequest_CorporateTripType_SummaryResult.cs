/*
 * Holds one row of a fare summary per company and trip type. It covers request count, price,
 * lowest and highest fare, and extra and saving with their percentages.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace MELTAFEN.Models;

public partial class RPT_TravelRequest_CorporateTripType_SummaryResult
{
    public string Company { get; set; }

    /// <summary>
    /// The header here has a space, so the attribute is needed, unlike TripType in the breakdown
    /// model.
    /// </summary>
    [Column("Trip Type")]
    public string TripType { get; set; }

    [Column("No of Request")]
    public int? NoofRequest { get; set; }

    public decimal? Price { get; set; }

    [Column("Lowest Fare")]
    public decimal? LowestFare { get; set; }

    public decimal? Extra { get; set; }

    [Column("Extra %")]
    public decimal? Extra1 { get; set; }

    [Column("Highest Fare")]
    public decimal? HighestFare { get; set; }

    public decimal? Saving { get; set; }

    /// <summary>
    /// Saving1 holds "Saving %" because Saving already names the amount.
    /// </summary>
    [Column("Saving %")]
    public decimal? Saving1 { get; set; }
}
