/*
 * Builds one availability request from a journey, sends it on a session taken from
 * SessionAllocateWS, and rebuilds the reply as OTA_AirAvailRS classes. The session is taken before
 * Send and handed back afterwards on every path. Children and Attr match elements and attributes
 * by local name, so the reply's namespace and prefixes never matter.
 */
using System.Linq;
using System.Xml.Linq;
using ObbeMex.Sabre.Air.OTA_AirAvailRQ;
using TalviNex;
using TalviNex.SabreWebservices;

namespace ObbeMex.Air.Sabre
{
    /// <summary>
    /// Asks Sabre (OTA_AirAvailLLSRQ, over a pooled Sabre session) for the flights of one journey
    /// with the seats left per booking class, and reads the options out of the reply.
    /// </summary>
    public static class OTA_AirAvailRQWS
    {
        /// <summary>
        /// This is the namespace of every request element; the reply is read without it.
        /// </summary>
        private const string NS = "http://webservices.sabre.com/sabreXML/2011/10";

        /// <summary>
        /// The journey's origin, destination, departure day and time and its first segment's
        /// airline go in the request.
        /// </summary>
        public static OTA_AirAvailRS AirAvailSearchReq(AirResultFromTo objAirResultFromTo)
        {
            // The first segment's airline wins over the journey's own code. With neither, the
            // OptionalQualifiers argument is null, which XElement skips, so no airline filter is
            // sent.
            string airline = objAirResultFromTo.FlightDetails?.FirstOrDefault()?.AirlineCode ?? objAirResultFromTo.AirlineCode;
            // DepartureDateTime goes out as month-day, a T and 24-hour time, with no year and no
            // seconds.
            XElement body = new XElement(XName.Get("OTA_AirAvailRQ", NS), new XAttribute("Version", "2.4.0"),
                new XElement(XName.Get("OriginDestinationInformation", NS),
                    new XElement(XName.Get("FlightSegment", NS), new XAttribute("DepartureDateTime", objAirResultFromTo.DepartureDateTime.ToString("MM-ddTHH:mm")),
                        new XElement(XName.Get("DestinationLocation", NS), new XAttribute("LocationCode", objAirResultFromTo.ArrivalLocation)),
                        new XElement(XName.Get("OriginLocation", NS), new XAttribute("LocationCode", objAirResultFromTo.DepartureLocation)))),
                string.IsNullOrEmpty(airline) ? null : new XElement(XName.Get("OptionalQualifiers", NS),
                    new XElement(XName.Get("FlightQualifiers", NS), new XElement(XName.Get("VendorPrefs", NS), new XElement(XName.Get("Airline", NS), new XAttribute("Code", airline))))));
            SabreSession session = SessionAllocateWS.GetSession(En_Provider.Sabre.ToString(), En_STP_Module.Flight.ToString());
            XDocument reply;
            try
            {
                // Send gets the pooled session's token. Any exception it throws leaves this method
                // only after the finally block has run.
                reply = SessionAllocateWS.Send("OTA_AirAvailLLSRQ", body, session.SecurityToken);
            }
            finally
            {
                // This runs whether Send returns or throws, so the session state is always updated
                // with false before leaving.
                SessionAllocateWS.UpdateSessionState(session.SecurityToken, false);
            }
            // Only the first OriginDestinationOptions, found at any depth, is read. Without one,
            // the result keeps OriginDestinationOptions null rather than an empty wrapper.
            XElement options = reply.Descendants().FirstOrDefault(e => e.Name.LocalName == "OriginDestinationOptions");
            var result = new OTA_AirAvailRS();
            if (options != null)
            {
                // Children looks only one level down, so options must be direct children of the
                // wrapper, and segments direct children of their option.
                result.OriginDestinationOptions = new OTA_AirAvailRSOriginDestinationOptions
                {
                    OriginDestinationOption = Children(options, "OriginDestinationOption").Select(option => new OTA_AirAvailRSOriginDestinationOptionsOriginDestinationOption
                    {
                        FlightSegment = Children(option, "FlightSegment").Select(ReadSegment).ToArray(),
                    }).ToArray(),
                };
            }
            return result;
        }

        private static OTA_AirAvailRSOriginDestinationOptionsOriginDestinationOptionFlightSegment ReadSegment(XElement segment)
        {
            // Missing attributes or child elements give null values, not exceptions, because Attr
            // accepts a null element. The location, airline and equipment objects are always
            // created, and only AirEquipType defaults to an empty string.
            return new OTA_AirAvailRSOriginDestinationOptionsOriginDestinationOptionFlightSegment
            {
                DepartureDateTime = Attr(segment, "DepartureDateTime"),
                ArrivalDateTime = Attr(segment, "ArrivalDateTime"),
                FlightNumber = Attr(segment, "FlightNumber"),
                OriginLocation = new OTA_AirAvailRSOriginDestinationOptionsOriginDestinationOptionFlightSegmentLocation { LocationCode = Attr(Children(segment, "OriginLocation").FirstOrDefault(), "LocationCode") },
                DestinationLocation = new OTA_AirAvailRSOriginDestinationOptionsOriginDestinationOptionFlightSegmentLocation { LocationCode = Attr(Children(segment, "DestinationLocation").FirstOrDefault(), "LocationCode") },
                MarketingAirline = new OTA_AirAvailRSOriginDestinationOptionsOriginDestinationOptionFlightSegmentMarketingAirline { Code = Attr(Children(segment, "MarketingAirline").FirstOrDefault(), "Code") },
                Equipment = new OTA_AirAvailRSOriginDestinationOptionsOriginDestinationOptionFlightSegmentEquipment { AirEquipType = Attr(Children(segment, "Equipment").FirstOrDefault(), "AirEquipType") ?? "" },
                BookingClassAvail = Children(segment, "BookingClassAvail").Select(c => new OTA_AirAvailRSOriginDestinationOptionsOriginDestinationOptionFlightSegmentBookingClassAvail
                {
                    ResBookDesigCode = Attr(c, "ResBookDesigCode"),
                    Availability = Attr(c, "Availability"),
                }).ToArray(),
            };
        }

        /// <summary>
        /// Returns the direct children whose local name matches, whatever their namespace. Parent
        /// must not be null.
        /// </summary>
        private static System.Collections.Generic.IEnumerable<XElement> Children(XElement Parent, string Name)
        {
            return Parent.Elements().Where(e => e.Name.LocalName == Name);
        }

        /// <summary>
        /// Returns the first attribute with that local name, prefix ignored. A null element or a
        /// missing attribute gives null.
        /// </summary>
        private static string Attr(XElement Element, string Name)
        {
            return Element?.Attributes().FirstOrDefault(a => a.Name.LocalName == Name)?.Value;
        }
    }
}
