/*
 * Hotel service rule kinds; Chain is 7, a separate value from HotelChains at 4.
 */
namespace TalviNex
{
    public enum En_Hotel_ServiceRuleTypes
    {
        /// <summary>
        /// All is 0.
        /// </summary>
        All,Country, City, Category, HotelChains,CouponCode,Amenities,
        Chain,
        Nation
    }
}
