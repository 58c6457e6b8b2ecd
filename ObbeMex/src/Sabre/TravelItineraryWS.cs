/*
 * Reads one PNR in full from Sabre over a session taken from the pool for the calling module. It
 * hands that session back through UpdateSessionState whether or not the send succeeds, then walks
 * the reply by local name to fill the TravelItineraryReadRS types. Child and Attr are
 * null-tolerant lookups shared with Read_WorkAreaSegments, so a missing element anywhere in a
 * chain yields null rather than an exception. ReadHotel maps one Hotel element.
 */
using System.Linq;
using System.Xml.Linq;
using ObbeMex.Sabre.Air.TravelItineraryReadRQ;
using ItineraryHotel = ObbeMex.Sabre.Air.TravelItineraryReadRQ.Hotel;
using TalviNex;
using TalviNex.SabreWebservices;

namespace ObbeMex.Air
{
    /// <summary>
    /// Reads a PNR back from Sabre (TravelItineraryReadRQ, over a pooled Sabre session for the
    /// module asking) and takes the hotel reservation items out of the reply.
    /// </summary>
    public static partial class TravelItineraryWS
    {
        /// <summary>
        /// The element namespace for requests built in both parts of this class.
        /// </summary>
        private const string NS = "http://services.sabre.com/res/tir/v3_10";

        public static TravelItineraryReadRS Read_TravelItinerary(string PNRNo, bool IsTicketing, bool IsQueue, string Module)
        {
            SabreSession session = SessionAllocateWS.GetSession(En_Provider.Sabre.ToString(), Module);
            // FULL asks for the whole itinerary, and UniqueID carries the PNR to read.
            XElement body = new XElement(XName.Get("TravelItineraryReadRQ", NS), new XAttribute("Version", "3.10.0"),
                new XElement(XName.Get("MessagingDetails", NS), new XElement(XName.Get("SubjectAreas", NS), new XElement(XName.Get("SubjectArea", NS), "FULL"))),
                new XElement(XName.Get("UniqueID", NS), new XAttribute("ID", PNRNo)));
            XDocument reply;
            try
            {
                // The request rides on the pooled session's security token.
                reply = SessionAllocateWS.Send("TravelItineraryReadLLSRQ", body, session.SecurityToken);
            }
            finally
            {
                // Runs in finally, so the session's state is updated with false even when Send
                // throws; the exception then still propagates.
                SessionAllocateWS.UpdateSessionState(session.SecurityToken, false);
            }
            var result = new TravelItineraryReadRS();
            // Takes the first ItineraryInfo at any depth; when there is none, the result keeps a
            // null ItineraryInfo.
            XElement info = reply.Descendants().FirstOrDefault(e => e.Name.LocalName == "ItineraryInfo");
            if (info != null)
            {
                // Every Item descendant becomes a ReservationItem, including items with no Hotel
                // child, whose Hotel is then null.
                result.TravelItinerary.ItineraryInfo = new ItineraryInfo
                {
                    ReservationItems = info.Descendants().Where(e => e.Name.LocalName == "Item").Select(item => new ReservationItem { Hotel = ReadHotel(Child(item, "Hotel")) }).ToArray(),
                };
            }
            return result;
        }

        private static XElement Child(XElement Parent, string Name)
        {
            // Only direct children are searched, first match wins, and a null parent gives null,
            // which lets calls be chained.
            return Parent?.Elements().FirstOrDefault(e => e.Name.LocalName == Name);
        }

        private static string Attr(XElement Element, string Name)
        {
            // A null element or a missing attribute both give null.
            return Element?.Attributes().FirstOrDefault(a => a.Name.LocalName == Name)?.Value;
        }

        private static ItineraryHotel ReadHotel(XElement hotel)
        {
            if (hotel == null)
            {
                return null;
            }
            // Null when either RoomRates or its Rate child is missing.
            XElement rate = Child(Child(hotel, "RoomRates"), "Rate");
            XElement property = Child(hotel, "BasicPropertyInfo");
            return new ItineraryHotel
            {
                Id = Attr(hotel, "Id") ?? Attr(hotel, "ID"),
                Status = Attr(hotel, "Status"),
                Guarantee = Child(hotel, "Guarantee")?.Value,
                RoomRates = rate == null ? null : new RoomRates
                {
                    Rate = new Rate
                    {
                        RoomTypeCode = Attr(rate, "RoomTypeCode"),
                        HotelTotalPricing = new HotelTotalPricing { ApproximateTotal = new ApproximateTotal { AmountAndCurrency = Attr(Child(Child(rate, "HotelTotalPricing"), "ApproximateTotal"), "AmountAndCurrency") } },
                    },
                },
                BasicPropertyInfo = property == null ? null : new BasicPropertyInfo
                {
                    ConfirmationNumber = property.Elements().Where(e => e.Name.LocalName == "ConfirmationNumber").Select(e => e.Value).ToArray(),
                    ContactNumbers = property.Descendants().Where(e => e.Name.LocalName == "ContactNumber").Select(e => new ContactNumber { Phone = Attr(e, "Phone") }).ToArray(),
                },
            };
        }
    }
}
