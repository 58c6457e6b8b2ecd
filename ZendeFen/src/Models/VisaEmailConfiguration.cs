namespace ZendeFen.Models
{
    /// <summary>The SMTP settings handed to the visa robot (appsettings EmailConfiguration:*).</summary>
    public class VisaEmailConfiguration
    {
        public string From { get; set; }
        public string FromName { get; set; }
        public string SmtpServer { get; set; }
        public int Port { get; set; }
        public string Username { get; set; }
        public string Password { get; set; }
        public bool EnableSSL { get; set; }
    }
}
