/*
 * Holds one row of per-service, per-currency totals for sales, reissues and cancellations, with a
 * count beside each total and a net figure.
 */
namespace MELTAFEN.Models;

public partial class RPT_ServiceWiseResult
{
    public string Service { get; set; }

    public string Currency { get; set; }

    public decimal? Sale { get; set; }

    public decimal? ReIssue { get; set; }

    public decimal? Cancel { get; set; }

    public int? SaleCount { get; set; }

    public int? ReIssueCount { get; set; }

    public int? CancelCount { get; set; }

    /// <summary>
    /// Nullable like every figure here, so a row may carry no net value.
    /// </summary>
    public decimal? Net { get; set; }
}
