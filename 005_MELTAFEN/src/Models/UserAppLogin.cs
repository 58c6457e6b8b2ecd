#nullable disable

namespace MELTAFEN.Models
{
    public partial class UserAppLogin
    {
        public Guid? LoginTokenId { get; set; }
        public int? UserUniqueId { get; set; }
    }
}
