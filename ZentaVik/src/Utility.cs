using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Net.Mail;
using System.Text.RegularExpressions;
using MailKit.Net.Smtp;
using MimeKit;
using Newtonsoft.Json;
using STPSessionHelper;
using TalviNex;

namespace ZentaVik
{
    /// <summary>
    /// Request, mail and copy helpers. Mail goes through the SMTP server of
    /// OBVATOStaticData.EmailConfiguration, as CommonFunctions.SendMail does.
    /// </summary>
    public static partial class Utility
    {
        /// <summary>
        /// Blind copy address added to every mail SendMail sends, when set.
        /// </summary>
        public static string BccEmailId { get; set; }

        public static string GetClientIPAddress()
        {
            return SessionHelper.GetClientIPAddress();
        }

        /// <summary>
        /// Scheme, host and path base of the current request, ending with "/".
        /// </summary>
        public static string GetSiteRoot()
        {
            var request = HttpContextHelper.Current.Request;
            return request.Scheme + "://" + request.Host + request.PathBase + "/";
        }

        public static bool IsAjaxRequest()
        {
            var request = HttpContextHelper.Current?.Request;
            return request != null && request.Headers["X-Requested-With"] == "XMLHttpRequest";
        }

        /// <summary>
        /// A copy made through JSON, sharing no object with the source.
        /// </summary>
        public static T DeepClone<T>(T obj)
        {
            if (obj == null)
            {
                return default(T);
            }
            return JsonConvert.DeserializeObject<T>(JsonConvert.SerializeObject(obj));
        }

        /// <summary>
        /// Calls the URL with GET and returns the response body.
        /// </summary>
        public static string DoWebRequest(string url)
        {
            using (var client = new HttpClient())
            {
                return client.GetStringAsync(url).GetAwaiter().GetResult();
            }
        }

        public static string RemoveSpecialCharactersAndSpacesFromString(string value)
        {
            return string.IsNullOrEmpty(value) ? value : Regex.Replace(value, "[^a-zA-Z0-9]", "");
        }

        public static string ConvertToJson_Fail(string message, string status)
        {
            return JsonConvert.SerializeObject(new { Message = message, Status = status });
        }

        /// <summary>
        /// Sends one HTML mail to the address (or comma-separated addresses) in to.
        /// </summary>
        public static void SendMail(string body, string to, string subject, Attachment[] attachments = null, string fromAddress = "", string[] bcc = null)
        {
            SendMail(body, new[] { to }, subject, attachments, fromAddress, bcc);
        }

        /// <summary>
        /// Sends one HTML mail to every address of to; fromAddress replaces the configured sender
        /// when given; bcc (and BccEmailId) are added as blind copies.
        /// </summary>
        public static void SendMail(string body, string[] to, string subject, Attachment[] attachments = null, string fromAddress = "", string[] bcc = null)
        {
            using (MailMessage mail = new MailMessage())
            {
                mail.From = new MailAddress(string.IsNullOrEmpty(fromAddress) ? OBVATOStaticData.EmailConfiguration.From : fromAddress, OBVATOStaticData.EmailConfiguration.FromName);
                foreach (string address in to.Where(a => !string.IsNullOrWhiteSpace(a)))
                {
                    mail.To.Add(address.Trim());
                }
                foreach (string address in (bcc ?? new string[0]).Append(BccEmailId).Where(a => !string.IsNullOrWhiteSpace(a)))
                {
                    mail.Bcc.Add(address.Trim());
                }
                mail.Subject = subject;
                mail.Body = body;
                mail.IsBodyHtml = true;
                foreach (Attachment attachment in (attachments ?? new Attachment[0]).Where(a => a != null))
                {
                    mail.Attachments.Add(attachment);
                }
                Send(MimeMessage.CreateFromMailMessage(mail));
            }
        }

        /// <summary>
        /// Sends one HTML mail with a reply-to address and hands back the addresses it used:
        /// sender, recipients, copies and blind copies, each as a comma-separated list.
        /// </summary>
        public static void SendEmail(string body, string[] to, string subject, string replyTo, ref string cc, ref string bcc, ref string fromEmailID, ref string toEmailId)
        {
            var message = new MimeMessage { Subject = subject, Body = new TextPart(MimeKit.Text.TextFormat.Html) { Text = body } };
            message.From.Add(new MailboxAddress(OBVATOStaticData.EmailConfiguration.FromName, OBVATOStaticData.EmailConfiguration.From));
            foreach (string address in to.Where(a => !string.IsNullOrWhiteSpace(a)))
            {
                message.To.Add(MailboxAddress.Parse(address.Trim()));
            }
            foreach (string address in (cc ?? "").Split(',').Where(a => !string.IsNullOrWhiteSpace(a)))
            {
                message.Cc.Add(MailboxAddress.Parse(address.Trim()));
            }
            foreach (string address in ((bcc ?? "") + "," + BccEmailId).Split(',').Where(a => !string.IsNullOrWhiteSpace(a)))
            {
                message.Bcc.Add(MailboxAddress.Parse(address.Trim()));
            }
            if (!string.IsNullOrWhiteSpace(replyTo))
            {
                message.ReplyTo.Add(MailboxAddress.Parse(replyTo.Trim()));
            }
            Send(message);
            fromEmailID = OBVATOStaticData.EmailConfiguration.From;
            toEmailId = string.Join(",", message.To.Mailboxes.Select(m => m.Address));
            cc = string.Join(",", message.Cc.Mailboxes.Select(m => m.Address));
            bcc = string.Join(",", message.Bcc.Mailboxes.Select(m => m.Address));
        }

        private static void Send(MimeMessage message)
        {
            using (var emailClient = new MailKit.Net.Smtp.SmtpClient())
            {
                emailClient.Connect(OBVATOStaticData.EmailConfiguration.SmtpServer, OBVATOStaticData.EmailConfiguration.Port, false);
                emailClient.AuthenticationMechanisms.Remove("XOAUTH2");
                emailClient.Authenticate(OBVATOStaticData.EmailConfiguration.UserName, OBVATOStaticData.EmailConfiguration.Password);
                emailClient.Send(message);
                emailClient.Disconnect(true);
            }
        }
    }
}
