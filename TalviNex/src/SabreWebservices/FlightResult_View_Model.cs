using System;
using System.Collections.Generic;
using TalviNex.SabreWebservices;

#nullable disable

namespace TalviNex.SabreWebservices
{
    /// <summary>
    /// One page of flight results with the counts used for paging. The counts are set by the
    /// caller; nothing here checks that they fit together.
    /// </summary>
    public class FlightResult_View_Model
    {
        public Int32 TotalPages { get; set; }
        public Int32 PageSize { get; set; }
        public Int32 TotalGroups { get; set; }
        public Int32 TotalRecords { get; set; }
        public Int32 CurrentPage { get; set; }
        public Int32 RequestedPage { get; set; }
        public Int32 CurrentRecords { get; set; }
        public Int32 DisplayRecordsCount { get; set; }
        /// <summary>
        /// Holds the records of the current page only, while Results holds the full list.
        /// </summary>
        public List<AirResult> PageResult { get; set; }
        public List<AirResult> Results { get; set; }
        /// <summary>
        /// The result panel's rows; the panel gets a fixed height above 15 rows. SVC_Tabs set means
        /// the blended (tabbed) result list, else the one-way list.
        /// </summary>
        public List<AirResult> StripedRows { get; set; }
        public List<string> SVC_Tabs { get; set; }
        /// <summary>
        /// The multi-city plans of the search and the main airline's configuration for them; when
        /// the first configuration does not match all sectors the approval message is shown.
        /// </summary>
        public List<AirResult> MultiCityPlans { get; set; } = new List<AirResult>();
        public List<MainAirlineConfig> MainAirlineConfigs { get; set; } = new List<MainAirlineConfig>();
    }
}
