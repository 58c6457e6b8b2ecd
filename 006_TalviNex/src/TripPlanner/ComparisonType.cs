using System;
using System.Collections.Generic;

namespace TalviNex.TripPlanner
{
    public enum ComparisonType
    {
        Min,
        Max
    }
}
