/*
 * Maps an Identification element; its attribute is the lowercase type, unlike Type on Location and
 * Amount, and XML names are case-sensitive.
 */
using System.Xml.Serialization;

namespace TalviNex.Insurance
{
    [XmlRoot(ElementName = "Identification")]
    public class Identification
    {
        [XmlAttribute(AttributeName = "type")]
        public string Type { get; set; }

        [XmlText]
        public string Text { get; set; }
    }

}
