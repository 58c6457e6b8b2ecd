/*
 * Holds one caption name and value for a booking attribute, keyed by BookingQcId.
 */
#nullable disable

namespace MELTAFEN.Models
{
    public class BookPaxQC
    {
        public int BookingQcId { get; set; }
        public int BookingId { get; set; }
        public int AttributeId { get; set; }
        public string CaptionName { get; set; }
        public string CaptionValue { get; set; }
    }
}
