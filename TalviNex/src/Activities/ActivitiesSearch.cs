/*
 * Plain holder for an activities search request: an id, three flags, the destination list, the
 * passenger types and an error message.
 */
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
        /// <summary>
        /// Stays null until a caller sets it; nothing here creates the list.
        /// </summary>
        public List<ActivitiesLocation> ActivitiesLocations { get; set; }
        public TalviNex.SabreWebservices.PaxType[] PaxType { get; set; }
        public string ErrorMsg { get; set; }
    }
}
