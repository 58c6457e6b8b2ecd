namespace TalviNex.Model
{
    /// <summary>
    /// The help-desk contact (the follow-up consultant) shown to the user.
    /// </summary>
    public class HelpdeskNew
    {
        public string Email { get; set; }
        public string MobileNumber { get; set; }
        public string PhoneNumber { get; set; }
        public string UserName { get; set; }
    }
}
