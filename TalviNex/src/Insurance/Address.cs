/*
 * Holds a traveller's postal address and phone details for XML serialization. Only Street1, City
 * and ISOCountry name their elements explicitly, but XmlSerializer also writes every other public
 * property as an element named after it.
 */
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
        /// <summary>
        /// These properties carry no XmlIgnore, so each non-null one is serialized too.
        /// </summary>
        public string Address1 { get; set; }
        public string Address2 { get; set; }
        public string State { get; set; }
        public string Postal { get; set; }
        public string Country { get; set; }
        public string CountryCode { get; set; }
        public string AreaCode { get; set; }
        public string PhoneNumber { get; set; }
        public string Display { get; set; }
    }

}
