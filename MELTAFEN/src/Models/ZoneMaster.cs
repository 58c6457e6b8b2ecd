/*
 * Named zone with an integer id, tied to a country by text.
 */
#nullable disable

namespace MELTAFEN.Models
{
    public partial class ZoneMaster
    {
        public string Country { get; set; }
        public int ZoneId { get; set; }
        public string ZoneName { get; set; }
    }
}
