using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Mail;
using System.Text;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using MELTAFEN.Data;
using MELTAFEN.Models;
using ObbeMex;
using STPSessionHelper;
using TalviNex;
using TalviNex.SabreWebservices;
using ZentaVik;

namespace VALDEDOR
{
    /// <summary>
    /// CommonBL's booking mails (booking, sales slip, service voucher, order status, payment
    /// gateway), built from the EmailTemplates table where a template of the type exists, the
    /// booking's back-office and ticket updates, the scheduled checks and the extra-services
    /// admin.
    /// </summary>
    public static partial class CommonBL
    {
        #region Mails

        // The recipients of a comma-separated list (blank entries dropped).
        private static string[] MailList(params string[] lists)
        {
            return lists.Where(l => !string.IsNullOrWhiteSpace(l)).SelectMany(l => l.Split(',', ';')).Select(a => a.Trim()).Where(a => a.Length > 0).Distinct().ToArray();
        }

        // The booking's voucher PDF (~/PDF/<display id>.pdf) when no attachment is given.
        private static Attachment[] VoucherAttachment(string DisplayId, Attachment[] Attachments)
        {
            if (Attachments != null && Attachments.Any(a => a != null))
                return Attachments;
            string pdf = Path.Combine(HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath, "wwwroot", "PDF", DisplayId + ".pdf");
            return File.Exists(pdf) ? new[] { new Attachment(pdf) } : null;
        }

        // Sends the mail of a template type: the template's subject and body with #PaxName#,
        // #BookingRef#, #Module# filled in; Body, when given, stands for the template's body.
        private static void SendTemplateMail(string EmailType, string[] To, string PaxName, string DisplayId, En_STP_Module Module, Attachment[] Attachments, string Body)
        {
            if (To.Length == 0)
                return;
            EmailTemplates template = EmailTemplatesBL.FetchByEmailType(EmailType);
            string subject = template?.Subject ?? Module + " booking " + DisplayId + " - " + PaxName;
            string body = !string.IsNullOrEmpty(Body) ? Body : template?.Body ?? subject;
            Func<string, string> fill = s => (s ?? "").Replace("#PaxName#", PaxName ?? "").Replace("#BookingRef#", DisplayId ?? "").Replace("#Module#", Module.ToString());
            Utility.SendMail(fill(body), To, fill(subject), Attachments);
        }

        /// <summary>Mails the booking (order-only / unpaid) to the given addresses.</summary>
        public static void BookingToEmail(string PaxName, string DisplayId, En_STP_Module Module, string EmailIds, Attachment[] Attachments = null, string Body = "")
        {
            SendTemplateMail("Booking_Email", MailList(EmailIds), PaxName, DisplayId, Module, VoucherAttachment(DisplayId, Attachments), Body);
        }

        /// <summary>Mails the sales slip of a paid booking to the portal's booking desk (Air_FlightBookingsEmail).</summary>
        public static void SalesSlipToEmail(string PaxName, string DisplayId, En_STP_Module Module, Attachment[] Attachments, string Body = "")
        {
            SendTemplateMail("SalesSlip_Email", MailList(ErrorHandling.Get_BookingContact()), PaxName, DisplayId, Module, VoucherAttachment(DisplayId, Attachments), Body);
        }

        /// <summary>Mails the service voucher to the passengers' addresses and, with IsSendToApprover, the voucher's approver.</summary>
        public static void ServiceVoucherToEmail(string PaxName, string DisplayId, En_STP_Module Module, string EmailIds, string ApproverEmail, Attachment[] Attachments, string Body = "", bool IsSendToApprover = true)
        {
            SendTemplateMail("ServiceVoucher_Email", MailList(EmailIds, IsSendToApprover ? ApproverEmail : null), PaxName, DisplayId, Module, VoucherAttachment(DisplayId, Attachments), Body);
        }

        /// <summary>Mails the service voucher of a booking (display id "searchid_bookingid") to the given addresses.</summary>
        public static void ServiceVoucherToEmail(string DisplayId, En_STP_Module Module, string EmailIds, Attachment[] Attachments = null, string Body = "")
        {
            SendTemplateMail("ServiceVoucher_Email", MailList(EmailIds), "", DisplayId, Module, VoucherAttachment(DisplayId, Attachments), Body);
        }

        /// <summary>Mails the flyadeal service voucher of a booking to the given addresses.</summary>
        public static void ServiceVoucherToEmailFlyadeal(string PaxName, string BookingRef, En_STP_Module Module, int BookingId, string EmailIds)
        {
            BookMaster booking = FetchBookMaster(BookingId);
            string displayId = booking == null ? BookingRef : booking.SearchId + "_" + BookingId;
            SendTemplateMail("ServiceVoucher_Email", MailList(EmailIds), PaxName, displayId, Module, VoucherAttachment(displayId, null), "");
        }

        /// <summary>Tells the LiveBooking_NotificationEmail addresses that a booking was made on the live systems.</summary>
        public static void BookingLiveCredentialToEmail(int BookingId, Attachment[] Attachments = null)
        {
            BookMaster booking = FetchBookMaster(BookingId);
            if (booking == null)
                return;
            string displayId = booking.SearchId + "_" + BookingId;
            SendTemplateMail("LiveBooking_Email", MailList(Shared.Value("LiveBooking_NotificationEmail")), booking.MainPersonName, displayId, En_STP_Module.Flight, Attachments, "");
        }

        /// <summary>
        /// A sub-agent's booking mailed to the passenger (B2B_EmailtopaxfromSubagent is 1); with
        /// IsWhatsapp the passenger mail is left to the WhatsApp notice.
        /// </summary>
        public static void SendEmailToPassengerForSubagent(string Html, string SuperPNRNo, string Email, string PaxName, En_STP_Module Module, string Domain, bool IsWhatsapp)
        {
            if (Shared.Value("B2B_EmailtopaxfromSubagent") != "1" || IsWhatsapp)
                return;
            string body = (Html ?? "").Replace("#DomainName#", Domain ?? "");
            SendTemplateMail("SubAgent_PassengerEmail", MailList(Email), PaxName, SuperPNRNo, Module, null, body);
        }

        /// <summary>Mails the travel request's new status (with the remarks) to the state's TR addresses.</summary>
        public static void SendOrderStatusMail(EmailState state)
        {
            if (state == null || state.TREmailList == null)
                return;
            EmailTemplates template = EmailTemplatesBL.FetchByEmailType("OrderStatus_Email");
            string subject = template?.Subject ?? "Travel request " + state.bookingId;
            string body = template?.Body ?? "Travel request #BookingId# (#Module#): #Remarks#";
            Func<string, string> fill = s => s.Replace("#BookingId#", state.bookingId.ToString()).Replace("#Module#", state.BookingType.ToString()).Replace("#Remarks#", state.Remarks ?? "");
            string[] to = MailList(state.TREmailList.ToArray());
            if (to.Length > 0)
                Utility.SendMail(fill(body), to, fill(subject));
        }

        /// <summary>
        /// The payment-gateway notice: for "RQ" (going to pay) to PaymentGateway_EmailWhenGoforPayment,
        /// for "RS" (the gateway's answer, its fields listed) to PaymentGateway_EmailWhenRecieveResponse.
        /// Returns the body sent ("" when no address is set).
        /// </summary>
        public static string BuildPaymentGatewayEmailTemplate(string Service, string Type, string PG_Provider, Dictionary<string, object> PgParameters, Dictionary<string, string> RSPParameters = null, int SearchId = 0)
        {
            string to = Type == "RQ" ? Shared.Value("PaymentGateway_EmailWhenGoforPayment") : Shared.Value("PaymentGateway_EmailWhenRecieveResponse");
            if (string.IsNullOrEmpty(to) || (Type != "RQ" && Type != "RS"))
                return "";
            EmailTemplates template = EmailTemplatesBL.FetchByEmailType(Type == "RQ" ? "PG_Request_Email" : "PG_Response_Email");
            string subject = template?.Subject ?? "Payment gateway #PGProvider# #Module# #SearchId#";
            string body = template?.Body ?? "#Module# search #SearchId# with #PGProvider# from #IP# (#Device#, #Browser#) at #DateTime#<br/>#Response#";
            StringBuilder response = new StringBuilder();
            foreach (var pair in (IEnumerable<KeyValuePair<string, string>>)RSPParameters ?? PgParameters?.Select(p => new KeyValuePair<string, string>(p.Key, p.Value?.ToString())) ?? Enumerable.Empty<KeyValuePair<string, string>>())
                response.Append(pair.Key).Append(": ").Append(pair.Value).Append("<br/>");
            Func<string, string> fill = s => s.Replace("#SearchId#", SearchId.ToString()).Replace("#Module#", Service).Replace("#PGProvider#", PG_Provider)
                .Replace("#IP#", Utility.GetClientIPAddress()).Replace("#Browser#", GetBrowserDetails()).Replace("#Device#", GetRequestDevice())
                .Replace("#DateTime#", DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss")).Replace("#Response#", response.ToString());
            body = fill(body);
            Utility.SendMail(body, MailList(to), fill(subject));
            return body;
        }

        /// <summary>The portal's contact centre (support mail) or issuance centre (flight bookings mail), in the session's language.</summary>
        public static TalviNex.Model.BookingContact Get_BookingContact(int ContactType, int Id = 0)
        {
            int languageId = GetLanguageId();
            vw_PortalSettings portal = OBVATOStaticData.ST_PORTAL_SETTINGS?.FirstOrDefault(p => p.LanguageId == languageId) ?? OBVATOStaticData.ST_PORTAL_SETTINGS?.FirstOrDefault();
            if (portal == null)
                return new TalviNex.Model.BookingContact();
            return new TalviNex.Model.BookingContact
            {
                Name = portal.CompanyName,
                Phone = portal.Phone,
                Email = ContactType == (int)En_BookingContactType.IssuanceCenter ? portal.Air_FlightBookingsEmail : portal.Email_Support
            };
        }

        #endregion

        #region Bookings

        private static BookMaster FetchBookMaster(int BookingId)
        {
            using (STPEntities db = new STPEntities())
            {
                return db.BookMaster.FirstOrDefault(b => b.BookingId == BookingId);
            }
        }

        /// <summary>Marks the booking as pushed to the back office (no longer modified since the last push).</summary>
        public static void UpdateBackOfficeSyncStatus(int BookingId)
        {
            using (STPEntities db = new STPEntities())
            {
                BookMaster booking = db.BookMaster.FirstOrDefault(b => b.BookingId == BookingId);
                if (booking == null)
                    return;
                booking.IsModified = false;
                db.SaveChanges();
            }
        }

        /// <summary>
        /// Keeps the hotel voucher number sent to TRAACS on the booking (HCN_No when empty): the
        /// supplier's reference without dashes, cut or zero-padded to 10 characters.
        /// </summary>
        public static void UpdatehotelVoucherNOForTraacs(int BookingId)
        {
            using (STPEntities db = new STPEntities())
            {
                BookMaster booking = db.BookMaster.FirstOrDefault(b => b.BookingId == BookingId);
                if (booking == null || !string.IsNullOrEmpty(booking.HCN_No) || string.IsNullOrEmpty(booking.SuppilerReferenceKey))
                    return;
                string reference = booking.SuppilerReferenceKey.Replace("-", "");
                booking.HCN_No = reference.Length > 10 ? reference.Substring(0, 10) : reference.PadLeft(10, '0');
                db.SaveChanges();
            }
        }

        /// <summary>Writes the advanced confirmation-number counter back to its setting (Config row and the cached copy).</summary>
        public static void UpdateConfirmNobyConfig(decimal ConfirmNo, string KeyName)
        {
            using (STPEntities db = new STPEntities())
            {
                Config config = db.Config.FirstOrDefault(c => c.KeyName == KeyName);
                if (config == null)
                    return;
                config.Val = ConfirmNo.ToString();
                db.SaveChanges();
            }
            Config cached = OBVATOStaticData.ObvatoConfig?.FirstOrDefault(c => c.KeyName == KeyName);
            if (cached != null)
                cached.Val = ConfirmNo.ToString();
        }

        /// <summary>Updates the trip planner with the tickets of the order's bookings of a service (usp_TripPlanner_TicketUpdate).</summary>
        public static void UpdateTicketNo_ForTripPlanner(long OrderNo, string Service)
        {
            using (STPEntities db = new STPEntities())
            {
                db.usp_TripPlanner_TicketUpdate(OrderNo, Service);
            }
        }

        /// <summary>The search id of the booking; 0 when unknown.</summary>
        public static int FatchSearchIDByBookingID(int BookingId)
        {
            using (STPEntities db = new STPEntities())
            {
                return db.BookMaster.Where(b => b.BookingId == BookingId).Select(b => b.SearchId).FirstOrDefault() ?? 0;
            }
        }

        /// <summary>The fare type of the booking; "" when unknown.</summary>
        public static string FatchFareTypeByBookingId(int BookingId)
        {
            using (STPEntities db = new STPEntities())
            {
                return db.BookMaster.Where(b => b.BookingId == BookingId).Select(b => b.FareType).FirstOrDefault() ?? "";
            }
        }

        /// <summary>
        /// Approves (isApprove 1) or rejects (0) a travel request through sp_ApproveTR; with
        /// IsSendMail the state's TR addresses get the status mail.
        /// </summary>
        public static List<sp_ApproveTR_Result> sp_ApproveTR(long? BookingId, int? isApprove, string Remark, int? UserId, int? AutoUserId, int? HelpDeskId, int? isServiceStatus, bool IsSendMail, EmailState emailState)
        {
            List<sp_ApproveTR_Result> result;
            using (STPEntities db = new STPEntities())
            {
                result = db.sp_ApproveTR(BookingId, isApprove, Remark, UserId, AutoUserId, HelpDeskId, isServiceStatus);
            }
            if (IsSendMail && emailState != null)
                SendOrderStatusMail(emailState);
            return result;
        }

        /// <summary>The deal (account) codes active today for the search's supplier, as the retrieve-and-ticket request carries them.</summary>
        public static List<TpAccountCode> FatchDealCode_RNT(AirSearch objAirSearch)
        {
            DateTime today = DateTime.Today;
            string supplier = objAirSearch?.SelectedSupplier ?? objAirSearch?.Select_Supplier ?? "";
            using (STPEntities db = new STPEntities())
            {
                return db.Air_DealCode.Where(d => d.IsActive == true && (d.SaleDateFrom == null || d.SaleDateFrom <= today) && (d.SaleDateTo == null || d.SaleDateTo >= today)).ToList()
                    .Where(d => string.IsNullOrEmpty(d.Supplier) || string.IsNullOrEmpty(supplier) || d.Supplier.Split(',').Any(s => string.Equals(s.Trim(), supplier, StringComparison.OrdinalIgnoreCase)))
                    .Select(d => new TpAccountCode { Code = d.DealCode, SupplierCode = d.Supplier, Type = d.DealcodeType, PCC = d.PCC, PCCCurrency = d.PCCCurrency, BranchCode = d.BranchCode, DealCodeRemark = d.Remark })
                    .ToList();
            }
        }

        /// <summary>Holds the reservation without ticketing for the rest of this session (the API's book-only path).</summary>
        public static void BlockTickting()
        {
            HttpContextHelper.Current?.Session?.SetString("BlockTicketing", "1");
        }

        /// <summary>
        /// True when retrieve-and-ticket must not issue with the supplier: ticketing blocked in the
        /// app settings (BlockTicketingEnable), for all suppliers (BlockTicketing_AllSupplier 1),
        /// or for this session (BlockTickting).
        /// </summary>
        public static bool RntBlockTicketing(string Supplier)
        {
            string appSetting = ConfigurationAccessor.Configurations?.GetSection("AppSettings:BlockTicketingEnable")?.Value;
            if (bool.TryParse(appSetting, out bool blocked) && blocked)
                return true;
            if (Shared.Value("BlockTicketing_AllSupplier") == "1")
                return true;
            return HttpContextHelper.Current?.Session?.GetString("BlockTicketing") == "1";
        }

        #endregion

        #region Scheduled checks

        /// <summary>Mails the searches whose payment went through without a booking (Usp_GetBrokenTransaction) to Error_EmailLog.</summary>
        public static void GetBrokenTransaction()
        {
            List<Usp_GetBrokenTransactionResult> rows;
            using (STPEntities db = new STPEntities())
            {
                rows = db.Procedures.Usp_GetBrokenTransactionAsync().Result;
            }
            string[] to = MailList(Shared.Value("Error_EmailLog"));
            if (rows.Count > 0 && to.Length > 0)
                Utility.SendMail("Broken transactions, search ids: " + string.Join(", ", rows.Select(r => r.SearchId)), to, "Broken transactions");
        }

        /// <summary>Mails the failed payments not yet notified (Usp_GetFailTransaction) to Error_EmailLog.</summary>
        public static void GetFailTransaction()
        {
            List<Usp_GetFailTransaction_Result> rows;
            using (STPEntities db = new STPEntities())
            {
                rows = db.Usp_GetFailTransaction().Where(r => !r.IsEmailSend).ToList();
            }
            string[] to = MailList(Shared.Value("Error_EmailLog"));
            if (rows.Count == 0 || to.Length == 0)
                return;
            StringBuilder body = new StringBuilder("<table><tr><th>Search</th><th>Module</th><th>Supplier</th><th>Pax</th><th>Amount</th><th>Payment</th><th>Date</th></tr>");
            foreach (var r in rows)
                body.Append($"<tr><td>{r.SearchId}</td><td>{r.BookingType}</td><td>{r.Supplier}</td><td>{r.PaxDetail}</td><td>{r.Amount}</td><td>{r.PaymentType}</td><td>{r.SearchDate}</td></tr>");
            Utility.SendMail(body.Append("</table>").ToString(), to, "Failed transactions");
            // Marked as mailed, so the next run leaves them out.
            List<int> searchIds = rows.Select(r => r.SearchId).ToList();
            using (STPEntities db = new STPEntities())
            {
                foreach (BookMaster booking in db.BookMaster.Where(b => b.SearchId != null && searchIds.Contains(b.SearchId.Value)))
                    booking.IsEmailSend = true;
                db.SaveChanges();
            }
        }

        /// <summary>Runs the customer credit-limit check (Usp_GetCustomerLimitExceeded).</summary>
        public static void GetCustomerLimitExceeded()
        {
            using (STPEntities db = new STPEntities())
            {
                db.Usp_GetCustomerLimitExceeded();
            }
        }

        #endregion

        #region Extra services

        /// <summary>One jqGrid page of the extra services.</summary>
        public static JsonResult FetchGridDataForExtraServicesDetails(GridSettings grid)
        {
            using (STPEntities db = new STPEntities())
            {
                int totalRecords;
                var results = db.ExtraServicesDetails.AsQueryable().GridCommonSettings(grid, out totalRecords);
                return new JsonResult(new
                {
                    TotalPages = (int)Math.Ceiling((double)totalRecords / grid.PageSize),
                    CurrentPage = grid.PageIndex,
                    TotalRecords = totalRecords,
                    Results = results
                });
            }
        }

        public static ExtraServicesDetails FatchextraService(int Id)
        {
            using (STPEntities db = new STPEntities())
            {
                return db.ExtraServicesDetails.FirstOrDefault(e => e.Id == Id);
            }
        }

        public static List<ExtraServicesDetails> GetextraServicesbyid(int Id)
        {
            using (STPEntities db = new STPEntities())
            {
                return db.ExtraServicesDetails.Where(e => e.Id == Id).ToList();
            }
        }

        /// <summary>Adds an extra service; "Success", or the error's message.</summary>
        public static string InsertExtraServices(ExtraServicesDetails objExtraService)
        {
            try
            {
                using (STPEntities db = new STPEntities())
                {
                    db.ExtraServicesDetails.Add(objExtraService);
                    db.SaveChanges();
                }
                return "Success";
            }
            catch (Exception ex)
            {
                Log.Error("InsertExtraServices", ex);
                return ex.Message;
            }
        }

        /// <summary>Saves an extra service's type, plan, description, price and status; "Success", or the error's message.</summary>
        public static string UpdateExtraServices(ExtraServicesDetails objExtraService)
        {
            try
            {
                using (STPEntities db = new STPEntities())
                {
                    ExtraServicesDetails stored = db.ExtraServicesDetails.FirstOrDefault(e => e.Id == objExtraService.Id);
                    if (stored == null)
                        return "Not found";
                    stored.ServiceType = objExtraService.ServiceType;
                    stored.LanguageId = objExtraService.LanguageId;
                    stored.PlanName = objExtraService.PlanName;
                    stored.Description = objExtraService.Description;
                    stored.Price = objExtraService.Price;
                    stored.IsActive = objExtraService.IsActive;
                    stored.ModifiedBy = objExtraService.ModifiedBy;
                    stored.ModifiedOn = objExtraService.ModifiedOn;
                    db.SaveChanges();
                }
                return "Success";
            }
            catch (Exception ex)
            {
                Log.Error("UpdateExtraServices", ex);
                return ex.Message;
            }
        }

        public static void DeleteextraService(int Id)
        {
            using (STPEntities db = new STPEntities())
            {
                db.ExtraServicesDetails.RemoveRange(db.ExtraServicesDetails.Where(e => e.Id == Id));
                db.SaveChanges();
            }
        }

        public static void ChangeExtraServiceStatus(bool Status, int Id)
        {
            using (STPEntities db = new STPEntities())
            {
                foreach (ExtraServicesDetails service in db.ExtraServicesDetails.Where(e => e.Id == Id))
                    service.IsActive = Status;
                db.SaveChanges();
            }
        }

        #endregion

        #region CMS

        /// <summary>The package's thumbnail image; "" when it has none.</summary>
        public static string PackageImage(int PackageId)
        {
            using (STPEntities db = new STPEntities())
            {
                return db.Packages.Where(p => p.PackageId == PackageId).Select(p => p.ThumbImage).FirstOrDefault() ?? "";
            }
        }

        /// <summary>The content paragraph of the key in the language; "" when there is none.</summary>
        public static string ContentFetchByParagraphKey1(int LanguageId, string Key)
        {
            using (STPEntities db = new STPEntities())
            {
                return db.ContentParagraph.Where(c => c.Key == Key && c.LanguageId == LanguageId).Select(c => c.Content).FirstOrDefault() ?? "";
            }
        }

        #endregion
    }
}
