/*
 * Maps a page to a help link, a description and Roles text; only HelpURLId is not a string.
 */
#nullable disable

namespace MELTAFEN.Models
{
    public partial class HelpURL
    {
        public string Description { get; set; }
        public int HelpURLId { get; set; }
        public string HelpsURL { get; set; }
        public string PageName { get; set; }
        public string PageURL { get; set; }
        public string Roles { get; set; }
    }
}
