/*
 * Four titles valued 0 to 3; MSTR and MISS are 1 and 2 here.
 */
namespace TalviNex
{
    public enum En_FlyDubaiTitles
    {
        MR, MSTR, MISS, MS
    }  
}
