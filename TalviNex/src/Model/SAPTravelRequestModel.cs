/*
 * Holds one page of travel-request grid rows along with the page count and the current page index.
 */
using System;
using System.Collections.Generic;

namespace TalviNex.Model
{
    public class SAPTravelRequestModel
    {
        public List<MELTAFEN.Models.FetchSAPTravelRequestGrid_Result> fetchSAPTravelRequestList { get; set; }
        public int PageCount { get; set; }
        public int CurrentPageIndex { get; set; }
    }
}
