using System.Xml.Serialization;

namespace TalviNex.Insurance
{
    /// <summary>
    /// Postal address of a traveller; ISOCountry is a country code.
    /// </summary>
    [XmlRoot(ElementName = "Address")]
    public class Address
    {
        [XmlElement(ElementName = "Street1")]
        public string Street1 { get; set; }

        [XmlElement(ElementName = "City")]
        public string City { get; set; }

        [XmlElement(ElementName = "ISOCountry")]
        public string ISOCountry { get; set; }
    }

}
