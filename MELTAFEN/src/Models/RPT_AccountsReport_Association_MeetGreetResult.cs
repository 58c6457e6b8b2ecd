/*
 * Holds one row of a MeetGreet accounts report. It matches the insurance row up to PaxName and
 * then carries the booking reference and the service name, city and type. Column attributes name
 * the result columns whose names hold spaces, and the other properties bind by their own names.
 */
using System.ComponentModel.DataAnnotations.Schema;

namespace MELTAFEN.Models;

public class RPT_AccountsReport_Association_MeetGreetResult
{

    [Column("Transaction Type")]
    public string? TransactionType { get; set; }

    public string? Type { get; set; }

    [Column("User Group")]
    public string? UserGroup { get; set; }

    public string? User { get; set; }

    public string? Branch { get; set; }

    public string? Customer { get; set; }

    [Column("Book Date")]
    public DateTime? BookDate { get; set; }

    [Column("Super PNR")]
    public long? SuperPNR { get; set; }

    /// <summary>
    /// TrasnNo is a non-nullable int, so a null in "Trasn No" has no value to bind to.
    /// </summary>
    [Column("Trasn No")]
    public int TrasnNo { get; set; }

    [Column("Pax Name")]
    public string? PaxName { get; set; }

    [Column("Booking Ref No")]
    public string BookingRefNo { get; set; }
    [Column("Service Name")]
    public string? ServiceName { get; set; }

    [Column("Service City")]
    public string? ServiceCity { get; set; }

    [Column("Service Type")]
    public string? ServiceType { get; set; }

    [Column("Sale Amount")]
    public decimal? SaleAmount { get; set; }
    
    public string? Currency { get; set; }
}
