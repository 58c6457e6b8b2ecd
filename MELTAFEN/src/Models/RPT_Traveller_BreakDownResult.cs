/*
 * Holds one row of spend per company and traveller across flights, hotels, meet-and-greet and
 * insurance. For each service it gives a count, a total cost, and an average.
 */
using System.ComponentModel.DataAnnotations.Schema;

namespace MELTAFEN.Models;

public partial class RPT_Traveller_BreakDownResult
{
    public string Company { get; set; }

    public string Traveller { get; set; }

    /// <summary>
    /// Counts are nullable ints and costs and averages are nullable decimals, so any service may be
    /// empty for a traveller.
    /// </summary>
    [Column("Flight Trip Taken")]
    public int? FlightTripTaken { get; set; }

    [Column("Flight Cost")]
    public decimal? FlightCost { get; set; }

    [Column("Flight Average Trip Cost")]
    public decimal? FlightAverageTripCost { get; set; }

    [Column("Hotel Actual Nights")]
    public int? HotelActualNights { get; set; }

    [Column("Hotel Total Amount")]
    public decimal? HotelTotalAmount { get; set; }

    [Column("Hotel Average Cost")]
    public decimal? HotelAverageCost { get; set; }

    [Column("MeetGreet Booked")]
    public int? MeetGreetBooked { get; set; }

    [Column("MeetGreet Cost")]
    public decimal? MeetGreetCost { get; set; }

    [Column("MeetGreet Average Cost")]
    public decimal? MeetGreetAverageCost { get; set; }

    [Column("Insurance Booked")]
    public int? InsuranceBooked { get; set; }

    [Column("Insurance Cost")]
    public decimal? InsuranceCost { get; set; }

    /// <summary>
    /// A whole day count, while the average days and cost per day below are decimals and can hold
    /// fractions.
    /// </summary>
    [Column("Insurance No of Days")]
    public int? InsuranceNoofDays { get; set; }

    [Column("Insurance Average No of Days")]
    public decimal? InsuranceAverageNoofDays { get; set; }

    [Column("Insurance Average Cost Per Day")]
    public decimal? InsuranceAverageCostPerDay { get; set; }
}
