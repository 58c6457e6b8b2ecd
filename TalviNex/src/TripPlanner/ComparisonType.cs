namespace TalviNex.TripPlanner
{
    /// <summary>
    /// Values of the comparison details' Type: the cheapest or the dearest option.
    /// </summary>
    public static class ComparisonType
    {
        public const int Min = 1;
        public const int Max = 2;
    }
}
