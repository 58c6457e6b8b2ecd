namespace TalviNex.Model
{
    /// <summary>The two-factor verification state kept in session for a signed-in user.</summary>
    public class VerificationViewModel
    {
        public string UserRole { get; set; }
        public bool IsVerify2FA { get; set; }
    }
}
