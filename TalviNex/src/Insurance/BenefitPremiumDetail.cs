/*
 * Maps one benefit's premium entry as Code and Description text children plus an Amounts list.
 * Amounts is not created here, so it stays null until assigned or read from XML.
 */
using System.ComponentModel.DataAnnotations;
using System.Xml;
using System.Xml.Serialization;

namespace TalviNex.Insurance
{
    [XmlRoot(ElementName = "BenefitPremiumDetail")]
    public class BenefitPremiumDetail
    {
        [XmlElement(ElementName = "Code")]
        public string Code { get; set; }

        [XmlElement(ElementName = "Description")]
        public string Description { get; set; }

        [XmlElement(ElementName = "Amounts")]
        public Amounts Amounts { get; set; }
    }
}
