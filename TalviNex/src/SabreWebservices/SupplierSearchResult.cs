using System.Collections.Generic;

namespace TalviNex.SabreWebservices
{
    /// <summary>One supplier's answer to a multi-supplier search: its code and priced itineraries.</summary>
    public class SupplierSearchResult
    {
        public string Id { get; set; }
        public List<Air.PricedItinerary> PricedItineraries { get; set; }

        public List<Air.PricedItinerary> GetPQs()
        {
            return PricedItineraries ?? new List<Air.PricedItinerary>();
        }
    }
}
