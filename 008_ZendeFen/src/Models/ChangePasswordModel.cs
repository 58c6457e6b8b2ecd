namespace ZendeFen.Models
{
    /// <summary>A signed-in user's password change: the current password and the new one.</summary>
    public class ChangePasswordModel
    {
        public string OldPassword { get; set; }
        public string NewPassword { get; set; }
    }
}
