/*
 * Maps the quote reply: a TransactionLog and QuoteDetails, plus the same five root attributes the
 * request carries. No constructor builds children, so after XmlSerializer reads a reply, any
 * missing element leaves its property null, and a caller checks QuoteDetails, QuoteDetail and
 * PricingDetail in turn.
 */
using System.Xml;
using System.Xml.Serialization;

namespace TalviNex.Insurance
{
    [XmlRoot(ElementName = "TGLQuoteRS")]
    public class TGLQuoteRS
    {
        [XmlElement(ElementName = "TransactionLog")]
        public TransactionLog TransactionLog { get; set; }

        [XmlElement(ElementName = "QuoteDetails")]
        public QuoteDetails QuoteDetails { get; set; }

        [XmlAttribute(AttributeName = "PartnerID")]
        public string PartnerID { get; set; }

        [XmlAttribute(AttributeName = "PartnerSystemID")]
        public string PartnerSystemID { get; set; }

        [XmlAttribute(AttributeName = "SchemaVersion")]
        public string SchemaVersion { get; set; }

        [XmlAttribute(AttributeName = "UWCountry")]
        public string UWCountry { get; set; }

        [XmlAttribute(AttributeName = "ISOCurrencyCode")]
        public string ISOCurrencyCode { get; set; }
    }
}
