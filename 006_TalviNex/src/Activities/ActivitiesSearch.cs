using System;
using System.Collections.Generic;

namespace TalviNex.Activities
{
    public class ActivitiesSearch
    {
        public int SearchId { get; set; }
    }
}
