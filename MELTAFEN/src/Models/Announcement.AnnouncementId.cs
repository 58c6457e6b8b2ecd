/*
 * Adds the AnnouncementId key to the partial Announcement class.
 */
#nullable disable

namespace MELTAFEN.Models
{
    public partial class Announcement
    {
        public int AnnouncementId { get; set; }
    }
}
