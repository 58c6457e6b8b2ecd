/*
 * Holds one row of air volume grouped by AdvancePurchaseDays, which is text. It also carries
 * trips, price, average price and the "Sale %" column, which binds to Sale.
 */
using System.ComponentModel.DataAnnotations.Schema;

namespace MELTAFEN.Models;

public class RPT_AirVolume_ByAdvancePurchaseDaysResult
{
    public string? AdvancePurchaseDays { get; set; }
    public int? Trips { get; set; }
    public decimal? Price { get; set; }

    [Column("Avg Price")]
    public decimal? AvgPrice { get; set; }

    [Column("Sale %")]
    public decimal? Sale { get; set; }
}
