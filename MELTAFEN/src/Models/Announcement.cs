/*
 * Adds the Description text to the same partial Announcement class.
 */
#nullable disable

namespace MELTAFEN.Models
{
    public partial class Announcement
    {
        public string Description { get; set; }
    }
}
