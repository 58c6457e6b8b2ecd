/*
 * Reads a booked order in two steps: OrderRetrievePNR builds the retrieve request and posts it
 * with the session's bearer token, and the caller passes the reply text to RetrievePNR, which maps
 * it onto a new AirResult. Parsing matches elements by local name only, so prefixes and namespaces
 * in the reply do not matter. RetrievePNR also writes the order's currency to session, and
 * PointInTime turns each Departure or Arrival element into a DateTime.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using Microsoft.AspNetCore.Http;
using Newtonsoft.Json.Linq;
using STPSessionHelper;
using TalviNex;
using TalviNex.Classes;
using TalviNex.SabreWebservices;

namespace ObbeMex.Air.VerteilNDC
{
    /// <summary>
    /// Reads a booked order back from the supplier (NDC OrderRetrieveRQ, answered by OrderViewRS)
    /// and maps it onto an AirResult.
    /// </summary>
    public class VerteilNDCRetrievePNR
    {
        /// <summary>
        /// Sends OrderRetrieveRQ for the order PNRNo owned by airline OwnerCode to VerteilNDC_URL
        /// (with the token the session holds) and returns the reply text.
        /// </summary>
        public static string OrderRetrievePNR(string PNRNo, string OwnerCode)
        {
            string token = HttpContextHelper.Current.Session.GetString(En_Session.VerteilNDCToken.ToString()) ?? "";
            // Same token handling as the other suppliers: a JSON token reply in session is reduced
            // to its access_token.
            if (token.TrimStart().StartsWith("{"))
            {
                token = (string)JObject.Parse(token)["access_token"];
            }
            XNamespace ns = "http://www.iata.org/IATA/EDIST/2017.2";
            // The order is identified by the OrderID element, with PNRNo as its text and the
            // airline as its Owner attribute; a null OwnerCode sends an empty Owner.
            XElement request = new XElement(ns + "OrderRetrieveRQ", new XAttribute("Version", "17.2"),
                new XElement(ns + "Document"),
                new XElement(ns + "Party", new XElement(ns + "Sender", new XElement(ns + "TravelAgencySender",
                    new XElement(ns + "AgencyID", Shared.Value(Const_VerteilNDC.VerteilNDC_officeId) ?? "")))),
                new XElement(ns + "Query", new XElement(ns + "Filters",
                    new XElement(ns + "OrderID", new XAttribute("Owner", OwnerCode ?? ""), PNRNo))));
            var headers = new Dictionary<string, string>
            {
                { "Authorization", "Bearer " + token },
                { "service", "OrderRetrieve" },
                { "ThirdpartyId", Shared.Value(Const_VerteilNDC.VerteilNDC_ThirdpartyId) ?? "" },
                { "OfficeId", Shared.Value(Const_VerteilNDC.VerteilNDC_officeId) ?? "" }
            };
            string url = (Shared.Value(Const_VerteilNDC.VerteilNDC_URL) ?? "").TrimEnd('/') + "/OrderRetrieve";
            // DisableFormatting sends the XML on one line with no added whitespace.
            return SupplierHttp.Post(url, request.ToString(SaveOptions.DisableFormatting), "application/xml", headers, En_Provider.VerteilNDC.ToString(), "OrderRetrieve");
        }

        /// <summary>
        /// The order of an OrderViewRS: ids, booking reference, total price (its currency also goes
        /// to the session as VerteilCurrencyCode) and one leg per origin-destination with its flight
        /// segments. AirResultFromTo stays null when the reply holds no order or no flight, i.e. the
        /// order is gone.
        /// </summary>
        public static AirResult RetrievePNR(string xmlResponse)
        {
            XElement root = XDocument.Parse(xmlResponse).Root;
            // child looks only at direct children and all at every descendant, both by local name;
            // each returns nothing for a null element, so chained lookups on missing parts yield
            // null instead of throwing.
            Func<XElement, string, XElement> child = (e, name) => e?.Elements().FirstOrDefault(c => c.Name.LocalName == name);
            Func<XElement, string, IEnumerable<XElement>> all = (e, name) => e == null ? Enumerable.Empty<XElement>() : e.Descendants().Where(c => c.Name.LocalName == name);

            AirResult result = new AirResult { Supplier = En_Provider.VerteilNDC.ToString() };
            // With no Order anywhere in the reply, the result carries only Supplier, and
            // AirResultFromTo stays null.
            XElement order = all(root, "Order").FirstOrDefault();
            if (order == null)
            {
                return result;
            }
            // The Order's own attributes win; otherwise the OrderID child's text and its Owner
            // attribute are used.
            result.OrderID = (string)order.Attribute("OrderID") ?? child(order, "OrderID")?.Value;
            result.Verteil_OwnerCode = (string)order.Attribute("Owner") ?? (string)child(order, "OrderID")?.Attribute("Owner");
            XElement bookingRef = all(order, "BookingReference").FirstOrDefault();
            // Both PNR fields get the ID under the first BookingReference, or null when there is
            // none.
            result.AirlinePNRNo = result.PNRNo = child(bookingRef, "ID")?.Value;

            // decimal.Parse with the invariant culture reads "1234.50" as 1234.50 whatever the
            // server culture; a non-numeric value throws. A missing Code attribute stores an empty
            // currency in session.
            XElement total = all(order, "TotalAmount").FirstOrDefault() ?? all(order, "SimpleCurrencyPrice").FirstOrDefault();
            if (total != null)
            {
                result.TotalPrice = decimal.Parse(total.Value, CultureInfo.InvariantCulture);
                result.Currency = (string)total.Attribute("Code");
                HttpContextHelper.Current.Session.SetString(En_Session.VerteilCurrencyCode.ToString(), result.Currency ?? "");
            }

            // Segments are collected from the whole reply and keyed by SegmentKey; segments
            // without a key are dropped, and for a repeated key only the first is kept.
            Dictionary<string, XElement> segments = all(root, "FlightSegment").Where(s => s.Attribute("SegmentKey") != null)
                .GroupBy(s => (string)s.Attribute("SegmentKey")).ToDictionary(g => g.Key, g => g.First());
            if (segments.Count == 0)
            {
                return result;
            }
            // Each OriginDestination becomes one leg from its space-separated FlightReferences;
            // e.g. "SEG1 SEG2" gives those two segments in that order. Unknown keys are skipped,
            // and legs left empty are removed.
            List<List<XElement>> legs = all(root, "OriginDestination")
                .Select(od => (child(od, "FlightReferences")?.Value ?? "").Split(' ', StringSplitOptions.RemoveEmptyEntries)
                    .Where(segments.ContainsKey).Select(k => segments[k]).ToList())
                .Where(l => l.Count > 0).ToList();
            // When no OriginDestination yields a leg, every keyed segment goes into a single leg.
            if (legs.Count == 0)
            {
                legs.Add(segments.Values.ToList());
            }

            result.AirResultFromTo = new List<AirResultFromTo>();
            foreach (List<XElement> leg in legs)
            {
                // The booking class is the first Code element whose parent is ClassOfService.
                List<FlightDetails> flights = leg.Select(s => new FlightDetails
                {
                    DepartureLocation = child(child(s, "Departure"), "AirportCode")?.Value,
                    DepartureDateTime = PointInTime(child(s, "Departure")),
                    ArrivalLocation = child(child(s, "Arrival"), "AirportCode")?.Value,
                    ArrivalDateTime = PointInTime(child(s, "Arrival")),
                    AirlineCode = child(child(s, "MarketingCarrier"), "AirlineID")?.Value,
                    FlightNo = child(child(s, "MarketingCarrier"), "FlightNumber")?.Value,
                    OperatingAirlineCode = child(child(s, "OperatingCarrier"), "AirlineID")?.Value,
                    ResBookDesigCode = all(s, "Code").FirstOrDefault(c => c.Parent.Name.LocalName == "ClassOfService")?.Value
                }).ToList();
                // Every leg has at least one flight here, so First and Last are safe; the leg
                // departs like its first flight, arrives like its last and takes the first
                // flight's airline.
                result.AirResultFromTo.Add(new AirResultFromTo
                {
                    DepartureLocation = flights.First().DepartureLocation,
                    DepartureDateTime = flights.First().DepartureDateTime,
                    ArrivalLocation = flights.Last().ArrivalLocation,
                    ArrivalDateTime = flights.Last().ArrivalDateTime,
                    AirlineCode = flights.First().AirlineCode,
                    FlightDetails = flights
                });
            }
            return result;
        }

        /// <summary>Date plus Time (HH:mm) of a Departure or Arrival element.</summary>
        private static DateTime PointInTime(XElement point)
        {
            string date = point?.Elements().FirstOrDefault(c => c.Name.LocalName == "Date")?.Value;
            string time = point?.Elements().FirstOrDefault(c => c.Name.LocalName == "Time")?.Value;
            // A missing Date gives DateTime.MinValue, which marks an unknown time.
            if (string.IsNullOrEmpty(date))
            {
                return DateTime.MinValue;
            }
            DateTime day = DateTime.Parse(date, CultureInfo.InvariantCulture).Date;
            // Any time part in Date is dropped first; a Time of "14:35" then adds 14 hours 35
            // minutes, and a missing Time leaves midnight.
            return string.IsNullOrEmpty(time) ? day : day.Add(TimeSpan.Parse(time, CultureInfo.InvariantCulture));
        }
    }
}
