/*
 * Plain data holder with no logic for one coupon entry. Sequence, Visible and Active are nullable,
 * so unset values stay null rather than becoming zero or false.
 */
namespace MELTAFEN.Models;

public class Sp_FetchCouponCodeResult
{
    public int CouponCodeId { get; set; }

    public string CouponCodeName { get; set; }

    public string CouponCodeDescription { get; set; }

    public string CouponCodeDescription_Arabic { get; set; }

    public string AppliedTo_Type { get; set; }

    public string AppliedTo_List { get; set; }

    public string Services { get; set; }

    public string AfterServices { get; set; }

    public int? Sequence { get; set; }

    public bool? Visible { get; set; }

    public bool? Active { get; set; }

    /// <summary>
    /// BrandId is typed as a string, not a number.
    /// </summary>
    public string BrandId { get; set; }
}
