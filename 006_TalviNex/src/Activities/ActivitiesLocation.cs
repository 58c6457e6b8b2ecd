using System;
using System.Collections.Generic;

namespace TalviNex.Activities
{
    public class ActivitiesLocation
    {
    }
}
