/*
 * Remark kinds; FareRules (0) and FareRule (4) are distinct members.
 */
namespace TalviNex
{
    public enum En_SupplierWiceRemark
    {
        FareRules,
        Description,
        AirFareCommonRules,
        Air,
        FareRule
    }
}
