/*
 * Adds a nullable integer FollowupConsultant to the partial Corporate class.
 */
#nullable disable

namespace MELTAFEN.Models
{
    public partial class Corporate
    {
        public int? FollowupConsultant { get; set; }
    }
}
