/*
 * Describes one issued ticket, which shares NameNumber with Passenger and SegmentNo with PQ. Its
 * DateOfIssue is a string, unlike Passenger.DateOfIssue, and its flights sit inside TicketDetails.
 */
using System;
using System.Collections.Generic;

namespace TalviNex.SabreWebservices.Air
{
    public class Ticket
    {
        public string TicketNo { get; set; }
        public string NameNumber { get; set; }
        public bool IsNewTicket { get; set; }
        public string PriceRef { get; set; }
        public decimal BaseFare { get; set; }
        public string SegmentNo { get; set; }
        public string Status { get; set; }
        public string Type { get; set; }
        public string DateOfIssue { get; set; }
        public Ticket_Detail TicketDetails { get; set; }
        public string PaxName { get; set; }
    }
}
