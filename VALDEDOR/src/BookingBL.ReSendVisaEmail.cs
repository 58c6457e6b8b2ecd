/*
 * Every outcome comes back as text: a missing passenger, missing confirmed-visa name, missing file
 * on disk or any thrown exception becomes a message instead of an exception.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Mail;
using MELTAFEN.Models;
using ZentaVik;

namespace VALDEDOR
{
    public static partial class BookingBL
    {
        /// <summary>
        /// Sends the passenger's confirmed visa (wwwroot/VisaDownload/Visa_ConfirmVisa) again with the
        /// Visa_SendEmail template, to the passenger with the portal support address, blind-copied to
        /// Visa_CCSentEmail and the portal BCC list; "Success", or the reason it was not sent.
        /// </summary>
        public static string ReSendVisaEmail(int PaxId)
        {
            try
            {
                BookPaxDetails pax = FetchPaxDetailsByPaxId(PaxId);
                if (pax == null || string.IsNullOrEmpty(pax.Visa_ConfirmVisa))
                {
                    return "Visa not found for pax " + PaxId;
                }
                string filename = Path.Combine(HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath, "wwwroot", "VisaDownload", pax.Visa_ConfirmVisa);
                if (!File.Exists(filename))
                {
                    return "Visa file not found for pax " + PaxId;
                }
                var template = EmailTemplatesBL.FetchByEmailType("Visa_SendEmail");
                // The template placeholder is spelled "#ticektno#" and is filled with TicketNo.
                // The subject also gets "-" plus the TicketNo.
                string body = template.Body.Replace("#Passengername#", pax.FullName).Replace("#ticektno#", pax.TicketNo);
                vw_PortalSettings portalSettings = PortalSettingsBL.PortalSettings_User("1");
                string[] mailTo = new[] { pax.Email, portalSettings.Email_Support };
                string bccList = (ObbeMex.Shared.Value("Visa_CCSentEmail") ?? "") + "," + (portalSettings.BCC_EmailID ?? "");
                // The two comma lists are joined, trimmed and stripped of blanks. For example, a
                // setting of "A, " with a null BCC_EmailID leaves the single entry "A".
                string[] bcc = bccList.Split(',').Select(e => e.Trim()).Where(e => e != "").ToArray();
                Utility.SendMail(body, mailTo, template.Subject + "-" + pax.TicketNo, new[] { new Attachment(filename) }, "", bcc);
                return "Success";
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }
    }
}
