using System;

namespace TalviNex.SabreWebservices
{
    /// <summary>An offer (id) with the price it is marked up to.</summary>
    public class OfferDetail
    {
        public int ID { get; set; }
        public decimal MarkupPrice { get; set; }
    }
}
