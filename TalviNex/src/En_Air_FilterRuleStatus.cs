/*
 * Filter rule states Active, Include and Exclude with values 0, 1 and 2.
 */
namespace TalviNex
{
    public enum En_Air_FilterRuleStatus
    {
        Active, Include, Exclude
    }  
}
