using System.ComponentModel.DataAnnotations;

namespace ZendeFen.Models
{
    /// <summary>A signed-in user's password change: the current password and the new one, both required.</summary>
    public class ChangePasswordModel
    {
        [Required]
        public string OldPassword { get; set; }
        [Required]
        public string NewPassword { get; set; }
    }
}
