/*
 * Maps contact details as five optional text children: three kinds of phone, fax and email. They
 * are plain strings with no format check, and XmlSerializer writes them in declaration order,
 * leaving out any that are null.
 */
using System.Xml.Serialization;

namespace TalviNex.Insurance
{
    [XmlRoot(ElementName = "ContactDetails")]
    public class ContactDetails
    {
        [XmlElement(ElementName = "OfficePhone")]
        public string OfficePhone { get; set; }

        [XmlElement(ElementName = "HomePhone")]
        public string HomePhone { get; set; }

        [XmlElement(ElementName = "MobilePhone")]
        public string MobilePhone { get; set; }

        [XmlElement(ElementName = "Fax")]
        public string Fax { get; set; }

        [XmlElement(ElementName = "Email")]
        public string Email { get; set; }
    }
}
