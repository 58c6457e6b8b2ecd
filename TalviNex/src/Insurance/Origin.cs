/*
 * Maps an Origin element with a Location child, created in the constructor so Location.Type and
 * Text can be set at once, and a DateTime kept as preformatted text.
 */
using System.Xml.Serialization;

namespace TalviNex.Insurance
{
    [XmlRoot(ElementName = "Origin")]
    public class Origin
    {
        public Origin()
        {
            this.Location = new Location();
        }

        [XmlElement(ElementName = "Location")]
        public Location Location { get; set; }

        [XmlElement(ElementName = "DateTime")]
        public string DateTime { get; set; }
    }
}
