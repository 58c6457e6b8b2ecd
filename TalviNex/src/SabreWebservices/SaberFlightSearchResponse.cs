/*
 * The nested classes only give the reply its shape. A customer response holds air offers and
 * flight offers. The air offers are a list of offer items, and each item pairs a price-change
 * result with a declared offer whose OfferID is an integer. No member holds logic, and every
 * reference starts as null until something sets it.
 */
using System;
using System.Collections.Generic;

namespace TalviNex.SabreWebservices
{
    /// <summary>The offer-price reply cached for a search (session TOKEN_OfferPrice).</summary>
    public class SaberFlightSearchResponse
    {
        public CustomerResponse Cus_Res { get; set; }

        public class CustomerResponse
        {
            public AirOffers AirOffers { get; set; }
            public SupplierFlightOffers FlightOffers { get; set; }
        }

        public class AirOffers
        {
            public List<OfferItem> OfferItem { get; set; }
        }

        public class OfferItem
        {
            public AirCheckPriceChangeRS AirOrderResultChange { get; set; }
            public DeclaredOffer DeclaredOfferDetails { get; set; }
        }

        public class DeclaredOffer
        {
            public int OfferID { get; set; }
        }
    }
}
