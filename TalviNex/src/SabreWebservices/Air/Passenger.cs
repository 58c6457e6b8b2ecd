/*
 * Holds one passenger of a booking record: names, type, documents, ticket number and contact data.
 * Birthday is a string, but DateOfIssue is a non-nullable DateTime, so an unset issue date reads
 * as DateTime.MinValue.
 */
using System;
using System.Collections.Generic;

namespace TalviNex.SabreWebservices.Air
{
    public class Passenger
    {
        public string FirstName { get; set; }
        public string NameNumber { get; set; }
        public string Type { get; set; }
        public string Sex { get; set; }
        public string LastName { get; set; }
        public string Birthday { get; set; }
        public string BaggageCode { get; set; }
        public string PassportNumber { get; set; }
        public string PassportDetails { get; set; }
        public string eTicketNumber { get; set; }
        public DateTime DateOfIssue { get; set; }
        public string IATA_Number { get; set; }
        public string PNR_Ticket_List { get; set; }
        /// <summary>
        /// SurName is a separate field beside LastName; nothing here copies one to the other.
        /// </summary>
        public string SurName { get; set; }
        public string PaxType { get; set; }
        public string Email { get; set; }
        public string PhonePhoneNo { get; set; }
        public int ProfileId { get; set; }
    }
}
