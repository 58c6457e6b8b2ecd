/*
 * Maps a beneficiary's FirstName and LastName child elements; null values are left out when
 * serialized.
 */
using System.Xml.Serialization;

namespace TalviNex.Insurance
{
    [XmlRoot(ElementName = "Beneficiary")]
    public class Beneficiary
    {
        [XmlElement(ElementName = "FirstName")]
        public string FirstName { get; set; }

        [XmlElement(ElementName = "LastName")]
        public string LastName { get; set; }
    }

}
