/*
 * Seven card type names valued 0 to 6 in declaration order.
 */
namespace TalviNex
{
    public enum En_CC_Type
    {
        VISA, MASTERCARD, AmericanExpress, Diner, AirPlus, MADA,
        MASTER
    }
}
