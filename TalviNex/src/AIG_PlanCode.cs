/*
 * Twelve plan codes with implicit values 0 to 11, so inserting a member shifts every later value.
 */
namespace TalviNex
{
    public enum AIG_PlanCode
    {
        PL6AMT,
        PLMAMT,
        TGPLTM,
        TGGOLD,
        GL6AMT,
        GLDAMT,
        TGSLVR,
        SL6AMT,
        SLVAMT,
        SLVSNR,
        SNR6MT,
        SNRAMT

    }
}
