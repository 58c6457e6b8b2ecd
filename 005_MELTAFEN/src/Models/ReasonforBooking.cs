#nullable disable

namespace MELTAFEN.Models
{
    public partial class ReasonforBooking
    {
        public dynamic Reason { get; set; }
        public int? Reasonid { get; set; }
    }
}
