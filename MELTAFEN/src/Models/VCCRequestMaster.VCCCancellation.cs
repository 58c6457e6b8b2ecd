/*
 * Records who cancelled the card request and when, and both may be null.
 */
#nullable disable

namespace MELTAFEN.Models
{
    public partial class VCCRequestMaster
    {
        public string VCCCancelledBy { get; set; }
        public DateTime? VCCCancellationDate { get; set; }
    }
}
