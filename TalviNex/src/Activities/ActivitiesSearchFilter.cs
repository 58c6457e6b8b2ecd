/*
 * Plain holder of activity filter values: a price range, a name to search for, and the selected
 * ratings and property types.
 */
using System;
using System.Collections.Generic;

namespace TalviNex.Activities
{
    public class ActivitiesSearchFilter
    {
        /// <summary>
        /// Nothing here checks that FromPrice is not above ToPrice.
        /// </summary>
        public decimal FromPrice { get; set; }
        public decimal ToPrice { get; set; }
        public string SearchActivitieName { get; set; }
        public List<string> SelectedRating { get; set; }
        public List<string> PropertyType { get; set; }
    }
}
