/*
 * Models a price-change check as nested containers. The path to the data runs through
 * AirCheckPriceChangeProcessing, then FlightOffers, OfferDetails and OfferGroups, and each group
 * pairs SupplierFlightOffers offer groups with one total price.
 */
using System;
using System.Collections.Generic;

namespace TalviNex.SabreWebservices
{
    /// <summary>The price-change check of an offer: the offer groups (their detail offer ids) with the new total.</summary>
    public class AirCheckPriceChangeRS
    {
        public List<PriceChangeProcessing> AirCheckPriceChangeProcessing { get; set; }

        public class PriceChangeProcessing
        {
            public PriceChangeFlightOffers FlightOffers { get; set; }
        }

        public class PriceChangeFlightOffers
        {
            public PriceChangeOfferDetails OfferDetails { get; set; }
        }

        public class PriceChangeOfferDetails
        {
            public List<PriceChangeOfferGroup> OfferGroups { get; set; }
        }

        /// <summary>
        /// Each group pairs its list of details with one TotalPrice, and both types come from
        /// SupplierFlightOffers; every level stays null until set, so a reader must check each
        /// step.
        /// </summary>
        public class PriceChangeOfferGroup
        {
            public List<SupplierFlightOffers.OfferGroup> OfferGroupDetails { get; set; }
            public SupplierFlightOffers.OfferPrice TotalPrice { get; set; }
        }
    }
}
