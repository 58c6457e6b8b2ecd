/*
 * Maps a TicketDetail element with PassengerType and TicketNumber text children; Traveler creates
 * one for each new traveler.
 */
using System.Xml.Serialization;

namespace TalviNex.Insurance
{
    [XmlRoot(ElementName = "TicketDetail")]
    public class TicketDetail
    {
        [XmlElement(ElementName = "PassengerType")]
        public string PassengerType { get; set; }

        [XmlElement(ElementName = "TicketNumber")]
        public string TicketNumber { get; set; }
    }

}
