/*
 * Stores one named link under an integer key: its display Name, its Url, a UserName and free-text
 * Remarks.
 */
#nullable disable

namespace MELTAFEN.Models
{
    public partial class Cms_ExternalLinks
    {
        public int LinkId { get; set; }
        public string Name { get; set; }
        public string Url { get; set; }
        public string UserName { get; set; }
        public string Remarks { get; set; }
    }
}
