/*
 * Holds one traveller's name, identity document, contact, loyalty, baggage and ticket data as
 * settable values without validation or logic.
 */
using System;
using System.Collections.Generic;
using TalviNex.SabreWebservices.Air;

namespace TalviNex.SabreWebservices
{
    public class PassengerDetails
    {
        public string FirstName { get; set; }
        public string SurName { get; set; }
        public string Title { get; set; }
        public En_PaxType Type { get; set; }
        public string DocumentIssueCountry { get; set; }
        public string DocumentNationalityCountry { get; set; }
        public string DocumentNumber { get; set; }
        public string DocumentType { get; set; }
        /// <summary>
        /// DocumentIssueDate, DocumentExpireDate, DateOfBirth and DateOfIssue are non-nullable, so
        /// an unset date reads as DateTime.MinValue rather than null; callers can't tell a missing
        /// date from a given one without checking for that value.
        /// </summary>
        public DateTime DocumentIssueDate { get; set; }
        public string TravelingCarrierCode { get; set; }
        public string MembershipID { get; set; }
        public DateTime DocumentExpireDate { get; set; }
        public DateTime DateOfBirth { get; set; }
        public string Gender { get; set; }
        public string Email { get; set; }
        public string Phone_CountryCode { get; set; }
        public string Phone_PhoneNumber { get; set; }
        /// <summary>
        /// Both flags default to false; they sit beside DocumentNumber and MembershipID, and
        /// nothing in this class reads them.
        /// </summary>
        public bool UpdateDocumentNumber { get; set; }
        public bool UpdateMembershipID { get; set; }
        /// <summary>
        /// The baggage array and PNR_Ticket_List start as null, not empty, so iterate them only
        /// after a null check.
        /// </summary>
        public PaxBaggage[] PaxBaggage { get; set; }
        public string FzSSRcode1 { get; set; }
        public string FzSSRcode2 { get; set; }
        public int ProfileId { get; set; }
        public string CostCenterName { get; set; }
        public List<Ticket> PNR_Ticket_List { get; set; }
        /// <summary>
        /// LastName is separate from SurName, as _DocumentNumber is from DocumentNumber; no code
        /// links either pair, so set whichever one the consumer reads.
        /// </summary>
        public string LastName { get; set; }
        public string eTicketNumber { get; set; }
        public string PassportSizePhote { get; set; }
        public string AttachmentPassport { get; set; }
        public string AttchmentExtra1 { get; set; }
        public string TravelerRefNumber { get; set; }
        public string NameNumber { get; set; }
        public string PriceRef { get; set; }
        public DateTime DateOfIssue { get; set; }
        public string StatusCode { get; set; }
        public string IATA_Number { get; set; }
        public string ReferenceNo { get; set; }
        public int PersonOrgID { get; set; }
        public string BaggageAllowance { get; set; }
        public int eTicketId { get; set; }
        public string DocumentIssueCity { get; set; }
        public string GM_TravelerId { get; set; }
        public string _DocumentNumber { get; set; }
        public string Takaful_CivilID { get; set; }
        public string Family_RelationShip { get; set; }
    }
}
