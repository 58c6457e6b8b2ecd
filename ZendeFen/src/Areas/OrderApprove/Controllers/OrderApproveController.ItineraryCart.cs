/*
 * Rebuilds the display HTML for a master PNR's bookings and keeps it on the itinerary cart held in
 * session as JSON. FillItineraryCartWithHtml clears the stored passenger request, opens the master
 * PNR and calls RefreshItinerary. RefreshItinerary re-renders each supported air, hotel and
 * meet-greet booking's print div and saves it as an HTML file named after the booking id. The fill
 * then reads those files back, splits them into date-keyed segment, passenger and ticketing
 * pieces, and joins them into four HTML strings stored on the cart. Both methods read and write
 * the same ItineraryCartDetails session key, so the refresh must finish before the fill reads the
 * cart again. TripPlannerBasket separately renders the trip-planner cart from session.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using TalviNex;
using TalviNex.ItineraryCart;
using TalviNex.SabreWebservices;
using TalviNex.SabreWebservices.Air;
using PassengerDetailsRequest = TalviNex.SabreWebservices.PassengerDetailsRequest;
using TalviNex.Hotel;
using VALDEDOR;
using VALDEDOR.WebService;
using MELTAFEN.Models;
using ZentaVik;
using static ZentaVik.HostEnvironmentAccessor;
using ZendeFen.Classes;
using STPSessionHelper;
using HtmlAgilityPack;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Http;

namespace ZendeFen.Areas.OrderApprove.Controllers
{
    public partial class OrderApproveController : BaseController
    {
        #region Manage Booking Seesion Data for cache            

        /// <summary>
        /// To Fill Itinerary Cart From PNR Cache file
        /// </summary>
        /// <param name="MasterPNRNo"></param>
        public void FillItineraryCartWithHtml(string MasterPNRNo)
        {
            // Any failure is caught at the end and rethrown as a plain Exception with the same
            // message. This includes a non-success result from the refresh, a bad PNR number or an
            // unparseable segment date.
            try
            {
                // The passenger request is cleared before the refresh. The air branch of
                // RefreshItinerary renders its reservation view from whatever the PNR reads leave
                // under this key afterwards.
                SessionHelper.SetObjectAsJson(En_Session.PassengerDetailsRequest.ToString(), null);
                // Convert.ToInt64 throws on a non-numeric or out-of-range string, and the outer
                // catch turns that into the rethrown exception.
                long lngMasterPNR = Convert.ToInt64(MasterPNRNo);
                AirSearchBL.OpenMasterPNR(lngMasterPNR);

                //refresh itinerary
                string strFlag = RefreshItinerary();
                // RefreshItinerary returns the literal "success" or an error message text. Any
                // other string stops the fill here with that text as the exception message.
                if (strFlag != "success")
                {
                    throw new Exception(strFlag);
                }

                // The cart is read only after the refresh, so the BookingDiv and IsCacheDiv values
                // that RefreshItinerary saved back to session are the ones used below.
                ItineraryCart ItineraryCartDetails = SessionHelper.GetObjectFromJson<ItineraryCart>(En_Session.ItineraryCartDetails.ToString());
                string ItineraryPath = "";
                //read all itinerary html
                foreach (var item in ItineraryCartDetails.ItineraryItemList)
                {
                    // The file name is the booking id plus ".html", the same id RefreshItinerary
                    // passes to SaveToHtml. After the replaces, the folder part becomes
                    // "\Itinerary\MasterPNRTransections". For booking 1234 the path is the content
                    // root + "wwwroot\Itinerary\MasterPNRTransections\1234.html".
                    ItineraryPath = item.BookingId.ToString() + ".html";
                    if (System.IO.File.Exists(AppHostEnvironment.ContentRootPath + "wwwroot" + "~/Itinerary/MasterPNRTransections".Replace("~", "").Replace("/", "\\") + "\\" + ItineraryPath))
                    {
                        // The file content replaces the in-memory BookingDiv for this item, so the
                        // saved file is what gets sliced below.
                        item.BookingDiv = System.IO.File.ReadAllText(AppHostEnvironment.ContentRootPath + "wwwroot" + "~/Itinerary/MasterPNRTransections".Replace("~", "").Replace("/", "\\") + "\\" + ItineraryPath);

                        HtmlDocument hdoc = new HtmlDocument();
                        hdoc.LoadHtml(item.BookingDiv);
                        // The ticketing block is kept apart because it is later taken from only
                        // one item per PNR. When the file has no such element, it is set to empty.
                        if (hdoc.GetElementbyId("divFlightTicketingPart") != null)
                        {
                            item.TicketingDiv = hdoc.GetElementbyId("divFlightTicketingPart").OuterHtml;
                        }
                        else
                        {
                            item.TicketingDiv = "";
                        }
                    }
                    else
                    {
                        // When the file is missing, BookingDiv holds a plain message and
                        // TicketingDiv keeps its previous value. The second loop finds no segment
                        // divs in that text, so the booking adds nothing to the itinerary HTML.
                        item.BookingDiv = "Itinerary transection file does not exist.";
                    }
                }
                string ItineraryHtml = "";
                string TickeingHtml = "";
                string PassengerHtml = "";
                string strNodeKey = "";
                // These locals are reused across all loops. dtSegment holds whichever segment date
                // was parsed last.
                DateTime dtSegment = new DateTime();
                List<HtmlDivClass> FlightList = new List<HtmlDivClass>();
                List<HtmlDivClass> HotelList = new List<HtmlDivClass>();
                List<HtmlDivClass> MeetngreetList = new List<HtmlDivClass>();
                List<HtmlDivClass> InsuranceList = new List<HtmlDivClass>();
                List<HtmlDivClass> ManualServiceList = new List<HtmlDivClass>();
                List<HtmlDivClass> ItineraryDateWiseList = new List<HtmlDivClass>();
                // Keyed by the text after "Flight_Passenger_". The first air booking that lists an
                // index wins, so a passenger shared by several PNRs appears once.
                Dictionary<string, string> PaxDistList = new Dictionary<string, string>();
                string strPassengerIndex = "";
                //to insert  flight passenger div
                //to insert date wise display div of flight , hotel, manualtickets,manualhotel & insurance

                foreach (var item in ItineraryCartDetails.ItineraryItemList)
                {
                    HtmlDocument hdoc = new HtmlDocument();
                    hdoc.LoadHtml(item.BookingDiv);

                    // The status text is changed only for items still flagged as cache. Only
                    // segment OuterHtml is kept later, so the change shows up only if the span
                    // sits inside a collected segment div.
                    if (hdoc.GetElementbyId("spanDispStaus") != null && item.IsCacheDiv)
                    {
                        //clear 
                        hdoc.GetElementbyId("spanDispStaus").InnerHtml = OBVATOStaticData.ItineraryDivStatus;
                    }

                    // An air booking's print can contain flight segments, passenger blocks and
                    // hotel segments, and all three are collected from it.
                    if (item.BookingType == En_BookingType.Air)
                    {
                        HtmlNodeCollection hNodeCollFlight = hdoc.DocumentNode.SelectNodes("//div[starts-with(@id, 'segment_Flight_')]");
                        if (hNodeCollFlight != null)
                        {
                            foreach (HtmlNode nodeitem in hNodeCollFlight)
                            {
                                strNodeKey = nodeitem.Id;
                                // The id suffix after "segment_Flight_" must parse as a date under
                                // the current culture. Otherwise Convert.ToDateTime throws and the
                                // whole fill fails. Flights keep their full time of day for
                                // sorting.
                                dtSegment = Convert.ToDateTime(strNodeKey.Replace("segment_Flight_", ""));

                                if (item.Supplier == En_Provider.TP_Air)
                                {

                                    // For TP_Air bookings whose PNR is not issuable, the service
                                    // voucher footer is stripped from the segment before it is
                                    // collected.
                                    bool TPPNRISSUABLE24 = BookingBL.IsTPPNRIssuable(item.PNRNo);

                                    if (TPPNRISSUABLE24 == false)
                                    {
                                        nodeitem.InnerHtml = VALDEDOR.Classes.SavePrintHtmlPdf.RemoveDivFromParentContent(nodeitem.OuterHtml, "divServiceVoucherFooter");
                                    }
                                }

                                HtmlDivClass objFlight = new HtmlDivClass();
                                objFlight.keyPNRNo = item.PNRNo;
                                objFlight.keyDate = dtSegment;
                                objFlight.HtmlString = nodeitem.OuterHtml;
                                // Flights are de-duplicated on date plus PNR with the first one
                                // kept. Two segments of the same PNR with the same timestamp yield
                                // only the first.
                                if (!FlightList.Any(x => (x.keyDate == dtSegment && x.keyPNRNo == item.PNRNo)))
                                {
                                    FlightList.Add(objFlight);
                                }
                            }
                        }

                        //for fetching passenegr html details
                        HtmlNodeCollection hNodeCollPax = hdoc.DocumentNode.SelectNodes("//div[starts-with(@id, 'Flight_Passenger_')]");
                        if (hNodeCollPax != null)
                        {
                            foreach (HtmlNode nodeitem in hNodeCollPax)
                            {

                                strNodeKey = nodeitem.Id;
                                strPassengerIndex = strNodeKey.Replace("Flight_Passenger_", "");
                                if (!PaxDistList.ContainsKey(strPassengerIndex))
                                {
                                    PaxDistList.Add(strPassengerIndex, nodeitem.OuterHtml);
                                }
                            }
                        }

                        HtmlNodeCollection hNodeCollHotel = hdoc.DocumentNode.SelectNodes("//div[starts-with(@id, 'segment_Hotel_')]");
                        if (hNodeCollHotel != null)
                        {
                            foreach (HtmlNode nodeitem in hNodeCollHotel)
                            {
                                strNodeKey = nodeitem.Id;
                                dtSegment = Convert.ToDateTime(strNodeKey.Replace("segment_Hotel_", ""));
                                // Hotel dates are pinned to 23:00 of their day so they sort after
                                // that day's flights. For example, a flight at 10:30 and a hotel
                                // on the same day give the flight first, then the hotel at 23:00.
                                // Hotels are not de-duplicated.
                                DateTime dHSegment = new DateTime(dtSegment.Year, dtSegment.Month, dtSegment.Day, 23, 0, 0);

                                HtmlDivClass objHotel = new HtmlDivClass();
                                objHotel.keyPNRNo = item.PNRNo;
                                objHotel.keyDate = dHSegment;
                                objHotel.HtmlString = nodeitem.OuterHtml;
                                HotelList.Add(objHotel);
                            }
                        }
                    }
                    // Standalone hotel bookings use the same id parsing and 23:00 pinning as hotel
                    // segments found inside air prints.
                    if (item.BookingType == En_BookingType.Hotel)
                    {
                        HtmlNodeCollection hNodeCollHotel = hdoc.DocumentNode.SelectNodes("//div[starts-with(@id, 'segment_Hotel_')]");
                        if (hNodeCollHotel != null)
                        {
                            foreach (HtmlNode nodeitem in hNodeCollHotel)
                            {
                                strNodeKey = nodeitem.Id;
                                dtSegment = Convert.ToDateTime(strNodeKey.Replace("segment_Hotel_", ""));
                                DateTime dHSegment = new DateTime(dtSegment.Year, dtSegment.Month, dtSegment.Day, 23, 0, 0);

                                HtmlDivClass objHotel = new HtmlDivClass();
                                objHotel.keyPNRNo = item.PNRNo;
                                objHotel.keyDate = dHSegment;
                                objHotel.HtmlString = nodeitem.OuterHtml;
                                HotelList.Add(objHotel);
                            }
                        }
                    }
                    // Meet-greet segments are also pinned to 23:00, so they sort with the day's
                    // hotels rather than among its flights.
                    if (item.BookingType == En_BookingType.MeetGreet)
                    {
                        HtmlNodeCollection hNodeColMeetGreet = hdoc.DocumentNode.SelectNodes("//div[starts-with(@id, 'segment_MeetGreet_')]");
                        if (hNodeColMeetGreet != null)
                        {
                            foreach (HtmlNode nodeItem in hNodeColMeetGreet)
                            {
                                strNodeKey = nodeItem.Id;
                                dtSegment = Convert.ToDateTime(strNodeKey.Replace("segment_MeetGreet_", ""));
                                DateTime dMTSegment = new DateTime(dtSegment.Year, dtSegment.Month, dtSegment.Day, 23, 0, 0);

                                HtmlDivClass objMeetgreet = new HtmlDivClass();
                                objMeetgreet.keyPNRNo = item.PNRNo;
                                objMeetgreet.keyDate = dMTSegment;
                                objMeetgreet.HtmlString = nodeItem.OuterHtml;
                                MeetngreetList.Add(objMeetgreet);
                            }
                        }
                    }

                    // Insurance segments follow the same pattern: date from the id suffix, with
                    // the time forced to 23:00.
                    if (item.BookingType == En_BookingType.Insurance)
                    {
                        HtmlNodeCollection hNodeInsurance = hdoc.DocumentNode.SelectNodes("//div[starts-with(@id, 'segment_Insurance_')]");
                        if (hNodeInsurance != null)
                        {
                            foreach (HtmlNode nodeitem in hNodeInsurance)
                            {
                                strNodeKey = nodeitem.Id;
                                dtSegment = Convert.ToDateTime(strNodeKey.Replace("segment_Insurance_", ""));
                                DateTime dInsSegment = new DateTime(dtSegment.Year, dtSegment.Month, dtSegment.Day, 23, 0, 0);

                                HtmlDivClass objInsurance = new HtmlDivClass();
                                objInsurance.keyPNRNo = item.PNRNo;
                                objInsurance.keyDate = dInsSegment;
                                objInsurance.HtmlString = nodeitem.OuterHtml;
                                InsuranceList.Add(objInsurance);
                            }
                        }
                    }

                    // Manual-service segments are collected the same way with a 23:00 key. A
                    // booking type not matched by any branch contributes nothing.
                    if (item.BookingType == En_BookingType.Manual)
                    {
                        HtmlNodeCollection hNodeCollManualService = hdoc.DocumentNode.SelectNodes("//div[starts-with(@id, 'segment_ManualService_')]");
                        if (hNodeCollManualService != null)
                        {
                            foreach (HtmlNode nodeitem in hNodeCollManualService)
                            {
                                strNodeKey = nodeitem.Id;
                                dtSegment = Convert.ToDateTime(strNodeKey.Replace("segment_ManualService_", ""));
                                DateTime dManualSegment = new DateTime(dtSegment.Year, dtSegment.Month, dtSegment.Day, 23, 0, 0);

                                HtmlDivClass objManualService = new HtmlDivClass();
                                objManualService.keyPNRNo = item.PNRNo;
                                objManualService.keyDate = dManualSegment;
                                objManualService.HtmlString = nodeitem.OuterHtml;
                                ManualServiceList.Add(objManualService);
                            }
                        }

                    }

                }

                //date wise display line by line str cancat flight , hotel, manual , insurance
                ItineraryDateWiseList = FlightList.Union(HotelList).OrderBy(i => i.keyDate).ToList();
                // Each step unions and re-sorts by keyDate. OrderBy is stable, so equal keys keep
                // their earlier order. At a shared 23:00 key the order is hotels, then meet-greet,
                // then insurance, then manual services.
                ItineraryDateWiseList = ItineraryDateWiseList.Union(MeetngreetList).OrderBy(i => i.keyDate).ToList();
                ItineraryDateWiseList = ItineraryDateWiseList.Union(InsuranceList).OrderBy(i => i.keyDate).ToList();
                ItineraryDateWiseList = ItineraryDateWiseList.Union(ManualServiceList).OrderBy(i => i.keyDate).ToList();
                //to append the date wise square & its detail one by one
                foreach (var idwd in ItineraryDateWiseList)
                {
                    // Segments are concatenated in the sorted order to form one chronological
                    // itinerary block.
                    ItineraryHtml += idwd.HtmlString;
                }

                //for ticketing html extract
                List<ItineraryItem> ticketingHtmlList = 
                    ItineraryCartDetails.ItineraryItemList
                        .GroupBy(r => r.PNRNo)
                        .Select(g =>
                        g
                            .OrderByDescending(i => i.BookingId)
                            .First()
                        ).ToList();

                // The grouping above keeps one item per PNR, the one with the highest BookingId.
                // Only that item's ticketing div is used, so each PNR contributes at most one
                // ticketing block.
                foreach (var item in ticketingHtmlList)
                {
                    TickeingHtml += item.TicketingDiv;
                }
                //for passengers

                foreach (var passengerhtmlobj in PaxDistList.Keys.ToList())
                {
                    // Passenger blocks are appended in dictionary key enumeration order.
                    PassengerHtml += PaxDistList[passengerhtmlobj];
                }

                //Get Remark Description
                string strRemarksHtml = PortalSettingsBL.Get_Air_CommonRules("", "", "", En_Provider.Sabre.ToString(), false, 0);

                // The joined fragments are parsed once and written back out through
                // HtmlAgilityPack, so the stored itinerary is that parser's serialization.
                HtmlDocument HSetItineraryHtml = new HtmlDocument();
                HSetItineraryHtml.LoadHtml(ItineraryHtml);
                ItineraryHtml = HSetItineraryHtml.DocumentNode.OuterHtml;



                // The four HTML parts are set on the cart, and the cart is saved over the one
                // RefreshItinerary wrote.
                ItineraryCartDetails.ItineraryHtml = ItineraryHtml;
                ItineraryCartDetails.TicketingHtml = TickeingHtml;
                ItineraryCartDetails.PassengerHtml = PassengerHtml;
                ItineraryCartDetails.RemarksHtml = strRemarksHtml;

                //fill the itineraycart in session object

                SessionHelper.SetObjectAsJson(En_Session.ItineraryCartDetails.ToString(), ItineraryCartDetails);

            }
            catch (Exception ex)
            {
                // Only the message is carried into the new exception.
                throw new Exception(ex.Message);
            }

        }

        /// <summary>
        /// To Refresh Itinerary 
        /// </summary>
        /// <returns></returns>
        public string RefreshItinerary()
        {
            // Returns "success" or a role-filtered error message. Failures inside a single booking
            // are mostly swallowed with continue, so one bad booking leaves its old div and the
            // rest still refresh.
            try
            {
                // If no cart is stored, the foreach throws and the outer catch returns an error
                // message. The fill then stops with it.
                ItineraryCart objItineraryCart = SessionHelper.GetObjectFromJson<ItineraryCart>(En_Session.ItineraryCartDetails.ToString());
                foreach (ItineraryItem item in objItineraryCart.ItineraryItemList)
                {
                    // Booking type and supplier are compared by enum name strings.
                    if (item.BookingType.ToString() == En_BookingType.Air.ToString())
                    {
                        // Only these four air suppliers are re-rendered. Other air bookings keep
                        // their existing BookingDiv and IsCacheDiv.
                        if (item.Supplier.ToString() == En_Provider.Sabre.ToString() || item.Supplier.ToString() == En_Provider.TOP_Air.ToString() || item.Supplier.ToString() == En_Provider.OK_Air.ToString() || item.Supplier.ToString() == En_Provider.TBO_air.ToString())
                        {
                            try
                            {
                                if (item.Supplier.ToString() == En_Provider.Sabre.ToString())
                                {
                                    SabreSession Session = null;
                                    string strIpcc = ObbeMex.Shared.Value("Sabre_IPCC");
                                    // A pooled Sabre session is taken before reading the PNR. It
                                    // is handed back with UpdateSessionState(token, false) on both
                                    // the success and the failure path.
                                    Session = ObbeMex.Air.SessionAllocateWS.GetSession(En_Provider.Sabre.ToString(), En_SessionPurpose.New.ToString(), strIpcc, "", "");
                                    try
                                    {
                                        AirSearchBL.ReadPNR(item.PNRNo, true, string.Empty);

                                    }
                                    catch (Exception ex)
                                    {
                                        // On a failed Sabre read, both session-state updates are
                                        // made and the item is skipped without rendering.
                                        ObbeMex.Air.SessionAllocateWS.UpdateSessionState(false);
                                        ObbeMex.Air.SessionAllocateWS.UpdateSessionState(Session.SecurityToken, false);
                                        continue;
                                    }


                                    ObbeMex.Air.SessionAllocateWS.UpdateSessionState(Session.SecurityToken, false);
                                }
                                else if (item.Supplier.ToString() == En_Provider.TOP_Air.ToString())
                                {
                                    // Unlike the Sabre branch, the other three suppliers skip
                                    // items with an empty PNR number.
                                    if (!string.IsNullOrEmpty(item.PNRNo))
                                    {
                                        AirSearchBL.ReadPNR(item.PNRNo, En_Provider.TOP_Air.ToString(), false);
                                        // The selected air result left in session by ReadPNR is
                                        // wrapped in a one-item list, with its ClassList reset,
                                        // before SetNamesToAirResult is applied to it.
                                        AirResult objAirResult = SessionHelper.GetObjectFromJson<AirResult>(En_Session.SelectedAir.ToString());
                                        List<AirResult> lstAirResult = new List<AirResult>();
                                        lstAirResult.Add(objAirResult);
                                        lstAirResult[0].ClassList = new List<string>();
                                        VALDEDOR.WebService.AirSearchBL.SetNamesToAirResult(lstAirResult);
                                    }
                                    else
                                        continue;
                                }
                                else if (item.Supplier.ToString() == En_Provider.OK_Air.ToString())
                                {
                                    if (!string.IsNullOrEmpty(item.PNRNo))
                                    {
                                        AirSearchBL.ReadPNR(item.PNRNo, En_Provider.OK_Air.ToString(), false);
                                        AirResult objAirResult = SessionHelper.GetObjectFromJson<AirResult>(En_Session.SelectedAir.ToString());
                                        List<AirResult> lstAirResult = new List<AirResult>();
                                        lstAirResult.Add(objAirResult);
                                        lstAirResult[0].ClassList = new List<string>();
                                        VALDEDOR.WebService.AirSearchBL.SetNamesToAirResult(lstAirResult);
                                    }
                                    else
                                        continue;
                                }
                                else if (item.Supplier.ToString() == En_Provider.TBO_air.ToString())
                                {
                                    if (!string.IsNullOrEmpty(item.PNRNo))
                                    {
                                        AirSearchBL.ReadPNR(item.PNRNo, En_Provider.TBO_air.ToString(), false);
                                        AirResult objAirResult = SessionHelper.GetObjectFromJson<AirResult>(En_Session.SelectedAir.ToString());
                                        List<AirResult> lstAirResult = new List<AirResult>();
                                        lstAirResult.Add(objAirResult);
                                        lstAirResult[0].ClassList = new List<string>();
                                        VALDEDOR.WebService.AirSearchBL.SetNamesToAirResult(lstAirResult);
                                    }
                                    else
                                        continue;
                                }
                                // PnrInfo is read and written back without changes.
                                PNR_info objPNRInfo = SessionHelper.GetObjectFromJson<PNR_info>(En_Session.PnrInfo.ToString());
                                SessionHelper.SetObjectAsJson(En_Session.PnrInfo.ToString(), objPNRInfo);
                                // This is the request model the reservation view receives. The
                                // upper-casing below changes only this instance and is not saved
                                // to session.
                                PassengerDetailsRequest objPassengerDetailsRequest = SessionHelper.GetObjectFromJson<PassengerDetailsRequest>(En_Session.PassengerDetailsRequest.ToString());//making the name in upper
                                if (objPassengerDetailsRequest != null)
                                {
                                    objPassengerDetailsRequest.PassengerDetails.ForEach(z =>
                                    {
                                        // A null first name or surname makes ToUpper throw. The
                                        // per-item catch then skips this booking.
                                        z.FirstName = z.FirstName.ToUpper();
                                        z.SurName = z.SurName.ToUpper();
                                    });
                                }


                                // The reservation view is rendered to a string. Only its divPrint
                                // element is kept, and if that element is missing, OuterHtml on
                                // null throws and the item is skipped.
                                string strHtml = Classes.Helper.viewtostring(this, "~/Areas/Flight/Views/Home/Reservation/LORRADEX/Reservation.cshtml", objPassengerDetailsRequest);

                                //get div & save to pnrcache
                                HtmlDocument hdoc = new HtmlDocument();
                                hdoc.LoadHtml(strHtml);
                                string strPrintHtml = hdoc.GetElementbyId("divPrint").OuterHtml;

                                // The file is saved under the booking id in the folder
                                // FillItineraryCartWithHtml reads from, which is how the fill
                                // finds it.
                                VALDEDOR.Classes.SavePrintHtmlPdf.SaveToHtml(strPrintHtml, "~/Itinerary/MasterPNRTransections", item.BookingId.ToString(), false, En_DocumentName.ManualPrice);
                                item.BookingDiv = strPrintHtml;
                                // Clearing IsCacheDiv marks the div as freshly rendered, so the
                                // fill does not overwrite its status span.
                                item.IsCacheDiv = false; //to refresh only one time


                                //delete session object to get new Pnr info
                                HttpContext.Session.Remove(En_Session.SelectedAir.ToString());
                                // Removing SelectedAir and PnrInfo means the next air item starts
                                // without this item's PNR data in session.
                                HttpContext.Session.Remove(En_Session.PnrInfo.ToString());

                            }
                            catch (Exception ex)
                            {
                                continue;
                            }
                        }
                    }

                    if (item.BookingType.ToString() == En_BookingType.Hotel.ToString())
                    {
                        try
                        {
                            // Pax rows for the hotel booking are loaded, and voided rows are
                            // dropped first.
                            List<BookPaxDetails> lst = BookingBL.FetchBooking_PaxDetails(item.BookingId);
                            lst.RemoveAll(x => x.VoidedBy != null);
                            int iCnt = 0;
                            foreach (BookPaxDetails bpd in lst)
                            {


                                // The booking master is fetched for each pax row. Prepaid (PP)
                                // bookings are neither fetched nor rendered.
                                BookMaster bm = BookingBL.Fetch_By_BookingId(bpd.BookingId);
                                if (bm.PaymentType.Trim() != En_PaymentType.PP.ToString())
                                {
                                    // For suppliers outside this list, details are fetched and the
                                    // view rendered for every pax row, and each render overwrites
                                    // the same file. For listed suppliers only the first row does
                                    // this: with three rows, row one fetches and renders, and row
                                    // two breaks.
                                    if ((bm.Supplier != En_Provider.I_Hotel.ToString() && bm.Supplier != En_Provider.Sabre_Hotel.ToString()
                                        && bm.Supplier != En_Provider.AgodaDotnet.ToString()
                                         && bm.Supplier != En_Provider.HotelBeds.ToString()
                                         && bm.Supplier != En_Provider.TBOHotel.ToString()
                                         && bm.Supplier != En_Provider.TOP_Air.ToString()
                                         && bm.Supplier != En_Provider.Expedia.ToString()
                                         && bm.Supplier != En_Provider.DOTW.ToString()
                                         && bm.Supplier != En_Provider.GRN_Hotel.ToString()
                                         && bm.Supplier != En_Provider.RateHawk.ToString()) || iCnt <= 0)
                                    {
                                        VALDEDOR.Hotel.HotelBookingBL.GetBookingDetails(bpd, bm);
                                    }
                                    if (bm.Supplier == En_Provider.I_Hotel.ToString() || bm.Supplier == En_Provider.Sabre_Hotel.ToString()
                                        || bm.Supplier == En_Provider.AgodaDotnet.ToString()
                                         || bm.Supplier == En_Provider.HotelBeds.ToString()
                                         || bm.Supplier == En_Provider.TBOHotel.ToString()
                                         || bm.Supplier == En_Provider.TOP_Air.ToString()
                                         || bm.Supplier == En_Provider.Expedia.ToString()
                                         || bm.Supplier == En_Provider.DOTW.ToString()
                                         || bm.Supplier == En_Provider.GRN_Hotel.ToString()
                                         || bm.Supplier == En_Provider.RateHawk.ToString())
                                    {
                                        // For I_Hotel, the session search request's rooms whose
                                        // selected room type matches this pax row get the row's
                                        // room category as rate basis name. The request is saved
                                        // back before rendering.
                                        if (bm.Supplier == En_Provider.I_Hotel.ToString())
                                        {
                                            Hotel_Search_RQ objSearchRQ = SessionHelper.GetObjectFromJson<Hotel_Search_RQ>(En_Session.HotelSearchRQ.ToString());
                                            objSearchRQ.RoomDetail.Where(x => x.Room_BookingDetail.Selected_RoomTypeName == bpd.RoomType).ToList().ForEach(y =>
                                            {
                                                y.Room_BookingDetail.Selected_RateBasisName = bpd.RoomCategory;
                                            });
                                            SessionHelper.SetObjectAsJson(En_Session.HotelSearchRQ.ToString(), objSearchRQ);
                                        }
                                        // iCnt counts renders within this booking, so a listed
                                        // supplier leaves the row loop on its second row.
                                        if (iCnt > 0) //HB or IHB will be showcase only one time for BookingType.HTL
                                        {
                                            break;
                                        }
                                    }
                                    iCnt++;

                                    // The hotel confirmation view is rendered without a model
                                    // argument, and only its divPrint element is kept.
                                    string strHtml = Classes.Helper.viewtostring(this, "~/Areas/Hotel/Views/Home/Confirmation/LORRADEX/Confirmation.cshtml");
                                    //get div & save to pnrcache
                                    HtmlDocument hdoc = new HtmlDocument();
                                    hdoc.LoadHtml(strHtml);
                                    string strPrintHtml = hdoc.GetElementbyId("divPrint").OuterHtml;

                                    // It is saved under the booking id like the air print, and a
                                    // later pax row of the same booking replaces the file.
                                    VALDEDOR.Classes.SavePrintHtmlPdf.SaveToHtml(strPrintHtml, "~/Itinerary/MasterPNRTransections", item.BookingId.ToString(), false, En_DocumentName.ManualPrice);
                                    item.BookingDiv = strPrintHtml;
                                    item.IsCacheDiv = false; //to refresh only one time

                                }

                            }

                        }
                        catch (Exception ex)
                        {
                            continue;
                        }
                    }

                    if (item.BookingType.ToString() == En_BookingType.MeetGreet.ToString())
                    {
                        // Any failure in the meet-greet refresh is swallowed, and the item keeps
                        // its previous div and flag.
                        try
                        {

                            BookMaster bm = BookingBL.Fetch_By_BookingId(item.BookingId);
                            // Prepaid meet-greet bookings are skipped. The continue moves the
                            // outer foreach on to the next item.
                            if (bm.PaymentType.Trim() == En_PaymentType.PP.ToString())
                            {
                                continue;
                            }

                            // Booking details are fetched by the master's meet-greet reference
                            // number before the confirmation view is rendered.
                            VALDEDOR.MeetGreet.MeetGreetBookingBL.GetBookingDetails(bm.MeetGreet_BookingRefrenceNo, bm);




                            string strHtml = Classes.Helper.viewtostring(this, "~/Areas/MeetGreet/Views/Home/Confirmation/LORRADEX/Confirmation.cshtml");
                            //get div & save to pnrcache
                            HtmlDocument hdoc = new HtmlDocument();
                            hdoc.LoadHtml(strHtml);
                            // As with air and hotel, a missing divPrint throws and is caught,
                            // leaving the item unchanged.
                            string strPrintHtml = hdoc.GetElementbyId("divPrint").OuterHtml;

                            VALDEDOR.Classes.SavePrintHtmlPdf.SaveToHtml(strPrintHtml, "~/Itinerary/MasterPNRTransections", item.BookingId.ToString(), false, En_DocumentName.ManualPrice);
                            item.BookingDiv = strPrintHtml;
                            item.IsCacheDiv = false; //to refresh only one time

                        }
                        catch (Exception ex)
                        {

                        }
                    }
                }

                // The cart is saved with the updated BookingDiv and IsCacheDiv values only when
                // the whole loop completes.
                SessionHelper.SetObjectAsJson(En_Session.ItineraryCartDetails.ToString(), objItineraryCart);
                return "success";
            }
            catch (Exception ex)
            {
                // The exception is passed through the project's error helpers, and the resulting
                // text is returned instead of thrown.
                return ErrorHandling.ErrorMessageRoleWise(ErrorHandling.CustomErrorMessage(En_ExceptionType.StpBL, MethodInfo.GetCurrentMethod(), ex, ""), true);
            }
        }
        
        #endregion

        /// <summary>
        /// Action For Trip Planner Basket
        /// </summary>
        /// <returns></returns>
        public ActionResult TripPlannerBasket()
        {
            // If no trip-planner cart was stored, the partial view receives whatever
            // GetObjectFromJson returns for the missing key.
            TalviNex.TripPlanner.TRRequestCart objTRRequestCart = SessionHelper.GetObjectFromJson<TalviNex.TripPlanner.TRRequestCart>(En_Session.TripPlannerRequestCart.ToString());
            return RenderPartialView("Home", "_TripPlannerBasket", objTRRequestCart);
        }

    }


}
