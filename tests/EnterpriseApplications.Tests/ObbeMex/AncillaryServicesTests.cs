/*
 * Checks how the Indigo and Spicejet adapters fold an SSR availability reply into a chosen
 * AirResult. Each test starts a new session and stores an AirSearch there, which supplies the
 * passenger mix (adult with infant, or adult with child); the result itself holds only an adult
 * price line. It then builds a reply whose segments carry the offered services and calls
 * AddToResult. Indigo turns an INFT fee into an INF price line and Indigo_Price. Spicejet lists
 * the services on the journey and saves the result, with its service types, into the session.
 */
using System.Collections.Generic;
using System.Linq;
using global::ObbeMex.Indigo.Air.BookingManager;
using STPSessionHelper;
using TalviNex;
using TalviNex.SabreWebservices;
using Xunit;
using static EnterpriseApplications.Tests.ObbeMex.ObbeMexTestContext;

namespace EnterpriseApplications.Tests.ObbeMex
{
    /// <summary>The extra services (SSR availability) that the Navitaire adapters add to a chosen result.</summary>
    [Collection("ObbeMex")]
    public class AncillaryServicesTests
    {
        /// <summary>
        /// NewSession comes first so the AirSearch lands in a clean session; the search has an
        /// adult and an infant, while the result carries only the adult price line.
        /// </summary>
        private static AirResult DelhiToMumbai()
        {
            NewSession();
            SessionHelper.SetObjectAsJson(En_Session.AirSearch.ToString(), new AirSearch { PaxType = new[] { new PaxType { Type = En_PaxType.ADT, Qty = 1 }, new PaxType { Type = En_PaxType.INF, Qty = 1 } } });
            return new AirResult
            {
                AirResultFromTo = new List<AirResultFromTo> { new AirResultFromTo { DepartureLocation = "DEL", ArrivalLocation = "BOM", FlightDetails = new List<FlightDetails> { new FlightDetails { DepartureLocation = "DEL", ArrivalLocation = "BOM" } } } },
                PriceInfo = new[] { new PriceInfo { PaxType = "ADT", PaxQty = 1, TotalPrice = 5000 } },
            };
        }

        /// <summary>
        /// One segment keyed DEL to BOM, the leg of the result built above, holding every given
        /// SSR.
        /// </summary>
        private static GetSSRAvailabilityForBookingResponse Reply(params AvailablePaxSSR[] ssrs)
        {
            return new GetSSRAvailabilityForBookingResponse { SSRAvailabilityForBookingResponse = new SSRAvailabilityForBookingResponse { SSRSegmentList = new[] {
                new SSRSegment { LegKey = new LegKey { DepartureStation = "DEL", ArrivalStation = "BOM" }, AvailablePaxSSRList = ssrs } } } };
        }

        /// <summary>
        /// The fee code equals the SSR code and carries one INR service charge of the given amount.
        /// </summary>
        private static AvailablePaxSSR Ssr(string code, decimal amount)
        {
            return new AvailablePaxSSR { SSRCode = code, PaxSSRPriceList = new[] { new PaxSSRPrice { PaxFee = new PaxFee { FeeCode = code, ServiceCharges = new[] { new BookingServiceCharge { ChargeType = ChargeType.ServiceCharge, CurrencyCode = "INR", Amount = amount } } } } } };
        }

        [Fact]
        public void IndigoAddsTheInfantFeeOnceHoweverOftenServicesAreAsked()
        {
            AirResult result = DelhiToMumbai();

            // Called twice: the second call must add neither another INF line nor another 1500.
            global::ObbeMex.SyriVik.IndigoGetSSRAvailabilityForBooking.AddToResult(result, Reply(Ssr("INFT", 1500)));
            global::ObbeMex.SyriVik.IndigoGetSSRAvailabilityForBooking.AddToResult(result, Reply(Ssr("INFT", 1500)));

            Assert.Equal(new[] { "ADT", "INF" }, result.PriceInfo.Select(p => p.PaxType));
            // Indigo_Price holds the infant fee once: 1500, not 3000.
            Assert.Equal(1500m, result.Indigo_Price);
        }

        [Fact]
        public void IndigoWithoutAnInfantFeeKeepsEveryPriceLine()
        {
            AirResult result = DelhiToMumbai();

            // XBPA is not INFT, so although the session search has an infant, no INF line is
            // added.
            global::ObbeMex.SyriVik.IndigoGetSSRAvailabilityForBooking.AddToResult(result, Reply(Ssr("XBPA", 900)));

            Assert.Equal(new[] { "ADT" }, result.PriceInfo.Select(p => p.PaxType));
        }
        [Fact]
        public void SpicejetOffersAThroughFlightsBaggageOnceAndSavesTheServiceTypes()
        {
            NewSession();
            SessionHelper.SetObjectAsJson(En_Session.AirSearch.ToString(), new AirSearch { PaxType = new[] { new PaxType { Type = En_PaxType.ADT, Qty = 1 }, new PaxType { Type = En_PaxType.Child, Qty = 1 } } });
            // One flight detail, DEL to DXB, against a reply with two legs, DEL to BOM and BOM to
            // DXB, each offering EB10.
            var result = new AirResult
            {
                AirResultFromTo = new List<AirResultFromTo> { new AirResultFromTo { DepartureLocation = "DEL", ArrivalLocation = "DXB", FlightDetails = new List<FlightDetails> { new FlightDetails { DepartureLocation = "DEL", ArrivalLocation = "DXB" } } } },
                PriceInfo = new[] { new PriceInfo { PaxType = "ADT", PaxQty = 1, TotalPrice = 9000 } },
            };
            var reply = new GetSSRAvailabilityForBookingResponse { SSRAvailabilityForBookingResponse = new SSRAvailabilityForBookingResponse { SSRSegmentList = new[] {
                new SSRSegment { LegKey = new LegKey { DepartureStation = "DEL", ArrivalStation = "BOM" }, AvailablePaxSSRList = new[] { Ssr("EB10", 1200) } },
                new SSRSegment { LegKey = new LegKey { DepartureStation = "BOM", ArrivalStation = "DXB" }, AvailablePaxSSRList = new[] { Ssr("EB10", 1200) } } } } };

            global::ObbeMex.Air.Spicejet.SpicejetGetSSRAvailibiltyForBookings.AddToResult(result, reply);

            // The same EB10 on both legs becomes one service on the journey, described as Excess
            // Baggage 10 Kg.
            Assert.Equal("Excess Baggage 10 Kg", Assert.Single(result.AirResultFromTo[0].listAncillaryServices).Description);
            // The child in the session search gets no price line from this adapter.
            Assert.Equal(new[] { "ADT" }, result.PriceInfo.Select(p => p.PaxType));
            // The adapter writes the result back to the session under SearchResult, listing
            // Baggage as its service type.
            Assert.Equal(new[] { "Baggage" }, SessionHelper.GetObjectFromJson<AirResult>(En_Session.SearchResult.ToString()).AvailableAncillaryServices);
        }
    }
}
