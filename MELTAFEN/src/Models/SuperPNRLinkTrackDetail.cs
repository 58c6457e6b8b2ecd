/*
 * Records a change of a booking's super PNR from OldSuperPNR to NewSuperPNR, with the user and a
 * creation stamp; both PNR values are 64-bit longs.
 */
#nullable disable

namespace MELTAFEN.Models
{
    public partial class SuperPNRLinkTrackDetail
    {
        public int? BookingId { get; set; }
        public string CreatedBy { get; set; }
        public DateTime? CreatedOn { get; set; }
        public long? NewSuperPNR { get; set; }
        public long? OldSuperPNR { get; set; }
        public int? UserId { get; set; }
    }
}
