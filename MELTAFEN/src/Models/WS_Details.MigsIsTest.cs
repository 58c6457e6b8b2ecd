/*
 * Nullable Migs_IsTest flag on the web service details row.
 */
#nullable disable

namespace MELTAFEN.Models
{
    public partial class WS_Details
    {
        public bool? Migs_IsTest { get; set; }
    }
}
