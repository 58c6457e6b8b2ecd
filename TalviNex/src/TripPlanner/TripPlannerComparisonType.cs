namespace TalviNex.TripPlanner
{
    /// <summary>
    /// Type of a trip planner comparison row for the option the traveller chose; it sorts between
    /// the cheapest (Type 0) and the dearest (Type 2) rows the filter rules add.
    /// </summary>
    public enum TripPlannerComparisonType
    {
        SELECTED = 1
    }
}
