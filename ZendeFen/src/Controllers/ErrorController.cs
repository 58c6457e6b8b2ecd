/*
 * Handles the crash, not-found and access-denied pages, and mails error details to the support
 * list in Error_CrashPageEmail, which may hold several comma-separated addresses. When an address
 * is configured and a search id is known, Index writes the message to a log file and mails it with
 * that file attached. ErrorToEmail mails text supplied by the caller. Both split the configured
 * list into a recipient array the same way.
 */
using Microsoft.AspNetCore.Mvc;
using System;
using TalviNex;
using ZentaVik;

namespace ZendeFen.Controllers
{
    public class ErrorController : Controller
    {
        public string ErrorMsg = "";
        public bool IsEmailSend = true;

        public ActionResult Index()
        {
            var supportemail = string.IsNullOrEmpty(ObbeMex.Shared.Value("Error_CrashPageEmail")) ? "" : ObbeMex.Shared.Value("Error_CrashPageEmail");
            ViewBag.Error_CrashPageEmail = supportemail;

            // Nothing is logged or mailed when no address is configured, when IsEmailSend is
            // false, or when GetSearchID returns "0".
            if (!string.IsNullOrEmpty(supportemail) && IsEmailSend)
            {
                string SearchID = ErrorHandling.GetSearchID();
                if (SearchID != "0")
                {
                    // Error message from call
                    string mailContent = "SearchId : " + SearchID + "<br/>" + ErrorMsg;

                    // Save Error message to file
                    string myResponseFile = Request.Host.ToString() + Request.Path.ToString().Replace('/', '_');
                    string myResponsePath = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "~/ServiceRQRS/MyLogs".Replace("~", "").Replace('/', System.IO.Path.DirectorySeparatorChar);
                    // The name joins host and path, so a path of /Error/Index becomes
                    // _Error_Index. It adds a 12-hour timestamp and a random number from 100 to
                    // 998, so two requests in the same tick rarely share a name.
                    string fileName = myResponseFile + "_" + DateTime.Now.ToString("dd-MM-yy-hhmmssffff") + "_" + new Random().Next(100, 999).ToString() + ".txt";
                    string fullFileName = System.IO.Path.Combine(myResponsePath, fileName);
                    VALDEDOR.ErrorLogBL.MyLog(fullFileName, mailContent);

                    // Convert Error message to email
                    System.Net.Mail.SmtpClient smtp = new System.Net.Mail.SmtpClient();
                    string pEmailId = supportemail;
                    string pSubject = "Enquiry Details : SearchId : " + SearchID;
                    string pcontent1 = mailContent;
                    string[] sto;
                    int iCount = 1;
                    if (pEmailId.Length > 0)
                        iCount = pEmailId.Split(',').Length;

                    // The array has one slot more than there are addresses. For "a,b", iCount is 2
                    // and the array has length 3, with its last slot left null.
                    sto = new string[iCount + 1];
                    for (int i = 0; i < iCount; i++)
                    {
                        sto[i] = pEmailId.Split(',')[i];
                    }

                    pcontent1 = pcontent1.Replace("\r\n", "<br/>");
                    System.Net.Mail.Attachment[] stractch = null;

                    stractch = new System.Net.Mail.Attachment[1];
                    string attachmentPath = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "~/ServiceRQRS/MyLogs".Replace("~", "").Replace("/", "\\") + "\\" + fileName;
                    // The attachment is added only when the log file is found at this path;
                    // otherwise the single slot stays null.
                    if (System.IO.File.Exists(attachmentPath))
                    {
                        stractch[0] = new System.Net.Mail.Attachment(attachmentPath);
                        stractch[0].Name = fileName;
                    }
                    Utility.SendMail(pcontent1, sto, fileName, stractch, "", null);
                }
            }

            return View();
        }

        // 404 page not found error              
        public ActionResult NotFound()
        {
            return View();
        }

        // 403 unauthorized access error              
        public ActionResult AccessDenied()
        {
            return View();
        }

        public ActionResult ErrorToEmail(string sEmailId, string pcontent1)
        {
            try
            {
                string SearchID = ErrorHandling.GetSearchID();
                string supportEmail = string.IsNullOrEmpty(ObbeMex.Shared.Value("Error_CrashPageEmail")) ? "" : ObbeMex.Shared.Value("Error_CrashPageEmail");

                if (supportEmail == "") return Content("Support email does not set, Please contact admin.");
                // Whatever sEmailId the caller sends is replaced by the configured list, so mail
                // only ever goes to the support addresses.
                sEmailId = supportEmail;

                string pSubject = "Enquiry Details : SearchId : " + SearchID;
                string pContent = "";

                int numLen = 1;
                if (sEmailId.Length > 0)
                    numLen = sEmailId.Split(',').Length;

                string[] sto = new string[numLen + 1];
                for (int i = 0; i < numLen; i++)
                {
                    sto[i] = sEmailId.Split(',')[i];
                }
                pContent = "";
                Utility.SendMail(pcontent1, sto, pSubject, null, pContent, null);
                return Content("success");
            }
            catch (Exception ex)
            {
                // Any failure goes back to the caller as the exception message in a normal content
                // response rather than an error status.
                return Content(ex.Message);
            }
        }
    }
}
