namespace ZendeFen.Models
{
    /// <summary>
    /// Sign-in box of the booking pages (the _Login partials): user name and password.
    /// </summary>
    public class LogOnModel
    {
        public string UserName { get; set; }
        public string Password { get; set; }
    }
}
