/*
 * Adds the time stamp, user id and agency attachment to each visa history entry.
 */
#nullable disable

using System;

namespace MELTAFEN.Models
{
    public partial class VisaHistory
    {
        public DateTime? TimeStamp { get; set; }
        public string Userid { get; set; }
        public string Visa_AttchmentFromAgency { get; set; }
    }
}
