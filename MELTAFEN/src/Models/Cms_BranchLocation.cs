/*
 * Stores a location's description with latitude and longitude held as text, not numbers.
 */
#nullable disable

namespace MELTAFEN.Models
{
    public class Cms_BranchLocation
    {
        public int Id { get; set; }
        public string Latitude { get; set; }
        public string Longitude { get; set; }
        public string Description { get; set; }
    }
}
