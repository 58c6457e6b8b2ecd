/*
 * Holds one request to change a booking, keyed by Superpnrno and optionally a ticket. TimeStemp,
 * ServiceTypeId and RequestToId are non-nullable, so they read DateTime.MinValue and 0 until set.
 */
using System;

namespace MELTAFEN.Models;

public partial class BookingModificationRequest
{
    public int ID { get; set; }

    public int? StatusID { get; set; }

    public string Superpnrno { get; set; } = null!;

    public string? Ticketno { get; set; }

    public string CommentBy { get; set; } = null!;

    public string? Remark { get; set; }

    public string? RequestOwner { get; set; }

    public DateTime TimeStemp { get; set; }

    public string? AttachmentPath { get; set; }

    public string Action { get; set; } = null!;

    public int ServiceTypeId { get; set; }

    public int RequestToId { get; set; }
}
