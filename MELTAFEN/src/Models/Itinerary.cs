/*
 * Holds an itinerary file with its recipient email and phone, keyed by a long? MasterPNRNo.
 */
#nullable disable

namespace MELTAFEN.Models
{
    public partial class Itinerary
    {
        public string ItineraryFile { get; set; }
        public long? MasterPNRNo { get; set; }
        public string SendToEmail { get; set; }
        public string SendToPhoneNo { get; set; }
    }
}
