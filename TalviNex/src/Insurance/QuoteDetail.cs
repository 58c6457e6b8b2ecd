/*
 * Wraps one PricingDetail; there is no constructor, so it is null when the reply has no
 * PricingDetail element.
 */
using System.ComponentModel.DataAnnotations;
using System.Xml;
using System.Xml.Serialization;

namespace TalviNex.Insurance
{
    [XmlRoot(ElementName = "QuoteDetail")]
    public class QuoteDetail
    {
        [XmlElement(ElementName = "PricingDetail")]
        public PricingDetail PricingDetail { get; set; }
    }
}
