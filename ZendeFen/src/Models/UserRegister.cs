namespace ZendeFen.Models
{
    /// <summary>A visitor's sign-up: name, e-mail, password and the mobile number its WhatsApp OTP was sent to.</summary>
    public class UserRegister
    {
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Email { get; set; }
        public string Password { get; set; }
        public string CountryCode { get; set; }
        public string Mobile { get; set; }
        public string WhatsappOtp { get; set; }
    }
}
