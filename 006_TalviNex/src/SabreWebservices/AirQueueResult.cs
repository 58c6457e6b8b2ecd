using System;
using System.Collections.Generic;

namespace TalviNex.SabreWebservices
{
    public class AirQueueResult
    {
        public string PNRNo { get; set; }
        public string Error { get; set; }
        public string creationDate { get; set; }
        public string remark { get; set; }
        public string PassangerDetails { get; set; }
    }
}
