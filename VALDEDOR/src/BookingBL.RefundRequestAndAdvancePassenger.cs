/*
 * Sends a refund-request notification email for one passenger, and builds an advance passenger
 * details model from a visa booking. SendEmailRefundRequest loads the passenger, booking, refund
 * request and user, fills an email template's placeholders, then gathers recipients from the
 * agent, the guarantor and a configured list, each gated by comma-separated settings keyed on the
 * refund action. Any exception in that flow is logged twice and not rethrown.
 * FetchVisaBookingByParentNo finds the booking either through a passenger's visa file number or
 * through the booking's VMS file number, optionally narrowed by passport number. It then copies
 * the booking, its guarantor, its passengers and their document attachments into the response
 * model.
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
        /// Builds and sends the refund email for paxid, with UserId choosing whose address is the
        /// agent recipient. If the passenger or refund record cannot be loaded, the dereferences
        /// below throw, and the catch block logs the exception instead of sending.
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

                // Stays empty unless refund.Action parses as an En_VisaStatusCode. When it parses,
                // the code is turned into its system status text for the #Action# placeholder.
                string action = "";
                if (!string.IsNullOrEmpty(refund.Action) &&
                    System.Enum.TryParse(refund.Action, out En_VisaStatusCode visaStatus))
                {
                    action = VisaStatusMasterBL.FetchSystemStatusbyStatusCode(visaStatus.ToString());
                }

                // The setting is a comma list with blanks dropped and entries trimmed. For
                // example, "A, B" becomes ["A","B"].
                var allowedActions = (Shared.Value("RefundRequest_EmailNotificationByAction") ?? "")
                    .Split(',', System.StringSplitOptions.RemoveEmptyEntries)
                    .Select(x => x.Trim())
                    .ToList();

                // An empty or missing setting means every action goes to the configured addresses.
                // Otherwise the action must match one entry, ignoring case, so "a" matches "A".
                bool sendToConfiguredEmails = !allowedActions.Any()
                    || allowedActions.Contains(refund.Action, System.StringComparer.OrdinalIgnoreCase);

                var template = EmailTemplatesBL.FetchByEmailType("Visa_RefundRequest");

                // Without a template nothing is sent and nothing is logged.
                if (template == null)
                {
                    return;
                }

                string mailBody = template.Body ?? string.Empty;

                // Each placeholder gets an empty string when its value is null. booking is
                // dereferenced here without the null check used for pnr.
                mailBody = mailBody
                    .Replace("#SuperPNR#", pnr?.ToString() ?? "")
                    .Replace("#BookingId#", pax.BookingId.ToString())
                    .Replace("#BookPaxId#", pax.PaxId.ToString())
                    .Replace("#PaxName#", pax.FirstName ?? "")
                    .Replace("#GuarantorName#", booking.Visa_GuarantorName ?? "")
                    .Replace("#DocumentNo#", pax.TicketNo ?? "")
                    .Replace("#Action#", action ?? "")
                    .Replace("#Remarks#", refund.Remarks ?? "");

                // With no payment method, the "Payment Method:" label is removed along with the
                // placeholder, so the body does not show an empty label.
                if (!string.IsNullOrEmpty(refund.PaymentMethod))
                {
                    mailBody = mailBody.Replace("#PaymentMethod#", refund.PaymentMethod);
                }
                else
                {
                    mailBody = mailBody
                        .Replace("Payment Method:", "")
                        .Replace("#PaymentMethod#", "");
                }

                var recipientEmails = new List<string>();

                // user may be null when UserId matches no user; then no agent address is added.
                var agentEmail = user?.Email;

                if (!string.IsNullOrWhiteSpace(agentEmail))
                {
                    recipientEmails.Add(agentEmail.Trim());
                }

                // This gate is the reverse of allowedActions: an empty setting means the guarantor
                // is never emailed, because Any() must be true.
                var guarantorAllowedActions = (Shared.Value("RefundRequest_EmailNotificationToGuarantorByAction") ?? "")
                    .Split(',', System.StringSplitOptions.RemoveEmptyEntries)
                    .Select(x => x.Trim())
                    .ToList();

                if (guarantorAllowedActions.Any() &&
                    guarantorAllowedActions.Contains(refund.Action, System.StringComparer.OrdinalIgnoreCase) &&
                    !string.IsNullOrEmpty(booking.Visa_GuarantorEmailAddress))
                {
                    recipientEmails.Add(booking.Visa_GuarantorEmailAddress.Trim());
                }

                // Configured addresses are appended last and use the same split-and-trim parsing
                // as the action lists.
                if (sendToConfiguredEmails)
                {
                    var configuredEmails = Shared.Value("RefundRequest_NotificationEmail") ?? "";

                    recipientEmails.AddRange(
                        configuredEmails
                            .Split(',', System.StringSplitOptions.RemoveEmptyEntries)
                            .Select(x => x.Trim())
                    );
                }

                // When no recipient was collected, the method returns without sending or logging.
                if (!recipientEmails.Any())
                {
                    return;
                }

                // The search text includes the leading space, so that space is removed together
                // with the placeholder. For example, "Visa Refund Request :  #DocumentNo#" with
                // ticket "X1" becomes "Visa Refund Request : X1".
                string subjectLineMail =
                    (template.Subject ?? "Visa Refund Request :  #DocumentNo#")
                    .Replace(" #DocumentNo#", pax.TicketNo ?? "");

                // Distinct drops exact duplicates, so an agent address that is also configured
                // receives one copy. Matching is case-sensitive, so addresses differing only in
                // case are both kept.
                Utility.SendMail(mailBody, recipientEmails.Distinct().ToArray(), subjectLineMail);
            }
            catch (Exception ex1)
            {
                // Prefers the inner exception's message because it usually names the underlying
                // cause.
                string mailException1 = ex1.InnerException == null
                    ? ex1.Message
                    : ex1.InnerException.Message;

                ErrorLogBL.MyLog("RefundRequest_SendEmail", mailException1, En_BookingType.AirTicketing.ToString(), "Log", ex1);
                ErrorLogBL.LogError(En_STP_Module.MyAccount, En_ErrorType.Midpoint, mailException1, true, ex1);
            }
        }

        /// <summary>
        /// Returns null when ParentType matches neither enum name, when no booking or passenger is
        /// found, or when the passport filter leaves no passenger. Otherwise the model holds one
        /// entry per matched passenger.
        /// </summary>
        public static AdvancePassengerDetailsRequest FetchVisaBookingByParentNo(string ParentType, string ParentNo,
            string PassportNo)
        {
            AdvancePassengerDetailsRequest model = new AdvancePassengerDetailsRequest();
            BookMaster objBookmaster = null;
            List<BookPaxDetails> LstBookpaxDetails = new List<BookPaxDetails>();
            using (MELTAFEN.Data.STPEntities dbconext = new STPEntities())
            {
                // ParentType is compared to the enum member name exactly, so case matters here.
                if (ParentType == En_AdvanceQuery_ParentType.VisaFileNo.ToString())
                {
                    // FirstOrDefault returns at most one passenger even when several share the
                    // same visa file number.
                    var pax = !string.IsNullOrEmpty(PassportNo)
                        ? dbconext.BookPaxDetails.FirstOrDefault(parent =>
                            parent.VisaCurrentFileNo == ParentNo && parent.DocumentNumber == PassportNo)
                        : dbconext.BookPaxDetails.FirstOrDefault(parent =>
                            parent.VisaCurrentFileNo == ParentNo);

                    if (pax == null) return null;
                    objBookmaster = dbconext.BookMaster.FirstOrDefault(x => x.BookingId == pax.BookingId);
                    LstBookpaxDetails.Add(pax);
                }

                // This branch can return several passengers of one booking; the passport number,
                // when given, narrows them.
                if (ParentType == En_AdvanceQuery_ParentType.VMSFileNo.ToString())
                {
                    objBookmaster = dbconext.BookMaster.FirstOrDefault(parent => parent.VMS_FileNO == ParentNo);
                    if (objBookmaster == null) return null;
                    LstBookpaxDetails = !string.IsNullOrEmpty(PassportNo) ? dbconext.BookPaxDetails.Where(x => x.BookingId == objBookmaster.BookingId && x.DocumentNumber == PassportNo).ToList() : dbconext.BookPaxDetails.Where(x => x.BookingId == objBookmaster.BookingId).ToList();
                }
            }

            // The context is disposed by this point, so the code below only reads the entities
            // already loaded.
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
            // When no visa type is found, the booking's BookingDetail text is used as the visa
            // type name.
            var visa = VisaTypeMasterBL.FetchVisatypeByVMSId(Convert.ToInt32(objBookmaster.VisaTypeMasterID));
            model.VisaTypeName = visa != null ? visa.VisaType : objBookmaster.BookingDetail;
            model.SupplierName = objBookmaster.Supplier;
            model.VisaCreatedDate = objBookmaster.CreatedOn;
            model.Agent = UsersBL.FetchUserByUserId(Convert.ToInt32(objBookmaster.UserId))?.UserName;
            model.BranchName = BranchMasterBL.FetchById(Convert.ToInt32(objBookmaster.BranchId))?.BranchName;
            model.BookCurrency = objBookmaster.CurrencyCode;
            model.TotalAmount = objBookmaster.TotalAmount;
            // Joins amount and currency with a space. For example, 150.00 and "USD" give "150.00
            // USD".
            model.TotalAmtWithCurrency = $"{objBookmaster.TotalAmount} {objBookmaster.CurrencyCode}";
            model.Phone_PhoneNumber = objBookmaster.ContactNo;
            model.Email = objBookmaster.EmailAddress;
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
                // The previous nationality is not read from the passenger row; it always repeats
                // the document issue country.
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
                // Parsing ignores case. An unparseable or null Type leaves Type at its default
                // value.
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

                // PaxIIMID and PaxUID are always sent as empty strings. The deposit fields below
                // fill the security-refund IIM id and tracking number.
                passengerDetails.PaxIIMID = "";
                passengerDetails.PaxSecurityRefundIIMID = bp.DepositIIMID;
                passengerDetails.PaxSecurityRefundTrackingNumber = bp.DepositTrackingNo;
                passengerDetails.PaxStatus = VisaStatusMasterBL.FetchSystemStatusbyStatusCode(bp.gdrfad_status);
                passengerDetails.Applicationno = bp.VisaApplicationNo; //IIM Or Embassy Application No
                passengerDetails.PaxUID = "";
                passengerDetails.VisaCurrentFileNo = bp.VisaCurrentFileNo;
                passengerDetails.SpouseName = bp.Visa_SpouseName;
                // Documents are fetched by BookingId, not by passenger. Every passenger of a
                // booking therefore gets the same full attachment list, and the fetch is repeated
                // once per passenger.
                var bpDocumentDetails = FetchBookPaxDocumentDetailsByBookingID(bp.BookingId);
                if (bpDocumentDetails != null)
                {
                    foreach (var doc in bpDocumentDetails)
                    {
                        AdvanceUploadAttachment uploadAttachment = new AdvanceUploadAttachment();
                        uploadAttachment.DocumentName = doc.DocName;
                        uploadAttachment.GenericDocumentId = doc.GenericDocumentId;
                        uploadAttachment.DocumentURL = doc.DocumentURL;
                        // GetExtension returns the extension with its leading dot, such as ".pdf",
                        // or an empty string when the URL has none.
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
        /// Plain data holder nested in BookingBL that carries a ticket number and a decimal VoidSf
        /// value.
        /// </summary>
        public class VoidStatusRequest
        {
            public string TicketNo { get; set; }
            public decimal VoidSf { get; set; }
        }
    }
}
