/*
 * Pairs a booking reason text with its integer id, Reasonid.
 */
#nullable disable

namespace MELTAFEN.Models
{
    public partial class ReasonforBooking
    {
        public string Reason { get; set; }
        public int Reasonid { get; set; }
    }
}
