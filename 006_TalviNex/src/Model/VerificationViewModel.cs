namespace TalviNex.Model
{
    /// <summary>
    /// The two-factor sign-in state kept in the session: whether the user has passed the second
    /// factor.
    /// </summary>
    public class VerificationViewModel
    {
        public bool IsVerify2FA { get; set; }
    }
}
