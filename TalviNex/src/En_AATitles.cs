/*
 * Two title values, MR as 0 and MS as 1.
 */
namespace TalviNex
{
    public enum En_AATitles
    {
        MR,
        MS
    }  
}
