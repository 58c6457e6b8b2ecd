/*
 * Holds a booking's contact name, email and phone, plus a two-line address with city and country
 * names.
 */
using System;
using System.Collections.Generic;

namespace TalviNex.Model
{
    public class BookingContact
    {
        public string Email { get; set; }
        public string Name { get; set; }
        public string Phone { get; set; }
        public string Address1 { get; set; }
        public string Address2 { get; set; }
        public string CityName { get; set; }
        public string CountryName { get; set; }
    }
}
