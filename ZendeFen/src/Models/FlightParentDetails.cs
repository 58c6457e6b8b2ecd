using System;
using System.Collections.Generic;
using TalviNex.QCAttributeModel;

namespace ZendeFen.Models
{
    /// <summary>The traveller whose QC attributes the booking page shows.</summary>
    public class FlightParentDetails
    {
        public string BookingTravelerRef { get; set; }
        public List<QCAttributeViewModel> QCAttributes { get; set; }
    }
}
