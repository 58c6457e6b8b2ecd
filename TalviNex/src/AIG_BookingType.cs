/*
 * Two booking kinds, Individual as 0 and Family as 1, by declaration order.
 */
namespace TalviNex
{
    public enum AIG_BookingType
    {
        Individual,
        Family,
       
    }
}
