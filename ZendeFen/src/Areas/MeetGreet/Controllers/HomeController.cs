/*
 * Builds itinerary HTML for the meet-and-greet area and also resets its search page.
 * CreateCombineOfItineraryForApproval opens a master PNR and reads the ItineraryCart from session.
 * It then loads each booking's saved HTML file, pulls out date-keyed segment divs by booking type,
 * joins them and writes the combined markup back to the session cart. FillItineraryCartWithHtml
 * renders the confirmation view and keeps only its meet-and-greet segments in a new cart, which it
 * stores in session before rendering the passenger itinerary view and emailing it. Index clears
 * session state and shows the search form with default values.
 */
#region Using
#endregion
using Microsoft.AspNetCore.Mvc;
using VALDEDOR.WebService;
using TalviNex;
using TalviNex.ItineraryCart;
using TalviNex.MeetGreet;
using STPSessionHelper;
using ZendeFen.Classes;
using System;
using System.Collections.Generic;
using System.Linq;
using VALDEDOR;
using System.Data;
using System.Web;
using Microsoft.AspNetCore.Http;
using System.Text;
using Newtonsoft.Json;
using TalviNex.Hotel;
using Newtonsoft.Json.Linq;
using PassengerDetailsRequest = TalviNex.MeetGreet.PassengerDetailsRequest;

namespace ZendeFen.Areas.MeetGreet.Controllers
{
    [Area("MeetGreet")]
    public partial class HomeController : BaseController
    {

        #region Common

        public void CreateCombineOfItineraryForApproval(string MasterPNRNo)
        {
            DateTime dtSegment;
            // Convert.ToInt64 throws FormatException for non-numeric text, and nothing here
            // catches it, so the exception reaches the caller.
            long id = Convert.ToInt64(MasterPNRNo);
            // The cart is read from session only after this call, so the order of these two lines
            // matters.
            AirSearchBL.OpenMasterPNR(id);
            ItineraryCart itinerary = SessionHelper.GetObjectFromJson<ItineraryCart>(En_Session.ItineraryCart.ToString());
            string hotelContentList = "";
            string insuranceContentList = "";
            string ManualServiceContentList = "";
            string othersDiv = "";
            string segmentDate = "";
            string flightPnrFullPath = "";
            string BookingDiv = "";
            string TicketingDiv = "";
            string Key = "";
            DateTime dttSegment = new DateTime();
            List<HtmlDivClass> lsSegmentFlightHtml = new List<HtmlDivClass>();
            List<HtmlDivClass> lsSegmentHotelHtml = new List<HtmlDivClass>();
            List<HtmlDivClass> lsSegmentMeetGreetHtml = new List<HtmlDivClass>();
            List<HtmlDivClass> lsSegmentInsuranceHtml = new List<HtmlDivClass>();
            List<HtmlDivClass> lsSegmentManualHtml = new List<HtmlDivClass>();
            List<HtmlDivClass> allHtmlDivList = new List<HtmlDivClass>();

            Dictionary<string, string> dicSegmentPassengerHtml = new Dictionary<string, string>();

            // First pass: each item's markup comes from a file named by its BookingId. The path is
            // built by stripping "~" and turning "/" into "\\". For example, a ContentRootPath of
            // C:\site\ and BookingId 1234 give
            // C:\site\wwwroot\Itinerary\MasterPNRTransections\1234.html.
            foreach (ItineraryItem item in itinerary.ItineraryItemList)
            {
                flightPnrFullPath = item.BookingId.ToString() + ".html";
                if (System.IO.File.Exists(ZentaVik.HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "~/Itinerary/MasterPNRTransections".Replace("~", "").Replace("/", "\\") + "\\" + flightPnrFullPath))
                {
                    item.BookingDiv = System.IO.File.ReadAllText(ZentaVik.HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "~/Itinerary/MasterPNRTransections".Replace("~", "").Replace("/", "\\") + "\\" + flightPnrFullPath);
                    HtmlAgilityPack.HtmlDocument htmlBooking = new HtmlAgilityPack.HtmlDocument();
                    htmlBooking.LoadHtml(item.BookingDiv);
                    // TicketingDiv holds the whole divFlightTicketingPart element, or an empty
                    // string when the file has no such element.
                    if (htmlBooking.GetElementbyId("divFlightTicketingPart") != null)
                    {
                        item.TicketingDiv = htmlBooking.GetElementbyId("divFlightTicketingPart").OuterHtml;
                    } 
                    else
                    {
                        item.TicketingDiv = "";
                    }
                }
                else
                {
                    // When the file is missing, BookingDiv becomes a plain message and
                    // TicketingDiv is not set. The second pass finds no segment divs in that
                    // message, so the item adds no segments.
                    item.BookingDiv = "Itinerary transection file does not exist.";
                }
            }

            // Second pass: every booking type searches its markup for divs whose id is a type
            // prefix followed by a date. That date becomes the segment's keyDate.
            foreach (ItineraryItem item in itinerary.ItineraryItemList)
            {
                if (item.BookingType == En_BookingType.Flight)
                {
                    HtmlAgilityPack.HtmlDocument bookingHtmlDoc = new HtmlAgilityPack.HtmlDocument();
                    bookingHtmlDoc.LoadHtml(item.BookingDiv);

                    HtmlAgilityPack.HtmlNodeCollection bookingAllFlightSegmentDiv = bookingHtmlDoc.DocumentNode.SelectNodes("//div[starts-with(@id, 'segment_Flight_')]");
                    if (bookingAllFlightSegmentDiv != null)
                    {
                        foreach (var divNode in bookingAllFlightSegmentDiv)
                        {
                            Key = divNode.Id;
                            // Convert.ToDateTime parses the id suffix with the current culture and
                            // throws if the suffix is not a date. Flight segments keep the parsed
                            // time of day.
                            dtSegment = Convert.ToDateTime(Key.Replace("segment_Flight_", ""));
                            HtmlDivClass obj = new HtmlDivClass();
                            obj.keyPNRNo = item.PNRNo;
                            obj.keyDate = dtSegment;
                            obj.HtmlString = divNode.OuterHtml;
                            // Only flight segments are de-duplicated: a second div with the same
                            // date-time and PNRNo is dropped, so the first one found wins.
                            if (!lsSegmentFlightHtml.Any(x => x.keyDate == dtSegment && x.keyPNRNo == item.PNRNo))
                            {
                                lsSegmentFlightHtml.Add(obj);
                            }

                        }
                    }

                    HtmlAgilityPack.HtmlNodeCollection bookingAllFlightPassDiv = bookingHtmlDoc.DocumentNode.SelectNodes("//div[starts-with(@id, 'Flight_Passenger_')]");

                    // Flight bookings can also contain hotel segments. These go into the same
                    // hotel list as segments from hotel bookings.
                    HtmlAgilityPack.HtmlNodeCollection bookingAllHotelSegmentDiv = bookingHtmlDoc.DocumentNode.SelectNodes("//div[starts-with(@id, 'segment_Hotel_')]");
                    if (bookingAllHotelSegmentDiv != null)
                    {
                        foreach (var divNode in bookingAllHotelSegmentDiv)
                        {
                            Key = divNode.Id;
                            dtSegment = Convert.ToDateTime(Key.Replace("segment_Hotel_", ""));
                            // Hotel segments get the time 23:00 on their date, which places them
                            // after any flight on the same day that is earlier than 23:00.
                            dtSegment = new DateTime(dtSegment.Year, dtSegment.Month, dtSegment.Day, 23, 0, 0);
                            HtmlDivClass obj = new HtmlDivClass();
                            obj.keyPNRNo = item.PNRNo;
                            obj.keyDate = dtSegment;
                            obj.HtmlString = divNode.OuterHtml;
                            lsSegmentHotelHtml.Add(obj);
                        }
                    }
                }

                if (item.BookingType == En_BookingType.Hotel)
                {
                    HtmlAgilityPack.HtmlDocument bookingHtmlDoc = new HtmlAgilityPack.HtmlDocument();
                    bookingHtmlDoc.LoadHtml(item.BookingDiv);

                    HtmlAgilityPack.HtmlNodeCollection bookingAllHotelSegmentDiv = bookingHtmlDoc.DocumentNode.SelectNodes("//div[starts-with(@id, 'segment_Hotel_')]");
                    if (bookingAllHotelSegmentDiv != null)
                    {
                        foreach (var divNode in bookingAllHotelSegmentDiv)
                        {
                            Key = divNode.Id;
                            dtSegment = Convert.ToDateTime(Key.Replace("segment_Hotel_", ""));
                            // Same 23:00 normalisation as the hotel segments found inside flight
                            // bookings.
                            dtSegment = new DateTime(dtSegment.Year, dtSegment.Month, dtSegment.Day, 23, 0, 0);
                            HtmlDivClass obj = new HtmlDivClass();
                            obj.keyPNRNo = item.PNRNo;
                            obj.keyDate = dtSegment;
                            obj.HtmlString = divNode.OuterHtml;
                            lsSegmentHotelHtml.Add(obj);
                        }
                    }
                }

                if (item.BookingType == En_BookingType.MeetGreet)
                {
                    HtmlAgilityPack.HtmlDocument bookingHtmlDoc = new HtmlAgilityPack.HtmlDocument();
                    bookingHtmlDoc.LoadHtml(item.BookingDiv);

                    HtmlAgilityPack.HtmlNodeCollection bookingAllMeetGreetSegmentDiv = bookingHtmlDoc.DocumentNode.SelectNodes("//div[starts-with(@id, 'segment_MeetGreet_')]");
                    if (bookingAllMeetGreetSegmentDiv != null)
                    {
                        foreach (var divNode in bookingAllMeetGreetSegmentDiv)
                        {
                            Key = divNode.Id;
                            dtSegment = Convert.ToDateTime(Key.Replace("segment_MeetGreet_", ""));
                            // Meet-and-greet segments are also fixed at 23:00. Duplicates are
                            // kept.
                            dtSegment = new DateTime(dtSegment.Year, dtSegment.Month, dtSegment.Day, 23, 0, 0);
                            HtmlDivClass obj = new HtmlDivClass();
                            obj.keyPNRNo = item.PNRNo;
                            obj.keyDate = dtSegment;
                            obj.HtmlString = divNode.OuterHtml;
                            lsSegmentMeetGreetHtml.Add(obj);
                        }
                    }
                }

                if (item.BookingType == En_BookingType.Insurance)
                {
                    HtmlAgilityPack.HtmlDocument bookingHtmlDoc = new HtmlAgilityPack.HtmlDocument();
                    bookingHtmlDoc.LoadHtml(item.BookingDiv);

                    HtmlAgilityPack.HtmlNodeCollection bookingAllMeetGreetSegmentDiv = bookingHtmlDoc.DocumentNode.SelectNodes("//div[starts-with(@id, 'segment_Insurance_')]");
                    if (bookingAllMeetGreetSegmentDiv != null)
                    {
                        foreach (var divNode in bookingAllMeetGreetSegmentDiv)
                        {
                            Key = divNode.Id;
                            dtSegment = Convert.ToDateTime(Key.Replace("segment_Insurance_", ""));
                            // Segments with the insurance prefix are normalised to 23:00 in the
                            // same way.
                            dtSegment = new DateTime(dtSegment.Year, dtSegment.Month, dtSegment.Day, 23, 0, 0);
                            HtmlDivClass obj = new HtmlDivClass();
                            obj.keyPNRNo = item.PNRNo;
                            obj.keyDate = dtSegment;
                            obj.HtmlString = divNode.OuterHtml;
                            lsSegmentInsuranceHtml.Add(obj);
                        }
                    }
                }

                if (item.BookingType == En_BookingType.ManualService)
                {
                    HtmlAgilityPack.HtmlDocument bookingHtmlDoc = new HtmlAgilityPack.HtmlDocument();
                    bookingHtmlDoc.LoadHtml(item.BookingDiv);
                    HtmlAgilityPack.HtmlNodeCollection bookingAllManualSegmentDiv = bookingHtmlDoc.DocumentNode.SelectNodes("//div[starts-with(@id, 'segment_ManualService_')]");
                    if (bookingAllManualSegmentDiv != null)
                    {
                        foreach (var divNode in bookingAllManualSegmentDiv)
                        {
                            Key = divNode.Id;
                            dtSegment = Convert.ToDateTime(Key.Replace("segment_ManualService_", ""));
                            // Manual service segments follow the same 23:00 rule.
                            dtSegment = new DateTime(dtSegment.Year, dtSegment.Month, dtSegment.Day, 23, 0, 0);
                            HtmlDivClass obj = new HtmlDivClass();
                            obj.keyPNRNo = item.PNRNo;
                            obj.keyDate = dtSegment;
                            obj.HtmlString = divNode.OuterHtml;
                            lsSegmentManualHtml.Add(obj);
                        }
                    }
                }
            }

            // The lists are joined in the order flight, hotel, meet-and-greet, insurance, manual.
            // Union removes only items that are equal under HtmlDivClass's equality, and nothing
            // here sorts by keyDate, so this join order is the output order.
            allHtmlDivList = lsSegmentFlightHtml.Union(lsSegmentHotelHtml).ToList();
            allHtmlDivList = allHtmlDivList.Union(lsSegmentMeetGreetHtml).ToList();
            allHtmlDivList = allHtmlDivList.Union(lsSegmentInsuranceHtml).ToList();
            allHtmlDivList = allHtmlDivList.Union(lsSegmentManualHtml).ToList();

            // Despite its name, this string gathers the HTML of every collected segment of all
            // types.
            foreach (HtmlDivClass keyValuePair in allHtmlDivList)
            {
                hotelContentList += keyValuePair.HtmlString;
            }

            // Keeps one item per PNRNo, the one with the highest BookingId. For example, PNR A
            // with BookingIds 10 and 12 adds only item 12's TicketingDiv. A null TicketingDiv adds
            // nothing to the string.
            List<ItineraryItem> ticktingitineraryItemList = itinerary.ItineraryItemList.GroupBy(r => r.PNRNo).Select(g => g.OrderByDescending(i => i.BookingId).First()).ToList();
            foreach (ItineraryItem ticketingitineraryItem in ticktingitineraryItemList)
            {
                TicketingDiv += ticketingitineraryItem.TicketingDiv;
            }

            foreach (string key in dicSegmentPassengerHtml.Keys.ToList())
            {
                othersDiv += dicSegmentPassengerHtml[key];
            }

            // Parsing the joined markup and reading OuterHtml back passes it through
            // HtmlAgilityPack's parser before it is stored.
            HtmlAgilityPack.HtmlDocument doc1 = new HtmlAgilityPack.HtmlDocument();
            doc1.LoadHtml(hotelContentList);

            hotelContentList = doc1.DocumentNode.OuterHtml;
            itinerary.ItineraryHtml = hotelContentList;
            itinerary.TicketingHtml = TicketingDiv;
            itinerary.PassengerHtml = othersDiv;
            itinerary.RemarksHtml = insuranceContentList;
            // The updated cart is written to session before the itinerary view is rendered.
            SessionHelper.SetObjectAsJson(En_Session.ItineraryCart.ToString(), itinerary);
            var ItineraryHtml = Helper.viewtostring(this,
              "~/Areas/Itinerary/Views/Home/MasterPNR/LORRADEX/ItineraryView.cshtml", null);
        }

        public string AuthenticateCaptchaV3(string responcehash, string requestaction)
        {
            // Hands both values to CommonBL unchanged and returns its string result as is.
            return CommonBL.AuthenticateCaptchaV3(responcehash, requestaction);
        }

        /// <summary>
        /// Domain and isWhatsapp are only passed through to the passenger email call at the end.
        /// </summary>
        public void FillItineraryCartWithHtml(string Domain, bool isWhatsapp = false)
        {
            ItineraryCart itinerary = new ItineraryCart();
            // The search request is read outside the try, and its NewSuperPNRNo becomes both the
            // cart's MasterPNRNo and the email's reference.
            MeetGreet_Search_RQ objSearch_RQ = SessionHelper.GetObjectFromJson<MeetGreet_Search_RQ>(En_Session.MeetGreetSearchRQ.ToString());
            try
            {
                itinerary.ItineraryItemList = new List<ItineraryItem>();
                PassengerDetailsRequest _PassengerDetailsRequest = SessionHelper.GetObjectFromJson<PassengerDetailsRequest>(En_Session.PassengerDeatils.ToString());
                // The confirmation view is rendered to a string. If that string has no divPrint
                // element, GetElementbyId returns null and reading OuterHtml throws, which lands
                // in the catch below.
                string ConfermationDivForPassenger = Helper.viewtostring(this, "~/Areas/MeetGreet/Views/Home/Confirmation/LORRADEX/Confirmation.cshtml", null);
                string ConfermationDivForPassengerNew;
                HtmlAgilityPack.HtmlDocument docNew = new HtmlAgilityPack.HtmlDocument();
                docNew.LoadHtml(ConfermationDivForPassenger);
                ConfermationDivForPassengerNew = docNew.GetElementbyId("divPrint").OuterHtml;
                // Parsing divPrint on its own limits the segment search to the printable part of
                // the confirmation.
                HtmlAgilityPack.HtmlDocument abc = new HtmlAgilityPack.HtmlDocument();
                abc.LoadHtml(ConfermationDivForPassengerNew);




                string Key = "";
                itinerary.PassengerHtml = "";
                List<HtmlDivClass> allHtmlDivList = new List<HtmlDivClass>();
                DateTime dttSegment = new DateTime();

                // Only meet-and-greet segment divs are collected here. keyPNRNo is left unset on
                // each entry.
                HtmlAgilityPack.HtmlNodeCollection visasegmentdiv = abc.DocumentNode.SelectNodes("//div[starts-with(@id, 'segment_MeetGreet_')]");
                if (visasegmentdiv != null)
                {
                    foreach (var divNode in visasegmentdiv)
                    {
                        Key = divNode.Id;
                        // Meet-and-greet segment ids carry their date after the "segment_MeetGreet_" prefix; the
                        // time is forced to 23:00 as with the other non-flight blocks.
                        dttSegment = Convert.ToDateTime(Key.Replace("segment_MeetGreet_", ""));
                        dttSegment = new DateTime(dttSegment.Year, dttSegment.Month, dttSegment.Day, 23, 0, 0);
                        HtmlDivClass obj = new HtmlDivClass();
                        obj.keyDate = dttSegment;
                        obj.HtmlString = divNode.OuterHtml;
                        allHtmlDivList.Add(obj);
                    }
                }

                string hotelContentList = "";
                // Segments are joined in document order. No sorting by date takes place.
                foreach (HtmlDivClass keyValuePair in allHtmlDivList)
                {
                    hotelContentList += keyValuePair.HtmlString;
                }
                itinerary.ItineraryHtml = hotelContentList;
                // The new cart replaces any ItineraryCart already in session. It carries only this
                // booking's segments, its PNR number and its journey name.
                itinerary.MasterPNRNo = objSearch_RQ.NewSuperPNRNo;
                itinerary.JourneyName = _PassengerDetailsRequest.JourneyName;
                SessionHelper.SetObjectAsJson(En_Session.ItineraryCart.ToString(), itinerary);
                // This rendering happens after the cart is stored, and its output is the source of
                // the email body.
                var ItineraryHtml = Helper.viewtostring(this,
                   "~/Areas/Itinerary/Views/Home/MasterPNR/LORRADEX/ItineraryViewPassenger.cshtml", null);


                HtmlAgilityPack.HtmlDocument bookingHtmlDoc = new HtmlAgilityPack.HtmlDocument();
                bookingHtmlDoc.LoadHtml(ItineraryHtml);
                // If the rendered view has no head element, SelectSingleNode returns null and
                // reading InnerHtml throws, which is caught below.
                string cssnode = bookingHtmlDoc.DocumentNode.SelectSingleNode("//head").InnerHtml;
                string printcontent = bookingHtmlDoc.GetElementbyId("divPrint").InnerHtml;
                // Builds a self-contained HTML page from the view's head content and divPrint's
                // inner markup, placed inside a wrapper div.
                string htmlstring = "<html><head>" + cssnode + "</head><body> <div class='wapper content'>" + printcontent + "</div></body></html>";
                // The recipient name comes from the first passenger only. An empty passenger list
                // throws here and is caught.
                string Username = _PassengerDetailsRequest.PassengerDetails[0].FirstName + " " + _PassengerDetailsRequest.PassengerDetails[0].SurName;
                // The email is sent under the Visa module value, with the super PNR number
                // converted to text.
                CommonBL.SendEmailToPassengerForSubagent(htmlstring, objSearch_RQ.NewSuperPNRNo.ToString(), _PassengerDetailsRequest.Email, Username, En_STP_Module.Visa, Domain, isWhatsapp);

            }
            catch (Exception ex)
            {
                // OperationName prefers the inner exception's message, while Message combines the
                // outer and inner messages.
                string OperationName = ex.InnerException == null ? ex.Message : ex.InnerException.Message.ToString();
                string Message = ex.Message;
                if (ex.InnerException != null)
                {
                    Message = Message + " " + ex.InnerException.Message;
                }
                // Each failure is written twice: once through MyLog and once through LogError. The
                // exception is then swallowed, so the caller gets no signal that the email step
                // failed.
                ErrorLogBL.MyLog(En_STP_Module.Visa + "_EmailToPassengerForSubagent", Message, En_STP_Module.Visa.ToString(), "Log", ex);
                ErrorLogBL.LogError(En_STP_Module.Visa, En_ErrorType.EmailToPassenger, OperationName, true, ex);
            }
        }

        #endregion

        #region Search

        public Microsoft.AspNetCore.Mvc.ActionResult Index()
        {
            // Besides the general session clear, the B2B car search request and response keys are
            // removed explicitly.
            CommonBL.Clear_All_Sessions();
            this.HttpContext.Session.Remove(En_Session.B2BCarSearchRequest.ToString());
            this.HttpContext.Session.Remove(En_Session.B2BCarSearchResponse.ToString());
            // The impersonation agent key is removed only when no Impersonate value is in session,
            // so an active impersonation keeps its agent.
            if (this.HttpContext.Session.GetString(En_Session.Impersonate.ToString()) == null)
            {
                this.HttpContext.Session.Remove(En_Session.ImpersonateAgentOrMrmsAgent.ToString());
            }
            TempData["errormsg"] = null;
            TempData["successmsg"] = null;
            // Marks the meet-and-greet flow as being at step "1" before the search form is shown.
            UpdateStep(En_Session.MeetGreet.ToString(), "1");
            FillDropdown();
            MeetGreet_Search_RQ obj = new MeetGreet_Search_RQ();
            // The search form starts with airport DXB and the IN service type.
            obj.Airport = "DXB";
            obj.Service = En_MeetGreetFlightType.IN.ToString();


            // Combine mode is reset: the flag becomes the string "false" and the combine PNR
            // becomes empty.
            this.HttpContext.Session.SetString(En_Session.IsMeetGreetCombine.ToString(), "false");
            this.HttpContext.Session.SetString(En_Session.MeetGreetCombinePNR.ToString(), "");

            // Renders the "Search" view with the default request as its model.
            return RenderView("Search", "Search", obj);

        }

        #endregion
    }
}
