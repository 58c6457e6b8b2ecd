/*
 * Holds one row of air volume per segment, with trips, ticket price, average ticket price and the
 * "Sale %" column bound to Sale.
 */
using System.ComponentModel.DataAnnotations.Schema;

namespace MELTAFEN.Models;

public class RPT_AirVolume_BySegmentResult
{
    public string? Segment { get; set; }
    public int? Trips { get; set; }

    [Column("Ticket Price")]
    public decimal? TicketPrice { get; set; }

    [Column("Avg Ticket Price")]
    public decimal? AvgTicketPrice { get; set; }

    [Column("Sale %")]
    public decimal? Sale { get; set; }
}
