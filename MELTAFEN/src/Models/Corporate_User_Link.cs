/*
 * Links a CorporateId to a UserId; UserId is nullable, so a link can exist without a user.
 */
#nullable disable

namespace MELTAFEN.Models
{
    public partial class Corporate_User_Link
    {
        public int CorporateId { get; set; }
        public int? UserId { get; set; }
    }
}
