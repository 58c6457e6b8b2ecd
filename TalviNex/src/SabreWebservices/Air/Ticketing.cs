/*
 * Holds plain settable values and lists for a ticketing operation, with no logic of its own; being
 * partial, other declarations may add members.
 */
using System;
using System.Collections.Generic;

namespace TalviNex.SabreWebservices.Air
{
    public partial class Ticketing
    {
        public string PNRNo { get; set; }
        public string FSCode_Destination { get; set; }
        public string FSCode_TravelType { get; set; }
        public string TKT_CMD_1 { get; set; }
        public string TKT_CMD_2 { get; set; }
        public string PrinterNumber { get; set; }
        /// <summary>
        /// Set separately from Ticket_List; nothing here keeps it equal to that list's count.
        /// </summary>
        public int TicketCount { get; set; }
        /// <summary>
        /// Null until assigned, since no list is created here.
        /// </summary>
        public List<Ticket> Ticket_List { get; set; }
        public string Validating_Carrier { get; set; }
        public string TKT_CMD { get; set; }
        public string PCC_AAA { get; set; }
        /// <summary>
        /// Null until assigned, like Ticket_List.
        /// </summary>
        public List<Passenger> PassengerDetails { get; set; }
        public string QNameNumber { get; set; }
        public string SegmentNumber { get; set; }
        public string AirDealCode { get; set; }
    }
}
