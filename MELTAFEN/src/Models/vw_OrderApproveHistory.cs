/*
 * Holds a booking master id, display name and TRStatusId; the [Keyless] partial declaration lets
 * EF Core map it without a key.
 */
#nullable disable

namespace MELTAFEN.Models
{
    public partial class vw_OrderApproveHistory
    {
        public int? BookingMasterID { get; set; }
        public string DisplayName { get; set; }
        public int? TRStatusId { get; set; }
    }
}
