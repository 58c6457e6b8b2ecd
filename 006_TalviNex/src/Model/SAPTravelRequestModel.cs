using System;
using System.Collections.Generic;

namespace TalviNex.Model
{
    public class SAPTravelRequestModel
    {
        public string fetchSAPTravelRequestList { get; set; }
        public string PageCount { get; set; }
        public string CurrentPageIndex { get; set; }
    }
}
