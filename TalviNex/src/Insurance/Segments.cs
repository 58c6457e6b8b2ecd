/*
 * Maps a Segments element: a TripType attribute and a list of Segment children, created empty so
 * items can be added at once.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace TalviNex.Insurance
{
    [XmlRoot(ElementName = "Segments")]
    public class Segments
    {
        public Segments()
        {
            this.Segment = new List<Segment>();
        }

        [XmlElement(ElementName = "Segment")]
        public List<Segment> Segment { get; set; }

        [XmlAttribute(AttributeName = "TripType")]
        public string TripType { get; set; }
        /// <summary>
        /// FlightNumber and AirlineCode carry no Xml attribute, so XmlSerializer writes them as
        /// child elements under their property names.
        /// </summary>
        public string FlightNumber { get; set; }
        public string AirlineCode { get; set; }
    }
}
