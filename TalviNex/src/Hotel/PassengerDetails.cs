/*
 * Holds one hotel guest's details as plain settable properties: name, title, passenger type,
 * contact, address, profile and cost-centre links, and room assignment. The class has no logic, so
 * nothing is checked on assignment and unset strings stay null.
 */
using System;
using System.Collections.Generic;

namespace TalviNex.Hotel
{
    public class PassengerDetails
    {
        public string FirstName { get; set; }
        public string SurName { get; set; }
        public string Title { get; set; }
        public En_PaxType Type { get; set; }
        /// <summary>
        /// DateOfBirth is a non-nullable DateTime, so an unset value reads as DateTime.MinValue
        /// rather than null.
        /// </summary>
        public DateTime DateOfBirth { get; set; }
        public string Email { get; set; }
        public string Phone_CountryCode { get; set; }
        public int ProfileId { get; set; }
        public string CostCenterName { get; set; }
        /// <summary>
        /// Both SurName and LastName exist as independent properties, and neither is filled from
        /// the other here.
        /// </summary>
        public string LastName { get; set; }
        public string City { get; set; }
        public int PassengerRoomId { get; set; }
        public string TitleName { get; set; }
        public string Address { get; set; }
        public string PostalCode { get; set; }
        public string PhoneNumber { get; set; }
        public string FFNumber { get; set; }
        /// <summary>
        /// AdultCount and ChildCount are shorts carried on each passenger row, not on the request.
        /// </summary>
        public short AdultCount { get; set; }
        public short ChildCount { get; set; }
    }
}
