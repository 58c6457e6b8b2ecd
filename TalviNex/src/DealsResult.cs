using System;

namespace TalviNex
{
    /// <summary>
    /// One flight deal shown on the deals page: the cheapest search result to a deal's destination,
    /// in the site's default currency.
    /// </summary>
    public class DealsResult
    {
        public string Title { get; set; }
        public decimal NetPrice { get; set; }
        public string Currency { get; set; }
        public string FlightType { get; set; }
        public string Origin { get; set; }
        public string Destination { get; set; }
        public string DepartureDate { get; set; }
        public string ReturnDate { get; set; }
        public string Image { get; set; }
    }
}
