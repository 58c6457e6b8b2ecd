using System;
using System.Collections.Generic;

namespace TalviNex.Model
{
    public class Credit_Request_Model
    {
        public string Request_Amount { get; set; }
        public string Request_Remarks { get; set; }
        public string Request_To { get; set; }
        public int? Deadline_Date { get; set; }
        public int? Deadline_Time { get; set; }
    }
}
