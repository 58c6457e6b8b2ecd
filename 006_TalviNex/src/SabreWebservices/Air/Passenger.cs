using System;
using System.Collections.Generic;

namespace TalviNex.SabreWebservices.Air
{
    public class Passenger
    {
        public string FirstName { get; set; }
        public string NameNumber { get; set; }
        public string Type { get; set; }
        public string Gender { get; set; }
        public string SurName { get; set; }
        public DateTime DateOfBirth { get; set; }
        public List<PaxBaggageDetails> PaxBaggage { get; set; }
        public string DocumentNumber { get; set; }
        public DateTime? DocumentIssueDate { get; set; }
        public DateTime? DocumentExpireDate { get; set; }
        public string DocumentNationalityCountry { get; set; }
        public string DocumentIssueCity { get; set; }
        public decimal EquivPrice { get; set; }
        public decimal OriginalEquivPrice { get; set; }
        public decimal NetPrice { get; set; }
        public decimal TotalPrice { get; set; }
        public decimal OriginalBaseFare { get; set; }
        public decimal MarkupFee { get; set; }
        public decimal ServiceFee { get; set; }
        public string Outbound { get; set; }
        public string Inbound { get; set; }
        public string FlightId { get; set; }
        public string LastName { get; set; }
        public string Birthday { get; set; }
        public string Sex { get; set; }
        public string PassportDetails { get; set; }
        public string eTicketNumber { get; set; }
        public DateTime DateOfIssue { get; set; }
        public string IATA_Number { get; set; }
        public string PNR_Ticket_List { get; set; }
        public string BaggageCode { get; set; }
        public string PassportNumber { get; set; }
        public string PaxType { get; set; }
        public string Email { get; set; }
    }
}
