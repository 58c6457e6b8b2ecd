/*
 * Child titles Master as 0 and Miss as 1.
 */
namespace TalviNex
{
    public enum En_ChildTitle_HotelRack
    {
        Master, Miss
    }  
}
