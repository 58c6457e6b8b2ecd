/*
 * Carries one deal code row: PCC and its currency, branch, supplier, coupon, a supplier id, and a
 * search exclusion flag.
 */
namespace MELTAFEN.Models;

public class Usp_GetAppliedDealcodeResult
{
    public string DealCode { get; set; }

    public string PCC { get; set; }

    public string Remark { get; set; }

    public string PCCCurrency { get; set; }

    public string BranchCode { get; set; }

    public string Supplier { get; set; }

    public string CouponCode { get; set; }

    public int? MultiSupplierId { get; set; }

    /// <summary>
    /// ExcludeInSearch is a plain bool, so every row must supply it.
    /// </summary>
    public bool ExcludeInSearch { get; set; }
}
