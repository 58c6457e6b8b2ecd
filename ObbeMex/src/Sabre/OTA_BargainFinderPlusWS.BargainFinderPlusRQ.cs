/*
 * Prices the itinerary already held in the work area. The request carries only passenger-type
 * qualifiers and goes through SessionAllocateWS.SendInWorkArea with no session token from this
 * code. Named and Attr read the reply into the BargainFinderPlusRS classes: they search all
 * descendants by local name and tolerate missing nodes. Missing values become nulls or fixed
 * defaults, so a sparse reply gives a filled object rather than an exception.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using ObbeMex.Sabre.Air.BargainFinderPlusRQ;

namespace ObbeMex.Air.Sabre
{
    public static partial class OTA_BargainFinderPlusWS
    {
        /// <summary>
        /// This is the namespace of the request elements only; the reply is matched by local name.
        /// </summary>
        private const string NS = "http://webservices.sabre.com/sabreXML/2011/10";

        /// <summary>
        /// Asks Sabre for the lowest fares of the itinerary in the work area, other classes and
        /// flights allowed (BargainFinderPlusLLSRQ, the WPNI entry), for the passengers given.
        /// ToAirResult maps the options.
        /// </summary>
        public static BargainFinderPlusRS BargainFinderPlusRQ(int Adult, int Child, int Infant)
        {
            // No flight or route goes into the body, only the passenger mix.
            XElement body = new XElement(XName.Get("BargainFinderPlusRQ", NS), new XAttribute("Version", "2.6.0"),
                new XElement(XName.Get("OptionalQualifiers", NS), new XElement(XName.Get("PricingQualifiers", NS), PassengerTypes(Adult, Child, Infant))));
            XDocument reply = SessionAllocateWS.SendInWorkArea("BargainFinderPlusLLSRQ", body);
            return new BargainFinderPlusRS
            {
                PricedItineraries = Named(reply.Root, "PricedItinerary").Select(itinerary => new BargainFinderPlusRSPricedItinerary
                {
                    OriginDestinationOption = Named(itinerary, "FlightSegment").Select(ReadSegment).ToArray(),
                    AirItineraryPricingInfo = Named(itinerary, "AirItineraryPricingInfo").Select(ReadPricingInfo).ToArray(),
                }).ToArray(),
            };
        }

        /// <summary>The PassengerType qualifiers of a pricing request: ADT, CNN and INF with their counts, none for a count of 0.</summary>
        internal static IEnumerable<XElement> PassengerTypes(int Adult, int Child, int Infant)
        {
            // Example: Adult 2, Child 0 and Infant 1 give two PassengerType elements, ADT with
            // Quantity 2 and INF with Quantity 1, and CNN is skipped. All three at zero leave
            // PricingQualifiers empty. Negative counts are skipped like zero.
            var types = new[] { ("ADT", Adult), ("CNN", Child), ("INF", Infant) };
            return types.Where(t => t.Item2 > 0).Select(t => new XElement(XName.Get("PassengerType", NS), new XAttribute("Code", t.Item1), new XAttribute("Quantity", t.Item2)));
        }

        /// <summary>One passenger type's fare of a pricing reply (the form ToAirResult reads).</summary>
        internal static BargainFinderPlusRSPricedItineraryAirItineraryPricingInfo ReadPricingInfo(XElement info)
        {
            // Any of these lookups may come back null. Named returns nothing for a null parent and
            // Attr returns null for a null element, so the chain needs no checks.
            XElement ptc = Named(info, "PassengerTypeQuantity").FirstOrDefault();
            XElement total = Named(info, "ItinTotalFare").FirstOrDefault();
            XElement totalFare = Named(total, "TotalFare").FirstOrDefault();
            // EquivFare falls back to BaseFare when the reply has no EquivFare.
            XElement equivFare = Named(total, "EquivFare").FirstOrDefault() ?? Named(total, "BaseFare").FirstOrDefault();
            XElement fareBasis = Named(info, "FareBasis").FirstOrDefault();
            // Quantity defaults to "1" and both amounts to "0", while currency codes stay null
            // when absent.
            return new BargainFinderPlusRSPricedItineraryAirItineraryPricingInfo
            {
                PassengerTypeQuantity = new BargainFinderPlusRSPassengerTypeQuantity { Code = Attr(ptc, "Code"), Quantity = Attr(ptc, "Quantity") ?? "1" },
                ItinTotalFare = new BargainFinderPlusRSItinTotalFare
                {
                    TotalFare = new BargainFinderPlusRSAmount { Amount = Attr(totalFare, "Amount") ?? "0", CurrencyCode = Attr(totalFare, "CurrencyCode") },
                    EquivFare = new BargainFinderPlusRSAmount { Amount = Attr(equivFare, "Amount") ?? "0", CurrencyCode = Attr(equivFare, "CurrencyCode") },
                },
                FareAdditionalInfo = new[]
                {
                    new BargainFinderPlusRSFareAdditionalInfo
                    {
                        // The fare basis code is the Code attribute, else the element's own text,
                        // else null.
                        RetailerRules = new BargainFinderPlusRSRetailerRules { FareBasisCode = Attr(fareBasis, "Code") ?? fareBasis?.Value, DepartureAirportCode = Attr(fareBasis, "DepartureAirportCode"), ArrivalAirportCode = Attr(fareBasis, "ArrivalAirportCode") },
                    },
                },
            };
        }

        private static BargainFinderPlusRSPricedItineraryFlightSegment ReadSegment(XElement segment)
        {
            // ElapsedTime defaults to "0". MarketingCabin falls back to the booking class code, so
            // both can hold the same value. Equipment is always a one-element array, with
            // AirEquipType "" when absent. Locations, equipment and airline are searched at any
            // depth under the segment, and the first match is taken.
            return new BargainFinderPlusRSPricedItineraryFlightSegment
            {
                ArrivalDateTime = Attr(segment, "ArrivalDateTime"),
                DepartureDateTime = Attr(segment, "DepartureDateTime"),
                ConnectionInd = Attr(segment, "ConnectionInd"),
                ElapsedTime = Attr(segment, "ElapsedTime") ?? "0",
                FlightNumber = Attr(segment, "FlightNumber"),
                MarketingCabin = Attr(segment, "MarketingCabin") ?? Attr(segment, "ResBookDesigCode"),
                ResBookDesigCode = Attr(segment, "ResBookDesigCode"),
                RPH = Attr(segment, "RPH"),
                StopQuantity = Attr(segment, "StopQuantity"),
                OriginLocation = new BargainFinderPlusRSLocation { LocationCode = Attr(Named(segment, "OriginLocation").FirstOrDefault(), "LocationCode") },
                DestinationLocation = new BargainFinderPlusRSLocation { LocationCode = Attr(Named(segment, "DestinationLocation").FirstOrDefault(), "LocationCode") },
                Equipment = new[] { new BargainFinderPlusRSEquipment { AirEquipType = Attr(Named(segment, "Equipment").FirstOrDefault(), "AirEquipType") ?? "" } },
                MarketingAirline = new BargainFinderPlusRSCompany { Code = Attr(Named(segment, "MarketingAirline").FirstOrDefault(), "Code") },
            };
        }

        /// <summary>
        /// A null parent gives an empty sequence. Otherwise it returns every descendant, not just
        /// the children, whose local name matches, in document order.
        /// </summary>
        internal static IEnumerable<XElement> Named(XElement Parent, string Name)
        {
            return Parent == null ? Enumerable.Empty<XElement>() : Parent.Descendants().Where(e => e.Name.LocalName == Name);
        }

        /// <summary>
        /// Uses the same local-name attribute lookup as OTA_AirAvailRQWS: first match, or null for
        /// a null element or a missing attribute.
        /// </summary>
        internal static string Attr(XElement Element, string Name)
        {
            return Element?.Attributes().FirstOrDefault(a => a.Name.LocalName == Name)?.Value;
        }
    }
}
