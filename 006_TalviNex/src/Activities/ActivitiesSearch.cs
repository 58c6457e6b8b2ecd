using System;
using System.Collections.Generic;

namespace TalviNex.Activities
{
    public class ActivitiesSearch
    {
        public int SearchId { get; set; }
        public bool SendMailForItinerary { get; set; }
        public bool IsTRRequest { get; set; }
        public bool IsEmailSend { get; set; }
        public List<string> ActivitiesLocations { get; set; }
        public string PaxType { get; set; }
        public string ErrorMsg { get; set; }
    }
}
