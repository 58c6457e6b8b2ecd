/*
 * Groups the SMTP settings for sending mail: server, port, login, and the sender address and
 * display name.
 */
using System;
using System.Collections.Generic;

namespace TalviNex.Comman
{
    public class EmailConfiguration
    {
        public string SmtpServer { get; set; }
        public int Port { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
        public string From { get; set; }
        public string FromName { get; set; }
    }
}
