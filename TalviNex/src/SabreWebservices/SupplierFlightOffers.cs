using System;
using System.Collections.Generic;

namespace TalviNex.SabreWebservices
{
    /// <summary>The offers of a supplier reply: each offer detail groups offers (id and total price text).</summary>
    public class SupplierFlightOffers
    {
        public List<OfferDetailGroups> OfferDetails { get; set; }

        public class OfferDetailGroups
        {
            public List<OfferGroup> OfferGroups { get; set; }
        }

        public class OfferGroup
        {
            public int OfferID { get; set; }
            public OfferPrice TotalPrice { get; set; }
        }

        public class OfferPrice
        {
            public string TotalPrice { get; set; }
        }
    }
}
