/*
 * Carries one row of coupon code data: name, two description variants, what it applies to, service
 * lists, ordering and visibility flags, and a brand string.
 */
namespace MELTAFEN.Models;

public class Usp_GetActiveCouponCodeResult
{
    public int CouponCodeId { get; set; }

    public string CouponCodeName { get; set; }

    public string CouponCodeDescription { get; set; }

    public string CouponCodeDescription_Arabic { get; set; }

    public string AppliedTo_Type { get; set; }

    public string AppliedTo_List { get; set; }

    public string Services { get; set; }

    public string AfterServices { get; set; }

    /// <summary>
    /// Sequence, Visible and Active are all nullable, so a row may leave any of them unset.
    /// </summary>
    public int? Sequence { get; set; }

    public bool? Visible { get; set; }

    public bool? Active { get; set; }

    public string BrandId { get; set; }
}
