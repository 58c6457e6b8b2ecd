/*
 * Maps a PaymentDetails element with one PaymentType text child; TGLSellRQ creates one, while
 * TGLQuoteRQ has none.
 */
using System.Xml.Serialization;

namespace TalviNex.Insurance
{
    [XmlRoot(ElementName = "PaymentDetails")]
    public class PaymentDetails
    {
        [XmlElement(ElementName = "PaymentType")]
        public string PaymentType { get; set; }
    }

}
