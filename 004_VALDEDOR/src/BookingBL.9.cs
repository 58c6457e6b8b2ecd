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
        /// Emails a refund request notice for one passenger to the agent, the guarantor and
        /// configured staff. Any exception, including a missing passenger, booking or refund
        /// record, is logged and swallowed, so callers never see a failure.
        /// </summary>
        public static void SendEmailRefundRequest(int paxid, int UserId = 0)
        {
            try
            {
                var pax = FetchPaxDetailsByPaxId(paxid);
                var booking = Fetch_By_BookingId(pax.BookingId);
                var pnr = booking?.MasterPNRNo;
                var refund = RefundRequestBL.FetchRefundRequestByPaxId(paxid);
                var user = UsersBL.FetchUserByUserId(UserId);

                string action = "";
                // The stored action code is shown by its system status name only when it parses as
                // En_VisaStatusCode; otherwise the #Action# placeholder becomes empty.
                if (!string.IsNullOrEmpty(refund.Action) &&
                    System.Enum.TryParse(refund.Action, out En_VisaStatusCode visaStatus))
                {
                    action = VisaStatusMasterBL.FetchSystemStatusbyStatusCode(visaStatus.ToString());
                }

                var allowedActions = (Shared.Value("RefundRequest_EmailNotificationByAction") ?? "")
                    .Split(',', System.StringSplitOptions.RemoveEmptyEntries)
                    .Select(x => x.Trim())
                    .ToList();

                // An empty or missing RefundRequest_EmailNotificationByAction setting means every
                // action notifies the configured staff. A non-empty list limits it to those
                // actions, compared case-insensitively. Example: "Approved, Rejected" with action
                // "approved" sends to staff.
                bool sendToConfiguredEmails = !allowedActions.Any()
                    || allowedActions.Contains(refund.Action, System.StringComparer.OrdinalIgnoreCase);

                var template = EmailTemplatesBL.FetchByEmailType("Visa_RefundRequest");

                // Without a Visa_RefundRequest template nothing is sent and nothing is logged.
                if (template == null)
                {
                    return;
                }

                string mailBody = template.Body ?? string.Empty;

                // Replace is exact and case-sensitive, so a template placeholder spelled
                // differently stays in the body as literal text.
                mailBody = mailBody
                    .Replace("#SuperPNR#", pnr?.ToString() ?? "")
                    .Replace("#BookingId#", pax.BookingId.ToString())
                    .Replace("#BookPaxId#", pax.PaxId.ToString())
                    .Replace("#PaxName#", pax.FirstName ?? "")
                    .Replace("#GuarantorName#", booking.Visa_GuarantorName ?? "")
                    .Replace("#DocumentNo#", pax.TicketNo ?? "")
                    .Replace("#Action#", action ?? "")
                    .Replace("#Remarks#", refund.Remarks ?? "");

                if (!string.IsNullOrEmpty(refund.PaymentMethod))
                {
                    mailBody = mailBody.Replace("#PaymentMethod#", refund.PaymentMethod);
                }
                else
                {
                    // When there is no payment method the label is removed too, so the email shows
                    // no empty "Payment Method:" line. Only that exact spelling is stripped.
                    mailBody = mailBody
                        .Replace("Payment Method:", "")
                        .Replace("#PaymentMethod#", "");
                }

                var recipientEmails = new List<string>();

                var agentEmail = user?.Email;

                if (!string.IsNullOrWhiteSpace(agentEmail))
                {
                    recipientEmails.Add(agentEmail.Trim());
                }

                var guarantorAllowedActions = (Shared.Value("RefundRequest_EmailNotificationToGuarantorByAction") ?? "")
                    .Split(',', System.StringSplitOptions.RemoveEmptyEntries)
                    .Select(x => x.Trim())
                    .ToList();

                // The guarantor is emailed only when its own action list is configured and
                // contains the action. Unlike the staff list, an empty setting here means the
                // guarantor is never emailed.
                if (guarantorAllowedActions.Any() &&
                    guarantorAllowedActions.Contains(refund.Action, System.StringComparer.OrdinalIgnoreCase) &&
                    !string.IsNullOrEmpty(booking.Visa_GuarantorEmailAddress))
                {
                    recipientEmails.Add(booking.Visa_GuarantorEmailAddress.Trim());
                }

                if (sendToConfiguredEmails)
                {
                    var configuredEmails = Shared.Value("RefundRequest_NotificationEmail") ?? "";

                    recipientEmails.AddRange(
                        configuredEmails
                            .Split(',', System.StringSplitOptions.RemoveEmptyEntries)
                            .Select(x => x.Trim())
                    );
                }

                // No agent email, no guarantor match and no staff addresses means there is no one
                // to send to, so the method stops quietly.
                if (!recipientEmails.Any())
                {
                    return;
                }

                // The leading space is part of the search text, so " #DocumentNo#" is replaced
                // together with the space before it. Example: "Visa Refund Request :
                // #DocumentNo#" with ticket "123" becomes "Visa Refund Request : 123".
                string subjectLineMail =
                    (template.Subject ?? "Visa Refund Request :  #DocumentNo#")
                    .Replace(" #DocumentNo#", pax.TicketNo ?? "");

                // Distinct is case-sensitive, so the same address in different letter case is
                // still sent twice.
                Utility.SendMail(mailBody, recipientEmails.Distinct().ToArray(), subjectLineMail);
            }
            catch (Exception ex1)
            {
                // The inner exception message is preferred because it usually carries the database
                // or mail error.
                string mailException1 = ex1.InnerException == null
                    ? ex1.Message
                    : ex1.InnerException.Message;

                ErrorLogBL.MyLog("RefundRequest_SendEmail", mailException1, En_BookingType.AirTicketing.ToString(), "Log", ex1);
                ErrorLogBL.LogError(En_STP_Module.MyAccount, En_ErrorType.Midpoint, mailException1, true, ex1);
            }
        }

        /// <summary>
        /// Builds the advance passenger request for a visa booking found by visa file number or VMS
        /// file number, optionally narrowed by passport number. Returns null when nothing matches
        /// or the parent type is neither.
        /// </summary>
        public static AdvancePassengerDetailsRequest FetchVisaBookingByParentNo(string ParentType, string ParentNo,
            string PassportNo)
        {
            AdvancePassengerDetailsRequest model = new AdvancePassengerDetailsRequest();
            BookMaster objBookmaster = null;
            List<BookPaxDetails> LstBookpaxDetails = new List<BookPaxDetails>();
            using (MELTAFEN.Data.STPEntities dbconext = new STPEntities())
            {
                if (ParentType == En_AdvanceQuery_ParentType.VisaFileNo.ToString())
                {
                    // A visa file number identifies one passenger, so only the first match is
                    // taken. With a passport number both must match.
                    var pax = !string.IsNullOrEmpty(PassportNo)
                        ? dbconext.BookPaxDetails.FirstOrDefault(parent =>
                            parent.VisaCurrentFileNo == ParentNo && parent.DocumentNumber == PassportNo)
                        : dbconext.BookPaxDetails.FirstOrDefault(parent =>
                            parent.VisaCurrentFileNo == ParentNo);

                    if (pax == null) return null;
                    objBookmaster = dbconext.BookMaster.FirstOrDefault(x => x.BookingId == pax.BookingId);
                    LstBookpaxDetails.Add(pax);
                }

                // A VMS file number identifies the booking, so every passenger on it is returned,
                // or only those with the given passport number.
                if (ParentType == En_AdvanceQuery_ParentType.VMSFileNo.ToString())
                {
                    objBookmaster = dbconext.BookMaster.FirstOrDefault(parent => parent.VMS_FileNO == ParentNo);
                    if (objBookmaster == null) return null;
                    LstBookpaxDetails = !string.IsNullOrEmpty(PassportNo) ? dbconext.BookPaxDetails.Where(x => x.BookingId == objBookmaster.BookingId && x.DocumentNumber == PassportNo).ToList() : dbconext.BookPaxDetails.Where(x => x.BookingId == objBookmaster.BookingId).ToList();
                }
            }

            // This also covers a VMS booking where no passenger matches the passport number.
            if (objBookmaster == null || LstBookpaxDetails.Count == 0) return null;

            AdvanceGuarantorDetails guarantorDetails = new AdvanceGuarantorDetails();
            guarantorDetails.GuarantorName = objBookmaster.Visa_GuarantorName;
            guarantorDetails.GuarantorContactNumber = objBookmaster.Visa_GuarantorContactNumber;
            guarantorDetails.GuarantorEmailAddress = objBookmaster.Visa_GuarantorEmailAddress;
            guarantorDetails.GuarantorPassportNationality = objBookmaster.Visa_GuarantorPassportNationality;
            guarantorDetails.GuarantorPassportNumber = objBookmaster.Visa_GuarantorPassportNumber;
            guarantorDetails.GuarantorPassportVisaNumber = objBookmaster.Visa_GuarantorPassportVisaNumber;
            guarantorDetails.GuarantorPassportVisaExpiryDate = objBookmaster.Visa_GuarantorPassportVisaExpiryDate;
            model.GuarantorDetails = guarantorDetails;
            // Convert.ToInt32 turns a null id into 0. When no visa type is found, the booking's
            // detail text is used as the type name.
            var visa = VisaTypeMasterBL.FetchVisatypeByVMSId(Convert.ToInt32(objBookmaster.VisaTypeMasterID));
            model.VisaTypeName = visa != null ? visa.VisaType : objBookmaster.BookingDetail;
            model.SupplierName = objBookmaster.Supplier;
            model.VisaCreatedDate = objBookmaster.CreatedOn;
            model.Agent = UsersBL.FetchUserByUserId(Convert.ToInt32(objBookmaster.UserId))?.UserName;
            model.BranchName = BranchMasterBL.FetchById(Convert.ToInt32(objBookmaster.BranchId))?.BranchName;
            model.BookCurrency = objBookmaster.CurrencyCode;
            model.TotalAmount = objBookmaster.TotalAmount;
            model.TotalAmtWithCurrency = $"{objBookmaster.TotalAmount} {objBookmaster.CurrencyCode}";
            model.Phone_PhoneNumber = objBookmaster.ContactNo;
            model.Email = objBookmaster.EmailAddress;
            // These casts throw if the counts are null.
            model.Adults = (int)objBookmaster.AdultCount;
            model.Children = (int)objBookmaster.ChildCount;
            model.ParentVMSFileNo = objBookmaster.VMS_FileNO;
            model.DepartureCountryCode = objBookmaster.visa_CountryOfResidence;
            List<AdvancePassengerDetails> LstPax = new List<AdvancePassengerDetails>();
            foreach (var bp in LstBookpaxDetails)
            {
                AdvancePassengerDetails passengerDetails = new AdvancePassengerDetails();
                List<AdvanceUploadAttachment> uploadAttachments = new List<AdvanceUploadAttachment>();
                passengerDetails.Email = bp.Email;
                passengerDetails.Phone_PhoneNumber = bp.Phone;
                passengerDetails.Visa_PassportType_GenericID = bp.Visa_PassportType_GenericID;
                passengerDetails.PassPortType = bp.Visa_PassportType;
                passengerDetails.PassportNumber = bp.DocumentNumber;
                passengerDetails.DocumentIssueDate = bp.DocumentIssueDate;
                passengerDetails.DocumentExpireDate = bp.DocumentExpireDate;
                passengerDetails.DocumentIssueCountry = bp.DocumentCountry;
                passengerDetails.DocumentIssuePlace = bp.DocumentIssuePlace;
                passengerDetails.DocumentIssuePlaceAR = bp.DocumentIssuePlaceAR;
                // Previous nationality is always filled from the document issue country.
                passengerDetails.PreviousNationalityCountry = passengerDetails.DocumentIssueCountry;
                passengerDetails.Title = bp.Title;
                passengerDetails.Gender = bp.Gender;
                passengerDetails.FirstName = bp.FirstName;
                passengerDetails.FirstNameAR = bp.FirstNameAR;
                passengerDetails.MiddleName = bp.MiddleName;
                passengerDetails.MiddleNameAR = bp.MiddleNameAR;
                passengerDetails.SurName = bp.LastName;
                passengerDetails.SurNameAR = bp.LastNameAR;
                passengerDetails.FatherName = bp.FatherName;
                passengerDetails.FatherNameAR = bp.FatherNameAR;
                passengerDetails.MotherName = bp.MotherName;
                passengerDetails.MotherNameAR = bp.MotherNameAR;
                passengerDetails.BirthPlace = bp.Visa_BirthPlace;
                passengerDetails.BirthPlaceAR = bp.BirthPlaceAR;
                // Parsing ignores case. An unrecognised type leaves Type at its default.
                if (Enum.TryParse(bp.Type, true, out En_PaxType paxType))
                {
                    passengerDetails.Type = paxType;
                }

                passengerDetails.DateOfBirth = bp.DOB;
                passengerDetails.BirthCountry = bp.Visa_BirthCountry;
                passengerDetails.MaritalStatus = bp.Visa_MaritalStatus;
                passengerDetails.Religion = bp.Visa_Religion;
                passengerDetails.Visa_Faith = bp.Visa_Faith;
                passengerDetails.Education = bp.Visa_Education;
                passengerDetails.Profession = bp.Visa_Profession;
                passengerDetails.Relationship = bp.Visa_Relationship;

                passengerDetails.PaxIIMID = "";
                passengerDetails.PaxSecurityRefundIIMID = bp.DepositIIMID;
                passengerDetails.PaxSecurityRefundTrackingNumber = bp.DepositTrackingNo;
                passengerDetails.PaxStatus = VisaStatusMasterBL.FetchSystemStatusbyStatusCode(bp.gdrfad_status);
                passengerDetails.Applicationno = bp.VisaApplicationNo; //IIM Or Embassy Application No
                passengerDetails.PaxUID = "";
                passengerDetails.VisaCurrentFileNo = bp.VisaCurrentFileNo;
                passengerDetails.SpouseName = bp.Visa_SpouseName;
                // Documents are fetched by booking id, so every passenger on the booking gets the
                // same full attachment list. The query also repeats for each passenger.
                var bpDocumentDetails = FetchBookPaxDocumentDetailsByBookingID(bp.BookingId);
                if (bpDocumentDetails != null)
                {
                    foreach (var doc in bpDocumentDetails)
                    {
                        AdvanceUploadAttachment uploadAttachment = new AdvanceUploadAttachment();
                        uploadAttachment.DocumentName = doc.DocName;
                        uploadAttachment.GenericDocumentId = doc.GenericDocumentId;
                        uploadAttachment.DocumentURL = doc.DocumentURL;
                        uploadAttachment.Extension = Path.GetExtension(doc.DocumentURL);
                        uploadAttachments.Add(uploadAttachment);
                    }
                }

                passengerDetails.UploadAttachments = uploadAttachments;
                LstPax.Add(passengerDetails);
            }

            model.PassengerDetails = LstPax;

            return model;
        }

        /// <summary>
        /// Sends one expiry or overstay reminder and records it in history. Returns true once a
        /// history row is written, even if sending then fails; that failure is kept in the row's
        /// status. Returns false for null input, unsupported day counts, a missing template, no
        /// recipients or any other error.
        /// </summary>
        public static bool SendOverstayEmailNotification(USP_GetVisaOverstayReminderResult item)
        {
            try
            {
                if (item == null)
                {
                    return false;
                }

                int expiryDays = item.RemainingDays ?? 0;
                int overstayDays = item.OverstayDays ?? 0;
                string templateType = "";
                string subjectLineMail = "";

                // Reminders go out only 0, 1, 2, 5 or 7 days before expiry. A null RemainingDays
                // counts as 0, so it gets the "expiring today" template.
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
                    return false;
                }

                var template = EmailTemplatesBL.FetchByEmailType(templateType);
                if (template == null)
                {
                    return false;
                }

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

                List<string> lstEmailId = new List<string>();

                // Duplicates and surrounding whitespace are removed below, before sending.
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

                var notificationEmails = Shared.Value("Visa_OverStayNotificationEmail") ?? "";

                lstEmailId.AddRange(
                    notificationEmails
                        .Split(',', StringSplitOptions.RemoveEmptyEntries)
                        .Select(x => x.Trim())
                );

                // Unlike the refund notice, this list is trimmed after every address is added, so
                // whitespace differences do not cause duplicate sends.
                var mailIDTo = lstEmailId
                    .Where(x => !string.IsNullOrWhiteSpace(x))
                    .Select(x => x.Trim())
                    .Distinct()
                    .ToArray();

                if (!mailIDTo.Any())
                {
                    return false;
                }

                // The template subject wins. The fixed subject chosen above is used only when the
                // template has none.
                subjectLineMail = string.IsNullOrWhiteSpace(template.Subject) ? subjectLineMail : template.Subject;

                var replyToEmail = Shared.Value("Visa_OverStayReplyToEmail") ?? "";

                // Only the first configured reply-to address is used. An empty setting leaves
                // reply-to null.
                replyToEmail = replyToEmail
                    .Split(',', StringSplitOptions.RemoveEmptyEntries)
                    .FirstOrDefault()
                    ?.Trim();

                string cc = "";
                string bcc = "";
                string fromEmailID = "";
                string toEmailId = "";

                VisaOverstayEmailNotificationHistory history;

                // The history row is saved as InProgress before sending, so a crash during sending
                // still leaves a record. Its generated Id is then used to update the row.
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

                // A send failure is recorded as Failed on the row and does not become the method's
                // result.
                try
                {
                    // The ref arguments receive the addresses actually used, and these are stored
                    // on the history row.
                    Utility.SendEmail(mailBody, mailIDTo, subjectLineMail, replyToEmail, ref cc, ref bcc, ref fromEmailID, ref toEmailId);

                    using (MELTAFEN.Data.STPEntities dbconext = new STPEntities())
                    {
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
                ErrorLogBL.MyLog("Overstay_SendEmail", e1.Message, En_BookingType.AirTicketing.ToString(), "Log", e1);
                return false;
            }
        }

        /// <summary>
        /// Blocks on the async stored procedure with .Result. Any failure arrives wrapped in an
        /// AggregateException.
        /// </summary>
        public static List<USP_GetVisaOverstayReminderResult> GetVisaOverstayReminderList(DateTime? fromDate = null, DateTime? toDate = null)
        {
            using (STPEntities dbconext = new STPEntities())
            {
                return dbconext.Procedures.USP_GetVisaOverstayReminderAsync(fromDate, toDate).Result.ToList();
            }
        }

        /// <summary>
        /// Sends reminders for every visa in the overstay window that has not been followed up
        /// today. A failure for one item does not stop the rest.
        /// </summary>
        public static void SendOverstayReminderEmailNotification()
        {
            try
            {
                // The window defaults to 60 days. A setting that is not numeric throws, and the
                // whole run is logged and skipped. Example: 60 gives from today minus 60 days to
                // today.
                int overstayDays = Convert.ToInt32(string.IsNullOrEmpty(Shared.Value("Visa_OverstayDays")) ? "60" : Shared.Value("Visa_OverstayDays"));
                DateTime fromDate = DateTime.Today.AddDays(-overstayDays);
                DateTime todatetoDate = DateTime.Today;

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

                foreach (var item in lstOverstayReminders)
                {
                    try
                    {
                        // The result is ignored, so unsent items are neither retried nor logged
                        // here.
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
                string mailException1 =
                    e1.InnerException == null ? e1.Message : e1.InnerException.Message;

                ErrorLogBL.MyLog("Overstay_SendEmail", mailException1, En_BookingType.AirTicketing.ToString(), "Log", e1);
                ErrorLogBL.LogError(En_STP_Module.MyAccount, En_ErrorType.Overstay, mailException1, true, e1);
            }
        }

        public class VoidStatusRequest
        {
            public string TicketNo { get; set; }
            public decimal VoidSf { get; set; }
        }
    }
}
