/*
 * Builds the combined itinerary HTML for the booking cart held in session and picks what the
 * itinerary page shows. ItineraryView parses each cart item's stored HTML with HtmlAgilityPack and
 * sorts the segment divs by the date-time parsed from their ids. It writes the merged itinerary,
 * ticketing, passenger, service, EMD and remarks HTML back onto the cart. It then saves the cart
 * to session and writes the itinerary to a file. ItineraryView2 either renders from a trip-request
 * order's master PNR or reuses the session cart and marks it as a retrieved PNR before rendering.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using TalviNex;
using TalviNex.ItineraryCart;
using TalviNex.TripPlanner;
using ZendeFen.Classes;
using STPSessionHelper;
using System;
using System.Collections.Generic;
using System.Linq;
using VALDEDOR;
using VALDEDOR.ApproveOrder;
using HtmlAgilityPack;
using MELTAFEN.Models;

namespace ZendeFen.Areas.Itinerary.Controllers
{
    public partial class HomeController : BaseController
    {
        /// <summary>
        /// Returns "Success" after updating the session cart and saving the itinerary file; returns
        /// an empty string when no cart is in session or when any step throws, such as a div id
        /// whose suffix is not a parseable date.
        /// </summary>
        public string ItineraryView(string pcontent1)
        {
            ItineraryCart itineraryCart = SessionHelper.GetObjectFromJson<ItineraryCart>(Convert.ToString(En_Session.ItineraryCart));

            if (itineraryCart == null)
            {
                return "";
            }

            try
            {
                string ItineraryDiv = "";
                string TicketingDiv = "";
                string PassengerDiv = "";
                pcontent1 = pcontent1.Replace("/Content", "../../Content");
                pcontent1 = pcontent1.Replace("/Scripts", "../../Scripts");
                pcontent1 = pcontent1.Replace("responsive.css", "responsiveNotUse.css");

                string OtherServiceInformationDiv = "";
                string EMDTicketingDiv = "";
                string RemarkDiv = "";
                string FlightDivId = "";
                // Shared across all items and loops: the OSI and EMD keys below take their day
                // from whatever segment was parsed last, which may be from an earlier item, or
                // DateTime's default if none was parsed yet.
                DateTime dtSegment = default(DateTime);

                
                // Each list holds divs keyed by PNR and date so they can later be merged and
                // sorted by date across all items.
                List<HtmlDivClass> flightDiv = new List<HtmlDivClass>();
                List<HtmlDivClass> hotelDiv = new List<HtmlDivClass>();
                List<HtmlDivClass> meetGreetDiv = new List<HtmlDivClass>();
                List<HtmlDivClass> insDiv = new List<HtmlDivClass>();
                List<HtmlDivClass> mserviceDiv = new List<HtmlDivClass>();
                List<HtmlDivClass> OtherServiceInformationDivLst = new List<HtmlDivClass>();
                List<HtmlDivClass> FlightEMDTicketingPartDivLst = new List<HtmlDivClass>();
                List<HtmlDivClass> finalDiv = new List<HtmlDivClass>();
                // Keyed by the suffix after "Flight_Passenger_"; the first div seen for a key is
                // kept and later duplicates are ignored.
                Dictionary<string, string> dictPassagersLst = new Dictionary<string, string>();

                string FlightKey = "";
                // Each item may carry its own booking HTML and passenger HTML; a null string is
                // parsed as an empty document, so SelectNodes returns null and that section is
                // skipped.
                foreach (var item in itineraryCart.ItineraryItemList)
                {
                    HtmlDocument html = new HtmlDocument();
                    html.LoadHtml(item.BookingDiv == null ? "" : item.BookingDiv);
                    HtmlDocument htmlPass = new HtmlDocument();
                    // Passenger sections come from PassengerDiv when it is set, otherwise from the
                    // booking HTML itself.
                    htmlPass.LoadHtml(item.PassengerDiv == null ? (item.BookingDiv == null ? "" : item.BookingDiv) : item.PassengerDiv);
                    if (item.BookingType == En_BookingType.Flight)
                    {
                        HtmlNodeCollection htmlNodeCollection = html.DocumentNode.SelectNodes("//div[starts-with(@id, 'segment_Flight_')]");
                        if (htmlNodeCollection != null)
                        {
                            foreach (HtmlNode htmlNode in htmlNodeCollection)
                            {
                                FlightDivId = htmlNode.Id;
                                // The date-time sort key is the id text after the prefix, parsed
                                // with Convert.ToDateTime under the current culture; a suffix that
                                // fails to parse throws and ends the method through the catch
                                // below.
                                dtSegment = Convert.ToDateTime(FlightDivId.Replace("segment_Flight_", ""));
                                HtmlDivClass _HtmlDivClass = new HtmlDivClass();
                                _HtmlDivClass.keyPNRNo = item.PNRNo;
                                _HtmlDivClass.keyDate = dtSegment;
                                _HtmlDivClass.HtmlString = htmlNode.OuterHtml;
                                // A flight segment is added only once per PNR and exact date-time,
                                // so the same segment found again in another item of the same PNR
                                // is skipped.
                                if (!(flightDiv.Any(x => x.keyDate == dtSegment && x.keyPNRNo == item.PNRNo)))
                                {
                                    flightDiv.Add(_HtmlDivClass);
                                }
                            }
                        }

                        // Passenger divs are taken from the flight items only and concatenated
                        // later, keyed by their id suffix.
                        HtmlNodeCollection htmlNodePassCollection = htmlPass.DocumentNode.SelectNodes("//div[starts-with(@id, 'Flight_Passenger_')]");
                        if (htmlNodePassCollection != null)
                        {
                            foreach (HtmlNode htmlNode in htmlNodePassCollection)
                            {
                                FlightDivId = htmlNode.Id;
                                FlightKey = FlightDivId.Replace("Flight_Passenger_", "");
                                // ContainsKey guards Add, which would throw on a repeated key.
                                if (!(dictPassagersLst.ContainsKey(FlightKey)))
                                {
                                    dictPassagersLst.Add(FlightKey, htmlNode.OuterHtml);
                                }
                            }
                        }

                        // OSI divs are keyed at 23:00 on the last parsed segment's day. All of
                        // them are collected, but only the last one is kept when the list is read
                        // below.
                        HtmlNodeCollection htmlNodeOSICollection = htmlPass.DocumentNode.SelectNodes("//div[starts-with(@id, 'OtherServiceInformation')]");
                        if (htmlNodeOSICollection != null)
                        {
                            foreach (HtmlNode htmlNode in htmlNodeOSICollection)
                            {
                                FlightDivId = htmlNode.Id;
                                // Setting the hour to 23:00 places the entry after any earlier
                                // flight segment of that day when items are sorted by keyDate.
                                DateTime dtOSI= new DateTime(dtSegment.Year, dtSegment.Month, dtSegment.Day, 23, 0, 0);
                                HtmlDivClass _HtmlDivClass = new HtmlDivClass();
                                _HtmlDivClass.keyPNRNo = item.PNRNo;
                                _HtmlDivClass.keyDate = dtOSI;
                                _HtmlDivClass.HtmlString = htmlNode.OuterHtml;
                                OtherServiceInformationDivLst.Add(_HtmlDivClass);
                            }
                        }

                        // EMD ticketing divs follow the same 23:00 keying as the OSI divs, and
                        // only the last one collected ends up on the cart.
                        HtmlNodeCollection htmlNodeEMDTicketingCollection = htmlPass.DocumentNode.SelectNodes("//div[starts-with(@id, 'divFlightEMDTicketingPart')]");
                        if (htmlNodeEMDTicketingCollection != null)
                        {
                            foreach (HtmlNode htmlNode in htmlNodeEMDTicketingCollection)
                            {
                                FlightDivId = htmlNode.Id;
                                DateTime dtEMDTicketing = new DateTime(dtSegment.Year, dtSegment.Month, dtSegment.Day, 23, 0, 0);
                                HtmlDivClass _HtmlDivClass = new HtmlDivClass();
                                _HtmlDivClass.keyPNRNo = item.PNRNo;
                                _HtmlDivClass.keyDate = dtEMDTicketing;
                                _HtmlDivClass.HtmlString = htmlNode.OuterHtml;
                                FlightEMDTicketingPartDivLst.Add(_HtmlDivClass);
                            }
                        }
                        

                        // Hotel segments can sit inside a flight item's HTML too, so they are
                        // collected into the same hotel list as hotel bookings and also update
                        // dtSegment.
                        HtmlNodeCollection htmlNodeCollectionHtl = html.DocumentNode.SelectNodes("//div[starts-with(@id, 'segment_Hotel_')]");
                        if (htmlNodeCollectionHtl != null)
                        {
                            foreach (HtmlNode htmlNode in htmlNodeCollectionHtl)
                            {
                                FlightDivId = htmlNode.Id;
                                dtSegment = Convert.ToDateTime(FlightDivId.Replace("segment_Hotel_", ""));
                                DateTime dtHotelDivid = new DateTime(dtSegment.Year, dtSegment.Month, dtSegment.Day, 23, 0, 0);
                                HtmlDivClass _HtmlDivClass = new HtmlDivClass();
                                _HtmlDivClass.keyPNRNo = item.PNRNo;
                                _HtmlDivClass.keyDate = dtHotelDivid;
                                _HtmlDivClass.HtmlString = htmlNode.OuterHtml;
                                hotelDiv.Add(_HtmlDivClass);
                            }
                        }
                        
                    }

                    // Hotel, meet-and-greet, insurance and manual-service segments all keep the
                    // parsed day but use 23:00 as the time. A flight at 10:30 therefore sorts
                    // before a hotel on the same day, while a flight at 23:30 sorts after it.
                    if (item.BookingType == En_BookingType.Hotel)
                    {
                        HtmlNodeCollection htmlNodeCollection = html.DocumentNode.SelectNodes("//div[starts-with(@id, 'segment_Hotel_')]");
                        if (htmlNodeCollection != null)
                        {
                            foreach (HtmlNode htmlNode in htmlNodeCollection)
                            {
                                FlightDivId = htmlNode.Id;
                                dtSegment = Convert.ToDateTime(FlightDivId.Replace("segment_Hotel_", ""));
                                DateTime dtHotelDivid = new DateTime(dtSegment.Year, dtSegment.Month, dtSegment.Day, 23, 0, 0);
                                HtmlDivClass _HtmlDivClass = new HtmlDivClass();
                                _HtmlDivClass.keyPNRNo = item.PNRNo;
                                _HtmlDivClass.keyDate = dtHotelDivid;
                                _HtmlDivClass.HtmlString = htmlNode.OuterHtml;
                                hotelDiv.Add(_HtmlDivClass);
                            }
                        }
                    }

                    // Meet-and-greet segments are parsed the same way as hotels, with the prefix
                    // "segment_MeetGreet_" stripped before parsing the date.
                    if (item.BookingType == En_BookingType.MeetGreet)
                    {
                        HtmlNodeCollection htmlNodeCollection = html.DocumentNode.SelectNodes("//div[starts-with(@id, 'segment_MeetGreet_')]");
                        if (htmlNodeCollection != null)
                        {
                            foreach (HtmlNode htmlNode in htmlNodeCollection)
                            {
                                FlightDivId = htmlNode.Id;
                                dtSegment = Convert.ToDateTime(FlightDivId.Replace("segment_MeetGreet_", ""));
                                DateTime dtMeetGreetDivid = new DateTime(dtSegment.Year, dtSegment.Month, dtSegment.Day, 23, 0, 0);
                                HtmlDivClass _HtmlDivClass = new HtmlDivClass();
                                _HtmlDivClass.keyPNRNo = item.PNRNo;
                                _HtmlDivClass.keyDate = dtMeetGreetDivid;
                                _HtmlDivClass.HtmlString = htmlNode.OuterHtml;
                                meetGreetDiv.Add(_HtmlDivClass);
                            }
                        }
                    }

                    // Insurance segments use the prefix "segment_Insurance_" and the same
                    // day-at-23:00 key.
                    if (item.BookingType == En_BookingType.Insurance)
                    {
                        HtmlNodeCollection htmlNodeCollection = html.DocumentNode.SelectNodes("//div[starts-with(@id, 'segment_Insurance_')]");
                        if (htmlNodeCollection != null)
                        {
                            foreach (HtmlNode htmlNode in htmlNodeCollection)
                            {
                                FlightDivId = htmlNode.Id;
                                dtSegment = Convert.ToDateTime(FlightDivId.Replace("segment_Insurance_", ""));
                                DateTime dtInsIvid = new DateTime(dtSegment.Year, dtSegment.Month, dtSegment.Day, 23, 0, 0);
                                HtmlDivClass _HtmlDivClass = new HtmlDivClass();
                                _HtmlDivClass.keyPNRNo = item.PNRNo;
                                _HtmlDivClass.keyDate = dtInsIvid;
                                _HtmlDivClass.HtmlString = htmlNode.OuterHtml;
                                insDiv.Add(_HtmlDivClass);
                            }
                        }
                    }

                    // Manual-service segments use the prefix "segment_ManualService_" and the same
                    // day-at-23:00 key.
                    if (item.BookingType == En_BookingType.ManualService)
                    {
                        HtmlNodeCollection htmlNodeCollection = html.DocumentNode.SelectNodes("//div[starts-with(@id, 'segment_ManualService_')]");
                        if (htmlNodeCollection != null)
                        {
                            foreach (HtmlNode htmlNode in htmlNodeCollection)
                            {
                                FlightDivId = htmlNode.Id;
                                dtSegment = Convert.ToDateTime(FlightDivId.Replace("segment_ManualService_", ""));
                                DateTime dtMserviceDivid = new DateTime(dtSegment.Year, dtSegment.Month, dtSegment.Day, 23, 0, 0);
                                HtmlDivClass _HtmlDivClass = new HtmlDivClass();
                                _HtmlDivClass.keyPNRNo = item.PNRNo;
                                _HtmlDivClass.keyDate = dtMserviceDivid;
                                _HtmlDivClass.HtmlString = htmlNode.OuterHtml;
                                mserviceDiv.Add(_HtmlDivClass);
                            }
                        }
                    }


                }

                //bind Flight,Hotel
                finalDiv = flightDiv.Union(hotelDiv).OrderBy(i => i.keyDate).ToList();
                //bind Meetgreet
                finalDiv = finalDiv.Union(meetGreetDiv).OrderBy(i => i.keyDate).ToList();
                //bind insurance
                finalDiv = finalDiv.Union(insDiv).OrderBy(i => i.keyDate).ToList();
                //bind manualservice
                finalDiv = finalDiv.Union(mserviceDiv).OrderBy(i => i.keyDate).ToList();
                // After the merges, finalDiv is ordered by keyDate. OrderBy is stable, so entries
                // with equal keys keep their merge order: flight, then hotel, meet-and-greet,
                // insurance and manual service. For example, a hotel and an insurance segment on
                // the same day, both at 23:00, appear hotel first.
                foreach (HtmlDivClass objItem in finalDiv)
                {
                    ItineraryDiv += objItem.HtmlString;
                }


                // Only the item with the highest BookingId in each PNR supplies ticketing HTML. If
                // PNR A has bookings 5 and 7, only booking 7's TicketingDiv is used, and a null
                // TicketingDiv adds nothing.
                IEnumerable<ItineraryItem> ItineraryItemListLast = itineraryCart.ItineraryItemList
                                                                        .GroupBy(r => r.PNRNo)
                                                                        .Select(g => g.OrderByDescending(i => i.BookingId).First())
                                                                        .ToList();


                foreach (ItineraryItem item in ItineraryItemListLast)
                {
                    TicketingDiv += item.TicketingDiv == null ? "" : item.TicketingDiv;
                }
                // Keys are copied to a list first, then each key's passenger div is appended in
                // the order that list enumerates.
                foreach (string objFlightKey in dictPassagersLst.Keys.ToList())
                {
                    PassengerDiv += dictPassagersLst[objFlightKey];
                }
                // Assignment, not concatenation, so only the last collected OSI div remains; the
                // EMD loop below behaves the same way.
                foreach (HtmlDivClass objItem in OtherServiceInformationDivLst)
                {
                    OtherServiceInformationDiv = objItem.HtmlString;
                }
                foreach (HtmlDivClass objItem in FlightEMDTicketingPartDivLst)
                {
                    EMDTicketingDiv = objItem.HtmlString;
                }

                // The supplier for the remarks is taken from the session search result when
                // present. Otherwise it comes from the first cart item's Supplier, and the Count
                // check avoids indexing an empty list.
                TalviNex.SabreWebservices.AirResult SearchRequest = SessionHelper.GetObjectFromJson<TalviNex.SabreWebservices.AirResult>(Convert.ToString(En_Session.SearchResult));
                string Supplier = "";
                if (SessionHelper.GetObjectFromJson<TalviNex.SabreWebservices.AirResult>(Convert.ToString(En_Session.SearchResult)) == null)
                {
                    if (itineraryCart != null && itineraryCart.ItineraryItemList != null && itineraryCart.ItineraryItemList.Count() > 0)
                    {
                        Supplier = itineraryCart.ItineraryItemList[0].Supplier.ToString();
                    }
                }
                else
                {
                    Supplier = SearchRequest.Supplier;
                }
                // When neither source gives a supplier, the configured "MISC_DefaultSupplier" is
                // used, and "Sabre" is the fallback when that setting is empty.
                if (string.IsNullOrEmpty(Supplier))
                {
                    Supplier = string.IsNullOrEmpty(ObbeMex.Shared.Value("MISC_DefaultSupplier")) ? "Sabre" : ObbeMex.Shared.Value("MISC_DefaultSupplier");
                }
                // The remarks HTML depends only on the resolved supplier; the other arguments are
                // fixed.
                RemarkDiv = PortalSettingsBL.Get_Air_CommonRules("", "", "", Supplier, false, 0);

                var doc1 = new HtmlDocument();
                // The concatenated itinerary HTML is parsed and written back out through
                // HtmlAgilityPack before it is stored.
                doc1.LoadHtml(ItineraryDiv);
                ItineraryDiv = doc1.DocumentNode.OuterHtml;

                itineraryCart.ItineraryHtml = ItineraryDiv;
                itineraryCart.OtherServiceInformation = OtherServiceInformationDiv;
                itineraryCart.EMDTicketingHtml = EMDTicketingDiv;
                itineraryCart.TicketingHtml = TicketingDiv;
                itineraryCart.PassengerHtml = PassengerDiv;
                itineraryCart.RemarksHtml = RemarkDiv;


                // The cart is written back to session only after all HTML fields are set, so later
                // reads of the cart see the new values.
                SessionHelper.SetObjectAsJson(Convert.ToString(En_Session.ItineraryCart), itineraryCart);

                // The itinerary file is written only when at least one segment div was found, and
                // it is named by the cart's master PNR number.
                if (!string.IsNullOrEmpty(ItineraryDiv))
                {
                    VALDEDOR.Classes.SavePrintHtmlPdf.SaveToHtml(ItineraryDiv, "~/Itinerary/MasterPNR", Convert.ToString(itineraryCart.MasterPNRNo), false, En_DocumentName.Itinerary);
                }
                return "Success";
            }
            catch (Exception)
            {

                // Any failure after the cart was found lands here, including date parsing, the
                // remarks lookup, the session write and the file save. It returns an empty string,
                // and the session cart may already have been updated if the failure came after the
                // session write.
                return "";
            }
        }

        /// <summary>
        /// ViewEmail is only passed to the view through ViewBag. The refresh button and email-sent
        /// flags start false, and the country ISD list is loaded on every call.
        /// </summary>
        public ActionResult ItineraryView2(int ViewEmail)
        {


            ViewBag.ViewEmail = ViewEmail;
            ViewBag.ShowRefreshButton = false;
            ViewBag.ItineraryEmailSend = false;
            ViewBag.CountryISDList = GetCountryIsd_Code();

            // A trip-request cart in session takes priority over the itinerary cart.
            TRRequestCart stpTR_SessionCart = SessionHelper.GetObjectFromJson<TalviNex.TripPlanner.TRRequestCart>(Convert.ToString(En_Session.TR_SessionCart));
            if (stpTR_SessionCart != null)
            {
                long TravelRequestNo = 0;
                // A non-positive OrderNo leaves the lookup id at 0.
                if (stpTR_SessionCart.OrderNo > 0)
                {
                    TravelRequestNo = stpTR_SessionCart.OrderNo;
                }
                // The booking list is fetched outside the try, so a failure in this lookup is not
                // caught here.
                List<BookMaster> ListBookingRef = OrderApproveBL.FetchListBookingByTRId(TravelRequestNo);
                try
                {
                    // Only the first booking's master PNR is used. An empty list throws on [0] and
                    // is handled by the catch, which redirects.
                    long? MPNR = ListBookingRef[0].MasterPNRNo;
                    FillItineraryCartWithHtml(Convert.ToString(MPNR) ?? "0");
                    return RenderView("MasterPNR", "ItineraryView", null);
                }
                catch (Exception ex)
                {
                    // The exception message is passed through TempData so the Flight area's Home
                    // Index can show it after the redirect.
                    TempData["errormsg"] = ex.Message;

                    return RedirectToAction("Index", "Home", new { area = "Flight" });
                }
            }
            else
            {
                // Convert.ToString turns a missing TempData entry into an empty string, so
                // B2CPassEmail is set only when an email was stored. Reading the entry here also
                // marks it for removal from TempData.
                if (Convert.ToString(TempData["TBEmail"]) != "")
                {
                    ViewBag.B2CPassEmail = TempData["TBEmail"];
                }
                ItineraryCart itineraryCart = SessionHelper.GetObjectFromJson<ItineraryCart>(Convert.ToString(En_Session.ItineraryCart));
                if (itineraryCart != null)
                {
                    ItineraryCart ItCart = SessionHelper.GetObjectFromJson<ItineraryCart>(Convert.ToString(En_Session.ItineraryCart));
                    foreach (ItineraryItem item in ItCart.ItineraryItemList)
                    {
                        // The refresh button is shown when at least one flight item in the cart
                        // has the ACH supplier.
                        if (item.Supplier == En_Provider.ACH && item.BookingType == En_BookingType.Flight)
                        {
                            ViewBag.ShowRefreshButton = true;
                        }
                    }
                    // The flag is saved back to session before rendering, so the rendered page and
                    // later requests see the cart as a retrieved PNR.
                    ItCart.IsRetrivePNR = true;
                    SessionHelper.SetObjectAsJson(Convert.ToString(En_Session.ItineraryCart), ItCart);
                    return RenderView("MasterPNR", "ItineraryView", null);

                }
                // Reached when neither a trip-request cart nor an itinerary cart is in session; no
                // area is given, so the current route's area applies.
                return RedirectToAction("Index", "Home");
            }
        }
    }
}
