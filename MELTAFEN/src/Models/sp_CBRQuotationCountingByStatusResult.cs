/*
 * Plain data holder with no logic. Every numeric field is nullable, and Months is text.
 */
namespace MELTAFEN.Models;

public class sp_CBRQuotationCountingByStatusResult
{
    public int? SrNo { get; set; }

    public string RType { get; set; }

    public int? TotalRecord { get; set; }

    public string Months { get; set; }

    public int? CurrentYear { get; set; }
}
