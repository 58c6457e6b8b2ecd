#nullable disable

namespace MELTAFEN.Models
{
    public partial class Cms_ExternalLinks
    {
        public int LinkId { get; set; }
    }
}
