/*
 * Holds the trip's Segments, created in the constructor, so Segments.Segment is ready for items on
 * a new object.
 */
using System.Xml.Serialization;

namespace TalviNex.Insurance
{
    [XmlRoot(ElementName = "TripDetails")]
    public class TripDetails
    {
        public TripDetails()
        {
            this.Segments = new Segments();
        }

        [XmlElement(ElementName = "Segments")]
        public Segments Segments { get; set; }
    }
}
