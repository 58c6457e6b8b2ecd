/*
 * Reads the air segments held in the Sabre work area rather than a stored PNR. It sends through
 * SessionAllocateWS.SendInWorkArea with no pooled session or UniqueID, then maps each flight
 * segment element to a FlightDetails using the Child and Attr lookups from TravelItineraryWS.cs.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using TalviNex.SabreWebservices;

namespace ObbeMex.Air
{
    public static partial class TravelItineraryWS
    {
        /// <summary>
        /// The air segments of the itinerary in the Sabre work area (TravelItineraryReadRQ with no
        /// PNR): flight, departure, origin, class and status, in itinerary order.
        /// </summary>
        public static List<FlightDetails> Read_WorkAreaSegments()
        {
            // Only the ITINERARY subject area is asked for, and no UniqueID is sent, so the work
            // area is read.
            XElement body = new XElement(XName.Get("TravelItineraryReadRQ", NS), new XAttribute("Version", "3.10.0"),
                new XElement(XName.Get("MessagingDetails", NS), new XElement(XName.Get("SubjectAreas", NS), new XElement(XName.Get("SubjectArea", NS), "ITINERARY"))));
            XDocument reply = SessionAllocateWS.SendInWorkArea("TravelItineraryReadLLSRQ", body);
            // Matching is by local name at any depth, so namespace prefixes don't matter. Segments
            // without FlightNumber are skipped, so TrimStart never gets null, e.g. "0512" gives
            // "512" and "0000" gives "". A missing OriginLocation gives a null DepartureLocation.
            // Status and StatusCode both take the same attribute.
            return reply.Descendants().Where(e => e.Name.LocalName == "FlightSegment" && Attr(e, "FlightNumber") != null)
                .Select(e => new FlightDetails
                {
                    FlightNo = Attr(e, "FlightNumber").TrimStart('0'),
                    DepartureDateTime = SabreUtility.ToDateTime(Attr(e, "DepartureDateTime")),
                    DepartureLocation = Attr(Child(e, "OriginLocation"), "LocationCode"),
                    ResBookDesigCode = Attr(e, "ResBookDesigCode"),
                    Status = Attr(e, "Status"),
                    StatusCode = Attr(e, "Status"),
                }).ToList();
        }
    }
}
