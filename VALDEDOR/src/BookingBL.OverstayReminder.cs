/*
 * Sends visa expiry reminder emails for the passengers a stored procedure returns.
 * SendOverstayReminderEmailNotification builds a date window from a setting, loads rows through
 * GetVisaOverstayReminderList, drops those already followed up today or later, and hands each row
 * to SendOverstayEmailNotification. That method picks a template from the days left, fills its
 * placeholders, gathers recipients and writes a history row as InProgress before sending. It then
 * sets that row to Sent or Failed in a fresh context.
 */
using System;
using System.IO;
using System.Data;
using TalviNex.Visa;
using MELTAFEN;
using ZentaVik;
using MELTAFEN.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.Linq;
using VALDEDOR.Visa;
using MELTAFEN.Models;
using VALDEDOR.Users;
using TalviNex;
using ObbeMex;

namespace VALDEDOR
{
    public static partial class BookingBL
    {
        /// <summary>
        /// Returns false when nothing is recorded: null row, unmatched day count, missing template,
        /// no recipients, or an exception. Once the history row is saved it returns true, even when
        /// sending failed.
        /// </summary>
        public static bool SendOverstayEmailNotification(USP_GetVisaOverstayReminderResult item)
        {
            try
            {
                if (item == null)
                {
                    return false;
                }

                // A null RemainingDays counts as 0, so such a row gets the "expiring today"
                // template.
                int expiryDays = item.RemainingDays ?? 0;
                int overstayDays = item.OverstayDays ?? 0;
                string templateType = "";
                string subjectLineMail = "";

                // Only 0, 1, 2, 5 and 7 remaining days have a template; overstayDays plays no part
                // in the choice and only fills #OverstayDays#.
                if (expiryDays == 0)
                {
                    templateType = "Visa_ExpiryReminder_0Days";
                    subjectLineMail = "Action Required: Visa Expiring Today";
                }
                else if (expiryDays == 1)
                {
                    templateType = "Visa_ExpiryReminder_1Days";
                    subjectLineMail = "Reminder: Visa Expiring in 1 Day";
                }
                else if (expiryDays == 2)
                {
                    templateType = "Visa_ExpiryReminder_2Days";
                    subjectLineMail = "Reminder: Visa Expiring in 2 Days";
                }
                else if (expiryDays == 5)
                {
                    templateType = "Visa_ExpiryReminder_5Days";
                    subjectLineMail = "Reminder: Visa Expiring in 5 Days";
                }
                else if (expiryDays == 7)
                {
                    templateType = "Visa_ExpiryReminder_7Days";
                    subjectLineMail = "Reminder: Visa Expiring in 7 Days";
                }
                else
                {
                    // For example, 3 or 6 remaining days, or any negative count, ends here with no
                    // mail and no history row.
                    return false;
                }

                var template = EmailTemplatesBL.FetchByEmailType(templateType);
                if (template == null)
                {
                    return false;
                }

                // Each placeholder is replaced everywhere it occurs; a null field becomes an empty
                // string, and dates print as dd-MMM-yyyy. #VMSFileNo# takes the TicketNo value.
                string mailBody = (template.Body ?? "")
                    .Replace("#PaxName#", item.PaxName ?? "")
                    .Replace("#VisaNo#", item.VisaCurrentFileNo ?? "")
                    .Replace("#VMSFileNo#", item.TicketNo ?? "")
                    .Replace("#PassportNo#", item.DocumentNumber ?? "")
                    .Replace("#Nationality#", item.DocumentNationality ?? "")
                    .Replace("#GuarantorName#", item.Visa_GuarantorName ?? "")
                    .Replace("#EntryDate#", item.VisaEnteredDate?.ToString("dd-MMM-yyyy") ?? "")
                    .Replace("#ExitDate#", item.VisaExitedDate?.ToString("dd-MMM-yyyy") ?? "")
                    .Replace("#DepartureDate#", item.TravelDate?.ToString("dd-MMM-yyyy") ?? "")
                    .Replace("#LastDate#", item.VisaExpiryDate?.ToString("dd-MMM-yyyy") ?? "")
                    .Replace("#ExpiryDays#", expiryDays.ToString())
                    .Replace("#OverstayDays#", overstayDays.ToString());

                // Recipients are collected in this order: guarantor, customer, branch and
                // passenger, with blank addresses skipped.
                List<string> lstEmailId = new List<string>();

                if (!string.IsNullOrWhiteSpace(item.GuarantorEmail))
                {
                    lstEmailId.Add(item.GuarantorEmail);
                }

                if (!string.IsNullOrWhiteSpace(item.CustomerEmail))
                {
                    lstEmailId.Add(item.CustomerEmail);
                }

                if (!string.IsNullOrWhiteSpace(item.BranchEmail))
                {
                    lstEmailId.Add(item.BranchEmail);
                }

                if (!string.IsNullOrWhiteSpace(item.PaxEmail))
                {
                    lstEmailId.Add(item.PaxEmail);
                }

                // The comma-separated setting adds fixed addresses; an unset setting adds nothing.
                var notificationEmails = Shared.Value("Visa_OverStayNotificationEmail") ?? "";

                lstEmailId.AddRange(
                    notificationEmails
                        .Split(',', StringSplitOptions.RemoveEmptyEntries)
                        .Select(x => x.Trim())
                );

                // Each address is trimmed, blanks are dropped, and exact duplicates are removed.
                // Distinct compares case-sensitively, so two spellings that differ only in case
                // both stay.
                var mailIDTo = lstEmailId
                    .Where(x => !string.IsNullOrWhiteSpace(x))
                    .Select(x => x.Trim())
                    .Distinct()
                    .ToArray();

                if (!mailIDTo.Any())
                {
                    return false;
                }

                // A template subject, when it has text, replaces the built-in subject line.
                subjectLineMail = string.IsNullOrWhiteSpace(template.Subject) ? subjectLineMail : template.Subject;

                // Only the first comma-separated entry is used. An empty setting yields null,
                // because FirstOrDefault on an empty split returns null and ?.Trim keeps it null.
                var replyToEmail = Shared.Value("Visa_OverStayReplyToEmail") ?? "";

                replyToEmail = replyToEmail
                    .Split(',', StringSplitOptions.RemoveEmptyEntries)
                    .FirstOrDefault()
                    ?.Trim();

                // These four strings go to SendEmail by ref; whatever values it leaves in them are
                // stored on the history row as To, From, CC and BCC.
                string cc = "";
                string bcc = "";
                string fromEmailID = "";
                string toEmailId = "";

                VisaOverstayEmailNotificationHistory history;

                // The row is saved before sending so that an attempt is recorded even if the
                // process stops mid-send; the key this save gives history is what the later
                // updates look up.
                using (MELTAFEN.Data.STPEntities dbconext = new STPEntities())
                {
                    history = new VisaOverstayEmailNotificationHistory()
                    {
                        EmailTemplateId = template.EmailTemplateId,
                        EmailTemplateName = template.EmailType,
                        Subject = subjectLineMail,
                        EmailBody = mailBody,
                        BookingId = item.BookingId,
                        BookPaxId = item.PaxId,
                        TicketNo = item.TicketNo,
                        VisaCurrentFileNo = item.VisaCurrentFileNo,
                        PaxName = item.PaxName,
                        GuarantorName = item.Visa_GuarantorName,
                        OverstayDays = overstayDays,
                        PassportNo = item.DocumentNumber,
                        EmailStatus = "InProgress",
                        CreatedOn = DateTime.Now,
                        CreatedBy = STPSessionHelper.HttpContextHelper.Current.User.Identity.Name,
                        CreatedIPAddress = Utility.GetClientIPAddress()
                    };

                    dbconext.VisaOverstayEmailNotificationHistory.Add(history);
                    dbconext.SaveChanges();
                }

                // This inner catch keeps a send failure from reaching the outer catch. The failure
                // is recorded on the row, and the method still returns true.
                try
                {
                    Utility.SendEmail(mailBody, mailIDTo, subjectLineMail, replyToEmail, ref cc, ref bcc, ref fromEmailID, ref toEmailId);

                    using (MELTAFEN.Data.STPEntities dbconext = new STPEntities())
                    {
                        // A new context re-reads the row by Id, because the first context was
                        // disposed after the insert.
                        VisaOverstayEmailNotificationHistory existingHistory = dbconext.VisaOverstayEmailNotificationHistory.FirstOrDefault(x => x.Id == history.Id);

                        if (existingHistory != null)
                        {
                            existingHistory.ToEmail = toEmailId;
                            existingHistory.FromEmail = fromEmailID;
                            existingHistory.CCEmail = cc;
                            existingHistory.BCCEmail = bcc;
                            existingHistory.EmailStatus = "Sent";
                            existingHistory.SentOn = DateTime.Now;

                            dbconext.SaveChanges();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // On failure only the status and the exception message are stored; the
                    // recipient fields stay empty.
                    using (MELTAFEN.Data.STPEntities dbconext = new STPEntities())
                    {
                        VisaOverstayEmailNotificationHistory existingHistory = dbconext.VisaOverstayEmailNotificationHistory.FirstOrDefault(x => x.Id == history.Id);

                        if (existingHistory != null)
                        {
                            existingHistory.EmailStatus = "Failed";
                            existingHistory.ErrorMessage = ex.Message;

                            dbconext.SaveChanges();
                        }
                    }
                }

                return true;
            }
            catch (Exception e1)
            {
                // Errors reaching here include a failed history insert or a failed template
                // lookup.
                ErrorLogBL.MyLog("Overstay_SendEmail", e1.Message, En_BookingType.AirTicketing.ToString(), "Log", e1);
                return false;
            }
        }

        /// <summary>
        /// Null dates go to the procedure as given. ToList runs inside the using, so the rows are
        /// read before the context is disposed.
        /// </summary>
        public static List<USP_GetVisaOverstayReminderResult> GetVisaOverstayReminderList(DateTime? fromDate = null, DateTime? toDate = null)
        {
            using (STPEntities dbconext = new STPEntities())
            {
                // Blocks on the async procedure call with .Result; an error surfaces wrapped in an
                // AggregateException.
                return dbconext.Procedures.USP_GetVisaOverstayReminderAsync(fromDate, toDate).Result.ToList();
            }
        }

        /// <summary>
        /// Runs one pass over the reminder list and returns nothing; errors are only logged.
        /// </summary>
        public static void SendOverstayReminderEmailNotification()
        {
            try
            {
                // Visa_OverstayDays sets how many days back the window starts, 60 when unset. A
                // non-numeric value makes Convert throw, which goes to the outer catch. For
                // example, 60 on 10 March gives a window from 9 January to 10 March.
                int overstayDays = Convert.ToInt32(string.IsNullOrEmpty(Shared.Value("Visa_OverstayDays")) ? "60" : Shared.Value("Visa_OverstayDays"));
                DateTime fromDate = DateTime.Today.AddDays(-overstayDays);
                DateTime todatetoDate = DateTime.Today;

                // A row is kept when it has no follow-up date, or when that date is strictly
                // before today. A follow-up date of today or later skips the row in this run.
                var lstOverstayReminders = GetVisaOverstayReminderList(fromDate, todatetoDate)
                    .Where(item =>
                        item.VisaOverstayEmailFollowUpDate == null
                        || DateTime.Now.Date > item.VisaOverstayEmailFollowUpDate.Value.Date
                    )
                    .ToList();

                if (!lstOverstayReminders.Any())
                {
                    return;
                }

                // Each row has its own try, so one row that throws does not stop the rows after
                // it.
                foreach (var item in lstOverstayReminders)
                {
                    try
                    {
                        SendOverstayEmailNotification(item);
                    }
                    catch (Exception ex)
                    {
                        ErrorLogBL.MyLog("Overstay_SendEmail", ex.Message, En_BookingType.AirTicketing.ToString(), "Log", ex);
                    }
                }
            }
            catch (Exception e1)
            {
                // The inner exception's message is preferred, since it often holds the database
                // error, and the same text goes to both logs.
                string mailException1 =
                    e1.InnerException == null ? e1.Message : e1.InnerException.Message;

                ErrorLogBL.MyLog("Overstay_SendEmail", mailException1, En_BookingType.AirTicketing.ToString(), "Log", e1);
                ErrorLogBL.LogError(En_STP_Module.MyAccount, En_ErrorType.Overstay, mailException1, true, e1);
            }
        }
    }
}
