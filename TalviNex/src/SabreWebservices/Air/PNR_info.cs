/*
 * Gathers a booking record's price quotes, tickets, passengers and segments into four separate
 * lists, each null until assigned.
 */
using System;
using System.Collections.Generic;

namespace TalviNex.SabreWebservices.Air
{
    public class PNR_info
    {
        public List<PQ> PQ_List { get; set; }
        public List<Ticket> Ticket_List { get; set; }
        public List<Passenger> Passenger_List { get; set; }
        public List<Segment> Segment_List { get; set; }
    }
}
