using System.Linq;
using System.Xml.Linq;
using TalviNex.SabreWebservices;

namespace ObbeMex.Air.Sabre
{
    /// <summary>
    /// Sells the segments of a journey chosen from availability into the Sabre work area (short
    /// sell, OTA_AirBookLLSRQ), in the class chosen for each.
    /// </summary>
    public static class OTA_AirBookWS
    {
        private const string NS = "http://webservices.sabre.com/sabreXML/2011/10";

        /// <summary>
        /// Sells the journey's segments for Seats passengers; with IsNewSession in a new session
        /// (an empty work area). The status Sabre gives each segment comes back, comma separated.
        /// </summary>
        public static string ShortSell(AirResultFromTo objAirResultFromTo, int Seats, bool IsNewSession)
        {
            SessionAllocateWS.WorkAreaSession(IsNewSession);
            XElement body = new XElement(XName.Get("OTA_AirBookRQ", NS), new XAttribute("Version", "2.1.0"),
                new XElement(XName.Get("OriginDestinationInformation", NS),
                    objAirResultFromTo.FlightDetails.Select(f => new XElement(XName.Get("FlightSegment", NS),
                        new XAttribute("DepartureDateTime", f.DepartureDateTime.ToString("yyyy-MM-ddTHH:mm")),
                        new XAttribute("FlightNumber", f.FlightNo ?? ""),
                        new XAttribute("NumberInParty", Seats),
                        new XAttribute("ResBookDesigCode", f.ResBookDesigCode ?? ""),
                        new XAttribute("Status", "NN"),
                        new XElement(XName.Get("DestinationLocation", NS), new XAttribute("LocationCode", f.ArrivalLocation ?? "")),
                        new XElement(XName.Get("MarketingAirline", NS), new XAttribute("Code", f.AirlineCode ?? ""), new XAttribute("FlightNumber", f.FlightNo ?? "")),
                        new XElement(XName.Get("OriginLocation", NS), new XAttribute("LocationCode", f.DepartureLocation ?? ""))))));
            XDocument reply = SessionAllocateWS.SendInWorkArea("OTA_AirBookLLSRQ", body);
            return string.Join(",", reply.Descendants().Where(e => e.Name.LocalName == "FlightSegment")
                .Select(e => e.Attributes().FirstOrDefault(a => a.Name.LocalName == "Status")?.Value ?? ""));
        }
    }
}
