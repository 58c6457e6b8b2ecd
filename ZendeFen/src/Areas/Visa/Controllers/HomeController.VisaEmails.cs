/*
 * Sends visa emails to passengers in two batches and reports the results by email. The first
 * method mails confirmed visa files as attachments, then mails rejection notices, and after each
 * batch sends an HTML summary to the addresses configured for visa CC. The second method mails
 * expiry reminders. Every send follows the same steps: fetch a template by type, replace
 * placeholders, address the passenger plus the portal support and BCC settings, send over a new
 * SMTP connection, then call BookingBL.UpdateVisaEmailSend for that passenger. The last two
 * actions return dynamic country rules as JSON and render duplicate-status data kept in session.
 */
using MailKit.Net.Smtp;
using MimeKit;
using Newtonsoft.Json;
using MELTAFEN.Models;
using TalviNex;
using TalviNex.Visa;
using ZendeFen.Classes;
using Microsoft.AspNetCore.Mvc;
using ObbeMex;
using ZentaVik;
using Microsoft.Data.SqlClient;
using System.Data;
using VALDEDOR;
using Microsoft.AspNetCore.SignalR;

namespace ZendeFen.Areas.Visa.Controllers
{
    public partial class HomeController : BaseController
    {
        /// <summary>
        /// Runs the two batches in a fixed order and returns to Index whatever happens. The
        /// confirmation batch and its summary come first; count and the summary text are then reset
        /// for the reject batch. Errors for one passenger are added to the summary text so the loop
        /// can go on to the next passenger.
        /// </summary>
        public ActionResult CreateSendVisaEmail()
        {
            // Counts successful sends in the current batch; the summary line reports it.
            int count = 0;
            string message = "";
            // A comma-separated list of addresses that gets a blind copy of every passenger email
            // and also receives both summary emails; when empty, no summaries are sent.
            string EmailCC = string.IsNullOrEmpty(Shared.Value("Visa_CCSentEmail")) ? "" : Shared.Value("Visa_CCSentEmail").ToString();
            int icc = 0; string rejectMessage;
            try
            {
                using (MELTAFEN.Data.STPEntities db = new MELTAFEN.Data.STPEntities())
                {
                    // Picks passengers who have a confirmed visa file name and whose
                    // attachment-sent flag is false or null, so passengers already flagged are
                    // skipped on later runs.
                    var PaxList = (from c in db.BookPaxDetails
                                   where c.Visa_ConfirmVisa != null && (c.IsVisaattchment_EmailSend == false || c.IsVisaattchment_EmailSend == null)
                                   select new { c.PaxId, c.FirstName, c.Email, c.FullName, c.TicketNo, c.Visa_ConfirmVisa, c.IsVisaattchment_EmailSend }).ToList();
                    if (PaxList != null && PaxList.Count() > 0)
                    {
                        foreach (var item in PaxList)
                        {
                            if (!string.IsNullOrEmpty(item.Visa_ConfirmVisa))
                            {
                                // Builds the path by string concatenation: "~/VisaDownload"
                                // becomes "\VisaDownload", so a file "a.pdf" resolves to
                                // ContentRootPath + "wwwroot\VisaDownload\a.pdf".
                                string filename = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + ("~/VisaDownload").Replace("~", "").Replace("/", "\\") + "\\" + item.Visa_ConfirmVisa;
                                if (item.IsVisaattchment_EmailSend == false || item.IsVisaattchment_EmailSend == null)
                                {
                                    // When the visa file is not on disk the passenger is skipped
                                    // silently, with no error text and no flag update, so the next
                                    // run tries again.
                                    if (System.IO.File.Exists(filename))
                                    {
                                        //IL Mail Send
                                        var ilDetail = VALDEDOR.EmailTemplatesBL.FetchByEmailType("Visa_SendEmail"); //Email Template Fetch
                                        // Index 0 becomes To and index 1 becomes Cc further down,
                                        // so the order of adding matters. Example: passenger "p@x"
                                        // gives ["p@x", support], so the mail goes To p@x with Cc
                                        // support. With no passenger email the list is [support],
                                        // so support gets the mail as To.
                                        List<string> confirmToMailListCollection = new List<string>();
                                        //confirmToMailListCollection Adding Email
                                        if (!string.IsNullOrEmpty(item.Email))
                                        {
                                            confirmToMailListCollection.Add(item.Email.Trim());
                                        }
                                        MELTAFEN.Models.vw_PortalSettings portalSettings = null;
                                        try
                                        {
                                            // Portal settings for the key "1" provide the support
                                            // address and the extra BCC list. A failure here only
                                            // adds its message to the summary text.
                                            portalSettings = VALDEDOR.PortalSettingsBL.PortalSettings_User("1");
                                        }
                                        catch (Exception ex)
                                        {
                                            message = message + ex.Message + "#";
                                        }
                                        confirmToMailListCollection.Add(portalSettings.Email_Support);

                                        List<string> listBccmails = new List<string>();
                                        if (!string.IsNullOrEmpty(portalSettings.BCC_EmailID))
                                        {
                                            // Splits BCC_EmailID on commas and drops empty pieces,
                                            // so "a@x,,b@y" yields two BCC addresses.
                                            string[] emailsToCCBcc = portalSettings.BCC_EmailID.Split(',');
                                            foreach (var email in emailsToCCBcc)
                                            {
                                                if (!string.IsNullOrEmpty(email))
                                                {
                                                    listBccmails.Add(email.Trim(' '));
                                                }
                                            }
                                        }
                                        string[] mailTo = confirmToMailListCollection.ToArray();
                                        string newBody = ilDetail.Body.ToString();
                                        // Fills the template tokens with the passenger's full name
                                        // and ticket number; the body is sent as HTML as it
                                        // stands.
                                        newBody = newBody.Replace("#Passengername#", item.FullName);
                                        newBody = newBody.Replace("#ticektno#", item.TicketNo);
                                        try
                                        {
                                            // System.Net.Mail.Attachment opens the file; only its
                                            // Name and ContentStream are passed to the MimeKit
                                            // builder below.
                                            List<System.Net.Mail.Attachment> mailAttechmentss = new List<System.Net.Mail.Attachment>();
                                            mailAttechmentss.Add(new System.Net.Mail.Attachment(filename));


                                            MimeMessage mail = new MimeMessage();
                                            SmtpClient mailclient = new SmtpClient();
                                            // The subject is the template subject followed by "-"
                                            // and the ticket number, e.g. "Your Visa-1234".
                                            string subject = ilDetail.Subject + "-" + item.TicketNo;
                                            mail.From.Add(new MailboxAddress(OBVATOStaticData.EmailConfiguration.FromName, OBVATOStaticData.EmailConfiguration.From));

                                            var builder = new BodyBuilder();
                                            builder.HtmlBody = newBody;
                                            if (mailAttechmentss.Count() > 0)
                                            {
                                                // Attaches the visa file under its own file name,
                                                // read from the stream the Attachment opened.
                                                builder.Attachments.Add(mailAttechmentss[0].Name, mailAttechmentss[0].ContentStream);
                                            }
                                            mail.Body = builder.ToMessageBody();
                                            mail.Subject = subject;

                                            // Each MailboxAddress uses the address as both its
                                            // display name and its address.
                                            mail.To.Add(new MailboxAddress(mailTo[0].Trim(' '), mailTo[0].Trim(' ')));
                                            if (mailTo.Length > 1)
                                            {
                                                mail.Cc.Add(new MailboxAddress(mailTo[1].Trim(' '), mailTo[1].Trim(' ')));
                                            }
                                            // EmailCC goes to Bcc in full: "a@x,b@y" adds two
                                            // entries and a single value adds one. A comma list is
                                            // not filtered for empty parts, unlike BCC_EmailID
                                            // above.
                                            if (!string.IsNullOrEmpty(EmailCC))
                                            {
                                                if (EmailCC.Contains(","))
                                                {
                                                    string[] emailsToBccCC = EmailCC.Split(',');
                                                    foreach (var email in emailsToBccCC)
                                                    {
                                                        mail.Bcc.Add(new MailboxAddress(email.Trim(' '), email.Trim(' ')));
                                                    }
                                                }
                                                else
                                                {
                                                    mail.Bcc.Add(new MailboxAddress(EmailCC.Trim(' '), EmailCC.Trim(' ')));
                                                }
                                            }
                                            foreach (string email in listBccmails)
                                            {
                                                mail.Bcc.Add(new MailboxAddress(email.Trim(' '), email.Trim(' ')));
                                            }

                                            // A new SmtpClient is created for each passenger, so
                                            // every email opens, authenticates on and closes its
                                            // own connection. SecureSocketOptions.Auto lets
                                            // MailKit choose SSL or STARTTLS from the port and
                                            // what the server supports.
                                            mailclient.Connect(OBVATOStaticData.EmailConfiguration.SmtpServer, OBVATOStaticData.EmailConfiguration.Port, MailKit.Security.SecureSocketOptions.Auto);
                                            // Removing XOAUTH2 makes Authenticate use a username
                                            // and password mechanism even when the server
                                            // advertises OAuth.
                                            mailclient.AuthenticationMechanisms.Remove("XOAUTH2");
                                            mailclient.Authenticate(OBVATOStaticData.EmailConfiguration.UserName, OBVATOStaticData.EmailConfiguration.Password);
                                            mailclient.Send(mail);
                                            mailclient.Disconnect(true);
                                            mailclient.Dispose();
                                            // The count and UpdateVisaEmailSend run only after
                                            // Send returns. A send that throws leaves the
                                            // passenger for the next run and records the error in
                                            // the summary.
                                            count++;
                                            VALDEDOR.BookingBL.UpdateVisaEmailSend(item.PaxId);
                                            // Waits 100 ms between passengers to space out the
                                            // SMTP sessions.
                                            System.Threading.Thread.Sleep(100);
                                        }
                                        catch (Exception ex)
                                        {
                                            // Adds the error and the passenger's first name to the
                                            // summary; "#" later becomes a line break.
                                            message = message + ex.Message + " sent Fail  # to " + item.FirstName + " # ";

                                            if (ex.InnerException != null)
                                                message = message + " - " + ex.InnerException.Message + " <hr/>";
                                        }
                                    }
                                }
                            }
                        }

                    }
                }
            }
            catch (Exception ex)
            {
                // A failure outside the per-passenger handlers, such as the query, is logged under
                // a name that includes the current time. The summary is still sent with the count
                // reached so far.
                VALDEDOR.ErrorLogBL.MyLog("VisaSend_Error" + DateTime.Now.ToString(), ex.ToString(), "Visa", "Log", ex);
            }
            message = message + "Total " + count.ToString() + " Visa Email sent.#";
            // Each "#" separator becomes "<br/>", so every entry shows on its own line in the HTML
            // summary.
            message = message.Replace("#", "<br/>");
            // The summary recipient list is built once here and used again for the reject summary,
            // which has the same EmailCC guard.
            List<string> arrccEmails = new List<string>();
            icc = 0;
            if (!string.IsNullOrEmpty(EmailCC))
            {
                if (EmailCC.Contains(","))
                {
                    string[] emailsToBccCC = EmailCC.Split(',');
                    foreach (var email in emailsToBccCC)
                    {
                        arrccEmails.Add(email);
                        icc++;
                    }
                }
                else
                {
                    arrccEmails.Add(EmailCC);
                }

                // Sends the confirmation-batch summary to every EmailCC address.
                ZentaVik.Utility.SendMail(message, arrccEmails.ToArray(), "Total Email Counter");
            }
            // Reset so the reject summary counts only rejection emails.
            count = 0;
            rejectMessage = string.Empty;
            try
            {
                using (MELTAFEN.Data.STPEntities db = new MELTAFEN.Data.STPEntities())
                {
                    // Selects passengers whose gdrfad_status text equals the integer value of
                    // En_VisaStatusCode.Rejected as a string. The sent flag is checked inside the
                    // loop, not in the query.
                    var PaxList = (from s in db.BookPaxDetails
                                   where s.gdrfad_status == ((int)En_VisaStatusCode.Rejected).ToString()
                                   select new { s.PaxId, s.FirstName, s.Email, s.FullName, s.TicketNo, s.IsVisaattchment_EmailSend }).ToList();

                    if (PaxList != null && PaxList.Count() > 0)
                    {
                        // The header is written before the loop, so it appears even if every
                        // rejected passenger is already flagged and nothing is sent.
                        rejectMessage = rejectMessage + "Below Application Number shoot with Email#";
                        foreach (var item in PaxList)
                        {
                            // Only passengers whose sent flag is false or null get the rejection
                            // email, so the same attachment-sent flag controls both batches.
                            if (item.IsVisaattchment_EmailSend == false || item.IsVisaattchment_EmailSend == null)
                            {

                                // Uses the "Visa_RejectEmail" template with the same tokens as the
                                // confirmation email but no attachment and no file check.
                                var ilDetail = VALDEDOR.EmailTemplatesBL.FetchByEmailType("Visa_RejectEmail"); //Email Template Fetch
                                List<string> confirmToMailListCollection = new List<string>();
                                //confirmToMailListCollection Adding Email
                                if (!string.IsNullOrEmpty(item.Email))
                                {
                                    // Unlike the confirmation batch, the address is added
                                    // untrimmed; it is trimmed only with Trim(' ') when the
                                    // MailboxAddress is built.
                                    confirmToMailListCollection.Add(item.Email);
                                }
                                MELTAFEN.Models.vw_PortalSettings portalSettings = null;
                                try
                                {
                                    portalSettings = VALDEDOR.PortalSettingsBL.PortalSettings_User("1");
                                }
                                catch (Exception ex)
                                {
                                    rejectMessage = rejectMessage + ex.Message + "#";
                                }
                                List<string> listBccmails = new List<string>();



                                if (!string.IsNullOrEmpty(portalSettings.BCC_EmailID))
                                {
                                    string[] emailsToCCBcc = portalSettings.BCC_EmailID.Split(',');
                                    foreach (var email in emailsToCCBcc)
                                    {
                                        if (!string.IsNullOrEmpty(email))
                                        {
                                            listBccmails.Add(email);
                                        }
                                    }
                                }


                                // Support is added after the BCC list is built. It still ends up
                                // at index 1 (Cc) when there is a passenger email, and at index 0
                                // (To) when there is none.
                                confirmToMailListCollection.Add(portalSettings.Email_Support);
                                string[] mailTo = confirmToMailListCollection.ToArray();
                                string newBody = ilDetail.Body.ToString();
                                newBody = newBody.Replace("#Passengername#", item.FullName);
                                newBody = newBody.Replace("#ticektno#", item.TicketNo);
                                try
                                {
                                    MimeMessage mail = new MimeMessage();
                                    SmtpClient mailclient = new SmtpClient();
                                    string subject = ilDetail.Subject + "-" + item.TicketNo;
                                    mail.From.Add(new MailboxAddress(OBVATOStaticData.EmailConfiguration.FromName, OBVATOStaticData.EmailConfiguration.From));

                                    var builder = new BodyBuilder();
                                    builder.HtmlBody = newBody;
                                    mail.Body = builder.ToMessageBody();
                                    mail.Subject = subject;

                                    mail.To.Add(new MailboxAddress(mailTo[0].Trim(' '), mailTo[0].Trim(' ')));
                                    if (mailTo.Length > 1)
                                    {
                                        mail.Cc.Add(new MailboxAddress(mailTo[1].Trim(' '), mailTo[1].Trim(' ')));
                                    }
                                    if (!string.IsNullOrEmpty(EmailCC))
                                    {
                                        if (EmailCC.Contains(","))
                                        {
                                            string[] emailsToBccCC = EmailCC.Split(',');
                                            foreach (var email in emailsToBccCC)
                                            {
                                                mail.Bcc.Add(new MailboxAddress(email.Trim(' '), email.Trim(' ')));
                                            }
                                        }
                                        else
                                        {
                                            mail.Bcc.Add(new MailboxAddress(EmailCC.Trim(' '), EmailCC.Trim(' ')));
                                        }
                                    }
                                    foreach (string email in listBccmails)
                                    {
                                        mail.Bcc.Add(new MailboxAddress(email.Trim(' '), email.Trim(' ')));
                                    }
                                    // The same connect, authenticate, send and close steps as the
                                    // confirmation batch, one connection per passenger.
                                    mailclient.Connect(OBVATOStaticData.EmailConfiguration.SmtpServer, OBVATOStaticData.EmailConfiguration.Port, MailKit.Security.SecureSocketOptions.Auto);
                                    mailclient.AuthenticationMechanisms.Remove("XOAUTH2");

                                    mailclient.Authenticate(OBVATOStaticData.EmailConfiguration.UserName, OBVATOStaticData.EmailConfiguration.Password);
                                    mailclient.Send(mail);
                                    mailclient.Disconnect(true);
                                    mailclient.Dispose();
                                    count++;
                                    // After a successful send, UpdateVisaEmailSend is called for
                                    // the passenger, the same call the confirmation batch makes.
                                    VALDEDOR.BookingBL.UpdateVisaEmailSend(item.PaxId);
                                    System.Threading.Thread.Sleep(100);
                                    // Lists each successful send in the summary by ticket number
                                    // and full name.
                                    rejectMessage = rejectMessage + "Application_no - " + item.TicketNo + "  Pax Name - " + item.FullName + "#";
                                }
                                catch (Exception ex)
                                {
                                    rejectMessage = rejectMessage + ex.Message + "#";
                                }
                            }
                        }

                    }
                    else
                    {
                        // With no rejected passengers, the summary becomes just this line in place
                        // of the header.
                        rejectMessage = rejectMessage = "Passenger not found with status rejected#";
                    }
                }
            }
            catch (Exception ex)
            {
                // Reject-batch failures outside the per-passenger handler go into the summary text
                // rather than to ErrorLogBL.
                rejectMessage = rejectMessage + ex.Message + "#";
            }
            rejectMessage = rejectMessage + "Total " + count.ToString() + " Visa Rejected Email sent.#";
            rejectMessage = rejectMessage.Replace("#", "<br/>");
            if (!string.IsNullOrEmpty(EmailCC))
            {
                // Sends the reject summary to the list built after the first batch.
                ZentaVik.Utility.SendMail(rejectMessage, arrccEmails.ToArray(), "Total Reject Email Counter");
            }
            return RedirectToAction("Index");
        }

        /// <summary>
        /// Mails a reminder to each passenger whose visa is in use and expires exactly five days
        /// from today, then returns to Index. Per-passenger errors are gathered in message.
        /// </summary>
        public ActionResult ExpirySendVisaEmail()
        {
            DateTime today = DateTime.Today;
            // DateTime.Today has no time part, so run on the 10th this matches an expiry date
            // equal to the 15th at midnight. The match is by equality, so a day on which the
            // action does not run is not caught up later.
            DateTime expiryThreshold = today.AddDays(5);
            string message = "";
            string EmailCC = string.IsNullOrEmpty(Shared.Value("Visa_CCSentEmail")) ? "" : Shared.Value("Visa_CCSentEmail").ToString();

            using (MELTAFEN.Data.STPEntities db = new MELTAFEN.Data.STPEntities())
            {
                // VisaUsageStatus is lower-cased before comparing, so "In Use" and "IN USE" both
                // match. The sent flag is not part of this filter.
                var PaxList = db.BookPaxDetails.Where(v => v.VisaExpiryDate == expiryThreshold && v.VisaUsageStatus.ToLower() == "in use").ToList();

                if (PaxList != null && PaxList.Count() > 0)
                {
                    foreach (var item in PaxList)
                    {
                        // The expiry template uses the "[Recipient Name]" token instead of
                        // "#Passengername#" for the name.
                        var ilDetail = VALDEDOR.EmailTemplatesBL.FetchByEmailType("Visa_ExpiryEmail"); //Email Template Fetch
                        List<string> confirmToMailListCollection = new List<string>();
                        //confirmToMailListCollection Adding Email
                        if (!string.IsNullOrEmpty(item.Email))
                        {
                            confirmToMailListCollection.Add(item.Email.Trim());
                        }
                        MELTAFEN.Models.vw_PortalSettings portalSettings = null;
                        try
                        {
                            portalSettings = VALDEDOR.PortalSettingsBL.PortalSettings_User("1");
                        }
                        catch (Exception ex)
                        {
                            message = message + ex.Message + "#";
                        }
                        // Support goes to index 1 (Cc) when the passenger has an email and to
                        // index 0 (To) when not, as in the other batches.
                        confirmToMailListCollection.Add(portalSettings.Email_Support);

                        List<string> listBccmails = new List<string>();
                        if (!string.IsNullOrEmpty(portalSettings.BCC_EmailID))
                        {
                            string[] emailsToCCBcc = portalSettings.BCC_EmailID.Split(',');
                            foreach (var email in emailsToCCBcc)
                            {
                                if (!string.IsNullOrEmpty(email))
                                {
                                    listBccmails.Add(email.Trim(' '));
                                }
                            }
                        }
                        string[] mailTo = confirmToMailListCollection.ToArray();
                        string newBody = ilDetail.Body.ToString();
                        newBody = newBody.Replace("[Recipient Name]", item.FullName);
                        newBody = newBody.Replace("#ticektno#", item.TicketNo);
                        try
                        {
                            MimeMessage mail = new MimeMessage();
                            SmtpClient mailclient = new SmtpClient();
                            string subject = ilDetail.Subject + "-" + item.TicketNo;
                            mail.From.Add(new MailboxAddress(OBVATOStaticData.EmailConfiguration.FromName, OBVATOStaticData.EmailConfiguration.From));

                            var builder = new BodyBuilder();
                            builder.HtmlBody = newBody;
                            mail.Body = builder.ToMessageBody();
                            mail.Subject = subject;

                            mail.To.Add(new MailboxAddress(mailTo[0].Trim(' '), mailTo[0].Trim(' ')));

                            // Adds a Cc only when the second address is non-empty, so an empty
                            // support address does not create a blank Cc entry.
                            if (mailTo.Length > 1 && !string.IsNullOrEmpty(mailTo[1]))
                            {
                                mail.Cc.Add(new MailboxAddress(mailTo[1].Trim(' '), mailTo[1].Trim(' ')));
                            }

                            if (!string.IsNullOrEmpty(EmailCC))
                            {
                                if (EmailCC.Contains(","))
                                {
                                    string[] emailsToBccCC = EmailCC.Split(',');
                                    foreach (var email in emailsToBccCC)
                                    {
                                        mail.Bcc.Add(new MailboxAddress(email.Trim(' '), email.Trim(' ')));
                                    }
                                }
                                else
                                {
                                    mail.Bcc.Add(new MailboxAddress(EmailCC.Trim(' '), EmailCC.Trim(' ')));
                                }
                            }
                            foreach (string email in listBccmails)
                            {
                                mail.Bcc.Add(new MailboxAddress(email.Trim(' '), email.Trim(' ')));
                            }

                            // Uses MailKit's boolean useSsl overload with false, instead of the
                            // SecureSocketOptions.Auto the other two batches pass.
                            mailclient.Connect(OBVATOStaticData.EmailConfiguration.SmtpServer, OBVATOStaticData.EmailConfiguration.Port, false);
                            mailclient.AuthenticationMechanisms.Remove("XOAUTH2");

                            mailclient.Authenticate(OBVATOStaticData.EmailConfiguration.UserName, OBVATOStaticData.EmailConfiguration.Password);
                            mailclient.Send(mail);
                            mailclient.Disconnect(true);
                            mailclient.Dispose();
                            // The same UpdateVisaEmailSend call follows each reminder. No count is
                            // kept and no summary email is sent for this batch.
                            VALDEDOR.BookingBL.UpdateVisaEmailSend(item.PaxId);
                            System.Threading.Thread.Sleep(100);
                        }
                        catch (Exception ex)
                        {
                            message = message + ex.Message + "#";
                        }
                    }
                }
            }
            return RedirectToAction("Index");
        }
        /// <summary>
        /// Looks up visa rules for a country code and rule type in the current UI language.
        /// </summary>
        public JsonResult VisaDynamicCountry(string Countrycode, string dynamicCountryType)
        {
            int LanguageId = VALDEDOR.CommonBL.GetLanguageId();
            var result = VALDEDOR.Visa.VisaServiceBL.appliedVisaDynamicCountryRule(Countrycode, dynamicCountryType, LanguageId);
            // A null result is replaced by an empty list, so the client always gets a JSON array.
            return Json(result ?? new List<MELTAFEN.Models.Usp_GetAppliedVisaDynamicCountryRule_Result>());
        }
        /// <summary>
        /// Renders the duplicate-visa popup from the status list stored in session.
        /// </summary>
        public ActionResult VisaDuplicatePopUp()
        {
            List<VisaDuplicateStatus> dspStatus;
            // The list is read from session JSON under the key given by
            // En_Session.VisaDuplicateStatus's name and passed to the partial view as its model.
            dspStatus = STPSessionHelper.SessionHelper.GetObjectFromJson<List<VisaDuplicateStatus>>(En_Session.VisaDuplicateStatus.ToString());
            return PartialView("Travellers/_VisaDuplicatePopup", dspStatus);
        }
    }
}
