#nullable disable

namespace MELTAFEN.Models
{
    public partial class spGetSuperPNRAllBookingResult
    {
        public long? SuperPNR { get; set; }
    }
}
