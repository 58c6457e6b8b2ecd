/*
 * Plain holder for one destination of an activities search: city name and id, country id and
 * departure date.
 */
using System;
using System.Collections.Generic;

namespace TalviNex.Activities
{
    public class ActivitiesLocation
    {
        public string DestinationCity { get; set; }
        public int DestinationCityId { get; set; }
        public int DestinationCountryId { get; set; }
        public DateTime DepartureOn { get; set; }
    }
}
