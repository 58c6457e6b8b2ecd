/*
 * Holds a document number, expiry, airline, FFNo and issuing country. Every field is nullable, so
 * absent input stays null.
 */
using System;

namespace TalviNex.Users
{
    public class UserData
    {
        public string? DocsNo { get; set; }
        public DateTime? DocsExpDate { get; set; }
        public string? Airline { get; set; }
        public string? FFNo { get; set; }
        public string? CountryOfIssue { get; set; }
    }
}
