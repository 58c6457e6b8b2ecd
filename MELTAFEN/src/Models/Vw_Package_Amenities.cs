/*
 * Package amenity for each language: a PAMId key, a title, and small and large icons.
 */
#nullable disable

namespace MELTAFEN.Models
{
    public partial class Vw_Package_Amenities
    {
        public int PAMId { get; set; }
        public int? LanguageId { get; set; }
        public string Title { get; set; }
        public string SmallIcon { get; set; }
        public string LargeIcon { get; set; }
    }
}
