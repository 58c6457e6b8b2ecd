using Microsoft.AspNetCore.Identity;

namespace ZendeFen.Models
{
    /// <summary>
    /// Identity user of the site, stored by ApplicationDbContext; carries the membership fields the
    /// account code sets on a new user (password question and answer, approval).
    /// </summary>
    public class CoreIdentityUser : IdentityUser
    {
        public string PasswordQuestion { get; set; }
        public string PasswordAnswer { get; set; }
        public bool IsApproved { get; set; }
    }
}
