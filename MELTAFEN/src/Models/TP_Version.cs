/*
 * Holds an optional Corporateid and an optional IsActivate flag.
 */
#nullable disable

namespace MELTAFEN.Models
{
    public partial class TP_Version
    {
        public int? Corporateid { get; set; }
        public bool? IsActivate { get; set; }
    }
}
