/*
 * Pairs a login token GUID with a user GUID, and either one may be null.
 */
#nullable disable

namespace MELTAFEN.Models
{
    public partial class UserAppLogin
    {
        public Guid? LoginTokenId { get; set; }
        public Guid? UserUniqueId { get; set; }
    }
}
