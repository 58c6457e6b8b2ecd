/*
 * Wraps one BenefitPremiumDetail child; unlike BenefitDetails there is no constructor, so the
 * child starts null.
 */
using System.ComponentModel.DataAnnotations;
using System.Xml;
using System.Xml.Serialization;

namespace TalviNex.Insurance
{
    [XmlRoot(ElementName = "BenefitPremiumDetails")]
    public class BenefitPremiumDetails
    {
        [XmlElement(ElementName = "BenefitPremiumDetail")]
        public BenefitPremiumDetail BenefitPremiumDetail { get; set; }
    }

}
