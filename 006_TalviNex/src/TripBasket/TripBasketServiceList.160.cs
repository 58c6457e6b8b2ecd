namespace TalviNex.TripBasket
{
    public partial class TripBasketServiceList
    {
        public decimal PG_ServiceFee { get; set; }
    }
}
