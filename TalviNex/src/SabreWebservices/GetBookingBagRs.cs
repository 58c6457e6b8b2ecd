/*
 * Models the baggage sell reply as a response holding a list of processing entries, each carrying
 * flight offers.
 */
using System;
using System.Collections.Generic;

namespace TalviNex.SabreWebservices
{
    /// <summary>The baggage sell reply cached for a search (session TOKEN_AirB2BSell).</summary>
    public class GetBookingBagRs
    {
        public SellBaggageResponse Air_SellBaggageResponse { get; set; }

        public class SellBaggageResponse
        {
            /// <summary>
            /// Null until assigned; nothing initialises it.
            /// </summary>
            public List<SellBaggageProcessing> AirSellBaggageProcessing { get; set; }
        }

        public class SellBaggageProcessing
        {
            public SupplierFlightOffers FlightOffers { get; set; }
        }
    }
}
