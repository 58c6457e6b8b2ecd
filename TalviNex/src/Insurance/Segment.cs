/*
 * One trip leg for XML serialization: origin, destination and an Order attribute, plus booking
 * fields.
 */
using System.Xml.Serialization;

namespace TalviNex.Insurance
{
    /// <summary>
    /// One trip leg; the Order attribute is text, so its ordering is set by the caller.
    /// </summary>
    [XmlRoot(ElementName = "Segment")]
    public class Segment
    {
        /// <summary>
        /// Creating Origin and Destination here lets callers set their members without null checks;
        /// XmlSerializer also runs this constructor before filling the elements.
        /// </summary>
        public Segment()
        {
            this.Origin = new Origin();
            this.Destination = new Destination();
        }

        [XmlElement(ElementName = "Origin")]
        public Origin Origin { get; set; }

        [XmlElement(ElementName = "Destination")]
        public Destination Destination { get; set; }

        /// <summary>
        /// Order is written as an attribute; as text, "10" sorts before "2".
        /// </summary>
        [XmlAttribute(AttributeName = "Order")]
        public string Order { get; set; }
        public int PersonOrgID { get; set; }
        public string FareInformationID { get; set; }
        public string MarketingCode { get; set; }
        public string StoreFrontID { get; set; }
        public string SpecialServices { get; set; }
        public string Seats { get; set; }
        public string SegmentNo { get; set; }
    }
}
