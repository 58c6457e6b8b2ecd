/*
 * Maps the request credentials as Username and Password text children, written as plain element
 * text.
 */
using System.Xml.Serialization;

namespace TalviNex.Insurance
{
    [XmlRoot(ElementName = "UsernameToken")]
    public class UsernameToken
    {
        [XmlElement(ElementName = "Username")]
        public string Username { get; set; }

        [XmlElement(ElementName = "Password")]
        public string Password { get; set; }
    }

}
