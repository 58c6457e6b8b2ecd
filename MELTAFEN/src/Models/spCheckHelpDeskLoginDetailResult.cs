/*
 * Holds one help-desk access record: permission flags, a timeout in minutes, and creation details.
 */
using System;

namespace MELTAFEN.Models
{
    public class spCheckHelpDeskLoginDetailResult
    {
        public int HelpDeskId { get; set; }
        public Nullable<bool> IsOperation { get; set; }
        public Nullable<bool> IsBooking { get; set; }
        public Nullable<bool> IsIssue { get; set; }
        /// <summary>
        /// TurnOffInMinutes is a nullable count of minutes, so null differs from 0, and the class
        /// applies neither.
        /// </summary>
        public Nullable<int> TurnOffInMinutes { get; set; }
        public Nullable<int> UserId { get; set; }
        public Nullable<System.DateTime> CreatedOn { get; set; }
        public string CreatedBy { get; set; }
        public Nullable<bool> IsMarketAdminAccess { get; set; }
        public string AccessGivenTo { get; set; }
    }
}
