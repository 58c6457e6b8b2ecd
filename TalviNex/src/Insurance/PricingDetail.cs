/*
 * Maps one priced offer in a quote reply: product and plan codes with descriptions, a booking
 * type, one premium entry per benefit and the overall Amounts. No constructor creates the nested
 * objects, so each stays null after deserializing whenever its element is missing.
 */
using System.ComponentModel.DataAnnotations;
using System.Xml;
using System.Xml.Serialization;

namespace TalviNex.Insurance
{
    [XmlRoot(ElementName = "PricingDetail")]
    public class PricingDetail
    {
        [XmlElement(ElementName = "ProductCode")]
        public string ProductCode { get; set; }

        [XmlElement(ElementName = "ProductDescription")]
        public string ProductDescription { get; set; }

        [XmlElement(ElementName = "PlanCode")]
        public string PlanCode { get; set; }

        [XmlElement(ElementName = "PlanDescription")]
        public string PlanDescription { get; set; }

        [XmlElement(ElementName = "BookingType")]
        public string BookingType { get; set; }

        [XmlElement(ElementName = "BenefitPremiumDetails")]
        public BenefitPremiumDetails BenefitPremiumDetails { get; set; }

        [XmlElement(ElementName = "Amounts")]
        public Amounts Amounts { get; set; }

        /// <summary>
        /// ISOCurrencyCode is read from an XML attribute on the PricingDetail element itself, not
        /// from a child element.
        /// </summary>
        [XmlAttribute(AttributeName = "ISOCurrencyCode")]
        public string ISOCurrencyCode { get; set; }
    }
}
