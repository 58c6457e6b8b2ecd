/*
 * Membership row with the user GUID, the password salt and a failed password attempt counter.
 */
#nullable disable

namespace MELTAFEN.Models
{
    public partial class aspnet_Membership
    {
        public int FailedPasswordAttemptCount { get; set; }
        public Guid UserId { get; set; }
        public string PasswordSalt { get; set; }
    }
}
