#nullable disable

namespace MELTAFEN.Models
{
    public partial class spGetReasonforBookingResult
    {
        public int? Corporateid { get; set; }
    }
}
