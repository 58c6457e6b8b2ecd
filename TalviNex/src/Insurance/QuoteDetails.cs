/*
 * Wraps a single QuoteDetail; this property holds one QuoteDetail, not a list.
 */
using System.ComponentModel.DataAnnotations;
using System.Xml;
using System.Xml.Serialization;

namespace TalviNex.Insurance
{
    [XmlRoot(ElementName = "QuoteDetails")]
    public class QuoteDetails
    {
        [XmlElement(ElementName = "QuoteDetail")]
        public QuoteDetail QuoteDetail { get; set; }
    }

}
