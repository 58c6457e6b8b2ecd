/*
 * Active 0, Include 1, Exclude 2, and Exlude 3 as a separate member.
 */
namespace TalviNex
{
    public enum En_IPAddressRuleStatus
    {
        Active, Include, Exclude,
        Exlude
    }  
}
