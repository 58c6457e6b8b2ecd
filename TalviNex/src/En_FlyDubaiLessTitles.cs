/*
 * Two titles, MSTR as 0 and MISS as 1.
 */
namespace TalviNex
{
    public enum En_FlyDubaiLessTitles
    {
        MSTR, MISS
    }
}
