/*
 * One child title, Child, which is also the default 0.
 */
namespace TalviNex
{
    public enum En_ChildTitle_Tripathon
    {
        Child
    }
}
