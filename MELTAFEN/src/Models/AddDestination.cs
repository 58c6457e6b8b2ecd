/*
 * Carries one destination entry with its heading, description, address, image URL and theme ID.
 * IsActive is a nullable bool, so null stays distinct from false.
 */
#nullable disable

namespace MELTAFEN.Models
{
    public partial class AddDestination
    {
        public int AddDestinationId { get; set; }
        public string AddImageUrl { get; set; }
        public string Address { get; set; }
        public string DescriptionText { get; set; }
        public string Destination { get; set; }
        public string HeadingText { get; set; }
        public bool? IsActive { get; set; }
        public int? ThemeId { get; set; }
    }
}
