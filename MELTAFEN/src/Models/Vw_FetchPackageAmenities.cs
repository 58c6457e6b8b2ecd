/*
 * View row holding a package amenity's language id and small icon.
 */
#nullable disable

namespace MELTAFEN.Models
{
    public partial class Vw_FetchPackageAmenities
    {
        public int? LanguageId { get; set; }
        public string SmallIcon { get; set; }
    }
}
