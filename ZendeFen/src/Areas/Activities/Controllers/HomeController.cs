/*
 * Runs the activities booking flow of the site and keeps the state of each step in the session. A
 * search is stored and run, the results are listed, filtered and repriced, and the tour options
 * are chosen and priced per passenger type. The traveller form is then checked and either sent to
 * a payment gateway or passed straight on to confirmation. ConfirmationProcessing books the
 * activity once payment is verified, and ConfirmationToPdf saves the confirmation page as HTML and
 * PDF, picks an email template and mails it. The actions share the session keys ActivitiesSearch,
 * ActivitySearchResult, ActivitySelectedResult and TravellerDetails, so each one needs the earlier
 * steps to have saved them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.AspNetCore.Http;
using System.Net.Mail;
using TalviNex;
using ObbeMex;
using ZentaVik;
using MELTAFEN.Models;
using System.Text;
using ZendeFen.Classes;
using VALDEDOR.Classes;
using System.Net.Http;
using System.Net.Http.Headers;
using R = TalviNex.Resources;
using Ays = Newtonsoft.Json;
using System.Text.Json;
using System.Text.Json.Serialization;
using PreMailer.Net;
using System.Reflection;
using STPSessionHelper;
using HtmlAgilityPack;

namespace ZendeFen.Areas.Activities.Controllers
{
    /// <summary>
    /// Activities area controller. Every action reads and writes shared state through SessionHelper
    /// and HttpContext.Session, so the actions depend on each other through session keys, not
    /// through parameters. Many of them catch their own exceptions and return the error text as a
    /// plain string or as JSON.
    /// </summary>
    [Area("Activities")]
    public class HomeController : BaseController
    {
        #region CONFIRMATION
        public IActionResult Confirmation()
        {
            return RenderView("Confirmation", "Confirmation", null);
        }

        /// <summary>
        /// Takes two copies of the confirmation page HTML. pcontent1 becomes the saved HTML and PDF
        /// confirmation, and pcontent2 feeds the itinerary cart. Returns JSON with Message, which
        /// is "success" unless something throws, and script, which stays "" unless the itinerary
        /// step builds it. It also marks the search as emailed, so a repeat call skips the voucher
        /// emails.
        /// </summary>
        public ActionResult ConfirmationToPdf(string pcontent1, string pcontent2)
        {
            string script = "";
            string Message = "success";
            try
            {
                // All three session objects are needed. objAS and objHotel are dereferenced for
                // every file name built below, so if either is missing, control jumps to the catch
                // and the error text is returned as Message.
                TalviNex.Activities.ActivitiesSearch objAS = SessionHelper.GetObjectFromJson<TalviNex.Activities.ActivitiesSearch>(En_Session.ActivitiesSearch.ToString());
                TalviNex.Activities.ActivityServiceResult objHotel = SessionHelper.GetObjectFromJson<TalviNex.Activities.ActivityServiceResult>(En_Session.ActivitySelectedResult.ToString());
                TalviNex.Activities.PassengerDetails objPassengerDetails = SessionHelper.GetObjectFromJson<TalviNex.Activities.PassengerDetails>(En_Session.TravellerDetails.ToString());
                #region LORRADEX_ITINERARY
                // An empty LORRADEX_MasterPNR setting counts as "0", and only "1" turns on the
                // itinerary step. A value that is not a number makes Convert.ToInt32 throw, and
                // the outer catch handles it.
                int IsActiveItineraryAteempt = Convert.ToInt32(string.IsNullOrEmpty(Shared.Value("LORRADEX_MasterPNR")) ? "0" : Shared.Value("LORRADEX_MasterPNR"));
                if (IsActiveItineraryAteempt == 1 && !VALDEDOR.CommonBL.Is_Individual())
                {
                    // This step only enriches an itinerary item that is already in the session.
                    // Without one, pcontent2 is ignored entirely.
                    if (SessionHelper.GetObjectFromJson<TalviNex.ItineraryCart.ItineraryItem>(En_Session.ItineraryItem.ToString()) != null)
                    {
                        // Saves the stripped pcontent2 under ~/Itinerary/MasterPNRTransections.
                        // The file name is SearchId and NewBookingId joined by an underscore, so
                        // SearchId 512 and booking 88 give "512_88".
                        SavePrintHtmlPdf.SaveToHtml(ZendeFen.Areas.Flight.Controllers.HomeController.RemoveActiveContent(pcontent2), "~/Itinerary/MasterPNRTransections", objAS.SearchId.ToString() + "_" + objHotel.NewBookingId.ToString(), false, En_DocumentName.ItineraryMasterConfirmation_Html);
                        if (objAS.SendMailForItinerary)
                        {
                            TalviNex.ItineraryCart.ItineraryCart ItiCart = SessionHelper.GetObjectFromJson<TalviNex.ItineraryCart.ItineraryCart>(En_Session.ItineraryCart.ToString());
                            // The new ItineraryItem is replaced at once by the session copy, so
                            // the div fields set below land on the stored item and keep its
                            // BookingId.
                            TalviNex.ItineraryCart.ItineraryItem objItineraryItem = new TalviNex.ItineraryCart.ItineraryItem();
                            objItineraryItem = SessionHelper.GetObjectFromJson<TalviNex.ItineraryCart.ItineraryItem>(En_Session.ItineraryItem.ToString());
                            HtmlDocument docHtml = new HtmlDocument();
                            docHtml.LoadHtml(ZendeFen.Areas.Flight.Controllers.HomeController.RemoveActiveContent(pcontent2));
                            // HtmlAgilityPack's SelectNodes returns null when nothing matches, so
                            // pcontent2 must contain a div whose id starts with
                            // segment_Activities_. Otherwise indexing nodes throws and the outer
                            // catch turns it into the returned Message.
                            HtmlNodeCollection nodes = docHtml.DocumentNode.SelectNodes("//div[starts-with(@id, 'segment_Activities_')]");
                            // Only the first matching segment div is kept as BookingDiv. The
                            // ticketing and remarks parts are blanked before the item is written
                            // back to the session.
                            objItineraryItem.BookingDiv = nodes[0].OuterHtml;
                            objItineraryItem.TicketingDiv = "";
                            objItineraryItem.RemarksDiv = "";
                            SessionHelper.SetObjectAsJson(En_Session.ItineraryItem.ToString(), objItineraryItem);

                            // A cart read from the session may have no list yet. It has to be
                            // created here, because Any below would fail on null.
                            if (ItiCart.ItineraryItemList == null)
                            {
                                ItiCart.ItineraryItemList = new List<TalviNex.ItineraryCart.ItineraryItem>();
                            }
                            bool IsDuplicate = true;
                            // An item whose BookingId is already in the cart is not added again. A
                            // second confirmation of booking 88 therefore leaves the cart with a
                            // single entry for 88, although the cart is still saved.
                            IsDuplicate = ItiCart.ItineraryItemList.Any(c => c.BookingId == objItineraryItem.BookingId);
                            if (!IsDuplicate)
                            {
                                ItiCart.ItineraryItemList.Add(objItineraryItem);
                            }
                            SessionHelper.SetObjectAsJson(En_Session.ItineraryCart.ToString(), ItiCart);
                            // The HTML string from AddToItineraryHtmlString travels back to the
                            // page in the script field of the JSON result.
                            script = VALDEDOR.ItineraryBal.ItineraryBL.AddToItineraryHtmlString();
                        }
                    }
                }
                #endregion LORRADEX_ITINERARY
                string pcontent = pcontent1;
                // Turns root-relative asset paths into paths two levels up, for the saved file's
                // location. "/Content/site.css" becomes "../../Content/site.css". Replace matches
                // the substring anywhere in the markup, not only inside link tags.
                pcontent = pcontent.Replace("/Content", "../../Content");
                pcontent = pcontent.Replace("/Scripts", "../../Scripts");

                // Renames the reference, so the saved page no longer points at responsive.css.
                pcontent = pcontent.Replace("responsive.css", "responsiveNotUse.css");

                // The document name defaults to the b2c confirmation. It switches to b2b only when
                // the session has a corporate whose IsApprovalProcess is true and the user group
                // type is CRT or CRC.
                En_DocumentName en_DocumentName = En_DocumentName.b2c_Htmlconfirmation;
                int CorporateId = 0; bool IsApprovalProcess = false;
                if (HttpContext.Session.GetString(En_Session.CorporateId.ToString()) != null)
                {
                    CorporateId = Convert.ToInt32(HttpContext.Session.GetString(En_Session.CorporateId.ToString()));
                    // A null IsApprovalProcess on the corporate record counts as false.
                    IsApprovalProcess = VALDEDOR.Users.CorporateBL.FetchById(CorporateId).IsApprovalProcess ?? false;
                }
                if (SessionHelper.GetObjectFromJson<MELTAFEN.Models.UserGroup>(En_Session.UserGroup.ToString()) != null)
                {
                    UserGroup gets = SessionHelper.GetObjectFromJson<MELTAFEN.Models.UserGroup>(En_Session.UserGroup.ToString());
                    if (IsApprovalProcess && gets != null)
                    {
                        if (gets.GroupType == "CRT" || gets.GroupType == "CRC")
                        {
                            en_DocumentName = En_DocumentName.b2b_Htmlconfirmation;
                        }
                    }
                }
                // Saves the rewritten pcontent1 under ~/PDF with the same SearchId_NewBookingId
                // name used later for the PDF and the mail attachment.
                SavePrintHtmlPdf.SaveToHtml(ZendeFen.Areas.Flight.Controllers.HomeController.RemoveActiveContent(pcontent), "~/PDF", objAS.SearchId.ToString() + "_" + objHotel.NewBookingId.ToString(), true, en_DocumentName);
                string Domain = Request.Scheme + Uri.SchemeDelimiter + Request.Host;
                string HTMLFilename = "/PDF/" + objAS.SearchId.ToString() + "_" + objHotel.NewBookingId.ToString() + ".html";
                string AWSS3_OptionalUrl = string.IsNullOrEmpty(Shared.Value("AWSS3_OptionalUrl")) ? "" : Shared.Value("AWSS3_OptionalUrl");
                // When the optional URL setting is filled, it replaces the request origin. The
                // converter then fetches the saved HTML from that base, so the file has to be
                // reachable there.
                if (!string.IsNullOrEmpty(AWSS3_OptionalUrl))
                    Domain = AWSS3_OptionalUrl;

                // The PDF is made from the URL of the HTML file saved just above, which is why the
                // HTML must be saved first. Its output name matches the HTML, with a .pdf
                // extension.
                SavePrintHtmlPdf.HtmlToPdf_Dll(Domain + HTMLFilename, "~/PDF", objAS.SearchId.ToString() + "_" + objHotel.NewBookingId.ToString());


                TalviNex.Model.BookingContact objBookingContactInfo = VALDEDOR.CommonBL.Get_BookingContact(1);
                MELTAFEN.Models.EmailTemplates objTemplate = new MELTAFEN.Models.EmailTemplates();
                // Template choice: a user group other than WLK gets Activities_Booking. A WLK
                // group, or no user group at all, gets Activities_Booking_EmailB2C, or the
                // _OrderOnly variant when the payment type is OrderOnly.
                if (SessionHelper.GetObjectFromJson<MELTAFEN.Models.UserGroup>(En_Session.UserGroup.ToString()) != null)
                {
                    if (SessionHelper.GetObjectFromJson<MELTAFEN.Models.UserGroup>(En_Session.UserGroup.ToString()).GroupType != "WLK")
                    {
                        objTemplate = VALDEDOR.EmailTemplatesBL.FetchByEmailType("Activities_Booking");
                    }
                    else if (objPassengerDetails.PaymentType != En_PaymentType.OrderOnly)
                    {
                        objTemplate = VALDEDOR.EmailTemplatesBL.FetchByEmailType("Activities_Booking_EmailB2C");
                    }
                    else
                    {
                        objTemplate = VALDEDOR.EmailTemplatesBL.FetchByEmailType("Activities_Booking_EmailB2C_OrderOnly");
                    }
                }
                else
                {
                    if (objPassengerDetails.PaymentType != En_PaymentType.OrderOnly)
                        objTemplate = VALDEDOR.EmailTemplatesBL.FetchByEmailType("Activities_Booking_EmailB2C");
                    else
                        objTemplate = VALDEDOR.EmailTemplatesBL.FetchByEmailType("Activities_Booking_EmailB2C_OrderOnly");
                }
                // A missing template becomes an empty one. The Body and Subject fallbacks below
                // then take over instead of dereferencing null.
                if (objTemplate == null)
                {
                    objTemplate = new MELTAFEN.Models.EmailTemplates();
                }
                // Both arrays have fixed size and slots that are never assigned stay null.
                // ToAddress[0] is always the passenger's email. The booking contact and the
                // passenger's CC address go to slots 1 and 2 of ToAddress, or of CcAddress.
                string[] ToAddress = new string[3];
                string[] CcAddress = new string[2];
                string Uname = objPassengerDetails.FirstName + objPassengerDetails.LastName;
                ToAddress[0] = objPassengerDetails.Email;
                string Cmsbcc = string.IsNullOrEmpty(Shared.Value("B2C_BCCEmailaddress")) ? "0" : Shared.Value("B2C_BCCEmailaddress");
                // The contact and CC addresses are moved into CcAddress only when
                // B2C_BCCEmailaddress is "1" and the session has neither a corporate nor a
                // sub-agency. In every other case they stay as direct recipients in ToAddress.
                if (Cmsbcc == "1")
                {
                    if (HttpContext.Session.GetString(En_Session.CorporateId.ToString()) == null && HttpContext.Session.GetString(En_Session.SubAgencyId.ToString()) == null)
                        CcAddress[0] = objBookingContactInfo.Email;
                    else
                        ToAddress[1] = objBookingContactInfo.Email;
                }
                else
                {
                    ToAddress[1] = objBookingContactInfo.Email;
                }
                if (Cmsbcc == "1")
                {
                    if (HttpContext.Session.GetString(En_Session.CorporateId.ToString()) == null && HttpContext.Session.GetString(En_Session.SubAgencyId.ToString()) == null)
                        CcAddress[1] = objPassengerDetails.CcEmailId;
                    else
                        ToAddress[2] = objPassengerDetails.CcEmailId;
                }
                else
                {
                    ToAddress[2] = objPassengerDetails.CcEmailId;
                }

                // A null or empty template body becomes "". The two placeholder replacements then
                // run on a non-null string.
                string Body = string.IsNullOrEmpty(objTemplate.Body) ? "" : objTemplate.Body.ToString();
                Body = Body.Replace("#UserName#", Uname);
                string EmailMessage = "Please find PDF attachment.";

                Body = Body.Replace("#CompanyName#", VALDEDOR.PortalSettingsBL.PortalSettings_User().CompanyName);

                // Only slot 1 is filled, with the PDF, and only when a user group is in the
                // session. Slot 0 stays null.
                Attachment[] attachments = new Attachment[2];
                if (SessionHelper.GetObjectFromJson<MELTAFEN.Models.UserGroup>(En_Session.UserGroup.ToString()) != null)
                {
                    // Builds the PDF's disk path from the content root. With ContentRootPath
                    // "C:\app\", SearchId 512 and booking 88, the "~/PDF" text becomes "\PDF" and
                    // the path is "C:\app\wwwroot\PDF\512_88.pdf".
                    string filename = ZentaVik.HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "~/PDF".Replace("~", "").Replace("/", "\\") + "\\" + objAS.SearchId.ToString() + "_" + objHotel.NewBookingId.ToString() + ".pdf";
                    attachments[1] = new Attachment(filename);
                }

                // The subject is always prefixed with the passenger's name. For Ann Lee with
                // SuperPNR 777, an empty template subject gives "Ann Lee Super PNR No-777". A
                // template subject "Booking #SuperPNRNO#" gives "Ann Lee Booking 777".
                objTemplate.Subject = string.IsNullOrEmpty(objTemplate.Subject) ? objPassengerDetails.FirstName + " " + objPassengerDetails.LastName + " Super PNR No-" + objHotel.NewSuperPNRNo : objPassengerDetails.FirstName + " " + objPassengerDetails.LastName + " " + objTemplate.Subject.Replace("#SuperPNRNO#", objHotel.NewSuperPNRNo.ToString());

                // noLog is true for visitors without a user group and for group type WLK. Such
                // users always get the template mail below, whatever the corporate and sub-agency
                // state.
                bool noLog = false;
                if (SessionHelper.GetObjectFromJson<MELTAFEN.Models.UserGroup>(En_Session.UserGroup.ToString()) == null)
                {
                    noLog = true;
                }
                else if (SessionHelper.GetObjectFromJson<MELTAFEN.Models.UserGroup>(En_Session.UserGroup.ToString()).GroupType == "WLK")
                {
                    noLog = true;
                }
                // When Error_EmailLog is "1", the subject and body are logged before sending, and
                // the send outcome is logged after it.
                int IsActiveErrorEmaillog = Convert.ToInt32(string.IsNullOrEmpty(Shared.Value("Error_EmailLog")) ? "0" : Shared.Value("Error_EmailLog").ToString());
                if (IsActiveErrorEmaillog == 1)
                {
                    VALDEDOR.ErrorLogBL.MyLog(objTemplate.Subject, Body, "Email_", "Function");
                }
                // The template mail goes out for noLog users, or when the session has neither a
                // corporate nor a sub-agency. Other logged-in users are reached only through the
                // CommonBL mails further down.
                if (noLog || (HttpContext.Session.GetString(En_Session.CorporateId.ToString()) == null && HttpContext.Session.GetString(En_Session.SubAgencyId.ToString()) == null))
                {
                    #region new format
                    string emailBody = "";
                    // Renders the email view with this controller's context. The three
                    // replacements turn escaped line break and bold tags back into real markup, so
                    // "&lt;b&gt;" becomes "<b>".
                    emailBody = Helper.viewtostring(this, "~/Areas/Activities/Views/Home/Confirmation/ConfirmationEmailTemplate.cshtml", false);
                    emailBody = emailBody.Replace("&lt;/br&gt;", "</br>");
                    emailBody = emailBody.Replace("&lt;b&gt;", "<b>");
                    emailBody = emailBody.Replace("&lt;/b&gt;", "</b>");
                    Body += emailBody;
                    #endregion

                    string outputHtml = "";
                    try
                    {
                        // PreMailer moves the CSS rules into inline style attributes. If it
                        // throws, the view HTML is sent as rendered, so a styling failure never
                        // stops the mail.
                        var result = PreMailer.Net.PreMailer.MoveCssInline(emailBody);
                        // Output
                        outputHtml = result.Html;
                    }
                    catch (Exception ex)
                    {
                        outputHtml = emailBody;
                    }

                    Body = outputHtml;

                    try
                    {
                        // A send failure is only logged, and only when the email log flag is on.
                        // It is never rethrown, so the confirmation goes on to the later steps.
                        Utility.SendMail(Body, ToAddress, objTemplate.Subject, attachments, "", CcAddress);
                        if (IsActiveErrorEmaillog == 1)
                        {
                            VALDEDOR.ErrorLogBL.MyLog(objTemplate.Subject, Body, "Email_Send_", "Success");
                        }
                    }
                    catch (Exception ee)
                    {
                        if (IsActiveErrorEmaillog == 1)
                        {
                            VALDEDOR.ErrorLogBL.MyLog(objTemplate.Subject, ee.Message, "Email_Send_", "Fail", ee);
                        }
                    }
                }
                // For an OrderOnly booking by a user group that is a TR request, the SuperPNR is
                // flagged as a TR request. The TR request cart and both itinerary session entries
                // are then cleared.
                if (objPassengerDetails.PaymentType == En_PaymentType.OrderOnly && VALDEDOR.CommonBL.IsUsergroup())
                    if (objAS.IsTRRequest == true)
                    {
                        VALDEDOR.BookingBL.UpdateIsTRRequest(objHotel.NewSuperPNRNo);
                        SessionHelper.SetObjectAsJson(En_Session.TRRequestCart.ToString(), null);
                        SessionHelper.SetObjectAsJson(En_Session.ItineraryCart.ToString(), null);
                        SessionHelper.SetObjectAsJson(En_Session.ItineraryItem.ToString(), null);
                    }

                // The CommonBL voucher mails run only for bookings that are not TR requests, made
                // by a logged-in user group whose type is neither CRT nor CRC.
                if (objAS.IsTRRequest == false)
                {
                    if (SessionHelper.GetObjectFromJson<MELTAFEN.Models.UserGroup>(En_Session.UserGroup.ToString()) != null && SessionHelper.GetObjectFromJson<MELTAFEN.Models.UserGroup>(En_Session.UserGroup.ToString()).GroupType != "CRT" && SessionHelper.GetObjectFromJson<MELTAFEN.Models.UserGroup>(En_Session.UserGroup.ToString()).GroupType != "CRC")
                    {
                        string PaxName = "";
                        string Pnr = "";
                        PaxName = objPassengerDetails.FirstName + " " + objPassengerDetails.LastName;
                        Pnr = objAS.SearchId.ToString() + "_" + objHotel.NewBookingId.ToString(); //Pnr                                       
                        string ccc = "";

                        // Joins the recipients that are actually filled, skipping null and empty
                        // slots. ["a@x", null, "c@y"] gives "a@x,c@y".
                        ccc = string.Join(",", ToAddress.Where(l => (!string.IsNullOrEmpty(l))).Select(l => l));

                        string ApprovalEmail = "";

                        // When a CR voucher number is on the traveller, the approving user's email
                        // is looked up through the voucher's Approval_By. A null approver becomes
                        // user id 0, and a null email becomes "".
                        if (!string.IsNullOrEmpty(objPassengerDetails.CRVoucherNo))
                        {
                            int approvalBy = VALDEDOR.CRVoucher.CRVoucherBL.FetchDetailById(Convert.ToInt32(objPassengerDetails.CRVoucherNo)).Approval_By ?? 0;
                            ApprovalEmail = VALDEDOR.Users.UsersBL.FetchUserByUserId(approvalBy).Email ?? "";
                        }
                        // The voucher mails carry only the PDF slot, which is null when no user
                        // group was found above.
                        Attachment[] attachmentsvoucher = { attachments[1] };

                        // IsEmailSend is set to true and saved at the end of this method. A second
                        // call for the same search therefore skips these mails.
                        if (!Convert.ToBoolean(objAS.IsEmailSend))
                        {
                            if (objPassengerDetails.PaymentType == En_PaymentType.OrderOnly)
                            {
                                // OrderOnly bookings get a single booking mail. Paid bookings get
                                // a sales slip, a service voucher and, depending on settings and
                                // group type, an itinerary mail to the passenger.
                                VALDEDOR.CommonBL.BookingToEmail(PaxName, Pnr, En_STP_Module.Activities, ccc, attachmentsvoucher, EmailMessage);
                            }
                            else
                            {
                                VALDEDOR.CommonBL.SalesSlipToEmail(PaxName, Pnr, En_STP_Module.Activities, attachmentsvoucher, EmailMessage);
                                VALDEDOR.CommonBL.ServiceVoucherToEmail(PaxName, Pnr, En_STP_Module.Activities, ccc, ApprovalEmail, attachmentsvoucher, EmailMessage);
                                int IsActiveB2BMail = Convert.ToInt32(string.IsNullOrEmpty(Shared.Value("B2B_SendItineraryOption")) ? "0" : Shared.Value("B2B_SendItineraryOption").ToString());
                                // With B2B_SendItineraryOption at 1, group types TAM and TAC send
                                // the passenger itinerary, marked for the WhatsApp path, but only
                                // when the IsSendItinerariesubAgency session value parses to true.
                                if (IsActiveB2BMail == 1)
                                {
                                    if (SessionHelper.GetObjectFromJson<UserGroup>(En_Session.UserGroup.ToString()).GroupType == "TAM" || SessionHelper.GetObjectFromJson<UserGroup>(En_Session.UserGroup.ToString()).GroupType == "TAC")
                                    {
                                        if (HttpContextHelper.Current.Session.GetString(En_Session.IsSendItinerariesubAgency.ToString()) != null && Convert.ToBoolean(HttpContextHelper.Current.Session.GetString(En_Session.IsSendItinerariesubAgency.ToString())))
                                        {
                                            FillItineraryCartWithHtml(Domain, true);
                                        }
                                    }
                                }
                                int IsActiveB2BSACMail = Convert.ToInt32(string.IsNullOrEmpty(Shared.Value("B2B_EmailtopaxfromSubagent")) ? "0" : Shared.Value("B2B_EmailtopaxfromSubagent").ToString());
                                // With B2B_EmailtopaxfromSubagent at 1, group types SAC and SAA
                                // send the passenger itinerary by the normal path.
                                if (IsActiveB2BSACMail == 1)
                                {
                                    if (SessionHelper.GetObjectFromJson<UserGroup>(En_Session.UserGroup.ToString()).GroupType == "SAC" || SessionHelper.GetObjectFromJson<UserGroup>(En_Session.UserGroup.ToString()).GroupType == "SAA")
                                    {
                                        FillItineraryCartWithHtml(Domain);
                                    }
                                }
                            }
                        }
                    }
                }
                // For live bookings, the credential mail is sent for the new booking id, whether
                // or not the mails above went out.
                if (VALDEDOR.CommonBL.Is_LiveBooking())
                {
                    VALDEDOR.CommonBL.BookingLiveCredentialToEmail(objHotel.NewBookingId, null);
                }
                // The sub-agency itinerary flag is cleared after use, so it applies to one
                // confirmation only.
                HttpContext.Session.Remove(En_Session.IsSendItinerariesubAgency.ToString());
                TalviNex.TripPlanner.TRRequestCart TRReqCart = SessionHelper.GetObjectFromJson<TalviNex.TripPlanner.TRRequestCart>(En_Session.TRRequestCart.ToString());
                int Order_No = 0;
                if (TRReqCart != null)
                {
                    Order_No = Convert.ToInt16(TRReqCart.OrderNo);
                }
                // Both the updated search and the selected result are written back. A later call
                // then sees IsEmailSend set and the earlier itinerary changes.
                objAS.IsEmailSend = true;
                SessionHelper.SetObjectAsJson(En_Session.ActivitiesSearch.ToString(), objAS);
                SessionHelper.SetObjectAsJson(En_Session.ActivitySelectedResult.ToString(), objHotel);
                HttpContext.Session.Remove(En_Session.CompleteConfirmationDetail.ToString());

                return Json(new { Message = Message, script = script });
            }
            catch (Exception ex)
            {
                // Any failure above is turned into a role-dependent message, returned in the same
                // JSON shape as a success so the page can read both the same way.
                Message = ErrorHandling.ErrorMessageRoleWise(ErrorHandling.CustomErrorMessage(En_ExceptionType.UserDefined, MethodBase.GetCurrentMethod(), ex), true);
                return Json(new { Message = Message, script = script });
            }
        }

        #region LORRADEX_ITINERARY
        /// <summary>
        /// Builds a fresh itinerary cart from the rendered confirmation view and stores it in the
        /// session, overwriting any cart there. It then renders the passenger itinerary view and
        /// emails it to the passenger. Errors are logged and swallowed, so the calling confirmation
        /// always continues.
        /// </summary>
        public void FillItineraryCartWithHtml(string Domain, bool isWhatsapp = false)
        {
            TalviNex.ItineraryCart.ItineraryCart ItiCart = new TalviNex.ItineraryCart.ItineraryCart();
            TalviNex.Activities.ActivitiesSearch objAS = SessionHelper.GetObjectFromJson<TalviNex.Activities.ActivitiesSearch>(En_Session.ActivitiesSearch.ToString());
            TalviNex.Activities.ActivityServiceResult objHotel = SessionHelper.GetObjectFromJson<TalviNex.Activities.ActivityServiceResult>(En_Session.ActivitySelectedResult.ToString());
            TalviNex.Activities.PassengerDetails objPassengerDetails = SessionHelper.GetObjectFromJson<TalviNex.Activities.PassengerDetails>(En_Session.TravellerDetails.ToString());
            try
            {
                ItiCart.ItineraryItemList = new List<TalviNex.ItineraryCart.ItineraryItem>();
                // Renders the activity confirmation view to a string. Only the element with id
                // divPrint is kept from it.
                string CartItineraryInnerHtml = Helper.viewtostring(this, "~/Areas/Activities/Views/Home/Confirmation/LORRADEX/Confirmation.cshtml", null);
                string CartItineraryDivHtml = "";

                #region Get Innner Div
                HtmlDocument docHtml = new HtmlDocument();
                docHtml.LoadHtml(CartItineraryInnerHtml);
                // GetElementbyId returns null when the view has no divPrint element. Reading
                // OuterHtml then throws, and the catch below logs the error.
                CartItineraryDivHtml = docHtml.GetElementbyId("divPrint").OuterHtml;

                HtmlDocument docLoad = new HtmlDocument();
                docLoad.LoadHtml(CartItineraryDivHtml);
                string nodeid = "";
                ItiCart.PassengerHtml = "";

                List<HtmlDivClass> lsthtmlclass = new List<HtmlDivClass>();
                DateTime d = new DateTime();

                // Every div whose id starts with segment_Activites_ becomes one itinerary segment.
                // When none match, SelectNodes returns null and ItineraryHtml ends up as "".
                HtmlNodeCollection nodes = docLoad.DocumentNode.SelectNodes("//div[starts-with(@id, 'segment_Activites_')]");

                if (nodes != null)
                {
                    foreach (var node in nodes)
                    {
                        nodeid = node.Id;
                        // The part of the id after the prefix is parsed as a date with
                        // Convert.ToDateTime under the current culture. If an id's suffix does not
                        // parse, the whole method falls into the catch.
                        d = Convert.ToDateTime(nodeid.Replace("segment_Activites_", ""));
                        // keyDate keeps the segment's date with the time fixed at 23:00, dropping
                        // any time the id carried.
                        DateTime cDate = new DateTime(d.Year, d.Month, d.Day, 23, 00, 00);
                        HtmlDivClass obj = new HtmlDivClass();
                        obj.keyDate = cDate;
                        obj.HtmlString = node.OuterHtml;
                        lsthtmlclass.Add(obj);
                    }
                }
                string InnerHtml1 = "";
                // The segment HTML is joined in the order the nodes appear in the page.
                foreach (var item in lsthtmlclass)
                {
                    InnerHtml1 = InnerHtml1 + item.HtmlString;

                }
                ItiCart.ItineraryHtml = InnerHtml1;


                // The cart is saved before the passenger view is rendered, so anything that view
                // takes from the session sees this cart.
                ItiCart.MasterPNRNo = objHotel.NewSuperPNRNo;
                ItiCart.JourneyName = objPassengerDetails.JourneyName;
                SessionHelper.SetObjectAsJson(En_Session.ItineraryCart.ToString(), ItiCart);

                string CartItineraryMailHtml = Helper.viewtostring(this, "~/Areas/Itinerary/Views/Home/MasterPNR/LORRADEX/ItineraryViewPassenger.cshtml", null);

                HtmlAgilityPack.HtmlDocument doc = new HtmlAgilityPack.HtmlDocument();
                doc.LoadHtml(CartItineraryMailHtml);
                string headinnerHTML = doc.DocumentNode.SelectSingleNode("//head").InnerHtml;
                string divInnerHTML = doc.GetElementbyId("divPrint").InnerHtml;
                // Rebuilds a full page from the rendered view's head contents and the inner HTML
                // of its divPrint element, wrapped in a div with class "wapper content".
                string str = "<html><head>" + headinnerHTML + "</head><body> <div class='wapper content'>" + divInnerHTML + "</div></body></html>";
                string paxname = objPassengerDetails.FirstName + " " + objPassengerDetails.LastName;
                // Sends to the passenger's email under the SuperPNR number. Domain and isWhatsapp
                // are passed through unchanged.
                VALDEDOR.CommonBL.SendEmailToPassengerForSubagent(str, objHotel.NewSuperPNRNo.ToString(), objPassengerDetails.Email, paxname, En_STP_Module.Activities, Domain, isWhatsapp);

                #endregion

            }
            catch (Exception ex)
            {
                // ExceptionMsg prefers the inner exception's text, while rrmsg joins the outer and
                // inner texts with a space. The first goes to LogError and the second to MyLog.
                string ExceptionMsg = ex.InnerException == null ? ex.Message : ex.InnerException.Message.ToString();
                string rrmsg = ex.Message;
                if (ex.InnerException != null)
                {
                    rrmsg += " " + ex.InnerException.Message;
                }
                VALDEDOR.ErrorLogBL.MyLog(En_STP_Module.Activities.ToString() + "_EmailToPassengerForSubagent", rrmsg, En_STP_Module.Activities.ToString(), "Log", ex);
                VALDEDOR.ErrorLogBL.LogError(En_STP_Module.Activities, En_ErrorType.GeneralException, ExceptionMsg, true, ex);
            }
        }

        #endregion LORRADEX_ITINERARY
        #endregion

        #region ACTIVITIES SEARCH
        /// <summary>
        /// Prepares the session for a new activities search. It stamps the start time, drops
        /// earlier flight, hotel and activity search data and clears the email and corporate-array
        /// flags. It also resets the step counter to "1" and fills the passenger dropdowns.
        /// </summary>
        private void Search_Setting()
        {
            // The start time is stored as DateTime.Now.ToString(), in the server's current culture
            // format.
            HttpContext.Session.SetString(En_Session.SearchStartDate.ToString(), DateTime.Now.ToString());
            HttpContext.Session.Remove(En_Session.FlightSearchCart.ToString());//FlightSearch
            HttpContext.Session.Remove(En_Session.HotelSearch.ToString());//HotelSearch
            HttpContext.Session.Remove(En_Session.HotelServiceResult.ToString());//HotelSearchResult
            HttpContext.Session.Remove(En_Session.ActivitiesSearch.ToString());//ActivitiesSearch
            VALDEDOR.CommonBL.Clear_All_Sessions();
            HttpContext.Session.Remove(En_Session.CorporateArray.ToString());//CorporateUseEmailArray-B2B Cash
            HttpContext.Session.Remove(En_Session.IsEmailSend.ToString());//IsEmailSend
            if (HttpContext.Session.GetString(En_Session.CorporateId.ToString()) == null)//Corporate
            {
                // The corporate voucher number is dropped only for users without a corporate in
                // the session. Corporate users keep it.
                HttpContext.Session.Remove(En_Session.CorporateVoucher.ToString());//Corporate VoucherNo
            }
            // TempData's errormsg is cleared only when the session holds no ErrorMessage, so a
            // pending error can still reach the page. The session copy is removed either way.
            if (HttpContext.Session.GetString(En_Session.ErrorMessage.ToString()) == null)
            {
                TempData["errormsg"] = null;
            }
            HttpContext.Session.Remove(En_Session.ErrorMessage.ToString());
            TempData["successmsg"] = null;
            UpdateStep(En_Session.Activities_Step.ToString(), "1");
            FillDropdown();
        }

        public void FillDropdown()
        {
            // The same FetchIntegerList(0, 9) list feeds the adult, child and infant dropdowns.
            ViewBag.Adult = ZentaVik.STPFunctions.FetchIntegerList(0, 9);
            ViewBag.Children = ZentaVik.STPFunctions.FetchIntegerList(0, 9);
            ViewBag.Infant = ZentaVik.STPFunctions.FetchIntegerList(0, 9);
        }

        [HttpPost]
        public JsonResult GetLocationList(string term)
        {
            // Returns the matching locations for the autocomplete term as a JSON array of the raw
            // result rows.
            List<MELTAFEN.Models.Usp_Activities_SearchLocationResult> objLst = VALDEDOR.Activities.ActivitiesBL.getLocationList(term);
            object[] lst = new object[objLst.Count()];
            lst = objLst != null ? objLst.Cast<object>().ToArray() : new object[0];
            return Json(lst);
        }

        /// <summary>
        /// Opens the search page with a blank search model. It first resets the session through
        /// Search_Setting.
        /// </summary>
        public IActionResult Index()
        {
            Search_Setting();
            TalviNex.Activities.ActivitiesSearch activitiesSearch = new TalviNex.Activities.ActivitiesSearch();
            activitiesSearch.ActivitiesLocations = new List<TalviNex.Activities.ActivitiesLocation>();
            // One empty location is added so the form has a row to bind the first destination to.
            activitiesSearch.ActivitiesLocations.Add(new TalviNex.Activities.ActivitiesLocation());

            // Three passenger-type slots in a fixed order: index 0 ADT, index 1 CNN and index 2
            // INF. Code that reads PaxType by index depends on this order.
            activitiesSearch.PaxType = new TalviNex.SabreWebservices.PaxType[3];
            for (int Index = 0; Index < 3; Index++)
            {
                activitiesSearch.PaxType[Index] = new TalviNex.SabreWebservices.PaxType();
                if (Index == 0)
                {
                    activitiesSearch.PaxType[Index].Type = En_PaxType.ADT;
                }
                else if (Index == 1)
                {
                    activitiesSearch.PaxType[Index].Type = En_PaxType.CNN;
                }
                else if (Index == 2)
                {
                    activitiesSearch.PaxType[Index].Type = En_PaxType.INF;
                }
            }
            // Only the adult count is preset, to 1. The child and infant slots keep whatever
            // default Qty the PaxType class gives them.
            activitiesSearch.PaxType[0].Qty = 1;
            return RenderView("Search", "Index", activitiesSearch);
        }

        /// <summary>
        /// Records the search, stores it in the session and runs the supplier search. It returns
        /// the plain string "Success" when results exist, "No Result found" when none do, or a
        /// role-dependent error text when something throws.
        /// </summary>
        [HttpPost]
        public string ManageActivities(TalviNex.Activities.ActivitiesSearch activitiesSearch)
        {
            try
            {
                VALDEDOR.CommonSearchDetailsBL.InsertActivitiesSearchDetails(activitiesSearch);
                // The destination country is derived from the first location's city id,
                // overwriting any country id the form posted.
                activitiesSearch.ActivitiesLocations.FirstOrDefault().DestinationCountryId = VALDEDOR.Activities.ActivitiesBL.getCountryId(activitiesSearch.ActivitiesLocations.FirstOrDefault().DestinationCityId);
                // The search is saved before ActivitiesBL.Search runs, since Search takes no
                // arguments. Only non-empty results are stored, under ActivitySearchResult.
                SessionHelper.SetObjectAsJson(En_Session.ActivitiesSearch.ToString(), activitiesSearch);
                List<TalviNex.Activities.ActivityServiceResult> activityServiceResult = new List<TalviNex.Activities.ActivityServiceResult>();
                activityServiceResult = VALDEDOR.Activities.ActivitiesBL.Search();
                if (activityServiceResult != null && activityServiceResult.Count() > 0)
                {
                    SessionHelper.SetObjectAsJson(En_Session.ActivitySearchResult.ToString(), activityServiceResult);
                    return "Success";
                }
                else
                {
                    return "No Result found";
                }
            }
            catch (Exception ex)
            {
                string Message = ErrorHandling.ErrorMessageRoleWise(ErrorHandling.CustomErrorMessage(En_ExceptionType.UserDefined, MethodBase.GetCurrentMethod(), ex), true);
                return Message;
            }
        }

        /// <summary>
        /// Shows the stored results sorted by NetPrice, lowest first. Filtering is handled
        /// separately by FilterActivities.
        /// </summary>
        public ActionResult Result()
        {
            FillDropdown();
            List<TalviNex.Activities.ActivityServiceResult> activityServiceResult = SessionHelper.GetObjectFromJson<List<TalviNex.Activities.ActivityServiceResult>>(En_Session.ActivitySearchResult.ToString());
            activityServiceResult = activityServiceResult.OrderBy(x => x.NetPrice).ToList();
            return RenderView("Result", "Result", activityServiceResult);
        }

        /// <summary>
        /// Picks the result with the given ServiceId from the stored list, reprices it and saves it
        /// as the selected result. It returns "Success", or a logged, role-dependent error message.
        /// </summary>
        [HttpPost]
        public string ReReview(int Id)
        {
            try
            {
                List<TalviNex.Activities.ActivityServiceResult> activityServiceResult = SessionHelper.GetObjectFromJson<List<TalviNex.Activities.ActivityServiceResult>>(En_Session.ActivitySearchResult.ToString());
                TalviNex.Activities.ActivityServiceResult activityServiceResults = activityServiceResult.Where(a => a.ServiceId == Id).FirstOrDefault();
                activityServiceResults = VALDEDOR.Activities.ActivitiesBL.RePricing(activityServiceResults);
                if (activityServiceResults.TourOptionServices != null)
                {
                    // Tour options without transfer services are dropped, and the rest are ordered
                    // by ExecutionSequence, so the details page lists them in that sequence.
                    activityServiceResults.TourOptionServices = activityServiceResults.TourOptionServices.Where(c => c.TourOptionTransferServices != null && c.TourOptionTransferServices.Count() > 0).ToList();
                    activityServiceResults.TourOptionServices = activityServiceResults.TourOptionServices.OrderBy(x => x.ExecutionSequence).ToList();
                }
                SessionHelper.SetObjectAsJson(En_Session.ActivitySelectedResult.ToString(), activityServiceResults);
                return "Success";
            }
            catch (Exception ex)
            {
                Log.Error($"Error in ReReview Id: {Id}", ex);
                string Message = ErrorHandling.ErrorMessageRoleWise(ErrorHandling.CustomErrorMessage(En_ExceptionType.UserDefined, MethodBase.GetCurrentMethod(), ex), true);
                return Message;
            }
        }

        /// <summary>
        /// Resets the pricing of the selected result for display. Every tour option that has
        /// transfers starts unselected, priced for one adult on its first transfer, with only that
        /// first transfer marked as selected.
        /// </summary>
        public ActionResult Details()
        {
            FillDropdown();
            TalviNex.Activities.ActivityServiceResult activityServiceResult = SessionHelper.GetObjectFromJson<TalviNex.Activities.ActivityServiceResult>(En_Session.ActivitySelectedResult.ToString());
            if (activityServiceResult != null)
            {
                foreach (var tourOptionService in activityServiceResult.TourOptionServices.Where(c => c.TourOptionTransferServices != null && c.TourOptionTransferServices.Count() > 0).ToList())
                {
                    tourOptionService.PriceInfo = new List<TalviNex.Activities.PriceInfo>();
                    tourOptionService.IsSelect = false;
                    // One adult on the first transfer. An AdultPrice of 40 gives TotalPrice 40 and
                    // a single ADT PriceInfo with EquivPrice, TotalPrice and NetPrice all 40.
                    tourOptionService.TotalPrice = tourOptionService.TourOptionTransferServices.FirstOrDefault().AdultPrice;
                    tourOptionService.PriceInfo = new List<TalviNex.Activities.PriceInfo>();
                    TalviNex.Activities.PriceInfo pi = new TalviNex.Activities.PriceInfo();
                    pi.PaxQty = 1;
                    pi.PaxType = En_PaxType.ADT.ToString();
                    pi.EquivPrice = tourOptionService.TotalPrice;
                    pi.OrignalPrice = tourOptionService.TourOptionTransferServices.FirstOrDefault().AdultOrignalPrice;
                    pi.TotalPrice = pi.EquivPrice * pi.PaxQty;
                    pi.NetPrice = pi.EquivPrice * pi.PaxQty;
                    tourOptionService.PriceInfo.Add(pi);
                    int i = 1;

                    foreach (var transfer in tourOptionService.TourOptionTransferServices)
                    {
                        // The counter starts at 1, so exactly the first transfer is selected and
                        // every later one is cleared.
                        if (i == 1)
                        {
                            transfer.IsSelected = true;
                        }
                        else
                        {
                            transfer.IsSelected = false;
                        }

                        i++;
                    }
                }
                List<TalviNex.Activities.ActivityServiceResult> asr = new List<TalviNex.Activities.ActivityServiceResult>();
                asr.Add(activityServiceResult);
                // A result with no travel date yet takes the departure date of the stored search's
                // first location.
                if (activityServiceResult.TravelDate == DateTime.MinValue)
                {
                    activityServiceResult.TravelDate = SessionHelper.GetObjectFromJson<TalviNex.Activities.ActivitiesSearch>(En_Session.ActivitiesSearch.ToString()).ActivitiesLocations[0].DepartureOn;
                }
                // The fee rules run on a one-item list wrapping activityServiceResult. The
                // returned list is not read afterwards, so only changes made to that same object
                // reach the session.
                asr = VALDEDOR.PackageServicesBal.PackageServiceRuleBL.ApplyServiceFee(asr);
            }
            // The result is saved back even when it was null.
            SessionHelper.SetObjectAsJson(En_Session.ActivitySelectedResult.ToString(), activityServiceResult);
            return RenderView("Details", "Details", activityServiceResult);
        }

        /// <summary>
        /// Filters the stored results by price range, name and optional comma-separated ratings and
        /// property types, and returns the partial result list.
        /// </summary>
        public ActionResult FilterActivities(decimal FromPrice, decimal ToPrice, string SelectedRating = "", string PropertyType = "", string ActivitieName = "")
        {
            TalviNex.Activities.ActivitiesSearchFilter activitiesSearchFilter = new TalviNex.Activities.ActivitiesSearchFilter();
            List<TalviNex.Activities.ActivityServiceResult> objFinalResultSet = new List<TalviNex.Activities.ActivityServiceResult>();
            activitiesSearchFilter.FromPrice = FromPrice;
            activitiesSearchFilter.ToPrice = ToPrice;
            activitiesSearchFilter.SearchActivitieName = ActivitieName;
            // A null or empty string leaves the filter list unset. "4,5" becomes ["4", "5"].
            if (SelectedRating != "" && SelectedRating != null)
            {
                activitiesSearchFilter.SelectedRating = SelectedRating.Split(',').ToList();
            }
            if (PropertyType != "" && PropertyType != null)
            {
                activitiesSearchFilter.PropertyType = PropertyType.Split(',').ToList();
            }
            objFinalResultSet = VALDEDOR.Activities.ActivitiesBL.FilterResult(activitiesSearchFilter);
            return RenderPartialView("Result", "_Result", objFinalResultSet);
        }

        /// <summary>
        /// Prices one tour option for the given passenger counts on the chosen transfer. It then
        /// applies service fees and returns "Success_" followed by the option's NetPrice. When no
        /// option matches, the return has no "Success_" prefix.
        /// </summary>
        public string AddTourOption(int _Index, string TourOptionId, string OptionName, string TourOptionTransferServicesID, DateTime TourDate, int ADTCount, int CNNCount, int INFCount)
        {
            string Message = string.Empty;
            try
            {
                TalviNex.Activities.ActivityServiceResult activityServiceResult = SessionHelper.GetObjectFromJson<TalviNex.Activities.ActivityServiceResult>(En_Session.ActivitySelectedResult.ToString());
                if (activityServiceResult != null)
                {
                    // For the mgh supplier the result's travel date is left as it was. For every
                    // other supplier it takes the posted TourDate.
                    if (activityServiceResult.Supplier != En_Provider.mgh.ToString())
                    {
                        activityServiceResult.TravelDate = TourDate;
                    }

                    if (!string.IsNullOrEmpty(TourOptionId) && !string.IsNullOrEmpty(OptionName))
                    {
                        TalviNex.Activities.TourOptionService tourOptionService = activityServiceResult.TourOptionServices.Where(c => c.TourOptionId == TourOptionId.ToString() && c.OptionName == OptionName).FirstOrDefault();
                        if (tourOptionService != null)
                        {
                            // All transfers of the option are unselected first, so at most one is
                            // selected after this call.
                            foreach (var tots in tourOptionService.TourOptionTransferServices)
                            {
                                tots.IsSelected = false;
                            }
                            TalviNex.Activities.TourOptionTransferService tourOptionTransferService = new TalviNex.Activities.TourOptionTransferService();
                            // For mgh, the transfer is matched by TransferName against OptionName.
                            // For other suppliers it is matched by TransferId, and the option's
                            // TourDate is updated.
                            if (activityServiceResult.Supplier == En_Provider.mgh.ToString())
                            {
                                tourOptionTransferService = tourOptionService.TourOptionTransferServices.Where(c => c.TransferName == OptionName).FirstOrDefault();
                            }
                            else
                            {
                                tourOptionService.TourDate = TourDate;
                                tourOptionTransferService = tourOptionService.TourOptionTransferServices.Where(c => c.TransferId == TourOptionTransferServicesID).FirstOrDefault();
                            }

                            decimal tourOptionPrice = 0;
                            // The option's total is reset before pricing. If no transfer matches,
                            // it stays 0 and the previous PriceInfo list is left in place.
                            tourOptionService.TotalPrice = 0;
                            if (tourOptionTransferService != null)
                            {

                                tourOptionTransferService.IsSelected = true;

                                tourOptionService.PriceInfo = new List<TalviNex.Activities.PriceInfo>();
                                // One PriceInfo line per passenger type with a count above zero.
                                // Two adults at 50 and one child at 30 give NetPrices 100 and 30,
                                // so the option total is 130.
                                if (ADTCount > 0)
                                {
                                    TalviNex.Activities.PriceInfo AdultPriceInfo = new TalviNex.Activities.PriceInfo();
                                    AdultPriceInfo.PaxQty = ADTCount;
                                    AdultPriceInfo.PaxType = En_PaxType.ADT.ToString();
                                    AdultPriceInfo.EquivPrice = tourOptionTransferService.AdultPrice;
                                    AdultPriceInfo.OrignalPrice = tourOptionTransferService.AdultOrignalPrice;
                                    AdultPriceInfo.TotalPrice = AdultPriceInfo.EquivPrice * AdultPriceInfo.PaxQty;
                                    AdultPriceInfo.NetPrice = AdultPriceInfo.EquivPrice * AdultPriceInfo.PaxQty;
                                    tourOptionPrice += AdultPriceInfo.NetPrice;
                                    tourOptionService.PriceInfo.Add(AdultPriceInfo);
                                }
                                if (CNNCount > 0)
                                {
                                    TalviNex.Activities.PriceInfo CNNPriceInfo = new TalviNex.Activities.PriceInfo();
                                    CNNPriceInfo.PaxQty = CNNCount;
                                    CNNPriceInfo.PaxType = En_PaxType.CNN.ToString();
                                    CNNPriceInfo.EquivPrice = tourOptionTransferService.ChildPrice;
                                    CNNPriceInfo.OrignalPrice = tourOptionTransferService.ChildOrignalPrice;
                                    CNNPriceInfo.TotalPrice = CNNPriceInfo.EquivPrice * CNNPriceInfo.PaxQty;
                                    CNNPriceInfo.NetPrice = CNNPriceInfo.EquivPrice * CNNPriceInfo.PaxQty;
                                    tourOptionPrice += CNNPriceInfo.NetPrice;
                                    tourOptionService.PriceInfo.Add(CNNPriceInfo);
                                }
                                if (INFCount > 0)
                                {
                                    TalviNex.Activities.PriceInfo INFPriceInfo = new TalviNex.Activities.PriceInfo();
                                    INFPriceInfo.PaxQty = INFCount;
                                    INFPriceInfo.PaxType = En_PaxType.INF.ToString();
                                    INFPriceInfo.EquivPrice = tourOptionTransferService.InfantPrice;
                                    INFPriceInfo.OrignalPrice = tourOptionTransferService.InfantOrignalPrice;
                                    INFPriceInfo.TotalPrice = INFPriceInfo.EquivPrice * INFPriceInfo.PaxQty;
                                    INFPriceInfo.NetPrice = INFPriceInfo.EquivPrice * INFPriceInfo.PaxQty;
                                    tourOptionPrice += INFPriceInfo.NetPrice;
                                    tourOptionService.PriceInfo.Add(INFPriceInfo);
                                }

                                tourOptionService.TotalPrice = tourOptionPrice;
                            }
                            // "Success_" is set once a matching option is found, even if no
                            // transfer matched.
                            Message = "Success_";
                        }
                    }

                }
                List<TalviNex.Activities.ActivityServiceResult> asr = new List<TalviNex.Activities.ActivityServiceResult>();
                asr.Add(activityServiceResult);
                // Service fees are applied through the one-item list. NetPrice is then read back
                // from the same tour option objects, so the returned price includes whatever the
                // fee rules set.
                asr = VALDEDOR.PackageServicesBal.PackageServiceRuleBL.ApplyServiceFee(asr);
                var tourselect = activityServiceResult.TourOptionServices.Where(c => c.TourOptionId == TourOptionId.ToString() && c.OptionName == OptionName).FirstOrDefault();
                if (tourselect != null)
                {
                    Message = Message + tourselect.NetPrice.ToString();
                }
                SessionHelper.SetObjectAsJson(En_Session.ActivitySelectedResult.ToString(), activityServiceResult);
                return Message;
            }
            catch (Exception ex)
            {
                return ZentaVik.ErrorHandling.ErrorMessageRoleWise(ZentaVik.ErrorHandling.CustomErrorMessage(TalviNex.En_ExceptionType.UserDefined, MethodBase.GetCurrentMethod(), ex), true);
            }
        }

        /// <summary>
        /// Marks a tour option as selected or not. Returns "Success_" with the summed NetPrice of
        /// all selected options, then "_" and their summed ServiceFee.
        /// </summary>
        public string IsSelectTour(int _Index, string TourOptionId, bool IsSelect)
        {
            string Message = string.Empty;
            decimal ServiceFee = 0m;
            try
            {
                // An empty Currency_DecimalDigit_Format setting falls back to "0.00". It formats
                // only the fee part of the reply.
                string Currency_DecimalDigit_Format = string.IsNullOrEmpty(Shared.Value("Currency_DecimalDigit_Format")) ? "0.00" : Shared.Value("Currency_DecimalDigit_Format");
                TalviNex.Activities.ActivityServiceResult activityServiceResult = SessionHelper.GetObjectFromJson<TalviNex.Activities.ActivityServiceResult>(En_Session.ActivitySelectedResult.ToString());
                if (activityServiceResult != null)
                {

                    if (!string.IsNullOrEmpty(TourOptionId))
                    {
                        TalviNex.Activities.TourOptionService tourOptionService = activityServiceResult.TourOptionServices.Where(c => c.TourOptionId == TourOptionId.ToString()).FirstOrDefault();
                        if (tourOptionService != null)
                        {

                            tourOptionService.IsSelect = IsSelect;

                            Message = "Success_";
                        }
                    }
                    // With options at NetPrice 130.00 and 70.00 selected, and fees 5 and 2.5, the
                    // reply is "Success_200.00_7.50". The price sum uses default decimal
                    // formatting, which keeps the values' scale.
                    Message = Message + activityServiceResult.TourOptionServices.Where(c => c.IsSelect == true).Sum(s => s.NetPrice).ToString();
                    ServiceFee = activityServiceResult.TourOptionServices.Where(c => c.IsSelect == true).Sum(s => s.ServiceFee);
                }
                SessionHelper.SetObjectAsJson(En_Session.ActivitySelectedResult.ToString(), activityServiceResult);
                return Message + "_" + ServiceFee.ToString(Currency_DecimalDigit_Format);
            }
            catch (Exception ex)
            {
                return ZentaVik.ErrorHandling.ErrorMessageRoleWise(ZentaVik.ErrorHandling.CustomErrorMessage(TalviNex.En_ExceptionType.UserDefined, MethodBase.GetCurrentMethod(), ex), true);
            }
        }

        /// <summary>
        /// Checks supplier availability for the selected tour options and totals their prices onto
        /// the result. It returns "Success", a prompt when no option is selected, or a
        /// role-dependent error text.
        /// </summary>
        public string BookTour()
        {
            string Message = string.Empty;
            try
            {
                TalviNex.Activities.ActivityServiceResult activityServiceResult = SessionHelper.GetObjectFromJson<TalviNex.Activities.ActivityServiceResult>(En_Session.ActivitySelectedResult.ToString());
                if (activityServiceResult != null && activityServiceResult.TourOptionServices.Any(C => C.IsSelect))
                {
                    if (activityServiceResult.Supplier == En_Provider.Ralvivio.ToString())
                    {
                        // For Ralvivio the availability call returns the updated result. Time
                        // slots are fetched only when it reports IsSlot.
                        activityServiceResult = ObbeMex.Tour.Ralvivio.RalvivioAvailability.Availability(activityServiceResult);
                        if (activityServiceResult.IsSlot)
                        {
                            activityServiceResult = ObbeMex.Tour.Ralvivio.RalvivioTimeSlot.TimeSlot(activityServiceResult);
                        }
                    }
                    else if (activityServiceResult.Supplier == En_Provider.mgh.ToString())
                    {
                        foreach (var tos in activityServiceResult.TourOptionServices.Where(C => C.IsSelect).ToList())
                        {
                            // For mgh, each selected option needs at least MinimumPax passengers,
                            // counting only non-infant PriceInfo lines. With MinimumPax 2, one
                            // adult plus one infant counts as 1 and throws "Minimum Pax 2 Allow
                            // in" plus the option name.
                            if (tos.MinimumPax <= tos.PriceInfo.Where(s => s.PaxType != En_PaxType.INF.ToString()).Sum(p => p.PaxQty))
                            {
                                tos.IsAvailability = true;
                            }
                            else
                            {
                                throw new Exception(ZentaVik.ErrorHandling.CustomErrorMessage(TalviNex.En_ExceptionType.ProviderError, MethodBase.GetCurrentMethod(), new Exception("Minimum Pax " + tos.MinimumPax.ToString() + " Allow in " + tos.OptionName), En_Provider.mgh.ToString()));
                            }
                        }
                    }

                    Message = "Success";
                    // The result's NetPrice, discount, service fee, coupon, average and total
                    // prices are each the sum over the selected options only. Later steps read
                    // these totals from the session.
                    activityServiceResult.NetPrice = activityServiceResult.TourOptionServices.Where(C => C.IsSelect == true).Sum(s => s.NetPrice);
                    activityServiceResult.NetDiscount = activityServiceResult.TourOptionServices.Where(C => C.IsSelect == true).Sum(s => s.NetDiscount);
                    activityServiceResult.ServiceFee = activityServiceResult.TourOptionServices.Where(C => C.IsSelect == true).Sum(s => s.ServiceFee);
                    activityServiceResult.CouponAmount = activityServiceResult.TourOptionServices.Where(C => C.IsSelect == true).Sum(s => s.CouponAmount);
                    activityServiceResult.AvgPrice = activityServiceResult.TourOptionServices.Where(C => C.IsSelect == true).Sum(s => s.AvgPrice);
                    activityServiceResult.TotalPrice = activityServiceResult.TourOptionServices.Where(C => C.IsSelect == true).Sum(s => s.TotalPrice);
                    SessionHelper.SetObjectAsJson(En_Session.ActivitySelectedResult.ToString(), activityServiceResult);
                }
                else
                {
                    Message = "Plesae Select any Tour Option.";
                }
                return Message;
            }
            catch (Exception ex)
            {
                return ZentaVik.ErrorHandling.ErrorMessageRoleWise(ZentaVik.ErrorHandling.CustomErrorMessage(TalviNex.En_ExceptionType.UserDefined, MethodBase.GetCurrentMethod(), ex), true);
            }
        }

        /// <summary>
        /// Returns the partial view for AJAX requests and the full Response view otherwise.
        /// </summary>
        public ActionResult Response()
        {
            if (ZentaVik.Utility.IsAjaxRequest())
            {
                return PartialView("LORRADEX/Response");
            }
            else
            {
                return View();
            }
        }

        #endregion ACTIVITIES SEARCH BOOKING

        #region ACTIVITIES BOOKING

        /// <summary>
        /// Validates the traveller form and prepares payment. Card and cheque payments are saved to
        /// the session and answered with the gateway URL. OrderOnly returns at once. Other types
        /// get a credit balance check, unless a CR voucher was used. Every failure comes back as a
        /// JSON string.
        /// </summary>
        public ActionResult TravellersBooking(TalviNex.Activities.PassengerDetails objPassengerDetailsRequest, IFormCollection fc)
        {
            string Message = "Success";
            try
            {
                TalviNex.Activities.ActivitiesSearch objAS = SessionHelper.GetObjectFromJson<TalviNex.Activities.ActivitiesSearch>(En_Session.ActivitiesSearch.ToString());
                TalviNex.Activities.ActivityServiceResult objHotel = SessionHelper.GetObjectFromJson<TalviNex.Activities.ActivityServiceResult>(En_Session.ActivitySelectedResult.ToString());
                // Unselected tour options are removed from the working copy. The copy reaches the
                // session only on the branches below that save objHotel.
                objHotel.TourOptionServices.RemoveAll(x => x.IsSelect == false);
                if (objHotel.Supplier == En_Provider.Ralvivio.ToString())
                {
                    foreach (var tos in objHotel.TourOptionServices)
                    {
                        foreach (var tts in tos.TourOptionTransferServices)
                        {
                            // For Ralvivio, any selected transfer except one named "without
                            // transfers" (compared in lower case) needs a remark, or the booking
                            // is refused.
                            if (tts.IsSelected && tts.TransferName.ToLower() != "without transfers" && string.IsNullOrEmpty(objPassengerDetailsRequest.Remark))
                            {
                                throw new Exception(ZentaVik.ErrorHandling.CustomErrorMessage(TalviNex.En_ExceptionType.ValidationError, MethodBase.GetCurrentMethod(), new Exception("Please Pass Remarks")));

                            }
                        }
                    }
                }
                // A false VerifyPayment result for the Activities module in B2B mode stops the
                // booking with the "already book" message.
                if (!VALDEDOR.CommonBL.VerifyPayment(En_STP_Module.Activities.ToString(), "B2B"))
                {
                    throw new Exception(ZentaVik.ErrorHandling.ErrorMessageRoleWise(ZentaVik.ErrorHandling.CustomErrorMessage(TalviNex.En_ExceptionType.ValidationError, MethodBase.GetCurrentMethod(), new Exception("You already book Activities services.")), false));
                }
                objPassengerDetailsRequest.TripPlannerGoTo = (string)fc["hdnTripPlannerGoTo"];
                // The hidden timeout field is stored as minutes, with an empty value counting as
                // 0. A value that is not a number throws into the catch.
                HttpContext.Session.SetString(En_Session.SessionTimeOutMinutes.ToString(), Convert.ToInt32(string.IsNullOrEmpty(fc["hdf_Timeout"])
                                ? "0"
                                : fc["hdf_Timeout"].ToString()).ToString());

                if (!VALDEDOR.CommonBL.IsCorporateOrSubAgencyExist())
                {
                    throw new Exception(ZentaVik.ErrorHandling.ErrorMessageRoleWise(ZentaVik.ErrorHandling.CustomErrorMessage(TalviNex.En_ExceptionType.ValidationError, MethodBase.GetCurrentMethod(), new Exception(TalviNex.Resources.GetErrorResourceString("Corporate or SubAgency id does not exist."))), false));
                }
                HttpContext.Session.Remove(En_Session.CorporateVoucher.ToString());

                // Runs before the payment fields below are read, so the search-details row records
                // the passenger and amount as bound at this point.
                addTravellerSearchDetails(objPassengerDetailsRequest);
                string CmsNetAmountDeductFromLvsCreditLimit = ObbeMex.Shared.Value("BackOffice_ParentPaymentGateway");
                bool IsAddToItinerary = false, IsTRRequest = false, IsIncludeCRVoucher = false;
                decimal VoucherDeductedAmount = 0, UsedAmount = 0;
                decimal sysInvoiceAmount = 0;
                DateTime approvalOn = new DateTime();
                string CRVoucherVal = "", approvalBy = "", CRValidation = "";
                int Requestid = 0;
                // While MISC_RemoveCorrectionInvoiceAmount is unset or 0, the invoice amount is
                // recomputed from the tour prices further down.
                int RemoveCorrectionInvoiceAmount = Convert.ToInt32(string.IsNullOrEmpty(ObbeMex.Shared.Value("MISC_RemoveCorrectionInvoiceAmount")) ? "0" : ObbeMex.Shared.Value("MISC_RemoveCorrectionInvoiceAmount"));
                if (!string.IsNullOrEmpty(fc["chkAddToItinerary"]))
                {
                    // Only the first comma-separated value counts, so a posted "true,false" gives
                    // true.
                    IsAddToItinerary = Convert.ToBoolean(fc["chkAddToItinerary"].ToString().Split(',')[0]);
                }
                if (!string.IsNullOrEmpty(fc["chkIsTRRequest"]))
                {
                    IsTRRequest = Convert.ToBoolean(fc["chkIsTRRequest"].ToString().Split(',')[0]);
                }
                objPassengerDetailsRequest.BookCurrency = Helper.CurrenctCurrencyName();
                if (objPassengerDetailsRequest.PaymentType != TalviNex.En_PaymentType.OrderOnly)
                {
                    if (!string.IsNullOrEmpty(fc["Invoice"]))
                    {
                        // Not done for OrderOnly payments. The first posted Invoice value is
                        // converted with setSystemCurrency and becomes the invoice amount.
                        sysInvoiceAmount = Helper.setSystemCurrency(Convert.ToDecimal(fc["Invoice"].ToString().Split(',')[0]));
                        objPassengerDetailsRequest.InvoiceAmount = sysInvoiceAmount;
                        if (!string.IsNullOrEmpty(fc["rbVoucher"]))
                        {
                            CRVoucherVal = fc["rbVoucher"].ToString().Split(',')[0];
                            // RequestId, Requested_Amount, UsedAmount, ApprovalOn and ApprovalBy
                            // are parallel comma lists. With RequestId "5,9" and rbVoucher "9",
                            // index 1 is read from each of them.
                            for (int i = 0; i < fc["RequestId"].ToString().Split(',').Length; i++)
                            {
                                if (CRVoucherVal == fc["RequestId"].ToString().Split(',')[i].ToString())
                                {
                                    Requestid = Convert.ToInt32(fc["RequestId"].ToString().Split(',')[i]);
                                    VoucherDeductedAmount = Convert.ToDecimal(fc["Requested_Amount"].ToString().Split(',')[i]);
                                    UsedAmount = Convert.ToDecimal(fc["UsedAmount"].ToString().Split(',')[i]);
                                    approvalOn = Convert.ToDateTime(fc["ApprovalOn"].ToString().Split(',')[i]);
                                    approvalBy = fc["ApprovalBy"].ToString().Split(',')[i];
                                    break;
                                }
                            }
                            // The voucher details are copied and the voucher balance is checked
                            // only when the invoice amount is above zero. A failed check returns
                            // its message as JSON.
                            if (sysInvoiceAmount > 0)
                            {
                                objPassengerDetailsRequest.CRVoucherNo = Requestid.ToString();
                                objPassengerDetailsRequest.CRVoucherAmount = Convert.ToDecimal(fc["CRVoucher"].ToString().Split(',')[0]);
                                objPassengerDetailsRequest.CRApprovalOn = approvalOn;
                                objPassengerDetailsRequest.CRApprovalBy = approvalBy;
                                CRValidation = VALDEDOR.CommonBL.CheckCRVoucherAmount(sysInvoiceAmount, Requestid);
                                if (CRValidation != "Success")
                                {
                                    return Json(CRValidation);
                                }
                            }
                            // Set whenever a voucher radio was posted, even with a zero invoice.
                            // It later skips the credit balance check.
                            IsIncludeCRVoucher = true;
                        }
                    }
                }
                if (RemoveCorrectionInvoiceAmount == 0)
                {
                    if (HttpContextHelper.Current.Session.GetString(En_Session.UserGroup.ToString()) != null && SessionHelper.GetObjectFromJson<MELTAFEN.Models.UserGroup>(En_Session.UserGroup.ToString()).GroupType != "WLK")
                    {
                        // For a logged-in group other than WLK, and any payment type other than
                        // CreditCard, the invoice is rebuilt from the selected options' PriceInfo
                        // lines.
                        if (objPassengerDetailsRequest.PaymentType.ToString() != En_PaymentType.CreditCard.ToString())
                        {
                            decimal paymentTotalamt = 0;
                            foreach (var tos in objHotel.TourOptionServices)
                            {
                                TalviNex.Activities.TourOptionTransferService tourOptionTransferService = tos.TourOptionTransferServices.Where(c => c.IsSelected == true).FirstOrDefault();
                                foreach (var pi in tos.PriceInfo)
                                {
                                    paymentTotalamt += pi.EquivPrice * pi.PaxQty;
                                    paymentTotalamt += pi.TaxPrice * pi.PaxQty;
                                    paymentTotalamt += pi.ServiceFee * pi.PaxQty;
                                }
                            }
                            // Cash, cheque and OfflineCC here are the bound model values, because
                            // the form overrides are read later. With a total of 230, cash 50,
                            // cheque 0, OfflineCC 30 and fee 2, the invoice is 230 - 50 - 0 - 28 =
                            // 152.
                            sysInvoiceAmount = paymentTotalamt - objPassengerDetailsRequest.Cash - objPassengerDetailsRequest.Cheque - (objPassengerDetailsRequest.OfflineCC - objPassengerDetailsRequest.OfflinePaymentFee);
                            objPassengerDetailsRequest.InvoiceAmount = sysInvoiceAmount;
                        }
                    }
                }
                if (!string.IsNullOrEmpty(fc["QuoteNo"]))
                {
                    if (!string.IsNullOrEmpty(fc["QuoteNo"].ToString().Replace(",", "").Trim()))
                    {
                        // Only the text before the first underscore is kept, so "Q123_4" stores
                        // "Q123".
                        string[] Id = fc["QuoteNo"].ToString().Split('_');
                        string QuoteNo = Id[0].Trim();
                        objPassengerDetailsRequest.QuoteNo = QuoteNo;
                    }
                }
                if (!string.IsNullOrEmpty(fc["JournyName"]))
                {
                    objPassengerDetailsRequest.JourneyName = fc["JournyName"].ToString();
                }
                // A posted TrReqNo marks the TR as done. Without one, TRNo is 0 and IsTrDone is
                // false.
                if (!string.IsNullOrEmpty(fc["TrReqNo"]))
                {
                    objPassengerDetailsRequest.TRNo = Convert.ToInt32(fc["TrReqNo"].ToString());
                    objPassengerDetailsRequest.IsTrDone = true;
                }
                else
                {
                    objPassengerDetailsRequest.TRNo = 0;
                    objPassengerDetailsRequest.IsTrDone = false;
                }

                // Missing cash, OfflineCC, OfflinePaymentFee, cheque and credit limit fields count
                // as 0. NetCCAmt and Payment1Amt keep their bound values when absent.
                if (!string.IsNullOrEmpty(fc["Cash"]))
                {
                    objPassengerDetailsRequest.Cash = Convert.ToDecimal(fc["Cash"].ToString());
                }
                else
                {
                    objPassengerDetailsRequest.Cash = Convert.ToDecimal(0.0);
                }
                if (!string.IsNullOrEmpty(fc["OfflineCC"]))
                {
                    objPassengerDetailsRequest.OfflineCC = Convert.ToDecimal(fc["OfflineCC"].ToString());
                }
                else
                {
                    objPassengerDetailsRequest.OfflineCC = Convert.ToDecimal(0.0);
                }
                if (!string.IsNullOrEmpty(fc["NetCCAmt"]))
                {
                    objPassengerDetailsRequest.NetCCAmt = Convert.ToDecimal(fc["NetCCAmt"].ToString());
                }
                if (!string.IsNullOrEmpty(fc["Payment1Amt"]))
                {
                    objPassengerDetailsRequest.CCPayment1Amt = Convert.ToDecimal(fc["Payment1Amt"].ToString());
                }
                if (!string.IsNullOrEmpty(fc["CCType1"]))
                {
                    // The card type field is pipe-separated: element 1 becomes CCType and element
                    // 2 the CCCharge, so "a|b|2.5" gives type "b" and charge 2.5.
                    string[] CCType = fc["CCType1"].ToString().Split('|');
                    objPassengerDetailsRequest.CCCharge = Convert.ToDecimal(CCType[2]);
                    objPassengerDetailsRequest.CCType = CCType[1].ToString();
                    if (!string.IsNullOrEmpty(fc["CCNo1"]))
                    {
                        objPassengerDetailsRequest.CCNo = fc["CCNo1"].ToString();
                    }
                }
                // When both card fields are posted, the second card's type, charge and number are
                // the ones kept.
                if (!string.IsNullOrEmpty(fc["CCType2"]))
                {
                    string[] CCType = fc["CCType2"].ToString().Split('|');
                    objPassengerDetailsRequest.CCCharge = Convert.ToDecimal(CCType[2]);
                    objPassengerDetailsRequest.CCType = CCType[1].ToString();
                    if (!string.IsNullOrEmpty(fc["CCNo2"]))
                    {
                        objPassengerDetailsRequest.CCNo = fc["CCNo2"].ToString();
                    }
                }
                if (!string.IsNullOrEmpty(fc["OfflinePaymentFee"]))
                {
                    objPassengerDetailsRequest.OfflinePaymentFee = Convert.ToDecimal(fc["OfflinePaymentFee"].ToString());
                }
                else
                {
                    objPassengerDetailsRequest.OfflinePaymentFee = Convert.ToDecimal(0.0);
                }
                if (!string.IsNullOrEmpty(fc["Cheque"]))
                {
                    objPassengerDetailsRequest.Cheque = Convert.ToDecimal(fc["Cheque"].ToString());
                }
                else
                {
                    objPassengerDetailsRequest.Cheque = Convert.ToDecimal(0.0);
                }
                if (!string.IsNullOrEmpty(fc["CRLimit"]))
                {
                    objPassengerDetailsRequest.CreditLimit = Convert.ToDecimal(fc["CRLimit"].ToString());
                }
                else
                {
                    objPassengerDetailsRequest.CreditLimit = Convert.ToDecimal(0.0);
                }
                VALDEDOR.CommonSearchDetailsBL.UpdateSearchDetail(objAS.SearchId, objPassengerDetailsRequest.PaymentType.ToString());
                // Card and cheque payments go to a gateway. The search is first marked
                // WaitingPayment, then the credit limit is checked, the branch CC email is chosen
                // and the card details and gateway parameters are stored.
                if (objPassengerDetailsRequest.PaymentType == En_PaymentType.CreditCard || objPassengerDetailsRequest.PaymentType == En_PaymentType.Cheque)
                {
                    int transection_Id = objAS.SearchId;
                    ObbeMex.WSSqlDb.UpdateSearchDetail(transection_Id, "", "", En_Search_TransectionStatus.WaitingPayment.ToString(), En_Error_Level.Waiting.GetHashCode());

                    if (SessionHelper.GetObjectFromJson<MELTAFEN.Models.UserGroup>(En_Session.UserGroup.ToString()) != null)
                    {
                        MELTAFEN.Models.UserGroup UserGroups = SessionHelper.GetObjectFromJson<MELTAFEN.Models.UserGroup>(En_Session.UserGroup.ToString());
                        if (UserGroups != null && UserGroups.GroupType.ToUpper() != "WLK")
                        {
                            // A missing NoCreditLimitCheck field counts as false. Otherwise its
                            // first value must parse as a boolean.
                            bool NoCreditLimitCheck = fc["NoCreditLimitCheck"].Count <= 0 ? false : Boolean.Parse(fc["NoCreditLimitCheck"][0].ToString());
                            objHotel.IsNoCreditLimitCheck = NoCreditLimitCheck;
                            // TAM and TAC groups that post NoCreditLimitCheck skip the balance
                            // check. Every other non-WLK group must pass ChekCreaditeBalance for
                            // the invoice amount.
                            if ((UserGroups.GroupType == "TAM" || UserGroups.GroupType == "TAC") && NoCreditLimitCheck)
                            {
                            }
                            else
                            {
                                CRValidation = VALDEDOR.CommonBL.ChekCreaditeBalance(sysInvoiceAmount);
                                if (CRValidation != "Success")
                                {
                                    return Json(CRValidation);
                                }
                            }
                        }
                    }
                    // The CC email is the branch email of the session's corporate, or else of its
                    // sub-agency. Without either, it is the branch email of the portal's
                    // B2CCustomer corporate.
                    if (HttpContext.Session.GetString(En_Session.CorporateId.ToString()) != null)
                    {
                        Corporate GetCorporate = VALDEDOR.Users.CorporateBL.FetchById(Convert.ToInt32(HttpContext.Session.GetString(En_Session.CorporateId.ToString())));
                        if (GetCorporate.BranchId != null)
                        {
                            BranchMaster GetBranchMaster = VALDEDOR.BranchMasterBL.FetchById(Convert.ToInt32(GetCorporate.BranchId));
                            if (GetBranchMaster != null)
                            {
                                objPassengerDetailsRequest.CcEmailId = GetBranchMaster.EmailId;
                            }
                        }
                    }
                    else if (HttpContext.Session.GetString(En_Session.SubAgencyId.ToString()) != null)
                    {
                        SubAgency GetSubAgency = VALDEDOR.Users.SubAgencyBL.FetchById(Convert.ToInt32(HttpContext.Session.GetString(En_Session.SubAgencyId.ToString())));
                        if (GetSubAgency.BranchId != null)
                        {
                            BranchMaster GetBranchMaster = VALDEDOR.BranchMasterBL.FetchById(Convert.ToInt32(GetSubAgency.BranchId));
                            if (GetBranchMaster != null)
                            {
                                objPassengerDetailsRequest.CcEmailId = GetBranchMaster.EmailId;
                            }
                        }
                    }
                    else if (objPassengerDetailsRequest.PaymentType == En_PaymentType.CreditCard && CmsNetAmountDeductFromLvsCreditLimit == "1")
                    {
                        // A credit card payment without a corporate or sub-agency gets a balance
                        // check when BackOffice_ParentPaymentGateway is "1", under the same
                        // TAM/TAC bypass.
                        UserGroup objUserGroup = SessionHelper.GetObjectFromJson<MELTAFEN.Models.UserGroup>(En_Session.UserGroup.ToString());
                        bool NoCreditLimitCheck = fc["NoCreditLimitCheck"].Count <= 0 ? false : Boolean.Parse(fc["NoCreditLimitCheck"][0].ToString());
                        objHotel.IsNoCreditLimitCheck = NoCreditLimitCheck;
                        if (objUserGroup != null && (objUserGroup.GroupType == "TAM" || objUserGroup.GroupType == "TAC") && NoCreditLimitCheck)
                        {
                        }
                        else
                        {
                            CRValidation = VALDEDOR.CommonBL.ChekCreaditeBalance(sysInvoiceAmount);
                            if (CRValidation != "Success")
                            {
                                return Json(CRValidation);
                            }
                        }
                        if (TalviNex.OBVATOStaticData.ST_PORTAL_SETTINGS[0].B2CCustomer != null)
                        {
                            Corporate GetCorporate = VALDEDOR.Users.CorporateBL.FetchById(Convert.ToInt32(TalviNex.OBVATOStaticData.ST_PORTAL_SETTINGS[0].B2CCustomer));
                            if (GetCorporate != null)
                            {
                                if (GetCorporate.BranchId != null)
                                {
                                    BranchMaster GetBranchMaster = VALDEDOR.BranchMasterBL.FetchById(Convert.ToInt32(GetCorporate.BranchId));
                                    if (GetBranchMaster != null)
                                    {
                                        objPassengerDetailsRequest.CcEmailId = GetBranchMaster.EmailId;
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        if (TalviNex.OBVATOStaticData.ST_PORTAL_SETTINGS[0].B2CCustomer != null)
                        {
                            Corporate GetCorporate = VALDEDOR.Users.CorporateBL.FetchById(Convert.ToInt32(TalviNex.OBVATOStaticData.ST_PORTAL_SETTINGS[0].B2CCustomer));
                            if (GetCorporate != null)
                            {
                                if (GetCorporate.BranchId != null)
                                {
                                    BranchMaster GetBranchMaster = VALDEDOR.BranchMasterBL.FetchById(Convert.ToInt32(GetCorporate.BranchId));
                                    if (GetBranchMaster != null)
                                    {
                                        objPassengerDetailsRequest.CcEmailId = GetBranchMaster.EmailId;
                                    }
                                }
                            }
                        }
                    }

                    string CurrentPaymentGateWay = string.Empty;
                    // The posted gateway name is lowercased. When it is empty, the portal's
                    // PG_Provider is used.
                    string provider = System.Convert.ToString(!string.IsNullOrEmpty(fc["hdfCurrentPaymentGateWay"]) ? fc["hdfCurrentPaymentGateWay"].ToString() : "").ToLower();

                    List<TalviNex.Classes.PaymentGateway> objPaymentGateway = ObbeMex.Shared.GetPaymentGatewayList();
                    if (string.IsNullOrEmpty(provider))
                    {
                        provider = TalviNex.OBVATOStaticData.ST_PORTAL_SETTINGS[0].PG_Provider.ToLower();

                    }
                    else
                    {
                        provider = provider.ToLower();
                    }
                    // The gateway is matched by name without regard to case. The provider has to
                    // name a configured gateway, because objPaymentParam is dereferenced when the
                    // parameters are built.
                    TalviNex.Classes.PaymentGateway objPaymentParam = objPaymentGateway.Where(p => p.PaymentGatewayName.ToLower() == provider.ToLower()).FirstOrDefault();
                    if (objPaymentParam != null)
                    {
                        string Payfort_Merchant_IsEnable = string.IsNullOrEmpty(Shared.Value("Payfort_Merchant_IsEnable")) ? "0" : Shared.Value("Payfort_Merchant_IsEnable");
                        // Card details are collected only for the three provider names in this
                        // condition, and for the first of them only when its merchant flag setting
                        // is "1".
                        if ((provider == "payfort" && Payfort_Merchant_IsEnable == "1") || provider == "vistamoney_creditcard" || provider.ToLower() == "paypal")
                        {
                            TalviNex.SabreWebservices.CreditCard ccPayFort = new TalviNex.SabreWebservices.CreditCard();
                            ccPayFort.CardNumber = !string.IsNullOrEmpty(fc["CardNumber"]) ? fc["CardNumber"].ToString() : "";
                            // A single-digit month is padded, so "3" becomes "03".
                            ccPayFort.Expire_Month = !string.IsNullOrEmpty(fc["Expire_Month"]) ? fc["Expire_Month"].ToString().PadLeft(2, '0') : "";
                            if (provider == "vistamoney_creditcard")
                            {
                                ccPayFort.Expire_Year = !string.IsNullOrEmpty(fc["Expire_Year"]) ? fc["Expire_Year"].ToString() : "";
                            }
                            else
                            {
                                // The year is cut to its last two characters for every provider
                                // here except vistamoney_creditcard, which keeps the full value. A
                                // year field shorter than two characters makes Substring throw.
                                ccPayFort.Expire_Year = !string.IsNullOrEmpty(fc["Expire_Year"]) ? fc["Expire_Year"].ToString().Substring(fc["Expire_Year"].ToString().Length - 2) : "";
                            }
                            ccPayFort.CardSecurityCode = !string.IsNullOrEmpty(fc["CVCCode"]) ? fc["CVCCode"].ToString() : "";
                            ccPayFort.NameOnCard = !string.IsNullOrEmpty(fc["NameOnCard"]) ? fc["NameOnCard"].ToString() : "";

                            SessionHelper.SetObjectAsJson(En_Session.CC.ToString(), ccPayFort);
                        }
                    }
                    SessionHelper.SetObjectAsJson("currentpaymentgateway", objPaymentParam);
                    // The parameters start from GetPaymentParameters and then have their module,
                    // totals, redirect and provider keys set here. The cart id is the SearchId, so
                    // the payment can be matched back to this search.
                    Dictionary<string, object> PaymentParameters = GetPaymentParameters();
                    PaymentParameters["paymentgatewayname"] = objPaymentParam.PaymentGatewayName.ToLower();
                    PaymentParameters["nettotal"] = objHotel.TotalPrice;
                    PaymentParameters["CCPaymentamt"] = objPassengerDetailsRequest.CCPayment1Amt;
                    PaymentParameters["PaymentType"] = objPassengerDetailsRequest.PaymentType;
                    PaymentParameters["servicefees"] = objPaymentParam.ServiceFees;
                    PaymentParameters["servicecode"] = "";
                    PaymentParameters["en_stp_module"] = En_STP_Module.Activities;
                    PaymentParameters["redirecturl"] = "/PaymentGateway/ConfirmationWaiting";
                    PaymentParameters["is_migs_sf_apply"] = true;
                    PaymentParameters["Email"] = objPassengerDetailsRequest.Email;
                    PaymentParameters["cartid"] = transection_Id.ToString();
                    PaymentParameters["en_provider"] = En_Provider.Ralvivio.ToString();
                    PaymentParameters["cybersource3"] = "Activities";

                    if (string.IsNullOrEmpty(provider))
                    {
                        provider = TalviNex.OBVATOStaticData.ST_PORTAL_SETTINGS[0].PG_Provider.ToLower();
                    }
                    else
                    {
                        provider = provider.ToLower();
                    }
                    // The working result, the traveller and the gateway parameters are all saved
                    // before the client is sent to /PaymentGateway/Service.
                    SessionHelper.SetObjectAsJson(En_Session.ActivitySelectedResult.ToString(), objHotel);
                    SessionHelper.SetObjectAsJson(En_Session.TravellerDetails.ToString(), objPassengerDetailsRequest);
                    SessionHelper.SetObjectAsJson("pg_parameters", PaymentParameters);
                    return Json(new { Message = "SuccessPaymentGateWayUrl", Url = "/PaymentGateway/Service" });
                }
                else if (objPassengerDetailsRequest.PaymentType == TalviNex.En_PaymentType.OrderOnly)
                {
                    // OrderOnly bookings skip payment and go straight to the confirmation-waiting
                    // step, without saving the traveller or the result here.
                    return Json("SuccessReturnToConfirmationWaiting");
                }
                else
                {
                    if (objPassengerDetailsRequest.PaymentType != En_PaymentType.OrderOnly)
                    {
                        // For other payment types the CC email comes from the corporate's or the
                        // sub-agency's branch. With neither in the session, it keeps any earlier
                        // value.
                        if (HttpContext.Session.GetString(En_Session.CorporateId.ToString()) != null)
                        {
                            Corporate GetCorporate = VALDEDOR.Users.CorporateBL.FetchById(Convert.ToInt32(HttpContext.Session.GetString(En_Session.CorporateId.ToString())));
                            if (GetCorporate.BranchId != null)
                            {
                                BranchMaster GetBranchMaster = VALDEDOR.BranchMasterBL.FetchById(Convert.ToInt32(GetCorporate.BranchId));
                                if (GetBranchMaster != null)
                                {
                                    objPassengerDetailsRequest.CcEmailId = GetBranchMaster.EmailId;
                                }
                            }
                        }
                        else if (HttpContext.Session.GetString(En_Session.SubAgencyId.ToString()) != null)
                        {
                            SubAgency GetSubAgency = VALDEDOR.Users.SubAgencyBL.FetchById(Convert.ToInt32(HttpContext.Session.GetString(En_Session.SubAgencyId.ToString())));
                            if (GetSubAgency.BranchId != null)
                            {
                                BranchMaster GetBranchMaster = VALDEDOR.BranchMasterBL.FetchById(Convert.ToInt32(GetSubAgency.BranchId));
                                if (GetBranchMaster != null)
                                {
                                    objPassengerDetailsRequest.CcEmailId = GetBranchMaster.EmailId;
                                }
                            }
                        }
                    }

                    // The search, the result and the traveller are saved before the credit check,
                    // so they are in the session even when the check fails.
                    SessionHelper.SetObjectAsJson(En_Session.ActivitiesSearch.ToString(), objAS);
                    SessionHelper.SetObjectAsJson(En_Session.ActivitySelectedResult.ToString(), objHotel);
                    SessionHelper.SetObjectAsJson(En_Session.TravellerDetails.ToString(), objPassengerDetailsRequest);
                    // Without a CR voucher, a TAM or TAC group posting NoCreditLimitCheck goes
                    // straight on. Everyone else must pass the balance check, or gets its message
                    // back.
                    if (!IsIncludeCRVoucher)
                    {
                        UserGroup objUserGroup = SessionHelper.GetObjectFromJson<MELTAFEN.Models.UserGroup>(En_Session.UserGroup.ToString());
                        bool NoCreditLimitCheck = fc["NoCreditLimitCheck"].Count <= 0 ? false : Boolean.Parse(fc["NoCreditLimitCheck"][0].ToString());
                        objHotel.IsNoCreditLimitCheck = NoCreditLimitCheck;
                        if (objUserGroup != null && (objUserGroup.GroupType == "TAM" || objUserGroup.GroupType == "TAC") && NoCreditLimitCheck)
                        {
                            return Json("SuccessReturnToConfirmationWaiting");
                        }
                        CRValidation = VALDEDOR.CommonBL.ChekCreaditeBalance(sysInvoiceAmount);
                        if (CRValidation != "Success")
                        {
                            return Json(CRValidation);
                        }
                    }
                    return Json("SuccessReturnToConfirmationWaiting");
                }
            }
            catch (Exception ex)
            {
                Message = "";
                Message = ZentaVik.ErrorHandling.ErrorMessageRoleWise(ZentaVik.ErrorHandling.CustomErrorMessage(TalviNex.En_ExceptionType.UserDefined, MethodBase.GetCurrentMethod(), ex), true);
                return Json(Message);
            }

        }
        /// <summary>
        /// Books the activity after payment. It returns "Success" early for a duplicate process,
        /// and "Fail" when payment verification fails. After a verified card success, or any cheque
        /// or direct deposit, it books, records and notifies. Failures come back as message text,
        /// with errormsg kept in TempData.
        /// </summary>
        public string ConfirmationProcessing(string PaymentSuccess, string paymentType = "CreditCard")
        {
            try
            {
                TalviNex.Activities.ActivitiesSearch objAS = SessionHelper.GetObjectFromJson<TalviNex.Activities.ActivitiesSearch>(En_Session.ActivitiesSearch.ToString());
                TalviNex.Activities.ActivityServiceResult objHotel = SessionHelper.GetObjectFromJson<TalviNex.Activities.ActivityServiceResult>(En_Session.ActivitySelectedResult.ToString());
                TalviNex.Activities.PassengerDetails objPassengerDetailsRequest = SessionHelper.GetObjectFromJson<TalviNex.Activities.PassengerDetails>(En_Session.TravellerDetails.ToString());

                #region BookActivities
                // A duplicate call answers "Success" without booking again.
                if (VALDEDOR.Activities.ActivitiesBL.Is_Duplicate_Process())
                {
                    return "Success";
                }
                string Message = string.Empty;
                bool IsVerify_Payament = false;
                // Payment is verified in B2C mode here, while TravellersBooking checked B2B mode.
                IsVerify_Payament = VALDEDOR.CommonBL.VerifyPayment(En_STP_Module.Activities.ToString(), "B2C");
                if (IsVerify_Payament)
                {
                    // Booking runs when PaymentSuccess parses to true, or for Cheque and
                    // DirectDeposit whatever PaymentSuccess says. Convert.ToBoolean takes "True"
                    // in any case and throws on other text, which the catch handles.
                    if ((!string.IsNullOrEmpty(PaymentSuccess) && Convert.ToBoolean(PaymentSuccess)) || (paymentType == En_PaymentType.Cheque.ToString() || paymentType == En_PaymentType.DirectDeposit.ToString()))
                    {
                        #region GetPostDetails
                        Dictionary<string, string> post = new Dictionary<string, string>();
                        string[] key = Request.Query.Keys.ToArray();
                        for (int predex = 0; predex < Request.Query.Keys.Count - 1; predex++)
                        {
                            post.Add(key[predex].ToString(), Request.Query[key[predex].ToString()]);
                        }
                        #endregion GetPostDetails

                        if (objHotel != null)
                        {
                            // BookActivities works from the session state. The selected result is
                            // re-read afterwards, and then the tour booking is inserted and the
                            // WhatsApp notification is sent.
                            Message = VALDEDOR.Activities.ActivitiesBL.BookActivities(objPassengerDetailsRequest);
                            objHotel = SessionHelper.GetObjectFromJson<TalviNex.Activities.ActivityServiceResult>(En_Session.ActivitySelectedResult.ToString());
                            VALDEDOR.Activities.ActivitiesBL.InsertTourBooking(true);
                            VALDEDOR.WhatsappBL.WhatsappNotify(En_STP_Module.Activities.ToString());
                        }
                        // Only the exact string "true" counts as success. If objHotel was null,
                        // Message stays "" and goes down the failure path.
                        if (Message != "true")
                        {
                            TempData["successmsg"] = TalviNex.Resources.GetResourceString("Common.Error.PaymentSuccessButNotAbleToProceed", true, "B2C");
                            objAS = SessionHelper.GetObjectFromJson<TalviNex.Activities.ActivitiesSearch>(En_Session.ActivitiesSearch.ToString());
                            objAS.ErrorMsg = Message;
                            TalviNex.ProviderError ST_Provider_Error = null;
                            if (SessionHelper.GetObjectFromJson<TalviNex.ProviderError>(En_Session.ST_PROVIDER_ERROR.ToString()) != null)
                            {
                                ST_Provider_Error = SessionHelper.GetObjectFromJson<TalviNex.ProviderError>(En_Session.ST_PROVIDER_ERROR.ToString());
                            }
                            else
                            {
                                ST_Provider_Error = new ProviderError();
                            }
                            ST_Provider_Error.HotelError = "Failed";
                            Message = ErrorHandling.ErrorMessageRoleWise(ErrorHandling.CustomErrorMessage(En_ExceptionType.UserDefined, MethodBase.GetCurrentMethod(), new Exception(Message)), true);
                            return Message;
                        }
                        // The booking is copied into the itinerary cart before "Success" is
                        // returned.
                        ItineraryProcess();
                        TempData["successmsg"] = TalviNex.Resources.GetResourceString("Common.PaymentSuccess");
                        return "Success";
                    }

                }
                else
                {
                    // The "Payment not Tally" error is set only when PaymentSuccess is exactly
                    // "True". "Fail" is returned either way.
                    if (IsVerify_Payament == false && PaymentSuccess == "True")
                        TempData["errormsg"] = "Payment not Tally";
                    TempData.Keep("errormsg");
                    return "Fail";
                }
                #endregion BookActivities
                // Reached when payment was verified but booking did not run. A PaymentSuccess of
                // "False", or the default CreditCard type, gives "Fail". Any other type still runs
                // the itinerary step and returns "Success".
                if (string.Equals(PaymentSuccess, "False", StringComparison.OrdinalIgnoreCase) || paymentType == En_PaymentType.CreditCard.ToString())
                {
                    TempData.Keep("errormsg");
                    return "Fail";
                }
                ItineraryProcess();
                return "Success";
            }
            catch (Exception ex)
            {
                string Message = string.Empty;
                Message = ZentaVik.ErrorHandling.ErrorMessageRoleWise(ZentaVik.ErrorHandling.CustomErrorMessage(TalviNex.En_ExceptionType.UserDefined, MethodBase.GetCurrentMethod(), ex), true);
                TempData["errormsg"] = Message;
                VALDEDOR.ErrorLogBL.LogError(En_STP_Module.Activities, En_ErrorType.PaymentException, Message, true, ex);
                TempData.Keep("errormsg");
                return Message;
            }
        }

        /// <summary>
        /// When LORRADEX_MasterPNR is "1" and the user is not an individual, the session's
        /// itinerary item is added to the itinerary cart once per BookingId. Its ticketing,
        /// passenger and remarks parts are blanked first. Unlike ConfirmationToPdf, it does not set
        /// BookingDiv.
        /// </summary>
        public void ItineraryProcess()
        {
            TalviNex.Activities.ActivitiesSearch objAS = SessionHelper.GetObjectFromJson<TalviNex.Activities.ActivitiesSearch>(En_Session.ActivitiesSearch.ToString());
            #region LORRADEX_ITINERARY
            int IsActiveItineraryAteempt = Convert.ToInt32(string.IsNullOrEmpty(Shared.Value("LORRADEX_MasterPNR")) ? "0" : Shared.Value("LORRADEX_MasterPNR"));

            if (IsActiveItineraryAteempt == 1 && !VALDEDOR.CommonBL.Is_Individual())
            {
                // Runs only when an itinerary item exists in the session and the search asked for
                // itinerary mail. The cart itself must also be in the session, because ItiCart is
                // dereferenced without a check.
                if (HttpContext.Session.GetString(En_Session.ItineraryItem.ToString()) != null && objAS.SendMailForItinerary == true)
                {
                    TalviNex.ItineraryCart.ItineraryCart ItiCart = SessionHelper.GetObjectFromJson<TalviNex.ItineraryCart.ItineraryCart>(En_Session.ItineraryCart.ToString());
                    TalviNex.ItineraryCart.ItineraryItem objItineraryItem = new TalviNex.ItineraryCart.ItineraryItem();
                    objItineraryItem = SessionHelper.GetObjectFromJson<TalviNex.ItineraryCart.ItineraryItem>(En_Session.ItineraryItem.ToString());
                    objItineraryItem.TicketingDiv = "";
                    objItineraryItem.PassengerDiv = "";
                    objItineraryItem.RemarksDiv = "";
                    SessionHelper.SetObjectAsJson(En_Session.ItineraryItem.ToString(), objItineraryItem);

                    if (ItiCart.ItineraryItemList == null)
                    {
                        ItiCart.ItineraryItemList = new List<TalviNex.ItineraryCart.ItineraryItem>();
                    }
                    bool IsDuplicate = true;
                    IsDuplicate = ItiCart.ItineraryItemList.Any(c => c.BookingId == objItineraryItem.BookingId);
                    if (!IsDuplicate)
                    {
                        ItiCart.ItineraryItemList.Add(objItineraryItem);
                    }
                    SessionHelper.SetObjectAsJson(En_Session.ItineraryCart.ToString(), ItiCart);
                }
            }
            #endregion LORRADEX_ITINERARY
        }

        #region addTravellerSearchDetails
        /// <summary>
        /// Adding the data to SearchDetails for Reporting
        /// </summary>
        public void addTravellerSearchDetails(TalviNex.Activities.PassengerDetails objPassengerDetailsRequest)
        {
            // Copies the travel date, passenger name, email, phone and the selected result's
            // TotalPrice onto the reporting row for the stored search. Nothing happens when there
            // is no search, the SearchId is 0 or below, or no row exists.
            try
            {
                TalviNex.Activities.ActivitiesSearch ActivitiesSearch = SessionHelper.GetObjectFromJson<TalviNex.Activities.ActivitiesSearch>(En_Session.ActivitiesSearch.ToString());
                TalviNex.Activities.ActivityServiceResult objservicresult = SessionHelper.GetObjectFromJson<TalviNex.Activities.ActivityServiceResult>(En_Session.ActivitySelectedResult.ToString());
                if (ActivitiesSearch != null && ActivitiesSearch.SearchId > 0)
                {
                    using (MELTAFEN.Data.STPEntities dbcontext = new MELTAFEN.Data.STPEntities())
                    {
                        MELTAFEN.Models.SearchDetails objit = dbcontext.SearchDetails.Where(c => c.SearchId == ActivitiesSearch.SearchId).FirstOrDefault();
                        if (objit != null)
                        {
                            if (!(string.IsNullOrEmpty(ActivitiesSearch.ActivitiesLocations[0].DepartureOn.ToString())))
                            {
                                objit.TravelDate = ActivitiesSearch.ActivitiesLocations[0].DepartureOn;
                            }
                            string Bookingdetail = "";
                            int IntactivityCount = 1;
                            objit.BookingDetail = Bookingdetail;
                            // IntactivityCount is fixed at 1, so PaxDetail is just first and last
                            // name, for example "Ann Lee", with no "+n" suffix.
                            objit.PaxDetail = objPassengerDetailsRequest.FirstName + " " + objPassengerDetailsRequest.LastName + (IntactivityCount > 1 ? " +" + (IntactivityCount - 1).ToString() : "");
                            if (!(string.IsNullOrEmpty(objPassengerDetailsRequest.Email)))
                            {
                                // Email and phone are written only when filled, so earlier values
                                // on the row are not cleared.
                                objit.PG_PaxEmailAddress = objPassengerDetailsRequest.Email;
                            }
                            if (!(string.IsNullOrEmpty(objPassengerDetailsRequest.Phone_PhoneNumber)))
                            {
                                objit.PG_PaxContactNo = objPassengerDetailsRequest.Phone_PhoneNumber;
                            }
                            objit.Amount = objservicresult.TotalPrice;
                            dbcontext.SearchDetails.Update(objit);
                            dbcontext.SaveChanges();
                        }
                    }
                }
            }
            catch
            {
                throw;
            }
        }
        #endregion addTravellerSearchDetails

        #region Get

        /// <summary>
        /// Autocomplete over the stored results' names. It matches case-insensitively on the
        /// trimmed term and removes duplicates. " desert " matches "Desert Safari". With no match
        /// it returns a one-item list holding the localized no-match text.
        /// </summary>
        public JsonResult GetActiveName(string term = "")
        {
            List<string> Hotels = new List<string>();
            string NoRecordFoundMessage = TalviNex.Resources.GetResourceString("Common.AutoComplete.NoMatchFound", false, "All");
            List<TalviNex.Activities.ActivityServiceResult> activityServiceResult = SessionHelper.GetObjectFromJson<List<TalviNex.Activities.ActivityServiceResult>>(En_Session.ActivitySearchResult.ToString());
            try
            {
                IEnumerable<string> ResultActivities = activityServiceResult.Where(c => c.Name != null && c.Name.ToLower().Contains(term.Trim().ToLower())).Select(C => C.Name).Distinct();
                if (ResultActivities.Count() == 0)
                {
                    Hotels.Add(NoRecordFoundMessage);
                }
                return new JsonResult(ResultActivities.ToList().Count == 0 ? Hotels.ToList() : ResultActivities.ToList());
            }
            catch (Exception ex)
            {

                // Any failure, including a missing result list in the session, returns null
                // instead of a JSON list.
                return null;
            }
        }

        #endregion
        #endregion ACTIVITIES BOOKING

        /// <summary>
        /// Fills the ViewBag lists for the traveller form: ISD codes, localized titles, genders and
        /// countries for the current language. Errors are swallowed, so the view renders with
        /// whatever lists were set.
        /// </summary>
        public IActionResult Traveller()
        {
            try
            {
                ViewBag.CountryISDList = GetCountryIsd_Code();
                List<SelectListItem> objTitle = new List<SelectListItem>();
                List<string> objTitleList = new List<string>();
                // Titles come from the En_Title_Sabre_TBO enum names. Each label is looked up as
                // "Common.Title." plus the name, and the name itself is the value.
                objTitleList = Enum.GetNames(typeof(En_Title_Sabre_TBO)).ToList();
                objTitle = objTitleList.Select(
                   s => new SelectListItem { Text = TalviNex.Resources.GetResourceString("Common.Title." + s), Value = s }).ToList();
                ViewBag.PaxTitle = objTitle;

                ViewBag.Gender = Enum.GetNames(typeof(En_Gender)).ToList().Select(s => new SelectListItem { Text = TalviNex.Resources.GetResourceString("Common.Gender." + s), Value = s }).ToList();

                ViewBag.Country = VALDEDOR.CommonBL.FetchCountry(VALDEDOR.CommonBL.GetLanguageId());


            }
            catch (Exception ex)
            {
            }

            return RenderView("Travellers", "Travellers", null);
        }

        /// <summary>
        /// Holds one itinerary segment for FillItineraryCartWithHtml, which fills keyDate and
        /// HtmlString. keyPNRNo is not set in this controller.
        /// </summary>
        public class HtmlDivClass
        {
            public string keyPNRNo { get; set; }
            public DateTime keyDate { get; set; }
            public string HtmlString { get; set; }
        }
    }
}
