/*
 * Maps a nullable BookingId to a nullable TRNo, one pair per row.
 */
#nullable disable

namespace MELTAFEN.Models
{
    public partial class vw_GetTRNos
    {
        public int? BookingId { get; set; }
        public int? TRNo { get; set; }
    }
}
