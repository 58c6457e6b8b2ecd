/*
 * Holds one row of per-currency totals for sale, reissue and cancel, with their counts and a net
 * amount, all nullable.
 */
namespace MELTAFEN.Models;

public partial class RPT_TACResult
{
    public string Currency { get; set; }

    public decimal? Sale { get; set; }

    public decimal? ReIssue { get; set; }

    public decimal? Cancel { get; set; }

    public int? SaleCount { get; set; }

    public int? ReIssueCount { get; set; }

    public int? CancelCount { get; set; }

    public decimal? Net { get; set; }
}
