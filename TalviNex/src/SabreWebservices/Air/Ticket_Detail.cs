/*
 * Holds a ticket's passenger name, issue date, IATA number and the list of Flight segments the
 * ticket covers.
 */
using System;
using System.Collections.Generic;

namespace TalviNex.SabreWebservices.Air
{
    public class Ticket_Detail
    {
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Issue_Date { get; set; }
        public string IATA_Number { get; set; }
        public List<Flight> Flight_List { get; set; }
    }
}
