/*
 * Links a nullable user id and corporate id to an email.
 */
#nullable disable

namespace MELTAFEN.Models
{
    public partial class vw_UserDetail
    {
        public int? CorporateId { get; set; }
        public string Email { get; set; }
        public int? UserId { get; set; }
    }
}
