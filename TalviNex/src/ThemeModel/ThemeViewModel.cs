/*
 * Holds a theme's id, name, URL and active flag, and ThemeId starts at 0.
 */
using System.ComponentModel.DataAnnotations;

namespace TalviNex.ThemeModel {
    public class ThemeViewModel {
        [Required]
        public int ThemeId { get; set; } = 0;
        public string ThemeName { get; set; }
        public string ThemeUrl { get; set; }
        public bool IsActive { get; set; }
    }
}
