/*
 * Carries a credit request: amount, remarks, target id, and an optional deadline.
 */
using System;
using System.Collections.Generic;

namespace TalviNex.Model
{
    public class Credit_Request_Model
    {
        public decimal Request_Amount { get; set; }
        public string Request_Remarks { get; set; }
        public int Request_To { get; set; }
        /// <summary>
        /// The deadline date and time are two separate nullable DateTime values, and nothing here
        /// combines them.
        /// </summary>
        public DateTime? Deadline_Date { get; set; }
        public DateTime? Deadline_Time { get; set; }
    }
}
