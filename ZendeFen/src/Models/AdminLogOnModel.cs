namespace ZendeFen.Models
{
    /// <summary>
    /// Sign-in details handed from the back office (help desk / market admin access) to the login page.
    /// </summary>
    public class AdminLogOnModel
    {
        public string UserName { get; set; }
        public string Password { get; set; }
    }
}
