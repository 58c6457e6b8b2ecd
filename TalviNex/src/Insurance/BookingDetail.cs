/*
 * Maps a BookingDetail element holding one BookingType text child.
 */
using System.Xml.Serialization;

namespace TalviNex.Insurance
{
    [XmlRoot(ElementName = "BookingDetail")]
    public class BookingDetail
    {
        [XmlElement(ElementName = "BookingType")]
        public string BookingType { get; set; }
    }

}
