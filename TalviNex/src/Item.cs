namespace TalviNex
{
    /// <summary>A traveller of a payment-plan request with the collection and payment currencies.</summary>
    public class Item
    {
        public string ItemType { get; set; }
        public int Count { get; set; }
        public string CollectionCurr { get; set; }
        public string PaymentCurr { get; set; }
    }
}
