/*
 * Maps one traveler: name, birth date as preformatted text, identification, insured flag,
 * relationship, beneficiaries, address, contact details and ticket detail. Only TicketDetail is
 * created in the constructor; the others stay null and are left out of the XML until assigned.
 */
using System.Xml.Serialization;

namespace TalviNex.Insurance
{
    [XmlRoot(ElementName = "Traveler")]
    public class Traveler
    {
        public Traveler()
        {
            this.TicketDetail = new TicketDetail();
        }

        [XmlElement(ElementName = "FirstName")]
        public string FirstName { get; set; }

        [XmlElement(ElementName = "LastName")]
        public string LastName { get; set; }

        [XmlElement(ElementName = "BirthDate")]
        public string BirthDate { get; set; }

        [XmlElement(ElementName = "Identification")]
        public Identification Identification { get; set; }

        [XmlElement(ElementName = "InsuredFlag")]
        public string InsuredFlag { get; set; }

        [XmlElement(ElementName = "Relationship")]
        public string Relationship { get; set; }

        /// <summary>
        /// Beneficiaries has no XmlElement attribute, so by default naming it is written as a
        /// Beneficiaries element.
        /// </summary>
        public Beneficiaries Beneficiaries { get; set; }

        [XmlElement(ElementName = "Address")]
        public Address Address { get; set; }

        [XmlElement(ElementName = "ContactDetails")]
        public ContactDetails ContactDetails { get; set; }

        [XmlElement(ElementName = "TicketDetail")]
        public TicketDetail TicketDetail { get; set; }
    }

}
