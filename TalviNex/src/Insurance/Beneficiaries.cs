/*
 * Wraps a single Beneficiary child; this property holds one Beneficiary, not a list.
 */
using System.Xml.Serialization;

namespace TalviNex.Insurance
{
    [XmlRoot(ElementName = "Beneficiaries")]
    public class Beneficiaries
    {
        [XmlElement(ElementName = "Beneficiary")]
        public Beneficiary Beneficiary { get; set; }
    }

}
