namespace TalviNex.TripBasket
{
    /// <summary>
    /// One service (Flight, Hotel, Insurance, MeetGreet) held in the trip basket with its price.
    /// </summary>
    public class TripBasketServiceList
    {
        public string ServiceType { get; set; }
        public decimal Price { get; set; }
        public decimal TaxFee { get; set; }
        public decimal NetPrice { get; set; }
        public decimal PG_ServiceFee { get; set; }
    }
}
