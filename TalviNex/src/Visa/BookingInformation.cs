/*
 * Holds a booking result. BookingInformation carries the booking's reference numbers, date and
 * VMSFileNo, and owns a list of ResPassengersDetail with one entry per passenger, each giving
 * status, names and passport number.
 */
using System;
using System.Collections.Generic;

namespace TalviNex.Visa
{
    public class BookingInformation
    {
        public int BookingRefrenceNo { get; set; }
        public string BookDate { get; set; }

        public int SuperPNR { get; set; }

        public int SearchId { get; set; }

        public string VMSFileNo { get; set; }
        /// <summary>
        /// May be null when no passenger list is set, because nothing here creates one.
        /// </summary>
        public List<ResPassengersDetail> PassengersDetails { get; set; }
    }
    public class ResPassengersDetail
    {
        public int PaxReferenceNo { get; set; }
        public string Status { get; set; }
        public string Type { get; set; }
        public string Title { get; set; }
        public string Gender { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string MotherName { get; set; }
        public string FatherName { get; set; }
        public string PassportNo { get; set; }

    }
}
