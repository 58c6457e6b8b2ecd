/*
 * Pairs an integer aircraft ID with its aircraft code string.
 */
#nullable disable

namespace MELTAFEN.Models
{
    public partial class Air_Aircraft
    {
        public int AircraftId { get; set; }
        public string AircraftCode { get; set; }
    }
}
