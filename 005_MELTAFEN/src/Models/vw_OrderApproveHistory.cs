#nullable disable

namespace MELTAFEN.Models
{
    public partial class vw_OrderApproveHistory
    {
        public int? BookingMasterID { get; set; }
    }
}
