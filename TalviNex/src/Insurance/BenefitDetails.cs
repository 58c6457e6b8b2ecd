/*
 * Wraps one BenefitDetail, which the constructor creates up front so callers can set
 * BenefitDetail.Code on a new object without a null check.
 */
using System.Xml.Serialization;

namespace TalviNex.Insurance
{
    [XmlRoot(ElementName = "BenefitDetails")]
    public class BenefitDetails
    {
        public BenefitDetails()
        {
            this.BenefitDetail = new BenefitDetail();
        }

        [XmlElement(ElementName = "BenefitDetail")]
        public BenefitDetail BenefitDetail { get; set; }
    }



}
