using System;

namespace ZendeFen.Models
{
    /// <summary>A traveller placeholder of the booking page, with the contact details of the booking.</summary>
    public class APPax
    {
        public string TravellerKey { get; set; }
        public string GivenName { get; set; }
        public string MiddleName { get; set; }
        public string SurName { get; set; }
        public string NamePrefix { get; set; }
        public string PersonType { get; set; }
        public string d_phoneCountryCode { get; set; }
        public string d_phoneNumber { get; set; }
        public string d_email { get; set; }
    }
}
