/*
 * Plain data holder with no logic. The three id fields are non-nullable ints that read zero when
 * unset, while the three totals are nullable and may be null.
 */
namespace MELTAFEN.Models;

public class Sp_Customer_UsageResult
{
    public int CustomerId { get; set; }

    public int CorporateId { get; set; }

    public int SubagencyId { get; set; }

    public string TrType { get; set; }

    public int? TotalSearch { get; set; }

    public int? TotalOther { get; set; }

    public int? TotalWs { get; set; }

    public string Supplier { get; set; }

    public string UserName { get; set; }

    public string Customer { get; set; }

    public string Type { get; set; }

    public string SearchFrom { get; set; }
}
