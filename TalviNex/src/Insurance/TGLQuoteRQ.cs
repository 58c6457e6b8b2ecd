/*
 * Forms the root of a quote request sent as XML. Credentials, agency, trip segments, booking type,
 * travelers and chosen plan are child elements, and partner, country, currency and schema values
 * are attributes on the root. The constructor builds every child so a caller fills leaves such as
 * Agency.AgencyCode or Travelers.Traveler directly.
 */
using System.Xml.Serialization;

namespace TalviNex.Insurance
{
    [XmlRoot(ElementName = "TGLQuoteRQ")]
    public class TGLQuoteRQ
    {
        /// <summary>
        /// Since all six children exist from the start, each is written even if left unfilled, as
        /// an element with only its own defaults inside; setting one to null drops it from the XML.
        /// </summary>
        public TGLQuoteRQ()
        {
            this.UsernameToken = new UsernameToken();
            this.Agency = new Agency();
            this.TripDetails = new TripDetails();
            this.BookingDetail = new BookingDetail();
            this.Travelers = new Travelers();
            this.PlanDetail = new PlanDetail();
        }

        [XmlElement(ElementName = "UsernameToken")]
        public UsernameToken UsernameToken { get; set; }

        [XmlElement(ElementName = "Agency")]
        public Agency Agency { get; set; }

        [XmlElement(ElementName = "TripDetails")]
        public TripDetails TripDetails { get; set; }

        [XmlElement(ElementName = "BookingDetail")]
        public BookingDetail BookingDetail { get; set; }

        [XmlElement(ElementName = "Travelers")]
        public Travelers Travelers { get; set; }

        [XmlElement(ElementName = "PlanDetail")]
        public PlanDetail PlanDetail { get; set; }

        /// <summary>
        /// The five string attributes are left out of the XML when null, because XmlSerializer
        /// writes no attribute for a null value.
        /// </summary>
        [XmlAttribute(AttributeName = "UWCountry")]
        public string UWCountry { get; set; }

        [XmlAttribute(AttributeName = "PartnerID")]
        public string PartnerID { get; set; }

        [XmlAttribute(AttributeName = "PartnerSystemID")]
        public string PartnerSystemID { get; set; }

        [XmlAttribute(AttributeName = "ISOCurrencyCode")]
        public string ISOCurrencyCode { get; set; }

        [XmlAttribute(AttributeName = "SchemaVersion")]
        public string SchemaVersion { get; set; }
    }
}
