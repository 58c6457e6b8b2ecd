/*
 * Emails flight booking documents built from session state or from a stored booking.
 * SendEmailToEmailId takes voucher HTML posted by the client and cleans it with
 * RemoveActiveContent. It saves the result as an HTML file under wwwroot, has SavePrintHtmlPdf
 * convert that file's public URL into a PDF, then passes the shared base name to CommonBL for
 * mailing. SendEmailonPostFlyadealBooking starts from a booking id instead: it fills placeholders
 * in three HTML files written earlier, renders PDFs, picks an email template by user group type
 * and session flags, and sends the mail. ItineraryFlightHotelViewBlock copies the hotel details
 * from the first flight leg into hotel session objects, renders the hotel confirmation view and
 * cuts out its itinerary div. Several actions read the AirSearch, AirResult and
 * NewReservationRequest session entries, so those must already be set.
 */
#region NameSpaces

using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.ViewEngines;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.AspNetCore.Mvc.ViewFeatures;
using Microsoft.AspNetCore.Http;
using ZendeFen.Classes;
using VALDEDOR.Classes;
using VALDEDOR;
using VALDEDOR.Users;
using TalviNex;
using TalviNex.Model;
using TalviNex.SabreWebservices;
using ObbeMex;
using ZentaVik;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Text;
using System.Net.Mail;
using System.IO;
using AngleSharp;
using System.Web;
using Hstp = VALDEDOR.Hotel;
using HotelCommon = VALDEDOR.CommonBL;
using MELTAFEN.Models;
using HtmlAgilityPack;
using Microsoft.Extensions.Configuration;
using static VALDEDOR.CommonBL;

#endregion

namespace ZendeFen.Areas.Flight.Controllers
{    
    public partial class HomeController : BaseController
    {


        #region  SendMail 

        /// <summary>
        /// Send Email to service voucher
        /// </summary>
        /// <param name="sEmailId"></param>
        /// <param name="pcontent1"></param>
        /// <returns></returns>
        public ActionResult SendEmailToEmailId(string sEmailId, string pcontent1)
        {
            // Any failure, including a missing session object, is returned as the exception text
            // with a normal content response rather than an error status.
            try
            {
                // Both session objects are required; if either is absent the dereferences below
                // throw and control moves to the catch.
                AirSearch air=STPSessionHelper.SessionHelper.GetObjectFromJson<AirSearch>(En_Session.AirSearch.ToString());
                AirResult airresult =STPSessionHelper.SessionHelper.GetObjectFromJson<AirResult>(En_Session.AirResult.ToString());
                // Every root-relative Content and Scripts reference in the posted markup is
                // rewritten as a relative path for the saved copy.
                pcontent1 = pcontent1.Replace("/Content", "../../Content");
                pcontent1 = pcontent1.Replace("/Scripts", "../../Scripts");
                // Every reference to responsive.css is pointed at responsiveNotUse.css, so the
                // saved copy does not load the original stylesheet.
                pcontent1 = pcontent1.Replace("responsive.css", "responsiveNotUse.css");
                // The markup is stripped of scripts, frames and event handlers before it is
                // written to disk and fetched again by the PDF converter.
                pcontent1 = RemoveActiveContent(pcontent1);
                // ContentRootPath is joined to "wwwroot" with no separator of its own, so it must
                // already end with one; for SearchId 42 and NewBookingId 7 this yields
                // ...wwwroot\PDF\42_7.pdf.
                string sRequestFile =ZentaVik.HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath+ "wwwroot" + "~/PDF".Replace("~", "").Replace("/", @"\") + @"\" + air.SearchId.ToString()+"_"+ airresult.NewBookingId.ToString() + ".pdf";
                // The HTML is written only when the PDF for this booking does not exist yet; on a
                // repeat call the existing HTML file is kept and converted again below.
                if (!System.IO.File.Exists(sRequestFile))
                {
                    SavePrintHtmlPdf.SaveToHtml(pcontent1, "~/PDF", air.SearchId.ToString() + "_" + airresult.NewBookingId.ToString(), false);
                }

             
                // The base URL comes from the current request's scheme and host, so the converter
                // fetches the HTML from the same site that served this request.
                string httpwr = this.Request.Scheme + System.Uri.SchemeDelimiter + this.Request.Host.ToString();
                string site=  "/PDF/" + air.SearchId.ToString() + "_" + airresult.NewBookingId.ToString() + ".html";
                // The optional storage URL setting is read once; when missing or empty it becomes
                // "".
                string Azure_url = string.IsNullOrEmpty(Shared.Value("AWSS3_OptionalUrl")) ? "" : Shared.Value("AWSS3_OptionalUrl");
                // A missing setting defaults to 1; a non-numeric value makes Convert.ToInt32
                // throw, and the catch returns that message.
                int Azure_IsActive = Convert.ToInt32(string.IsNullOrEmpty(Shared.Value("AWSS3_IsActive")) ? "1" : Shared.Value("AWSS3_IsActive"));
                  
             
                // When an optional URL is configured it replaces the request host as the base, so
                // the HTML is fetched from that location.
                if (!string.IsNullOrEmpty(Azure_url))
                {
                    httpwr = Azure_url;
                }
                var pdfType = 1;
                if (pdfType == 1)
                {
                    // The converter gets the full URL of the saved HTML file and writes the PDF
                    // into ~/PDF under the same base name, which is the file the existence check
                    // above looks for.
                    SavePrintHtmlPdf.HtmlToPdf_Dll(httpwr + site, "~/PDF", air.SearchId.ToString() + "_" + airresult.NewBookingId.ToString());

                }
                else
                {
                    SavePrintHtmlPdf.HtmlToPdf(httpwr + site, "~/PDF", air.SearchId.ToString() + "_" + airresult.NewBookingId.ToString());
                }
                string sSearchId = ""; 
                // This "SearchId_NewBookingId" key is the same base name used for the HTML and PDF
                // files, and it is how the mailer finds them.
                sSearchId = air.SearchId.ToString() + "_" + airresult.NewBookingId.ToString();

                // Sending is delegated to CommonBL with the Flight module and the single recipient
                // address passed in.
                CommonBL.ServiceVoucherToEmail(sSearchId, En_STP_Module.Flight,  sEmailId);
                // The literal text "success" is returned; because failures return the exception
                // message instead, callers tell the two cases apart by the content.
                return Content("success");
            }
            catch (Exception ex)
            {
                // The message is also placed in TempData so the next request can show it.
                TempData["errormsg"] = ex.Message;
                return Content(ex.Message);
            }
        }
        /// <summary>
        /// Removes script elements, embedded frames/objects, event handler attributes and script urls from html.
        /// </summary>
        internal static string RemoveActiveContent(string html)
        {
            // Parsing into a DOM lets elements and attributes be removed structurally rather than
            // by string matching.
            HtmlAgilityPack.HtmlDocument doc = new HtmlAgilityPack.HtmlDocument();
            // A null input is treated as empty markup.
            doc.LoadHtml(html ?? "");
            // Names are compared in lower case; removing base also stops the document from
            // redirecting its relative links elsewhere.
            string[] blocked = { "script", "iframe", "frame", "frameset", "object", "embed", "applet", "base" };
            // The matches are copied with ToList before removal, because removing nodes while
            // enumerating Descendants would change the tree being walked; removing a node also
            // drops its children.
            foreach (var node in doc.DocumentNode.Descendants().Where(n => blocked.Contains(n.Name.ToLowerInvariant())).ToList())
            {
                node.Remove();
            }
            // The attribute pass runs after element removal, so it only visits nodes that
            // survived.
            foreach (var node in doc.DocumentNode.Descendants().ToList())
            {
                // Attributes are copied before iteration for the same reason: removal changes the
                // collection.
                foreach (var attr in node.Attributes.ToList())
                {
                    // The value is entity-decoded, every character at or below space is dropped,
                    // and the result is lower-cased, so " JaVa&#x09;Script:x" becomes
                    // "javascript:x" and is caught by the check below.
                    string val = new string(HtmlEntity.DeEntitize(attr.Value ?? "").Where(c => c > ' ').ToArray()).ToLowerInvariant();
                    // Any attribute whose name starts with "on" is removed whatever its value;
                    // other attributes are removed only when the normalized value starts with a
                    // script scheme.
                    if (attr.Name.StartsWith("on", StringComparison.OrdinalIgnoreCase) || val.StartsWith("javascript:") || val.StartsWith("vbscript:"))
                    {
                        attr.Remove();
                    }
                }
            }
            // The whole serialized document is returned; an empty or null input produces an empty
            // string.
            return doc.DocumentNode.OuterHtml;
        }
        #endregion
        /// <summary>
        /// Render view to string
        /// </summary>
        /// <returns></returns>
        public string RenderViewToString()
        {
            // The view is rendered with a newly created, empty PassengerDetailsRequest, so it only
            // sees default values.
            var model = new PassengerDetailsRequest();// your model
            this.ViewData.Model = model;
            using (var sw = new StringWriter())
            {
                try
                {
                    // FindView is called with isMainPage false, so _ViewStart pages are not
                    // applied to this render.
                    var viewEngine = this.HttpContext.RequestServices.GetService(typeof(ICompositeViewEngine)) as ICompositeViewEngine;
                    // If the view is not found, viewResult.View is null and the render below
                    // throws; the catch then turns that into a "Failed - " string.
                    var viewResult = viewEngine.FindView(this.ControllerContext, "Reservation/_ReservationMailer", false);
                    var viewContext = new ViewContext(this.ControllerContext, viewResult.View, this.ViewData, this.TempData, sw, new HtmlHelperOptions());// a new view context)
                    // The asynchronous render is blocked on synchronously so the method can return
                    // a plain string.
                    viewResult.View.RenderAsync(viewContext).GetAwaiter().GetResult();
                    return sw.GetStringBuilder().ToString();
                }
                catch (Exception ex)
                {
                    // Errors are returned in the string, prefixed with "Failed - ", instead of
                    // being thrown, so callers must check the text.
                    return "Failed - " + ex.Message;
                }
            }
        }
        /// <summary>
        /// Builds the itinerary block for the hotels booked along with the flight.
        /// </summary>
        /// <returns></returns>
        public string ItineraryFlightHotelViewBlock()
        {
            // When the first flight leg has no hotels the method returns an empty string.
            string itineraryHtml = "";
            try
            {
                AirResult airresult = STPSessionHelper.SessionHelper.GetObjectFromJson<AirResult>(En_Session.AirResult.ToString());
                PassengerDetailsRequest reservationRequest = STPSessionHelper.SessionHelper.GetObjectFromJson<PassengerDetailsRequest>(En_Session.NewReservationRequest.ToString());
                TalviNex.SabreWebservices.Air.PNR_info pnrInfo = STPSessionHelper.SessionHelper.GetObjectFromJson<TalviNex.SabreWebservices.Air.PNR_info>(En_Session.PNR_info.ToString());
                TalviNex.Hotel.Hotel_Search_RQ hotelSearch = new TalviNex.Hotel.Hotel_Search_RQ();
                TalviNex.Hotel.Hotel_RoomDetail_Result roomDetailResult = new TalviNex.Hotel.Hotel_RoomDetail_Result();
                TalviNex.Hotel.PassengerDetailsRequest hotelPassengers = new TalviNex.Hotel.PassengerDetailsRequest();
                string divItinerary = "";
                // Only the hotels attached to the first AirResultFromTo entry are used; a null
                // list there throws and the catch returns the message as the HTML.
                if (airresult.AirResultFromTo.Count > 0 && airresult.AirResultFromTo[0].HotelDetails != null && airresult.AirResultFromTo[0].HotelDetails.Count > 0)
                {
                    // One Room is added for each hotel entry, in list order.
                    hotelSearch.RoomDetail = new List<TalviNex.Hotel.Room>();
                    for (int i = 0; i < airresult.AirResultFromTo[0].HotelDetails.Count(); i++)
                    {
                        List<HotelDetails> hotelDetails = airresult.AirResultFromTo[0].HotelDetails;
                        hotelPassengers.PaymentType = reservationRequest.PaymentType;
                        // Each pass replaces the passenger list with a single blank passenger, so
                        // after the loop it always holds exactly one.
                        hotelPassengers.PassengerDetails = new List<TalviNex.Hotel.PassengerDetails>();
                        TalviNex.Hotel.PassengerDetails passenger = new TalviNex.Hotel.PassengerDetails();
                        passenger.FirstName = "";
                        passenger.SurName = "";
                        hotelPassengers.PassengerDetails.Add(passenger);
                        // The check-in, check-out and night values on the search are overwritten
                        // on every pass, so they end up holding the last hotel's values.
                        hotelSearch.CheckInDate = hotelDetails[i].Checkin_Date;
                        hotelSearch.CheckOutDate = hotelDetails[i].Checkout_Date;
                        hotelSearch.Night = hotelDetails[i].Nights;
                        TalviNex.Hotel.Room room = new TalviNex.Hotel.Room();
                        room.Room_BookingDetail = new TalviNex.Hotel.Room_BookingDetail();
                        room.Room_BookingDetail.Selected_RoomTypeName = hotelDetails[i].RoomType;
                        room.Room_BookingDetail.Selected_RateBasisName = hotelDetails[i].RoomBasis;
                        room.Room_BookingDetail.Confirm_BookingReferenceNo = hotelDetails[i].ConfirmationNo;
                        // The same confirmation number is stored as both the booking reference and
                        // the booking code.
                        room.Room_BookingDetail.Confirm_BookingCode = hotelDetails[i].ConfirmationNo;
                        room.Room_BookingDetail.CancellationRules = new List<string>();
                        // The hotel's tariff notes become its only cancellation rule.
                        room.Room_BookingDetail.CancellationRules.Add(hotelDetails[i].TariffNotes);
                        room.Room_BookingDetail.Selected_SabreHotelPNRNo = airresult.PNRNo;
                        room.Room_BookingDetail.Selected_SabrePaymentText = hotelDetails[i].SabrePaymentText;
                        room.Room_BookingDetail.Selected_SabreHotelAmountText = hotelDetails[i].SabreHotelAmountText;
                        room.Room_BookingDetail.Selected_SabreHotelStatus = hotelDetails[i].SabreHotelStatus;
                        room.Room_BookingDetail.Selected_SabreHotelPhone = hotelDetails[i].SabreHotelPhone;
                        room.Room_BookingDetail.Selected_NoOfNIghts = hotelDetails[i].Nights;
                        room.Room_BookingDetail.Selected_CheckInDate = hotelDetails[i].Checkin_Date;
                        room.Room_BookingDetail.Selected_CheckOutDate = hotelDetails[i].Checkout_Date;
                        // Confirm_Status is set only on an exact, case-sensitive "Confirmed"
                        // match; any other status leaves its default value.
                        if (hotelDetails[i].SabreHotelStatus == "Confirmed")
                        {
                            room.Room_BookingDetail.Confirm_Status = true;
                        }
                        // A new HotelDetail is created on each pass; each room keeps its own
                        // through the assignment below, while roomDetailResult ends up holding the
                        // last one.
                        roomDetailResult.HotelDetail = new TalviNex.Hotel.Hotel_Search_Result();
                        roomDetailResult.HotelDetail.Address = hotelDetails[i].Address;
                        roomDetailResult.HotelDetail.HotelPhone = hotelDetails[i].Phone;
                        roomDetailResult.HotelDetail.HotelChainCode = hotelDetails[i].Chain;
                        // The chain name falls back to the chain code and is replaced by the
                        // looked-up name only when a code is present; the returned chain is
                        // dereferenced directly.
                        roomDetailResult.HotelDetail.HotelChainName = roomDetailResult.HotelDetail.HotelChainCode;
                        if (!string.IsNullOrEmpty(roomDetailResult.HotelDetail.HotelChainCode))
                        {
                            HotelChain hotelChain = Hstp.HotelCommonBL.GetHotelChainByCode(roomDetailResult.HotelDetail.HotelChainCode);
                            roomDetailResult.HotelDetail.HotelChainName = hotelChain.ChainName;
                        }
                        roomDetailResult.HotelDetail.HotelName = hotelDetails[i].HotelName;
                        roomDetailResult.HotelDetail.FirstLocation = hotelDetails[i].FirstLocation;
                        room.HotelDetail = roomDetailResult.HotelDetail;
                        hotelSearch.RoomDetail.Add(room);
                    }
                    // The search is tagged with OBVATOStaticData.SABRECode as its current service
                    // code.
                    hotelSearch.CurrentServiceCode = OBVATOStaticData.SABRECode;
                    // The three hotel objects are stored under hotel session keys before the
                    // confirmation view is rendered with a null model.
                    STPSessionHelper.SessionHelper.SetObjectAsJson(En_Session.HotelSearchRequest.ToString(), hotelSearch);
                    STPSessionHelper.SessionHelper.SetObjectAsJson(En_Session.HotelRoomDetailResult.ToString(), roomDetailResult);
                    STPSessionHelper.SessionHelper.SetObjectAsJson(En_Session.HotelPassengerDetailsRequest.ToString(), hotelPassengers);
                    string confirmationHtml = Helper.viewtostring(this, "~/Areas/Hotel/Views/Home/Confirmation/LORRADEX/Confirmation.cshtml", null);
                    HtmlAgilityPack.HtmlDocument htmlDocument = new HtmlAgilityPack.HtmlDocument();
                    htmlDocument.LoadHtml(confirmationHtml);
                    // GetElementbyId returns null when no divItinerary element exists, which
                    // throws here and leads to the catch.
                    divItinerary = htmlDocument.GetElementbyId("divItinerary").OuterHtml;
                    itineraryHtml = divItinerary;
                }
                return itineraryHtml;
            }
            catch (Exception ex)
            {
                // On failure the exception message is returned in place of the HTML.
                itineraryHtml = ex.Message;
                return itineraryHtml;
            }
        }
        #region Email Booking through PG Itinerary (ReservationNew)

        /// <summary>
        /// Models the open reservation.
        /// </summary>
        /// <returns></returns>
        public ActionResult ReservationNew()
        {
            return RenderView("Reservation", "ReservationNew");
        }
        /// <summary>
        /// Knets the response.
        /// </summary>
        /// <returns></returns>
        public ActionResult knetResponse()
        {
            // Returned as a partial view, so no layout is applied.
            return PartialView("Reservation/KnetResponse");
        }
        /// <summary>
        /// Callback Captcha google V3 hash method.
        /// </summary>
        /// <param name="responcehash"></param>
        /// <returns></returns>
        public string AuthenticateCaptchaV3(string responcehash, string requestaction)
        {
            // Verification is delegated to CommonBL with the client token and the expected action
            // name.
            return CommonBL.AuthenticateCaptchaV3(responcehash, requestaction);
        }
        /// <summary>
        /// Send Email on post flyadel
        /// </summary>
        /// <param name="_BookingID"></param>
        /// <returns></returns>
        public ActionResult SendEmailonPostFlyadealBooking(int _BookingID)
        {
            // ajaxResponse is never changed, so every JSON reply carries an empty msg.
            string ajaxResponse = "";
            string status = "success";
            try
            {

                // A missing booking makes later dereferences throw; the outer catch swallows the
                // exception and the action returns null.
                BookMaster _BM = BookingBL.FethBy_bookingId(_BookingID);

                List<BookPaxDetails> bookPaxDetails = BookingBL.FetchBooking_PaxDetails(_BookingID);
                // A null UserId is treated as 0 for the user and group lookups.
                int UserId = _BM.UserId == null ? 0 : (int)_BM.UserId;
                vw_Users users = UsersBL.FetchUserByUserId(UserId);
                UserGroup _UG = UserGroupBL.FetchUserGroupByUserId(UserId);
                string httpwr = this.Request.Scheme + System.Uri.SchemeDelimiter + this.Request.Host.ToString();
                var pdfType = 1;
                var Azure_url = string.IsNullOrEmpty(Shared.Value("AWSS3_OptionalUrl")) ? "" : Shared.Value("AWSS3_OptionalUrl");
                int Azure_IsActive = Convert.ToInt32(string.IsNullOrEmpty(Shared.Value("AWSS3_IsActive")) ? "1" : Shared.Value("AWSS3_IsActive"));
                   
             
                // The three HTML files share the booking id as their name; for booking 123 these
                // are /PDF/123.html, /SalesSlips/123.html and
                // /Itinerary/MasterPNRTransections/123.html.
                string adminhtmlsite = "/PDF/" + _BookingID.ToString() + ".html";
                string salessliphtmlsite = "/SalesSlips/" + _BookingID.ToString() + ".html";
                string supplierhtmlsite = "/Itinerary/MasterPNRTransections/" + _BookingID.ToString() + ".html";
                // The wait setting defaults to 1; any value of 2 or less, the default included,
                // blocks this thread for 30 seconds before the files are read, and larger values
                // skip the wait.
                int TimeDelay = Convert.ToInt32(string.IsNullOrEmpty(Shared.Value("FlyaDeal_Booking_WaitingTime")) ? "1" : Shared.Value("FlyaDeal_Booking_WaitingTime"));
                if (TimeDelay <= 2)
                {
                    Thread.Sleep(30000);
                }
                // Each file is read, its PNRPENDING and STATUSPENDING markers are replaced with
                // the booking's PNR and "Success", and the file is written back; a missing file
                // throws and the action returns null.
                string adminhtmlcontent = System.IO.File.ReadAllText(ZentaVik.HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + adminhtmlsite.Replace("~", "").Replace("/", @"\"));
                adminhtmlcontent = adminhtmlcontent.Replace("PNRPENDING", _BM.PNRNo).Replace("STATUSPENDING", "Success");
                System.IO.File.WriteAllText(ZentaVik.HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + adminhtmlsite.Replace("~", "").Replace("/", @"\"), adminhtmlcontent);
                string salesslipcontent = System.IO.File.ReadAllText(ZentaVik.HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + salessliphtmlsite.Replace("~", "").Replace("/", @"\"));
                salesslipcontent = salesslipcontent.Replace("PNRPENDING", _BM.PNRNo).Replace("STATUSPENDING", "Success");
                System.IO.File.WriteAllText(ZentaVik.HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + salessliphtmlsite.Replace("~", "").Replace("/", @"\"), salesslipcontent);
                string salesslipsuppliercontent = System.IO.File.ReadAllText(ZentaVik.HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + supplierhtmlsite.Replace("~", "").Replace("/", @"\"));
                salesslipsuppliercontent = salesslipsuppliercontent.Replace("PNRPENDING", _BM.PNRNo).Replace("STATUSPENDING", "Success");
                System.IO.File.WriteAllText(ZentaVik.HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + supplierhtmlsite.Replace("~", "").Replace("/", @"\"), salesslipsuppliercontent);

                if (!string.IsNullOrEmpty(Azure_url))
                {
                    httpwr = Azure_url;
                }
                // Only the admin and sales-slip HTML files are turned into PDFs here; the supplier
                // file is patched but not converted.
                if (pdfType == 1)
                {
                    SavePrintHtmlPdf.HtmlToPdf_Dll(httpwr + adminhtmlsite, "~/PDF", _BookingID.ToString());
                    SavePrintHtmlPdf.HtmlToPdf_Dll(httpwr + salessliphtmlsite, "~/SalesSlips", _BookingID.ToString());

                }
                else
                {
                    SavePrintHtmlPdf.HtmlToPdf(httpwr + adminhtmlsite, "~/PDF", _BookingID.ToString());
                    SavePrintHtmlPdf.HtmlToPdf(httpwr + salessliphtmlsite, "~/SalesSlips", _BookingID.ToString());

                }
                // The contact fetched with arguments -1 and 0 supplies the recipient or BCC
                // address and the body contact name; a second contact below supplies the subject's
                // company name.
                BookingContact bcontact = CommonBL.Get_BookingContact(-1, 0);

                // Send Email logic

                EmailTemplates etemplate = new EmailTemplates();
                // When no user record exists the group type is "", which takes the first branch.
                string Group_Type = users == null ? "" : users.GroupType;
                // Every group type other than WLK uses the standard booking template.
                if (Group_Type != "WLK")//always admin email pdf
                {
                    etemplate = EmailTemplatesBL.FetchByEmailType("Flight_Booking_Email");
                }
                else
                {
                    // The B2C flag is read from session text; a value that is not boolean text
                    // makes Convert.ToBoolean throw.
                    if ((HttpContext.Session.GetString(En_Session.IsB2CBooking.ToString()) != null) && (Convert.ToBoolean(HttpContext.Session.GetString(En_Session.IsB2CBooking.ToString()))))
                    {
                        bool isVALID = false;
                        if (bookPaxDetails != null && bookPaxDetails.Count > 0)
                        {
                            // The booking counts as valid only when every passenger has a ticket
                            // number; a null or empty passenger list leaves it false.
                            isVALID = bookPaxDetails.All(x => !string.IsNullOrEmpty(x.TicketNo));
                        }
                        var _NewReservationRequest = STPSessionHelper.SessionHelper.GetObjectFromJson<PassengerDetailsRequest>(En_Session.NewReservationRequest.ToString());
                        // The failure template is chosen when the id is 0 or when tickets are
                        // missing on a non-deposit booking; this branch takes the payment type
                        // from the session request, while the non-B2C branch below takes it from
                        // the stored booking.
                        if (string.IsNullOrEmpty(_BookingID.ToString()) || _BookingID.ToString() == "0" || (!isVALID && _NewReservationRequest.PaymentType != En_PaymentType.Deposit))
                        {
                            etemplate = EmailTemplatesBL.FetchByEmailType("Flight_PGSuccesss_BookingFailed_Mail");
                        }
                        else
                        {
                            etemplate = EmailTemplatesBL.FetchByEmailType("Flight_Booking_EmailB2C");
                        }
                    }
                    else
                    {
                        bool isVALID = false;
                        if (bookPaxDetails != null && bookPaxDetails.Count > 0)
                        {
                            isVALID = bookPaxDetails.All(x => !string.IsNullOrEmpty(x.TicketNo));
                        }
                        var _NewReservationRequest = STPSessionHelper.SessionHelper.GetObjectFromJson<PassengerDetailsRequest>(En_Session.NewReservationRequest.ToString());
                        if (string.IsNullOrEmpty(_BookingID.ToString()) || _BookingID.ToString() == "0" || (!isVALID && _BM.PaymentType.ToString() != En_PaymentType.Deposit.ToString()))
                        {
                            etemplate = EmailTemplatesBL.FetchByEmailType("Flight_PGSuccesss_BookingFailed_Mail");
                        }
                        else
                        {
                            etemplate = EmailTemplatesBL.FetchByEmailType("Flight_Booking_EmailB2C_OrderOnly");
                        }
                    }
                }
                // A missing template is replaced with an empty one, so the subject and body fall
                // back to their defaults below.
                if (etemplate == null)
                {
                    etemplate = new EmailTemplates();
                }
                // Slot 0 holds the lead passenger's address and slot 1 may hold the booking
                // contact; empty slots are filtered out when the list is joined later.
                string[] emailid = new string[3];
                string[] bccmidid = new string[2];
                // The first passenger supplies the name and address; an empty passenger list
                // throws here and the action returns null.
                string strUserName = bookPaxDetails.FirstOrDefault().FirstName + " " + bookPaxDetails.FirstOrDefault().LastName;
                emailid[0] = bookPaxDetails.FirstOrDefault().Email.Trim();

                // With the BCC setting at "1", bookings with neither a corporate nor a sub-agency
                // id put the contact in BCC and all others put it in the To list; any other value
                // always puts it in the To list.
                string BCC_EmailaddressSent = string.IsNullOrEmpty(Shared.Value("B2C_BCCEmailaddress")) ? "0" : Shared.Value("B2C_BCCEmailaddress");
                if (BCC_EmailaddressSent == "1")
                {
                    if (!_BM.CorporateId.HasValue && !_BM.SubAgencyId.HasValue)
                    {
                        bccmidid[0] = bcontact.Email;
                    }
                    else
                    {
                        emailid[1] = bcontact.Email;
                    }

                }
                else
                {
                    emailid[1] = bcontact.Email;
                }
                string strSubject = string.IsNullOrEmpty(etemplate.Subject) ? "" : etemplate.Subject;
                // An empty subject becomes the #CompanyName# placeholder, which is replaced
                // further down.
                if (string.IsNullOrEmpty(strSubject))
                {
                    strSubject = "#CompanyName#";
                }
                // For issued tickets the passenger name and master PNR are appended directly, so
                // subject "Booking" becomes "BookingAnn Lee -X1Y2Z3".
                if (_BM.Air_IsTicketIssued != null)
                {
                    if (_BM.Air_IsTicketIssued == true)
                    {
                        string ticketPNR = "";
                        ticketPNR = bookPaxDetails.FirstOrDefault().FirstName + " " + bookPaxDetails.FirstOrDefault().LastName + " -" + _BM.MasterPNRNo;
                        strSubject = strSubject + ticketPNR;
                    }
                }
                string strContent = string.IsNullOrEmpty(etemplate.Body) ? "" : etemplate.Body.ToString();
                // Template placeholders are replaced in turn with the passenger name, the contact
                // name, the attachment text resource and the portal's company name.
                strContent = strContent.Replace("#UserName#", strUserName);
                strContent = strContent.Replace("#BookingContactName#", bcontact.Name);
                strContent = strContent.Replace("#body#", Resources.GetResourceString("Common.attachment"));
                strContent = strContent.Replace("#CompanyName#", PortalSettingsBL.PortalSettings_User("").CompanyName);
                bool isbccids = false;
                // Bookings with no user, or with neither a corporate nor a sub-agency id, get the
                // rendered reservation template appended to the body.
                if (_BM.UserId == null || _BM.UserId == 0)
                {
                    isbccids = true;
                }
                if (isbccids || (_BM.CorporateId == null && _BM.SubAgencyId == null))
                {
                    var _PerReservationRequest = STPSessionHelper.SessionHelper.GetObjectFromJson<PassengerDetailsRequest>(En_Session.NewReservationRequest.ToString());
                    string htmlReservation = Helper.viewtostring(this, "~/Areas/Flight/Views/Home/Reservation/ReservationEmailTemplate.cshtml", _PerReservationRequest);
                    string strtemplatebody = "";
                    try
                    {
                        // PreMailer moves the CSS rules into inline style attributes; if that
                        // fails, the raw rendered HTML is used instead.
                        var inlineResult = PreMailer.Net.PreMailer.MoveCssInline(html: htmlReservation);
                        strtemplatebody = inlineResult.Html;
                    }
                    catch (Exception)
                    {
                        strtemplatebody = htmlReservation;
                    }

                    strContent += strtemplatebody;
                }

                // An attachment array exists only when the user has a group; its single slot stays
                // null when the PDF file is missing.
                Attachment[] attFile = null;
                if (_UG != null)
                {
                    attFile = new Attachment[1];
                    string pdfPath = ZentaVik.HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "~/PDF".Replace("~", "").Replace("/", @"\") + @"\" + _BookingID.ToString() + ".pdf";
                    if (System.IO.File.Exists(pdfPath))
                    {
                        attFile[0] = new System.Net.Mail.Attachment(pdfPath);
                        // The attachment is sent under a fixed display name rather than the
                        // booking id file name.
                        attFile[0].Name = "AirBookingDetails.pdf";
                    }

                }
                BookingContact bcontact1 = CommonBL.Get_BookingContact(1, 0);
                // The subject's #CompanyName# placeholder is filled from the contact fetched with
                // arguments 1 and 0.
                strSubject = string.IsNullOrEmpty(strSubject) ? "" : strSubject.Replace("#CompanyName#", bcontact1.Name);

                string strxml = "";
                string strxml_json = "";
                // The lead passenger's name and the booking id are passed to the voucher mailer
                // below.
                strxml = bookPaxDetails.FirstOrDefault().FirstName + " " + bookPaxDetails.FirstOrDefault().LastName;
                strxml_json = _BookingID.ToString();
                string emailids = "";
                // The non-empty recipient addresses are joined into one comma-separated string.
                emailids = string.Join(",", emailid.Where(l => !String.IsNullOrEmpty(l)).Select(l => l));
                // Only non-deposit bookings get the voucher mail through CommonBL.
                if (_BM.PaymentType.ToString() != En_PaymentType.Deposit.ToString())
                {
                    CommonBL.ServiceVoucherToEmailFlyadeal(strxml, strxml_json, En_STP_Module.Flight, _BookingID, emailids);
                }
                // Live bookings also trigger a separate credentials email for this booking.
                if (CommonBL.Is_LiveBooking())
                {
                    CommonBL.BookingLiveCredentialToEmail(_BookingID);
                }
                bool istopsend = false;
                if (_UG == null)
                {
                    istopsend = true;
                }
                // When a user group exists and the booking has a corporate or sub-agency id, the
                // action returns here and the mail below is not sent.
                if (!istopsend)
                {
                    if (_BM.CorporateId != null || _BM.SubAgencyId != null)
                    {
                        return Json(new { status = status, msg = ajaxResponse });
                    }
                }
                // Setting Error_EmailLog to 1 turns on logging of the mail content before sending
                // and of the outcome afterwards.
                int Condition = Convert.ToInt32(string.IsNullOrEmpty(Shared.Value("Error_EmailLog")) ? "0" : Shared.Value("Error_EmailLog").ToString());
                if (Condition == 1)
                {
                    ErrorLogBL.MyLog(strSubject, strContent, "Email_", "Function", null);
                }
                try
                {

                    // A send failure is only logged, and the action still replies with status
                    // "success".
                    ZentaVik.Utility.SendMail(strContent, emailid, strSubject, attFile, "", bccmidid);
                    if (Condition == 1)
                    {
                        ErrorLogBL.MyLog(strSubject, strContent, "Email_Send_", "Success");
                    }
                }
                catch (Exception ex)
                {
                    if (Condition == 1)
                    {
                        ErrorLogBL.MyLog(strSubject, ex.Message, "Email_Send_", "Fail", ex);
                    }
                }
                return Json(new { status = status, msg = ajaxResponse });


            }
            catch (Exception)
            {
            }
            // Reached only after the outer catch swallows an exception, so the caller receives
            // null instead of JSON.
            return null;
        }
        #endregion Email Booking through PG Itinerary (ReservationNew)

    }
}
