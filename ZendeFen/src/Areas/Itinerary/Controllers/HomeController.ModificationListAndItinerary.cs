/*
 * Serves the itinerary area's JSON and view actions for a super PNR. These cover the booking
 * modification history, the modification request partial, a price/no-price switch kept in session,
 * a WhatsApp send that turns the itinerary HTML into a PDF, and a check that the session cart
 * belongs to the current corporate or sub-agency. The session ItineraryCart object is the state
 * that ItineraryToWhatsapp and CheckItinerary read, so a cart must be in session before either is
 * called. GetEmailListFromServiceType is static and supplies recipient addresses to
 * SaveBookingModificationRequest.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using TalviNex;
using ZendeFen.Classes;
using VALDEDOR.Classes;
using STPSessionHelper;
using Microsoft.AspNetCore.Mvc;
using VALDEDOR;
using VALDEDOR.Air;
using Microsoft.AspNetCore.Http;
using VALDEDOR.ItineraryBal;
using TalviNex.ItineraryCart;
using Microsoft.AspNetCore.Authorization;
using VALDEDOR.DynamicDropdown;
using ObbeMex;

namespace ZendeFen.Areas.Itinerary.Controllers
{
    public partial class HomeController : BaseController
    {
        /// <summary>
        /// Builds one anonymous row per modification record of the super PNR. Null or empty text
        /// fields become "", and the timestamp is formatted as day/month/year with a 12-hour clock
        /// and AM/PM marker. With getLastRows true, the records are ordered by ID descending and
        /// only the newest is returned, or JSON null when there are none. Otherwise all records
        /// come back in the order the business layer gives. Any exception returns null instead of a
        /// JSON result.
        /// </summary>
        public JsonResult GetModificationJsonList(int Superpnrno, bool getLastRows = false)
        {

            JsonResult jsonResult = new JsonResult("");
            try
            {
                if (getLastRows == true)
                {
                    var resultdata = (from x in VALDEDOR.Air.AmendmentStatusBL.BookingModificationBySuperPNR(Superpnrno.ToString())
                                      orderby x.ID descending
                                      select new
                                      {
                                          // Each row triggers its own status master lookup to turn
                                          // StatusID into its amendment type text, so a list of n
                                          // records makes n extra lookups.
                                          AmendmentType = VALDEDOR.Air.AmendmentStatusBL.fetchAmendmentStatusMasterbyID(Convert.ToInt32(x.StatusID)).AmendmentType,
                                          Remark = String.IsNullOrEmpty(x.Remark) ? "" : x.Remark,
                                          CommentBy = String.IsNullOrEmpty(x.CommentBy) ? "" : x.CommentBy,
                                          AttachmentPath = String.IsNullOrEmpty(x.AttachmentPath) ? "" : x.AttachmentPath,
                                          Action = String.IsNullOrEmpty(x.Action) ? "" : x.Action,
                                          formattedDate = Convert.ToDateTime(x.TimeStemp).ToString("dd/MM/yyyy hh:mm tt")
                                      }).FirstOrDefault();

                    jsonResult = Json(resultdata);
                }
                else
                {
                    var resultdata = (from x in VALDEDOR.Air.AmendmentStatusBL.BookingModificationBySuperPNR(Superpnrno.ToString())
                                      select new
                                      {
                                          AmendmentType = VALDEDOR.Air.AmendmentStatusBL.fetchAmendmentStatusMasterbyID(Convert.ToInt32(x.StatusID)).AmendmentType,
                                          Remark = String.IsNullOrEmpty(x.Remark) ? "" : x.Remark,
                                          CommentBy = String.IsNullOrEmpty(x.CommentBy) ? "" : x.CommentBy,
                                          AttachmentPath = String.IsNullOrEmpty(x.AttachmentPath) ? "" : x.AttachmentPath,
                                          Action = String.IsNullOrEmpty(x.Action) ? "" : x.Action,
                                          formattedDate = Convert.ToDateTime(x.TimeStemp).ToString("dd/MM/yyyy hh:mm tt")
                                      }).ToList();
                    jsonResult = Json(resultdata);
                }

            }
            catch
            {
                return null;
            }
            return jsonResult;

        }
        /// <summary>
        /// Starts from the model that ModificationRequest() returns and stamps the given id as its
        /// SuperPnrno before rendering the partial.
        /// </summary>
        public ActionResult LoadBookingModificationRequest(int id)
        {

            var data = AmendmentStatusBL.ModificationRequest();
            data.SuperPnrno = id;
            return PartialView("MasterPNR/LORRADEX/_BookingModification", data);

        }
        #region [ CommonListMethod ]
        /// <summary>
        /// Collects notification addresses for a service type: first each listed branch's EmailId,
        /// then the comma-separated Email field of the master record. A Branch value such as
        /// "#3#,#7#" becomes "3,7" and then branch IDs 3 and 7; a segment that is not a whole
        /// number makes int.Parse throw. Email entries are split but not trimmed and duplicates are
        /// kept. An id of zero or less, or one with no master record, yields an empty list.
        /// </summary>
        public static List<string> GetEmailListFromServiceType(int serviceTypeId)
        {
            List<string> responseEmail = new List<string>();
            if (serviceTypeId > 0)
            {
                var item = DynamicDropdownBL.FetMasterLangById(serviceTypeId);
                if (item != null)
                {
                    if (!string.IsNullOrEmpty(item.Branch))
                    {
                        var branchlist = item.Branch.Replace("#", "");
                        List<int> BranchIds = branchlist.Split(',').Select(int.Parse).ToList();
                        foreach (int s in BranchIds)
                        {
                            var bnItem = BranchMasterBL.FetchById(s);
                            if (bnItem != null && !string.IsNullOrEmpty(bnItem.EmailId))
                            {
                                responseEmail.Add(bnItem.EmailId);
                            }
                        }
                    }
                    if (!string.IsNullOrEmpty(item.Email))
                    {
                        responseEmail.AddRange(item.Email.Split(',').ToList());
                    }
                }
            }
            return responseEmail;
        }
        #endregion

        /// <summary>
        /// Stores the withoutPrice flag as "True" or "False" under the ShowPriceInItinerary session
        /// key, so "True" means the itinerary is shown without prices. Only "WithoutPrice" sets it;
        /// "WithPrice", any other text or null store "False". The key is removed before being set
        /// again, and the reply is always "success".
        /// </summary>
        public JsonResult ChangeItinerary(string opt)
        {
            string message = "success";
            HttpContextHelper.Current.Session.Remove(En_Session.ShowPriceInItinerary.ToString());
            bool withoutPrice = false;

            if (opt == "WithPrice")
            {

                withoutPrice = false;
            }
            else if (opt == "WithoutPrice")
            {
                withoutPrice = true;
            }
            else
            {
                withoutPrice = false;
            }
            SessionExtensions.SetString(HttpContextHelper.Current.Session, En_Session.ShowPriceInItinerary.ToString(), withoutPrice.ToString());
            return Json(new { msg = message });
        }




        /// <summary>
        /// Rewrites the posted itinerary HTML to absolute asset links and saves it as an HTML file
        /// named by the cart's MasterPNRNo. It then converts that file to a PDF, sends the PDF link
        /// over WhatsApp, and stores the cart with the file path and phone number. Any exception,
        /// including a missing session cart, is logged and its message returned as plain content,
        /// so callers must compare the reply with "success".
        /// </summary>
        public ActionResult ItineraryToWhatsapp(string sPhoneNo, string pcontent1)
        {
            try
            {
                var serverPath = Request.Scheme + System.Uri.SchemeDelimiter + Request.Host.ToString();

                // A configured AWSS3_OptionalUrl replaces the request's scheme and host as the
                // base used for asset links and for the URL the converter loads.
                var awsKeyUrl = (String.IsNullOrEmpty(Shared.Value("AWSS3_OptionalUrl")) ? "" : Shared.Value("AWSS3_OptionalUrl"));
                int isAWSS3Active = Convert.ToInt32((String.IsNullOrEmpty(Shared.Value("AWSS3_IsActive")) ? "1" : Shared.Value("AWSS3_IsActive")));
                if (!String.IsNullOrEmpty(awsKeyUrl))
                {
                    serverPath = awsKeyUrl;
                }
                if (!string.IsNullOrEmpty(pcontent1))
                {
                    // Relative asset paths are made absolute so the saved file still resolves them
                    // when loaded by URL; for example "/Content/site.css" becomes serverPath +
                    // "/Content/site.css". The print_bg class is stripped and responsive.css is
                    // swapped for responsiveNotUse.css.
                    pcontent1 = pcontent1.Replace("class='print_bg'", "").Replace(@"/Content", serverPath + @"/Content").Replace(@"/Scripts", serverPath + @"/Scripts").Replace(@"/signalr", serverPath + @"/signalr").Replace(@"/SignalR", serverPath + @"/SignalR").Replace("responsive.css", "responsiveNotUse.css").
                        Replace(@"/content", serverPath + @"/content");
                    pcontent1 = ZendeFen.Areas.Flight.Controllers.HomeController.RemoveActiveContent(pcontent1);
                }
                var itineraryCart = SessionHelper.GetObjectFromJson<ItineraryCart>(En_Session.ItineraryCart.ToString());
                SavePrintHtmlPdf.SaveToHtml(pcontent1, "~/Itinerary/MasterPNR", itineraryCart.MasterPNRNo.ToString(), false, En_DocumentName.Itinerary);
                var FileName = "/Itinerary/MasterPNR/" + itineraryCart.MasterPNRNo.ToString() + ".html";
                // ConversionType is fixed at 1, so HtmlToPdf_Dll is always the path taken.
                var ConversionType = 1;
                if (ConversionType == 1)
                {
                    SavePrintHtmlPdf.HtmlToPdf_Dll(serverPath + FileName, "~/Itinerary/MasterPNR", itineraryCart.MasterPNRNo.ToString(), 0);
                }
                else
                {
                    SavePrintHtmlPdf.HtmlToPdf(serverPath + FileName, "~/Itinerary/MasterPNR", itineraryCart.MasterPNRNo.ToString());
                }




                var fileUrl = HttpContextHelper.Current.Request.Scheme + "://" + HttpContextHelper.Current.Request.Host.ToString()
                       + "~/Itinerary/MasterPNR".Replace("~", "") + "/" + itineraryCart.MasterPNRNo.ToString() + ".pdf";
                // The booking id passed to WhatsApp prefers InterConnectBookingId when positive,
                // then the first cart item's BookingId, and is 0 when the cart has no items.
                var BookingId = 0;
                if (itineraryCart.InterConnectBookingId > 0)
                {
                    BookingId = itineraryCart.InterConnectBookingId;
                }
                else
                {
                    BookingId = itineraryCart.ItineraryItemList.Count() > 0 ? itineraryCart.ItineraryItemList[0].BookingId : 0;
                }


                WhatsappBL.SendItineraryPDFWithWhatsapp(fileUrl, BookingId, sPhoneNo);


                itineraryCart.ItineraryFile = FileName;
                itineraryCart.WhatsappSendTo = sPhoneNo;
                ItineraryBL.Insert(itineraryCart);


                return this.Content("success");

            }
            catch (Exception ex)
            {
                ErrorLogBL.MyLog("ItineraryEmail", ex.Message.ToString(), "3878", "Log", ex);
                TempData["errormsg"] = ex.Message;
                return Content(ex.Message);
            }
        }
        /// <summary>
        /// Returns status true with the MasterPNRNo as title when the first cart item's booking has
        /// a positive CorporateId equal to the session's, or a positive SubAgencyId equal to the
        /// session's. Otherwise it returns status false with the ItineraryIsDiffrent resource text.
        /// With no cart in session, or when the booking is not found, it returns status true with
        /// an empty title. Missing session ids count as 0, which never matches because the
        /// booking's ids must be above zero. An empty item list makes the index throw, and the
        /// catch turns that into status false with the exception message.
        /// </summary>
        public JsonResult CheckItinerary()
        {
            try
            {
                bool returnbool = true;
                string returnstring = string.Empty;
                if (SessionHelper.GetObjectFromJson<ItineraryCart>(En_Session.ItineraryCart.ToString()) != null)
                {

                    var Cart = SessionHelper.GetObjectFromJson<ItineraryCart>(En_Session.ItineraryCart.ToString());
                    var CorporateId = 0;
                    var SubAgencyId = 0;
                    if (SessionExtensions.GetString(HttpContextHelper.Current.Session, En_Session.CorporateId.ToString()) != null)
                    {
                        CorporateId = Convert.ToInt32(HttpContext.Session.GetString(En_Session.CorporateId.ToString()));
                    }
                    if (SessionExtensions.GetString(HttpContextHelper.Current.Session, En_Session.SubAgencyId.ToString()) != null)
                    {
                        SubAgencyId = Convert.ToInt32(HttpContext.Session.GetString(En_Session.SubAgencyId.ToString()));
                    }
                    var Booking = BookingBL.Fetch_By_BookingId(Cart.ItineraryItemList[0].BookingId);
                    if (Booking != null)
                    {
                        if (Booking.CorporateId != null && Booking.CorporateId > 0 && Booking.CorporateId == CorporateId)
                        {
                            returnbool = true;
                            returnstring = Cart.MasterPNRNo.ToString();
                            return Json(new { status = returnbool, title = returnstring });
                        }
                        else if (Booking.SubAgencyId != null && Booking.SubAgencyId > 0 && Booking.SubAgencyId == SubAgencyId)
                        {
                            returnbool = true;
                            returnstring = Cart.MasterPNRNo.ToString();
                            return Json(new { status = returnbool, title = returnstring });
                        }
                        else
                        {
                            returnbool = false;
                            returnstring = Resources.GetResourceString("Common.ItineraryIsDiffrent", true, "B2B");
                        }

                    }
                }

                return Json(new { status = returnbool, title = returnstring });
            }
            catch (Exception ex)
            {
                return Json(new { status = false, title = ex.Message.ToString() });
            }
        }
        public class HtmlDivClass
        {
            public string keyPNRNo { get; set; }
            public DateTime keyDate { get; set; }

            public string HtmlString { get; set; }
        }

    }

}
