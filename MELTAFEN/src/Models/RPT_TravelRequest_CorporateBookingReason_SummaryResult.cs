/*
 * Holds one row of a fare summary per company and booking reason: request count, price, lowest and
 * highest fare, with extra and saving amounts and their percentages.
 */
using System.ComponentModel.DataAnnotations.Schema;

namespace MELTAFEN.Models;

public partial class RPT_TravelRequest_CorporateBookingReason_SummaryResult
{
    public string Company { get; set; }

    [Column("Booking Reason")]
    public string BookingReason { get; set; }

    [Column("No of Request")]
    public int? NoofRequest { get; set; }

    public decimal? Price { get; set; }

    [Column("Lowest Fare")]
    public decimal? LowestFare { get; set; }

    public decimal? Extra { get; set; }

    /// <summary>
    /// Extra1 and Saving1 hold the "%" columns because Extra and Saving already name the amounts.
    /// </summary>
    [Column("Extra %")]
    public decimal? Extra1 { get; set; }

    [Column("Highest Fare")]
    public decimal? HighestFare { get; set; }

    public decimal? Saving { get; set; }

    [Column("Saving %")]
    public decimal? Saving1 { get; set; }
}
