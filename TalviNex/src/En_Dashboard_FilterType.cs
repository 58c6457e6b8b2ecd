/*
 * Dashboard period filters, numbered implicitly from Daily at 0 to ThisMonth at 7.
 */
namespace TalviNex
{
    public enum En_Dashboard_FilterType
    {
        /// <summary>
        /// Daily is 0.
        /// </summary>
        Daily, Weekly, Monthly,
        Today,
        Week,
        Month,
        ThisWeek,
        ThisMonth
    }
}
