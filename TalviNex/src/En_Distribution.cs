/*
 * Two distribution kinds, GDS as 0 and LCC as 1.
 */
namespace TalviNex
{
    public enum En_Distribution
    {
        GDS, LCC
    }  
}
