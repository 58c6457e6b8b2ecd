namespace ZendeFen.Models
{
    /// <summary>
    /// The itinerary a partner books: the search it came from, its supplier, per-passenger-type
    /// prices and one FlightSearchResultSegmentList per leg, whose segments identify the flight.
    /// </summary>
    public class BookFlightItineraryApiModel
    {
        public string SearchId { get; set; }
        public string SuppCode { get; set; }
        public string STPSupplier { get; set; }
        public string STPURL { get; set; }
        public string FlightType { get; set; }
        public string Class { get; set; }
        public List<FlightSearchResultPriceApiModel> Price { get; set; }
        public List<FlightSearchResultSegmentList> Result { get; set; }
    }
}
