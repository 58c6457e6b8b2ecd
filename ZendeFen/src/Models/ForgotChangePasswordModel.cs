namespace ZendeFen.Models
{
    /// <summary>A new password set for a user by the reset link or by an administrator.</summary>
    public class ForgotChangePasswordModel
    {
        public int UserId { get; set; }
        public string NewPassword { get; set; }
    }
}
