using System;

namespace TalviNex.SabreWebservices
{
    /// <summary>A price quote of the booking page: the supplier's itinerary and pricing with the markup per option.</summary>
    public class PQ_Flight
    {
        public string SupplierCode { get; set; }
        public Air.PricedItinerary PricedItinerary { get; set; }
        public Air.AirItineraryPricingInfo PriceQuote { get; set; }
        public string MarkupPrice { get; set; }
    }
}
