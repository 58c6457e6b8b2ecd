/*
 * Holds one row of a per-property hotel summary: counts, their percentage shares, and cost
 * figures. Every value property is nullable, so any of them may come back empty.
 */
using System.ComponentModel.DataAnnotations.Schema;

namespace MELTAFEN.Models;

public partial class RPT_HotelSummary_By_City_PropertyResult
{
    [Column("Hotel Chain")]
    public string HotelChain { get; set; }

    [Column("Property Name")]
    public string PropertyName { get; set; }

    public int? Bookings { get; set; }

    /// <summary>
    /// The "%" in the header cannot appear in a C# name, so the property drops it. The other
    /// percentage columns follow the same rule.
    /// </summary>
    [Column("% Of Bookings")]
    public decimal? OfBookings { get; set; }

    [Column("Room Nights")]
    public int? RoomNights { get; set; }

    [Column("% Of Room Nights")]
    public decimal? OfRoomNights { get; set; }

    [Column("Total Cost")]
    public decimal? TotalCost { get; set; }

    [Column("% Of Total Cost")]
    public decimal? OfTotalCost { get; set; }

    [Column("Average Room")]
    public decimal? AverageRoom { get; set; }

    [Column("Average Cost")]
    public decimal? AverageCost { get; set; }
}
