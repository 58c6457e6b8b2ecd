/*
 * Wraps the traveler list; each item is written as a direct Traveler child, and the list starts
 * empty so items can be added without a null check.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace TalviNex.Insurance
{
    [XmlRoot(ElementName = "Travelers")]
    public class Travelers
    {
        public Travelers()
        {
            this.Traveler = new List<Traveler>();
        }

        [XmlElement(ElementName = "Traveler")]
        public List<Traveler> Traveler { get; set; }
    }

}
