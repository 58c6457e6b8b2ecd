/*
 * Trip history row with a RowNumber plus PNR, booking, ticket and date fields. PaxDetail binds to
 * the column named "Pax Detail". TransNo and TicketType are required, and DisplayinDSR is a
 * nullable bool, so null is distinct from false.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace MELTAFEN.Models;

public partial class usp_B2CTripHistoryResult
{
    public long? RowNumber { get; set; }

    public long? MasterPNRNo { get; set; }

    public string? BookingType { get; set; }

    public string? PNRNo { get; set; }

    [Column("Pax Detail")]
    public string? PaxDetail { get; set; }

    public int TransNo { get; set; }

    public DateTime? IssueDate { get; set; }

    public DateTime? TravelDate { get; set; }

    public string? DocumentNumber { get; set; }

    public int? UserId { get; set; }

    public string TicketType { get; set; } = null!;

    public bool? DisplayinDSR { get; set; }
}
