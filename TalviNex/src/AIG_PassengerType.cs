/*
 * Three passenger codes whose implicit values 0 to 2 follow declaration order.
 */
namespace TalviNex
{
    public enum AIG_PassengerType
    {
        IND,
        SPO,
        CHD
    
    }
}
