/*
 * Holds one theme's id, name, URL and an optional active flag.
 */
#nullable disable

namespace MELTAFEN.Models
{
    public partial class Theme
    {
        public bool? IsActive { get; set; }
        public int ThemeId { get; set; }
        public string ThemeName { get; set; }
        public string ThemeUrl { get; set; }
    }
}
