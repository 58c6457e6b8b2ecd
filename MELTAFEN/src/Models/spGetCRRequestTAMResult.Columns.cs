/*
 * Result row that pairs a user id with a display name.
 */
#nullable disable

namespace MELTAFEN.Models
{
    public partial class spGetCRRequestTAMResult
    {
        public int UserId { get; set; }
        public string DisplayName { get; set; }
    }
}
