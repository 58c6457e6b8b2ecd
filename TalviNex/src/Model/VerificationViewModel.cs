namespace TalviNex.Model
{
    /// <summary>
    /// The two-factor sign-in state kept in the session: whether the user has passed the second
    /// factor, and the role (UserRole) it was asked for.
    /// </summary>
    public class VerificationViewModel
    {
        public bool IsVerify2FA { get; set; }
        public string UserRole { get; set; }
    }
}
