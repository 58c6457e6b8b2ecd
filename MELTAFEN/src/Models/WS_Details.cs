/*
 * Nullable Migs_Fees amount on the web service details row.
 */
#nullable disable

namespace MELTAFEN.Models
{
    public partial class WS_Details
    {
        public decimal? Migs_Fees { get; set; }
    }
}
