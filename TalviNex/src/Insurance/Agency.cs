/*
 * Maps the Agency XML element to two text children for XmlSerializer; a null property is left out
 * of the written XML.
 */
using System.Xml.Serialization;

namespace TalviNex.Insurance
{
    [XmlRoot(ElementName = "Agency")]
    public class Agency
    {
        [XmlElement(ElementName = "AgencyCode")]
        public string AgencyCode { get; set; }

        [XmlElement(ElementName = "LocationCode")]
        public string LocationCode { get; set; }
    }

}
