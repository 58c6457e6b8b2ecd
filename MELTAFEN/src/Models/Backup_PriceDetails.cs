/*
 * Holds one price band: an Amount in Currency for a product and area across FromDays to ToDays, or
 * flagged by IsAnnual.
 */
namespace MELTAFEN.Models;

public partial class Backup_PriceDetails
{
    public short ProductPriceId { get; set; }

    public short? FromDays { get; set; }

    public short? ToDays { get; set; }

    public decimal? Amount { get; set; }

    public bool? IsAnnual { get; set; }

    public string? Currency { get; set; }

    public string? ProductName { get; set; }

    public string? Area { get; set; }
}
