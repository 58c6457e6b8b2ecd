/*
 * Forms the root of a sell request: the quote request's children plus PaymentDetails, with the
 * same five root attributes. The constructor builds all seven children so callers set leaf values
 * directly, and each unfilled child is still written as an element unless it is set to null.
 */
using System.Xml.Serialization;

namespace TalviNex.Insurance
{
    [XmlRoot(ElementName = "TGLSellRQ")]
    public class TGLSellRQ
    {
        public TGLSellRQ()
        {
            this.UsernameToken = new UsernameToken();
            this.Agency = new Agency();
            this.TripDetails = new TripDetails();
            this.BookingDetail = new BookingDetail();
            this.Travelers = new Travelers();
            this.PlanDetail = new PlanDetail();
            this.PaymentDetails = new PaymentDetails();
        }

        [XmlElement(ElementName = "UsernameToken")]
        public UsernameToken UsernameToken { get; set; }

        [XmlElement(ElementName = "Agency")]
        public Agency Agency { get; set; }

        /// <summary>
        /// PlanDetail is declared before TripDetails here, while TGLQuoteRQ declares it last;
        /// XmlSerializer writes elements in declaration order, so moving these properties changes
        /// the element order in the XML that is sent.
        /// </summary>
        [XmlElement(ElementName = "PlanDetail")]
        public PlanDetail PlanDetail { get; set; }

        [XmlElement(ElementName = "TripDetails")]
        public TripDetails TripDetails { get; set; }

        [XmlElement(ElementName = "BookingDetail")]
        public BookingDetail BookingDetail { get; set; }

        [XmlElement(ElementName = "Travelers")]
        public Travelers Travelers { get; set; }

        [XmlElement(ElementName = "PaymentDetails")]
        public PaymentDetails PaymentDetails { get; set; }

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
