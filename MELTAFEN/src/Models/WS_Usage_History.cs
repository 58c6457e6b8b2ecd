/*
 * Usage history row that records the booking type as text.
 */
#nullable disable

namespace MELTAFEN.Models
{
    public partial class WS_Usage_History
    {
        public string BookingType { get; set; }
    }
}
