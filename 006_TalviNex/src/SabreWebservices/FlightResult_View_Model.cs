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
    }
}
