/*
 * Maps a BenefitDetail element carrying one Code text child.
 */
using System.Xml.Serialization;

namespace TalviNex.Insurance
{
    [XmlRoot(ElementName = "BenefitDetail")]
    public class BenefitDetail
    {
        [XmlElement(ElementName = "Code")]
        public string Code { get; set; }
    }

}
