/*
 * Carries a user's string Id, UserName and Email, and nothing more.
 */
#nullable disable

namespace MELTAFEN.Models
{
    public partial class AspNetUsers
    {
        public string Id { get; set; }
        public string UserName { get; set; }
        public string Email { get; set; }
    }
}
