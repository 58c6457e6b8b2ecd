/*
 * Handles the insurance steps after booking. SendEmailToEmailId turns the confirmation page HTML
 * into a PDF and mails it with the policy attached, and DownloadPolicy streams the stored policy.
 * ItineraryProcess and FillItineraryCartWithHtml place the booking in the session itinerary cart
 * and mail a combined itinerary to the passenger. Most methods read the search request saved in
 * session under En_Session.InsSearchRQ, so it must be present first. Its SearchId and NewBookingId
 * joined by an underscore name each generated file. A PDF is made by saving HTML under wwwroot and
 * then converting that page fetched from this host, or from the AWSS3_OptionalUrl base when that
 * key is set.
 */
using VALDEDOR;
using VALDEDOR.Insurance;
using TalviNex;
using TalviNex.Insurance;
using TalviNex.ItineraryCart;
using ZendeFen.Classes;
using VALDEDOR.Classes;
using ZendeFen.Models;
using ZentaVik;
using System;
using System.Collections.Generic;
using System.Net.Mail;
using System.Net.Mime;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.ModelBinding;
using Microsoft.AspNetCore.Mvc.ViewEngines;
using Microsoft.AspNetCore.Http.Extensions;
using System.IO;
using System.Linq;
using Microsoft.AspNetCore.Mvc.Rendering;
using System.Web;
using Microsoft.AspNetCore.Routing;
using STPSessionHelper;
using ObbeMex;
using HtmlAgilityPack;

namespace ZendeFen.Areas.Insurance.Controllers
{
    public partial class HomeController : BaseController
    {
        #region Methods:Public


        /// <summary>
        /// Takes the voucher HTML posted from the page and needs the search request and selected
        /// product in session. The relative /Content and /Scripts paths are rewritten with "../../"
        /// so the HTML saved inside the PDF folder still finds those folders. responsive.css is
        /// swapped for responsiveNotUse.css before saving.
        /// </summary>
        public ActionResult SendEmailToEmailId(string sEmailId, string pcontent1)
        {
            try
            {
                Ins_Search_RQ objRQ = SessionHelper.GetObjectFromJson<Ins_Search_RQ>(En_Session.InsSearchRQ.ToString());
                Ins_Product_Quotation objPQ = SessionHelper.GetObjectFromJson<Ins_Product_Quotation>(En_Session.SELECTED_PRODUCT.ToString());
                //To Send Voucher HTML AS PDFContent
                pcontent1 = pcontent1.Replace("/Content", "../../Content");
                pcontent1 = pcontent1.Replace("/Scripts", "../../Scripts");
                pcontent1 = pcontent1.Replace("responsive.css", "responsiveNotUse.css");
                pcontent1 = ZendeFen.Areas.Flight.Controllers.HomeController.RemoveActiveContent(pcontent1);
                // The HTML is saved only when a file named after NewBookingId with a .pdf
                // extension is not already in wwwroot's PDF folder.
                string Filepath1 = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "~/PDF".Replace("~", "").Replace("/", "\\") + "\\" + objRQ.NewBookingId.ToString() + ".pdf";
                if (!System.IO.File.Exists(Filepath1))
                {
                    SavePrintHtmlPdf.SaveToHtml(pcontent1, "~/PDF".ToString(), objRQ.SearchId.ToString() + "_" + objRQ.NewBookingId.ToString(), false, En_DocumentName.NLS_Confirmation_Request);
                }
                string domain = this.Request.Scheme + System.Uri.SchemeDelimiter + this.Request.Host.ToString();
                string Url = "/PDF/" + objRQ.SearchId.ToString() + "_" + objRQ.NewBookingId.ToString() + ".html";
                string Url1 = string.IsNullOrEmpty(Shared.Value("AWSS3_OptionalUrl")) ? "" : Shared.Value("AWSS3_OptionalUrl");
                int awss3 = Convert.ToInt32(string.IsNullOrEmpty(Shared.Value("AWSS3_IsActive")) ? "1" : Shared.Value("AWSS3_IsActive"));
                if (!string.IsNullOrEmpty(Url1))
                {
                    domain = Url1;
                }

                int NLS_SSRS = 1;
                if (NLS_SSRS == 1)
                {
                    SavePrintHtmlPdf.HtmlToPdf_Dll(domain + Url, "~/PDF", objRQ.SearchId.ToString() + "_" + objRQ.NewBookingId.ToString(), 0);
                }
                else
                {
                    SavePrintHtmlPdf.HtmlToPdf(domain + Url, "~/PDF", objRQ.SearchId.ToString() + "_" + objRQ.NewBookingId.ToString());
                }
                bool isIxdalinTakaful = false;
                // Only for the IXDALINTAKAF supplier is a separate policy PDF built from the
                // Takaful template. Whether it succeeds decides which file fills the first
                // attachment slot.
                if (objPQ.Service_Provider.Trim() == En_InsuranceSupplier.IXDALINTAKAF.ToString())
                {
                    isIxdalinTakaful = IxdalinGenratePolicy_Pdf(objRQ.SearchId.ToString() + "_" + objRQ.NewBookingId.ToString());
                }
                // The stored policy PDF for SelectedProduct.PolicyId goes into slot 0 under a
                // fixed file name, but only when a stream comes back.
                MemoryStream pdf = InsBookingBL.GetPDFStream(objRQ.SelectedProduct.PolicyId);
                Attachment[] attachment = new Attachment[2];
                if (pdf != null)
                {           
                    ContentType cc = new ContentType(System.Net.Mime.MediaTypeNames.Application.Pdf);
                    attachment[0] = new Attachment(pdf, cc);
                    attachment[0].Name = "AXA_Policy.pdf";
                }
                // When the Takaful PDF was produced and exists on disk, it replaces slot 0, so at
                // most one policy file is attached. Slot 1 is never filled in this method.
                if (isIxdalinTakaful)
                {
                    string Filepath = (HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "~/InsurancePDF".Replace("~", "").Replace("/", "\\") + "\\" + objRQ.SearchId.ToString() + "_" + objRQ.NewBookingId.ToString() + ".pdf").Replace('\\', System.IO.Path.DirectorySeparatorChar);
                    if (System.IO.File.Exists(Filepath))
                    {
                        attachment[0] = new Attachment(Filepath);
                        attachment[0].Name = "Ixdalin Takaful Insurance.pdf";
                    }
                }
                string filePath1 = "";
                filePath1 = objRQ.SearchId.ToString() + "_" + objRQ.NewBookingId.ToString();
                // The voucher is mailed under the Flight module using the base name
                // SearchId_NewBookingId. The reply is the text "success", or on failure the
                // exception message, which is also stored in TempData["errormsg"].
                CommonBL.ServiceVoucherToEmail(filePath1, En_STP_Module.Flight, sEmailId, attachment, "");
                return Content("success");
            }
            catch (Exception ex)
            {
                TempData["errormsg"] = ex.Message;
                return Content(ex.Message);
            }

        }
        /// <summary>
        /// Streams the policy PDF for the insurance booking id held in session as a download. A
        /// missing session value becomes 0 through Convert.ToInt32.
        /// </summary>
        public FileStreamResult DownloadPolicy()
        {
            MemoryStream pdf = InsBookingBL.GetPDFStream(Convert.ToInt32(this.HttpContext.Session.GetString(En_Session.InsuranceBookingID.ToString())));
            return new FileStreamResult(pdf, "application/pdf") { FileDownloadName = "AXA_Policy.pdf" };
        }
        /// <summary>
        /// Writes the chosen flag to both the Mobile_Desktop and isMobile session keys, then
        /// redirects to the same scheme, host and path. Request.Path excludes the query string, so
        /// the redirect drops it.
        /// </summary>
        public ActionResult ChangeVersion(int IsMobile)
        {
            HttpContext.Session.SetString(En_Session.Mobile_Desktop.ToString(), IsMobile.ToString());
            HttpContext.Session.SetString(En_Session.isMobile.ToString(), IsMobile.ToString());
            return Redirect((Request.Scheme + "://" + Request.Host.ToString() + Request.Path).ToString());
        }

        /// <summary>
        /// Adds the flight itinerary item from session to the session itinerary cart. All of these
        /// must hold: LORRADEX_MasterPNR equals 1, the user belongs to a user group and is not an
        /// individual, a flight item is in session, and the search asked for an itinerary mail.
        /// </summary>
        public void ItineraryProcess()
        {
            Ins_Search_RQ objRQ = SessionHelper.GetObjectFromJson<Ins_Search_RQ>(En_Session.InsSearchRQ.ToString());
            //Process For ItineraryCart
            int LORRADEX_MasterPNR = Convert.ToInt32(string.IsNullOrEmpty(Shared.Value("LORRADEX_MasterPNR")) ? "0" : Shared.Value("LORRADEX_MasterPNR"));
            if (LORRADEX_MasterPNR == 1 && CommonBL.IsUsergroup() && !CommonBL.Is_Individual())
            {
                if (HttpContext.Session.GetString(En_Session.Itinerary_Flight_ItineraryItem.ToString()) != null && objRQ.SendMailForItinerary)
                {
                    ItineraryCart objItineraryCart = SessionHelper.GetObjectFromJson<ItineraryCart>(En_Session.ITINERARYCART.ToString());
                    ItineraryItem objItineraryItem = new ItineraryItem();
                    objItineraryItem = SessionHelper.GetObjectFromJson<ItineraryItem>(En_Session.Itinerary_Flight_ItineraryItem.ToString());
                    // The ticketing, passenger and remarks fragments are cleared and the item is
                    // saved back first, so neither the session item nor the cart copy carries
                    // them.
                    objItineraryItem.TicketingDiv = "";
                    objItineraryItem.PassengerDiv = "";
                    objItineraryItem.RemarksDiv = "";
                    SessionHelper.SetObjectAsJson(En_Session.Itinerary_Flight_ItineraryItem.ToString(), objItineraryItem);
                    if (objItineraryCart.ItineraryItemList == null)
                    {
                        objItineraryCart.ItineraryItemList = new List<ItineraryItem>();
                    }
                    bool isexist = true;
                    // Items are matched by BookingId, so a repeat call adds nothing the second
                    // time. The cart is written back either way.
                    isexist = objItineraryCart.ItineraryItemList.Any(c => c.BookingId == objItineraryItem.BookingId);
                    if (!isexist)
                    {
                        objItineraryCart.ItineraryItemList.Add(objItineraryItem);
                    }

                    SessionHelper.SetObjectAsJson(En_Session.ITINERARYCART.ToString(), objItineraryCart);
                }
            }
        }
        /// <summary>
        /// Renders Confirmation/_ConfirmationMailer with an empty PassengerDetailsRequest as the
        /// model and returns the HTML. On failure it returns "Failed - " followed by the message.
        /// The asynchronous render is waited on synchronously.
        /// </summary>
        public string RenderViewToString()
        {
            var viewData = new PassengerDetailsRequest();
            ViewData.Model = viewData;
            using (var writer = new StringWriter())
            {
                try
                {
                    var engine = HttpContext.RequestServices.GetService(typeof(ICompositeViewEngine)) as ICompositeViewEngine;
                    ViewEngineResult findView = engine.FindView(ControllerContext, "Confirmation/_ConfirmationMailer", false);
                    ViewContext viewContext = new ViewContext(ControllerContext, findView.View, ViewData, TempData, writer, new Microsoft.AspNetCore.Mvc.ViewFeatures.HtmlHelperOptions());
                    findView.View.RenderAsync(viewContext).GetAwaiter().GetResult();
                    var sb = writer.GetStringBuilder();
                    sb.ToString();
                    return writer.ToString(); ;
                }
                catch (Exception ex)
                {
                    return "Failed - " + ex.Message;
                }

            }
        }
        public string AuthenticateCaptchaV3(string responcehash, string requestaction)
        {
            return CommonBL.AuthenticateCaptchaV3(responcehash, requestaction);
        }
        #endregion

        #region Boubayn Tekaful
        /// <summary>
        /// Builds the Takaful policy PDF named after bookingid, and the text after its last
        /// underscore is parsed as the reference for the template. For example, "55_901" renders
        /// TakafulTemplate.cshtml for 901 and converts InsurancePDF/55_901.html. It returns true
        /// once a conversion call finishes without throwing, and false on any exception, including
        /// a suffix that is not a number.
        /// </summary>
        public bool IxdalinGenratePolicy_Pdf(string bookingid)
        {
            bool generated = false;
            try
            {
                int refid = int.Parse(bookingid.Substring(bookingid.LastIndexOf('_') + 1));
                string pcontent = Helper.viewtostring(this, "~/Areas/Insurance/Views/Home/Confirmation/TakafulTemplate.cshtml", refid);
                string Filepath = (HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "~/InsurancePDF".Replace("~", "").Replace("/", "\\") + "\\" + bookingid + ".pdf").Replace('\\', System.IO.Path.DirectorySeparatorChar);
                string domain = this.Request.Scheme + System.Uri.SchemeDelimiter + this.Request.Host.ToString();
                string Url = "/InsurancePDF/" + bookingid + ".html";

                string Url1 = string.IsNullOrEmpty(Shared.Value("AWSS3_OptionalUrl")) ? "" : Shared.Value("AWSS3_OptionalUrl");
                if (!string.IsNullOrEmpty(Url1))
                {
                    domain = Url1;
                }
                // The HTML is written only when the PDF is not yet on disk, but conversion runs on
                // every call and reads whatever HTML file is already there.
                if (!System.IO.File.Exists(Filepath))
                {
                    SavePrintHtmlPdf.SaveToHtml(pcontent, "~/InsurancePDF".ToString(), bookingid, false, En_DocumentName.NLS_Confirmation_Request);
                    generated = true;
                }

                int NLS_SSRS = 1;
                if (NLS_SSRS == 1)
                {
                    SavePrintHtmlPdf.HtmlToPdf_Dll(domain + Url, "~/InsurancePDF", bookingid, 0);
                    generated = true;
                }
                else
                {
                    SavePrintHtmlPdf.HtmlToPdf(domain + Url, "~/InsurancePDF", bookingid);
                    generated = true;
                }
            }
            catch (Exception ex)
            {
                generated = false;
            }
            return generated;
        }

        /// <summary>
        /// Replaces the session itinerary cart with one built from the insurance confirmation view
        /// and holding no items. It then mails the passenger a master itinerary page. Failures are
        /// logged and never rethrown.
        /// </summary>
        public void FillItineraryCartWithHtml(string Domain, bool isWhatsapp = false)
        {
            ItineraryCart objItineraryCart = new ItineraryCart();
            Ins_Search_RQ objSearch_RQ = SessionHelper.GetObjectFromJson<Ins_Search_RQ>(En_Session.InsSearchRQ.ToString());
            try
            {
                objItineraryCart.ItineraryItemList = new List<ItineraryItem>();
                PassengerDetailsRequest objCapturePassengerDetails = SessionHelper.GetObjectFromJson<PassengerDetailsRequest>(En_Session.PassengerDetailRequest.ToString());
                string strRequest1 = Helper.viewtostring(this, "~/Areas/Insurance/Views/Home/Confirmation/LORRADEX/Confirmation.cshtml");
                HtmlDocument htmlDoc1 = new HtmlDocument();
                htmlDoc1.LoadHtml(strRequest1);
                string innerhtmlTop = htmlDoc1.GetElementbyId("divPrint").OuterHtml;
                HtmlDocument hdoc = new HtmlDocument();
                hdoc.LoadHtml(innerhtmlTop);
                string id1 = "";
                objItineraryCart.PassengerHtml = "";
                // Each matching div's id is the prefix followed by a date text that
                // Convert.ToDateTime must parse. If it cannot, the whole method falls into the
                // catch. keyDate is set to 23:00 on that day, and the div HTML is joined in
                // document order.
                var divs1 = hdoc.DocumentNode.SelectNodes("//div[starts-with(@id, 'segment_Insurance_')]");
                List<HtmlDivClass> objHtmlArray = new List<HtmlDivClass>();
                DateTime dateValue;
                dateValue = new DateTime();
                if (divs1 != null)
                {
                    foreach (var div1 in divs1)
                    {
                        id1 = div1.Id;
                        dateValue = Convert.ToDateTime(id1.Replace("segment_Insurance_", ""));
                        DateTime dateOnly1 = new DateTime(dateValue.Year, dateValue.Month, dateValue.Day, 23, 0, 0);
                        HtmlDivClass _html = new HtmlDivClass();
                        _html.keyDate = dateOnly1;
                        _html.HtmlString = div1.OuterHtml;
                        objHtmlArray.Add(_html);
                    }
                }
                string html = "";
                foreach (HtmlDivClass objHtml in objHtmlArray)
                {
                    html = html + objHtml.HtmlString;
                }
                objItineraryCart.ItineraryHtml = html;
                objItineraryCart.MasterPNRNo = objSearch_RQ.NewSuperPNRNo;
                objItineraryCart.JourneyName = objCapturePassengerDetails.JourneyName;
                // The cart is stored in session before the passenger itinerary view is rendered on
                // the next lines.
                SessionHelper.SetObjectAsJson(En_Session.ITINERARYCART.ToString(), objItineraryCart);

                string strRequest = Helper.viewtostring(this, "~/Areas/Itinerary/Views/Home/MasterPNR/LORRADEX/ItineraryViewPassenger.cshtml");
                var document1 = new HtmlDocument();
                document1.LoadHtml(strRequest);
                var pdfHead = document1.DocumentNode.SelectSingleNode("//head").InnerHtml;
                var innerhtmlMaster = document1.GetElementbyId("divPrint").InnerHtml;

                // Only the head markup and the inner content of divPrint are kept, wrapped in a
                // new html page that forms the mail body.
                string htmlchanges = "<html><head>" + pdfHead + "</head><body> <div class='wapper content'>" + innerhtmlMaster + "</div></body></html>";

                // The first passenger's first name and surname address the mail. An empty
                // PassengerDetails list throws into the catch.
                string Paxname = objCapturePassengerDetails.PassengerDetails[0].FirstName + " " + objCapturePassengerDetails.PassengerDetails[0].SurName;
                CommonBL.SendEmailToPassengerForSubagent(htmlchanges, objSearch_RQ.NewSuperPNRNo.ToString(), objCapturePassengerDetails.Email, Paxname, En_STP_Module.Insurance, Domain, isWhatsapp);
            }
            catch (Exception ex)
            {
                // The error is logged twice under the Flight module. MyLog gets the outer and
                // inner messages joined, and LogError gets the inner message when one exists,
                // otherwise the outer one.
                string err_message = ex.InnerException == null ? ex.Message : ex.InnerException.Message.ToString();
                string err_StackTrace = ex.Message;
                if (ex.InnerException != null)
                {
                    err_StackTrace += " " + ex.InnerException.Message;
                }
                ErrorLogBL.MyLog(En_STP_Module.Flight.ToString() + "_EmailToPassengerForSubagent", err_StackTrace, En_STP_Module.Flight.ToString(), "Log", ex);

                ErrorLogBL.LogError(En_STP_Module.Flight, En_ErrorType.General, err_message, true, ex);
            }
        }

        /// <summary>
        /// Sets the given HttpContext on this controller's ControllerContext, so the methods here
        /// that read Request, HttpContext or session work against that context.
        /// </summary>
        public void InitializeController(HttpContext context)
        {
            ControllerContext.HttpContext = context;
        }
        #endregion
    }
}
