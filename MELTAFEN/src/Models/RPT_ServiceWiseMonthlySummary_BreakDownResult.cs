/*
 * Holds one row of a monthly breakdown by service. It pairs a count with a total and an average
 * for flights, hotels, meet-and-greet and insurance. Counts are nullable ints and money and
 * averages are nullable decimals, so any figure may be empty for a month.
 */
using System.ComponentModel.DataAnnotations.Schema;

namespace MELTAFEN.Models;

public partial class RPT_ServiceWiseMonthlySummary_BreakDownResult
{
    /// <summary>
    /// Kept as a string with no attribute, so it carries whatever month-year text the result
    /// supplies rather than a date.
    /// </summary>
    public string BookMonthYear { get; set; }

    [Column("Trip Taken")]
    public int? TripTaken { get; set; }

    [Column("Flight Total Amount")]
    public decimal? FlightTotalAmount { get; set; }

    [Column("Avg Trip Cost")]
    public decimal? AvgTripCost { get; set; }

    [Column("Actual Nights")]
    public int? ActualNights { get; set; }

    [Column("Hotel Total Amount")]
    public decimal? HotelTotalAmount { get; set; }

    [Column("Avg Hotel Rate")]
    public decimal? AvgHotelRate { get; set; }

    [Column("MeetGreet Booked")]
    public int? MeetGreetBooked { get; set; }

    [Column("MeetGreet Cost")]
    public decimal? MeetGreetCost { get; set; }

    /// <summary>
    /// The header is "Average Cost" with no service prefix, and the attribute must match that exact
    /// text.
    /// </summary>
    [Column("Average Cost")]
    public decimal? AverageCost { get; set; }

    [Column("Insurance Booked")]
    public int? InsuranceBooked { get; set; }

    [Column("Insurance Cost")]
    public decimal? InsuranceCost { get; set; }

    /// <summary>
    /// A day count held as an int, while the average of it below is a decimal, so fractional
    /// averages are kept.
    /// </summary>
    [Column("No of Days")]
    public int? NoofDays { get; set; }

    [Column("Average No of Days")]
    public decimal? AverageNoofDays { get; set; }

    [Column("Average Cost Per Day")]
    public decimal? AverageCostPerDay { get; set; }
}
