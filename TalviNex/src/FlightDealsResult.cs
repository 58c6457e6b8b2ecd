using System;

namespace TalviNex
{
    /// <summary>
    /// One configured flight deal shown on the flight-deals page, priced from the deal's own base
    /// currency amount.
    /// </summary>
    public class FlightDealsResult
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
        public bool IsActive { get; set; }
        public bool IsFeatured { get; set; }
        public string SearchUrl { get; set; }
        public string AmountFrom { get; set; }
    }
}
