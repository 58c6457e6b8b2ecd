/*
 * Active 0, Include 1, Exclude 2, INS_MNG 3 and Activation 4.
 */
namespace TalviNex
{
    public enum En_Hotel_FilterRuleStatus
    {
        Active, Include, Exclude,
        INS_MNG,
        Activation
    }
}
