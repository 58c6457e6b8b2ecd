/*
 * Selects a product and plan by code. The constructor creates BenefitDetails, which in turn
 * creates its BenefitDetail, so BenefitDetails.BenefitDetail.Code can be set on a new object with
 * no null checks.
 */
using System.Xml.Serialization;

namespace TalviNex.Insurance
{
    [XmlRoot(ElementName = "PlanDetail")]
    public class PlanDetail
    {
        public PlanDetail()
        {
            this.BenefitDetails = new BenefitDetails();
        }

        [XmlElement(ElementName = "ProductCode")]
        public string ProductCode { get; set; }

        [XmlElement(ElementName = "PlanCode")]
        public string PlanCode { get; set; }

        [XmlElement(ElementName = "BenefitDetails")]
        public BenefitDetails BenefitDetails { get; set; }
    }
}
