/*
 * Holds a plan description and its TripCoverage text, both as strings.
 */
#nullable disable

namespace MELTAFEN.Models
{
    public partial class Ins_AIGPlans
    {
        public string Description { get; set; }
        public string TripCoverage { get; set; }
    }
}
