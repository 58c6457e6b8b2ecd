/*
 * A visa insurance booking record. It holds residence and destination codes with display names,
 * traveller counts by group, the plan code and booking type, one contact's details, a passport
 * number and the booking id.
 */
using System;
using TalviNex.Visa;

namespace TalviNex.Visa
{
    public class Visa_InsuranceBooking
    {
        public string RecidenceCountry { get; set; }
        public string Destination { get; set; }
        /// <summary>
        /// Each count is a short, so it is limited to 32767.
        /// </summary>
        public short NumberOfAdult { get; set; }
        public short NumberOfChildren { get; set; }
        public short NumberOfInfants { get; set; }
        public short NumberOfSenior { get; set; }

        public string BookingType { get; set; }
        public string VisaInsPlanCode { get; set; }

        //Contact Info
        public string Title { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Gender { get; set; }
        /// <summary>
        /// DateOfBirth is not nullable, so an unset value reads as DateTime.MinValue.
        /// </summary>
        public DateTime DateOfBirth { get; set; }
        public string Email { get; set; }
        public string Phone_PhoneNumber { get; set; }

        //Common
        public string PassportNumber { get; set; }

        public string RecidenceCountryName { get; set; }
        public string DestinationName { get; set; }
        public int BookingId { get; set; }

    }
}
