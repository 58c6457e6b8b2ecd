/*
 * Pairs OutBound and InBound ids and templates with the ManualSearchIdOW and ManualSearchIdRT
 * values; every link is a nullable int.
 */
#nullable disable

namespace MELTAFEN.Models
{
    public partial class ManualFlightGroup
    {
        public int? InBoundId { get; set; }
        public string InBoundTemplate { get; set; }
        public bool? IsActive { get; set; }
        public int ManualFlightGroupId { get; set; }
        public int? ManualSearchIdOW { get; set; }
        public int? ManualSearchIdRT { get; set; }
        public int? OutBoundId { get; set; }
        public string OutBoundTemplate { get; set; }
    }
}
