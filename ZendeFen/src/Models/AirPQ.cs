/*
 * Wraps the list of PQ_Flight entries used by the booking model.
 */
using System.Collections.Generic;
using TalviNex.SabreWebservices;

namespace ZendeFen.Models
{
    public class AirPQ
    {
        public List<PQ_Flight> PQ { get; set; }
    }
}
