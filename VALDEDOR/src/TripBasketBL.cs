/*
 * Completes a multi-service trip basket kept in the session. After payment, ConfirmationProcessing
 * books each service the basket holds in a fixed order (flight, hotel, insurance, meet-and-greet).
 * On a failure it calls OrderOnlyProcessing to record order-only bookings and returns. All state
 * passes through SessionHelper JSON entries keyed by En_Session names: the Fill methods copy the
 * flight passenger list into each service's own request, and the Map methods derive hotel,
 * insurance and meet-and-greet searches from the air search and posted form fields. Other methods
 * add items to the itinerary cart, save rendered confirmation HTML, and answer questions about the
 * basket's contents.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using AutoMapper;
using TalviNex;
using System.Data.Common;
using System.Linq.Expressions;
using System.IO;
using STPSessionHelper;
using TalviNex.TripBasket;
using ZentaVik;
using System.Web;


using VALDEDOR.Classes;
using VALDEDOR.Hotel;
using TalviNex.Hotel;
using TalviNex.Insurance;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.ViewEngines;
using Microsoft.AspNetCore.Mvc.ViewFeatures;
using HtmlAgilityPack;
using TalviNex.ItineraryCart;
using System.Text.Json;
using Microsoft.AspNetCore.Mvc.Rendering;
using VALDEDOR.Air;
using ObbeMex;
using System.Net.Mail;
using ObbeMex.Insurance;

namespace VALDEDOR
{
    public static partial class TripBasketBL
    {
        /// <summary>
        /// Returns "Success" for every request; the argument is not read and no validation runs
        /// here.
        /// </summary>
        public static string ValidationProcessing(TBPassengerDetailsRequest objPassengerDetailsRequest)
        {
            string functionReturnValue = "Success";

            return functionReturnValue;
        }

        /// <summary>
        /// Returns "Success" without booking anything when PaymentSuccess is false. Otherwise each
        /// service that is enabled in portal settings and present in the basket is booked in turn.
        /// The first failure is logged, falls back to OrderOnlyProcessing and returns at once, so
        /// later services are not attempted. On full success the result is whatever the last booked
        /// service left in functionReturnValue. That is "Success" from insurance or meet-and-greet,
        /// but "true" when hotel is the last service booked, because HotelBookingBL.ConfirmBooking
        /// reports success that way.
        /// </summary>
        public static string ConfirmationProcessing(bool PaymentSuccess)
        {
            string functionReturnValue = "Success";
            // The basket is read once, and its ListTripBasketService list drives every service
            // check below; the booking calls themselves read their own session entries.
            var objTripBasket = SessionHelper.GetObjectFromJson<TripBasket>(En_Session.TripBasket.ToString());
            if (PaymentSuccess)
            {

                try
                {
                    // Portal settings row 0 hides a service for the whole portal, so a hidden
                    // flight is skipped even when the basket holds one. An empty settings list
                    // makes this index throw, and the outer catch then returns that message.
                    if (!OBVATOStaticData.ST_PORTAL_SETTINGS[0].Flight_IsHide)
                    {
                        try
                        {
                            // Services are matched by type name string, e.g. "Flight" from
                            // En_BookingType.Flight.ToString().
                            if (objTripBasket.ListTripBasketService.Any(c => c.ServiceType == En_BookingType.Flight.ToString()))
                            {

                                // A false result from Book_Ticket is turned into an exception so
                                // that it takes the same fallback path as a thrown error; the
                                // message returned to the caller is then "Ticketing failed".
                                if (!VALDEDOR.Air.AirBookingsBL.Book_Ticket())
                                {
                                    throw new Exception("Ticketing failed");
                                }
                                // The notification is sent only after ticketing succeeds; the
                                // order-only flight step sends its own.
                                WhatsappBL.WhatsappNotify(En_STP_Module.Flight.ToString());
                            }
                        }
                        catch (Exception ex)
                        {
                            Log.Error($"Error in ConfirmationProcessing status {PaymentSuccess}", ex);

                            // Chooses what becomes order-only after a flight failure. When the
                            // IsCorporateTravelerRequest session value converts to true, only the
                            // flight is ordered. When it is false or absent, every service in the
                            // basket is ordered (empty name). A stored value that is not a boolean
                            // string makes Convert.ToBoolean throw inside this catch, so the outer
                            // catch returns that message instead.
                            if (HttpContextHelper.Current.Session.GetString(En_Session.IsCorporateTravelerRequest.ToString()) != null)
                            {
                                // Handle the case where IsCorporateTravelerRequest is not null.
                                if (Convert.ToBoolean(HttpContextHelper.Current.Session.GetString(En_Session.IsCorporateTravelerRequest.ToString())))
                                {
                                    OrderOnlyProcessing(En_BookingType.Flight.ToString());

                                }
                                else
                                {
                                    OrderOnlyProcessing("");

                                }
                            }
                            else
                            {
                                // Handle null case
                                OrderOnlyProcessing("");

                            }


                            // Returning here ends the method, so hotel, insurance and
                            // meet-and-greet are neither booked nor tried, and the caller receives
                            // the exception text.
                            return ex.Message;
                        }
                    }

                    if (!OBVATOStaticData.ST_PORTAL_SETTINGS[0].Hotel_IsHide)
                    {
                        try
                        {
                            if (objTripBasket.ListTripBasketService.Any(c => c.ServiceType == En_BookingType.Hotel.ToString()))
                            {
                                // The hotel request under BookingPassengers is rebuilt from the
                                // flight passenger list before confirming, so it reflects the
                                // current Passengers entry.
                                FillHotelPassengerDetails();
                                // The hotel search entry is used only to supply its
                                // SabreHotelPNRNo to ReadPNR below.
                                var objHotelSearch = SessionHelper.GetObjectFromJson<Hotel_Search_RQ>(En_Session.hotelsearch.ToString());
                                // For a hotel from the SABRE provider, the search session is
                                // copied under the SabreSession_LORRADEX key. The hotel PNR is read
                                // back only when an air result also exists in session.
                                if (objTripBasket.TB_Hotel_Search_RQ.CurrentServiceCode == OBVATOStaticData.SABRECode)
                                {
                                    TalviNex.SabreWebservices.SabreSession objSearchSabreSession = null;
                                    if (HttpContextHelper.Current.Session.GetString(En_Session.SabreSession.ToString()) != null)
                                    {
                                        objSearchSabreSession = SessionHelper.GetObjectFromJson<TalviNex.SabreWebservices.SabreSession>(En_Session.SabreSession.ToString());
                                        SessionHelper.SetObjectAsJson(En_Session.SabreSession_LORRADEX.ToString(), objSearchSabreSession);
                                        //if Air Pnr Exist
                                    }
                                    if (SessionHelper.GetObjectFromJson<TalviNex.SabreWebservices.AirResult>(En_Session.AirResultObject.ToString()) != null)
                                    {
                                        WebService.AirSearchBL.ReadPNR(objHotelSearch.SabreHotelPNRNo, true, "", "");
                                    }
                                }

                                // HotelBookingBL.ConfirmBooking signals success with "true", not
                                // the "Success" used by insurance and meet-and-greet; any other
                                // string is thrown as the error message.
                                functionReturnValue = Hotel.HotelBookingBL.ConfirmBooking();
                                if (functionReturnValue != "true")
                                {
                                    throw new Exception(functionReturnValue);
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            Log.Error($"Error in ConfirmationProcessing status {PaymentSuccess}", ex);

                            // When Is_Duplicate_Process returns false, only the hotel is made
                            // order-only. When it returns true, every basket service is (empty
                            // name).
                            if (!Hotel.HotelBookingBL.Is_Duplicate_Process())
                            {
                                OrderOnlyProcessing(En_BookingType.Hotel.ToString());
                            }
                            else
                            {

                                OrderOnlyProcessing("");


                            }

                            // Returns the string that ConfirmBooking produced, such as its error
                            // text. If the exception came earlier, for example from
                            // FillHotelPassengerDetails, functionReturnValue still holds
                            // "Success", and that is what the caller receives.
                            return functionReturnValue;
                        }
                    }

                    if (!OBVATOStaticData.ST_PORTAL_SETTINGS[0].Insurance_IsHide)
                    {
                        try
                        {
                            if (objTripBasket.ListTripBasketService.Any(c => c.ServiceType == En_BookingType.Insurance.ToString()))
                            {


                                var objPassengerDetails = new TalviNex.SabreWebservices.PassengerDetailsRequest();
                                // Passengers are read from the Passengers entry, deep-cloned and
                                // retyped by age in ValidateTravellersDetailsForInsurance. They
                                // are then mapped into Ins_Book by the overload that also copies
                                // gender, passport number, civil ID and family relationship.
                                FillInsurancePassengerDetails(ValidateTravellersDetailsForInsurance(ZentaVik.Utility.DeepClone(SessionHelper.GetObjectFromJson<TalviNex.SabreWebservices.PassengerDetailsRequest>(En_Session.Passengers.ToString()))));
                                // IssuePolicy signals success with "Success", and its string
                                // becomes functionReturnValue whatever it holds.
                                functionReturnValue = (Insurance.InsBookingBL.IssuePolicy());
                                // The policy document is fetched only after a successful issue and
                                // only when the GIG_IsActive setting is exactly "1". If this fetch
                                // throws, the catch below still runs: insurance goes order-only,
                                // and because functionReturnValue already holds "Success",
                                // "Success" is returned.
                                if (functionReturnValue == "Success" && Shared.Value("GIG_IsActive") == "1")
                                {
                                    ObbeMex.Insurance.GIG.GIG_Document.GetPolicyDocument(SessionHelper.GetObjectFromJson<Ins_Search_RQ>(En_Session.InsSearchRQ.ToString()));
                                }

                                if (functionReturnValue != "Success")
                                {
                                    throw new Exception(functionReturnValue);
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            Log.Error($"Error in ConfirmationProcessing status {PaymentSuccess}", ex);
                            // An insurance failure makes only insurance order-only, with no
                            // duplicate or corporate check.
                            OrderOnlyProcessing(En_BookingType.Insurance.ToString());
                            // Returns IssuePolicy's string if it ran. If the exception came before
                            // it, the value is "true" left from a hotel booked earlier in this
                            // call, or "Success" when no hotel was booked.
                            return functionReturnValue;
                        }


                    }

                    // An empty MeetGreet_IsActive setting counts as 0, and any non-zero integer
                    // enables this block; a non-numeric value makes Convert.ToInt32 throw to the
                    // outer catch. OrderOnlyProcessing requires the value to equal 1, so a value
                    // of 2 enables confirmation here but not the order-only meet-and-greet step.
                    if ((string.IsNullOrEmpty(Shared.Value("MeetGreet_IsActive")) ? 0 : Convert.ToInt32(Shared.Value("MeetGreet_IsActive"))) != 0)
                    {
                        try
                        {

                            if (objTripBasket.ListTripBasketService.Any(c => c.ServiceType == En_BookingType.MEETGREET.ToString()))
                            {
                                // The meet-and-greet request is rebuilt from the flight
                                // passengers, capped to the searched passenger counts, before
                                // confirming.
                                FillMeetGreetPassengerDetails();
                                // MeetGreetBookingBL.ConfirmBooking signals success with
                                // "Success", and anything else is thrown as the error text.
                                functionReturnValue = (MeetGreet.MeetGreetBookingBL.ConfirmBooking());
                                if (functionReturnValue != "Success")
                                {
                                    throw new Exception(functionReturnValue);
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            Log.Error($"Error in ConfirmationProcessing status {PaymentSuccess}", ex);
                            // When Is_Duplicate_Process returns true, only meet-and-greet is made
                            // order-only. When it returns false, every basket service is (empty
                            // name).
                            if (MeetGreet.MeetGreetBookingBL.Is_Duplicate_Process())
                            {
                                OrderOnlyProcessing(En_BookingType.MEETGREET.ToString());
                            }
                            else
                            {
                                OrderOnlyProcessing("");

                            }
                            return functionReturnValue;

                        }


                    }
                }
                catch (Exception ex)
                {
                    // Catches what escapes the per-service catches, such as a missing portal
                    // settings row, a failing setting conversion, or an exception raised while a
                    // catch block chooses the fallback. Its message becomes the result.
                    Log.Error($"Error in ConfirmationProcessing status {PaymentSuccess}", ex);
                    return ex.Message;
                }

            }
            return functionReturnValue;
        }

        /// <summary>
        /// This fills order-only records for the basket's services after a confirmation failure:
        /// the named service's only, or every service's when ServiceToOrderOnly is empty.
        /// </summary>
        public static string OrderOnlyProcessing(string ServiceToOrderOnly = "")
        {
            // ServiceToOrderOnly selects services by type name. A step runs only if the basket
            // holds that service and the argument equals its name or is empty, so "Hotel" runs the
            // hotel step alone and "" runs every step. Each step's catch logs and rethrows, so the
            // first failure skips the later steps and the outer catch returns the exception
            // message; otherwise "Success" is returned. The portal hide flags gate the steps as in
            // ConfirmationProcessing.
            var objTripBasket = SessionHelper.GetObjectFromJson<TripBasket>(En_Session.TripBasket.ToString());
            string functionReturnValue = "Success";
            try
            {
                if (!OBVATOStaticData.ST_PORTAL_SETTINGS[0].Flight_IsHide)
                {
                    try
                    {
                        if (objTripBasket.ListTripBasketService.Any(c => c.ServiceType == En_BookingType.Flight.ToString() && (ServiceToOrderOnly == En_BookingType.Flight.ToString() || ServiceToOrderOnly == "")))
                        {
                            // The flight booking is recorded from the passenger list in the
                            // Passengers entry, with fixed values for the other arguments.
                            var objPassengerDetailsRequest = SessionHelper.GetObjectFromJson<TalviNex.SabreWebservices.PassengerDetailsRequest>(En_Session.Passengers.ToString());
                            AirBookingsBL.InsertAirBooking(false, "", objPassengerDetailsRequest.PassengerDetails, 0);
                            // Sends the same flight notification as the ticketed path, so a flight
                            // in the basket triggers it in either outcome.
                            WhatsappBL.WhatsappNotify(En_STP_Module.Flight.ToString());
                        }
                    }
                    catch (Exception ex)
                    {
                        Log.Error("Error in OrderOnlyProcessing Service " + ServiceToOrderOnly, ex);
                        // throw; keeps the original stack trace and hands the error to the outer
                        // catch, which logs it a second time and returns its message.
                        throw;
                    }
                }

                if (!OBVATOStaticData.ST_PORTAL_SETTINGS[0].Hotel_IsHide)
                {
                    try
                    {
                        if (objTripBasket.ListTripBasketService.Any(c => c.ServiceType == En_BookingType.Hotel.ToString() && ((ServiceToOrderOnly == En_BookingType.Hotel.ToString()) || ServiceToOrderOnly == "")))
                        {
                            // BookingPassengers is rebuilt from Passengers before ConfirmOrdering,
                            // as on the confirmation path.
                            FillHotelPassengerDetails();
                            Hotel.HotelBookingBL.ConfirmOrdering();
                        }
                    }
                    catch (Exception ex)
                    {
                        Log.Error("Error in OrderOnlyProcessing Service " + ServiceToOrderOnly, ex);
                        throw;
                    }
                }

                if (!OBVATOStaticData.ST_PORTAL_SETTINGS[0].Insurance_IsHide)
                {
                    try
                    {
                        if (objTripBasket.ListTripBasketService.Any(c => c.ServiceType == En_BookingType.Insurance.ToString() && ((ServiceToOrderOnly == En_BookingType.Insurance.ToString()) || ServiceToOrderOnly == "")))
                        {
                            // Insurance has no ordering call here; the step only rebuilds Ins_Book
                            // with the parameterless overload, which copies fewer passenger fields
                            // than the overload used when issuing. A takaful policy may still be
                            // generated, because that depends on the setting and on the mapped
                            // PaymentType, not on this path.
                            FillInsurancePassengerDetails();

                        }
                    }
                    catch (Exception ex)
                    {
                        Log.Error("Error in OrderOnlyProcessing Service " + ServiceToOrderOnly, ex);
                        throw;
                    }
                }

                if ((string.IsNullOrEmpty(Shared.Value("MeetGreet_IsActive")) ? 0 : Convert.ToInt32(Shared.Value("MeetGreet_IsActive"))) == 1)
                {
                    try
                    {
                        if (objTripBasket.ListTripBasketService.Any(c => c.ServiceType == En_BookingType.MEETGREET.ToString() && ((ServiceToOrderOnly == En_BookingType.MEETGREET.ToString()) || ServiceToOrderOnly == "")))
                        {
                            // Meet-and-greet likewise has no ordering call here; only its
                            // passenger request is rebuilt in session.
                            FillMeetGreetPassengerDetails();


                        }
                    }
                    catch (Exception ex)
                    {
                        Log.Error("Error in OrderOnlyProcessing Service " + ServiceToOrderOnly, ex);
                        throw;
                    }
                }



            }
            catch (Exception ex)
            {
                Log.Error("Error in OrderOnlyProcessing Service " + ServiceToOrderOnly, ex);
                return ex.Message;
            }
            return functionReturnValue;
        }
        /// <summary>
        /// When the LORRADEX_MasterPNR setting is 1 and the search asked for an itinerary mail, the
        /// current trip-basket item is added to the itinerary cart. Its ticketing, passenger and
        /// remarks markup is blanked first.
        /// </summary>
        private static void ItineraryProcessFlight()
        {
            // Unlike the hotel and insurance variants, this one does not check
            // CommonBL.Is_Individual, and it reads SendMailForItinerary from the air search. A
            // non-numeric LORRADEX_MasterPNR value makes Convert.ToInt32 throw to the caller,
            // because nothing here catches it.
            TalviNex.SabreWebservices.AirSearch objAirSearch = SessionHelper.GetObjectFromJson<TalviNex.SabreWebservices.AirSearch>(En_Session.AirSearchObject.ToString());

            if ((string.IsNullOrEmpty(Shared.Value("LORRADEX_MasterPNR")) ? 0 : Convert.ToInt32(Shared.Value("LORRADEX_MasterPNR"))) == 1)
            {
                // A null from GetString means no item is stored. The air search entry must also be
                // present, because its flag is read directly.
                if (HttpContextHelper.Current.Session.GetString(En_Session.TripBasketItineraryItem.ToString()) != null && objAirSearch.SendMailForItinerary)
                {
                    ItineraryCart objItineraryCart = SessionHelper.GetObjectFromJson<ItineraryCart>(En_Session.ItineraryCart.ToString());
                    ItineraryItem objItineraryItem = new ItineraryItem();
                    objItineraryItem = SessionHelper.GetObjectFromJson<ItineraryItem>(En_Session.TripBasketItineraryItem.ToString());
                    objItineraryItem.TicketingDiv = "";
                    objItineraryItem.PassengerDiv = "";
                    objItineraryItem.RemarksDiv = "";
                    // The blanked item is written back as well, so the stored
                    // TripBasketItineraryItem and the copy in the cart hold the same blanked
                    // markup.
                    SessionHelper.SetObjectAsJson(En_Session.TripBasketItineraryItem.ToString(), objItineraryItem);


                    // A cart whose list was never created gets an empty list, so the first item
                    // can be added.
                    if (objItineraryCart.ItineraryItemList == null)
                    {
                        objItineraryCart.ItineraryItemList = new List<ItineraryItem>();
                    }
                    // BookingId is the duplicate key. Calling this twice for the same booking
                    // leaves one entry, and the copy stored first is kept.
                    if (!objItineraryCart.ItineraryItemList.Any(c => c.BookingId == objItineraryItem.BookingId))
                    {
                        objItineraryCart.ItineraryItemList.Add(objItineraryItem);
                    }
                    // The cart is saved even when nothing was added, for example when the
                    // BookingId was already present.
                    SessionHelper.SetObjectAsJson(En_Session.ItineraryCart.ToString(), objItineraryCart);
                }
            }

        }
        /// <summary>
        /// Performs the same cart update as ItineraryProcessFlight, but also requires
        /// CommonBL.Is_Individual to be false and takes SendMailForItinerary from the hotel search
        /// entry.
        /// </summary>
        public static void ItineraryProcessHotel()
        {
            var objHotelSearch = SessionHelper.GetObjectFromJson<Hotel_Search_RQ>(En_Session.hotelsearch.ToString());
            if ((string.IsNullOrEmpty(Shared.Value("LORRADEX_MasterPNR")) ? 0 : Convert.ToInt32(Shared.Value("LORRADEX_MasterPNR"))) == 1 && !CommonBL.Is_Individual())
            {
                if (HttpContextHelper.Current.Session.GetString(En_Session.TripBasketItineraryItem.ToString()) != null && objHotelSearch.SendMailForItinerary)
                {
                    ItineraryCart objItineraryCart = SessionHelper.GetObjectFromJson<ItineraryCart>(En_Session.ItineraryCart.ToString());
                    ItineraryItem objItineraryItem = new ItineraryItem();
                    objItineraryItem = SessionHelper.GetObjectFromJson<ItineraryItem>(En_Session.TripBasketItineraryItem.ToString());
                    objItineraryItem.TicketingDiv = "";
                    objItineraryItem.PassengerDiv = "";
                    objItineraryItem.RemarksDiv = "";
                    SessionHelper.SetObjectAsJson(En_Session.TripBasketItineraryItem.ToString(), objItineraryItem);


                    if (objItineraryCart.ItineraryItemList == null)
                    {
                        objItineraryCart.ItineraryItemList = new List<ItineraryItem>();
                    }
                    if (!objItineraryCart.ItineraryItemList.Any(c => c.BookingId == objItineraryItem.BookingId))
                    {
                        objItineraryCart.ItineraryItemList.Add(objItineraryItem);
                    }
                    SessionHelper.SetObjectAsJson(En_Session.ItineraryCart.ToString(), objItineraryCart);
                }
            }
        }

        /// <summary>
        /// Performs the same cart update again, gated on Is_Individual being false and on the
        /// SendMailForItinerary flag of the insurance search.
        /// </summary>
        public static void ItineraryProcessInsurance()
        {
            var objInsSearchRQ = SessionHelper.GetObjectFromJson<Ins_Search_RQ>(En_Session.InsSearchRQ.ToString());
            if ((string.IsNullOrEmpty(Shared.Value("LORRADEX_MasterPNR")) ? 0 : Convert.ToInt32(Shared.Value("LORRADEX_MasterPNR"))) == 1 && !CommonBL.Is_Individual())
            {
                if (HttpContextHelper.Current.Session.GetString(En_Session.TripBasketItineraryItem.ToString()) != null && objInsSearchRQ.SendMailForItinerary)
                {
                    ItineraryCart objItineraryCart = SessionHelper.GetObjectFromJson<ItineraryCart>(En_Session.ItineraryCart.ToString());
                    ItineraryItem objItineraryItem = new ItineraryItem();
                    objItineraryItem = SessionHelper.GetObjectFromJson<ItineraryItem>(En_Session.TripBasketItineraryItem.ToString());
                    objItineraryItem.TicketingDiv = "";
                    objItineraryItem.PassengerDiv = "";
                    objItineraryItem.RemarksDiv = "";
                    SessionHelper.SetObjectAsJson(En_Session.TripBasketItineraryItem.ToString(), objItineraryItem);


                    if (objItineraryCart.ItineraryItemList == null)
                    {
                        objItineraryCart.ItineraryItemList = new List<ItineraryItem>();
                    }
                    if (!objItineraryCart.ItineraryItemList.Any(c => c.BookingId == objItineraryItem.BookingId))
                    {
                        objItineraryCart.ItineraryItemList.Add(objItineraryItem);
                    }
                    SessionHelper.SetObjectAsJson(En_Session.ItineraryCart.ToString(), objItineraryCart);
                }
            }
        }

        /// <summary>
        /// For each item in the basket's TB_ItineraryCart, renders a confirmation view and keeps
        /// the element with id divPrint. That markup is saved under
        /// ~/Itinerary/MasterPNRTransections, named by BookingId, and copied to the item's
        /// BookingDiv. Flight and insurance items may also get a standalone page under ~/PDF. Any
        /// error outside the two guarded PDF blocks, such as a view without divPrint, stops the
        /// loop and reaches the caller.
        /// </summary>
        public static void CreateTripBasketHtmlPdf(Controller controller)
        {


            var objItineraryCart = SessionHelper.GetObjectFromJson<ItineraryCart>(En_Session.ItineraryCart.ToString());

            ItineraryItem objItineraryItem = new ItineraryItem();

            var objTripBasket = SessionHelper.GetObjectFromJson<TripBasket>(En_Session.TripBasket.ToString());
            // DistinctBy keeps the first item for each BookingId in list order, so ids 5, 7, 5
            // become 5, 7 and no booking is rendered twice. A missing TripBasket, TB_ItineraryCart
            // or item list makes this line throw.
            objTripBasket.TB_ItineraryCart.ItineraryItemList = objTripBasket.TB_ItineraryCart.ItineraryItemList.DistinctBy(x => x.BookingId).ToList();
            // The deduplicated basket is saved before the loop, so BookingDiv values assigned in
            // the loop change only this in-memory copy.
            SessionHelper.SetObjectAsJson(En_Session.TripBasket.ToString(), objTripBasket);
            foreach (ItineraryItem objItem in objTripBasket.TB_ItineraryCart.ItineraryItemList)
            {
                // Booking types are tested by separate ifs, and an item of a type not listed is
                // skipped without output.
                if (objItem.BookingType == En_BookingType.Flight)
                {
                    // The reservation view takes the flight passenger request as its model, while
                    // the hotel, insurance and meet-and-greet views are given true.
                    var objPassengerDetailsRequest = SessionHelper.GetObjectFromJson<TalviNex.SabreWebservices.PassengerDetailsRequest>(En_Session.Passengers.ToString());
                    string html = "";
                    var isPdfHtmlIconSplit = false;
                    // Any user group other than "WLK" gets the LORRADEX view and a separate PDF-ready
                    // page. A missing group code uses the standard view.
                    if (HttpContextHelper.Current.Session.GetString(En_Session.User_UserGroup_Code.ToString()) != null)
                    {
                        if (HttpContextHelper.Current.Session.GetString(En_Session.User_UserGroup_Code.ToString()).ToString() != "WLK")
                        {
                            isPdfHtmlIconSplit = true;
                            html = viewtostring(controller, "~/Areas/Flight/Views/Home/Reservation/LORRADEX/Reservation.cshtml", objPassengerDetailsRequest);

                        }
                        else
                        {
                            html = viewtostring(controller, "~/Areas/Flight/Views/Home/Reservation/Reservation.cshtml", objPassengerDetailsRequest);
                        }
                    }
                    else
                    {
                        html = viewtostring(controller, "~/Areas/Flight/Views/Home/Reservation/Reservation.cshtml", objPassengerDetailsRequest);
                    }
                    string newOne;

                    HtmlDocument doc = new HtmlDocument();
                    doc.LoadHtml(html);
                    // HtmlAgilityPack's GetElementbyId returns null when the rendered view has no
                    // divPrint element; OuterHtml then throws, and no later item is processed.
                    newOne = doc.GetElementbyId("divPrint").OuterHtml;
                    // Builds a standalone page from the view's head and the inner HTML of
                    // divPrint, wrapped in a print_bg body. Root-relative /Content and /Scripts
                    // links become ../../Content and ../../Scripts, and responsive.css references
                    // become responsiveNotUse.css in the final string. Any error here is
                    // swallowed, so the itinerary copy below is still written.
                    if (isPdfHtmlIconSplit)
                    {
                        try
                        {
                            // Language id 2 adds the class "ar", giving "print_bg ar"; any other
                            // id leaves the class as "print_bg ". A non-numeric id throws and is
                            // swallowed with the rest of this block.
                            int languageid = Convert.ToInt32(CommonBL.GetLanguageId());
                            string langType = "";
                            if (languageid == 2)
                            {
                                langType = "ar";
                            }
                            html.Replace("responsive.css", "responsiveNotUse.css");
                            // FirstOrDefault yields null for a page without a head element, and
                            // the resulting exception is swallowed by the empty catch.
                            string head = doc.DocumentNode.Descendants("head").FirstOrDefault().InnerHtml;
                            string body = doc.GetElementbyId("divPrint").InnerHtml;

                            Classes.SavePrintHtmlPdf.SaveToHtml(("<html><meta http-equiv='Content-Type' content='text/html;charset=UTF-8'><meta name='viewport' content='width=device-width, initial-scale=1' /><head>" + head + "</head><body class='print_bg " + langType + "' style='font-family:arial!important;'> <div class='wapper content'>" + body + "</div></body></html>").Replace("/Content", "../../Content").Replace("/Scripts", "../../Scripts").Replace("responsive.css", "responsiveNotUse.css"), "~/PDF", objItem.BookingId.ToString(), true, En_DocumentName.Default);


                        }
                        catch (Exception)
                        {
                        }
                    }
                    // The fourth argument is the inverse of isPdfHtmlIconSplit: true on the
                    // standard-view path and false when a ~/PDF page was just written.
                    Classes.SavePrintHtmlPdf.SaveToHtml(newOne, "~/Itinerary/MasterPNRTransections", objItem.BookingId.ToString(), !isPdfHtmlIconSplit, En_DocumentName.Itinerary);
                    objItem.BookingDiv = newOne;


                }
                if (objItem.BookingType == En_BookingType.Hotel)
                {
                    var objPassengerDetailsRequest = SessionHelper.GetObjectFromJson<TalviNex.Hotel.PassengerDetailsRequest>(En_Session.BookingPassengers.ToString());

                    string html = viewtostring(controller, "~/Areas/Hotel/Views/Home/Confirmation/Confirmation.cshtml", true);

                    HtmlDocument doc = new HtmlDocument();
                    doc.LoadHtml(html);
                    string newOne = doc.GetElementbyId("divPrint").OuterHtml;


                    // Hotel items always use the standard view and pass true, with no separate
                    // ~/PDF page.
                    Classes.SavePrintHtmlPdf.SaveToHtml(newOne, "~/Itinerary/MasterPNRTransections", objItem.BookingId.ToString(), true, En_DocumentName.Itinerary);
                    objItem.BookingDiv = newOne;


                }
                if (objItem.BookingType == En_BookingType.Insurance)
                {

                    var objPassengerDetailsRequest = SessionHelper.GetObjectFromJson<TalviNex.Insurance.PassengerDetailsRequest>(En_Session.Ins_Book.ToString());
                    string html = "";
                    var isPdfHtmlIconSplit = false;
                    // Views are chosen by user group in the same way as in the flight branch: any
                    // group other than "WLK" selects the LORRADEX confirmation and the split ~/PDF
                    // page.
                    if (HttpContextHelper.Current.Session.GetString(En_Session.User_UserGroup_Code.ToString()) != null)
                    {
                        if (HttpContextHelper.Current.Session.GetString(En_Session.User_UserGroup_Code.ToString()).ToString() != "WLK")
                        {
                            isPdfHtmlIconSplit = true;
                            html = viewtostring(controller, "~/Areas/Insurance/Views/Home/Confirmation/LORRADEX/Confirmation.cshtml", true);

                        }
                        else
                        {
                            html = viewtostring(controller, "~/Areas/Insurance/Views/Home/Confirmation/Confirmation.cshtml", true);
                        }
                    }
                    else
                    {
                        html = viewtostring(controller, "~/Areas/Insurance/Views/Home/Confirmation/Confirmation.cshtml", true);
                    }


                    HtmlDocument doc = new HtmlDocument();
                    doc.LoadHtml(html);
                    string newOne = doc.GetElementbyId("divPrint").OuterHtml;

                    // The takaful policy PDF is generated per insurance booking only when
                    // IxdalinTakaful_IsActive is "1". Its result is not checked.
                    if (Convert.ToString(Shared.Value("IxdalinTakaful_IsActive")) == "1")
                    {

                        TBIxdalinGenratePolicy_Pdf(controller, objItem.BookingId);

                    }

                    if (isPdfHtmlIconSplit)
                    {
                        try
                        {
                            int languageid = Convert.ToInt32(CommonBL.GetLanguageId());
                            string langType = "";
                            if (languageid == 2)
                            {
                                langType = "ar";
                            }
                            html.Replace("responsive.css", "responsiveNotUse.css");
                            string head = doc.DocumentNode.Descendants("head").FirstOrDefault().InnerHtml;
                            string body = doc.GetElementbyId("divPrint").InnerHtml;

                            Classes.SavePrintHtmlPdf.SaveToHtml(("<html><meta http-equiv='Content-Type' content='text/html;charset=UTF-8'><meta name='viewport' content='width=device-width, initial-scale=1' /><head>" + head + "</head><body class='print_bg " + langType + "' style='font-family:arial!important;'> <div class='wapper content'>" + body + "</div></body></html>").Replace("/Content", "../../Content").Replace("/Scripts", "../../Scripts").Replace("responsive.css", "responsiveNotUse.css"), "~/PDF", objItem.BookingId.ToString(), true, En_DocumentName.Default);


                        }
                        catch (Exception ex)
                        {
                            // Unlike the flight branch, a failure while building the insurance
                            // ~/PDF page is logged before being swallowed.
                            Log.Error("Error in CreateTripBasketHtmlPdf", ex);
                        }
                    }


                    Classes.SavePrintHtmlPdf.SaveToHtml(newOne, "~/Itinerary/MasterPNRTransections", objItem.BookingId.ToString(), !isPdfHtmlIconSplit, En_DocumentName.Itinerary);
                    objItem.BookingDiv = newOne;

                }
                // Like hotel items, meet-and-greet items always use the standard view and pass
                // true.
                if (objItem.BookingType == En_BookingType.MEETGREET)
                {

                    var objPassengerDetailsRequest = SessionHelper.GetObjectFromJson<TalviNex.MeetGreet.PassengerDetailsRequest>(En_Session.MeetGreet_PassengerDetailsRequest.ToString());
                    string html = viewtostring(controller, "~/Areas/MeetGreet/Views/Home/Confirmation/Confirmation.cshtml", true);

                    HtmlDocument doc = new HtmlDocument();
                    doc.LoadHtml(html);
                    string newOne = doc.GetElementbyId("divPrint").OuterHtml;


                    Classes.SavePrintHtmlPdf.SaveToHtml(newOne, "~/Itinerary/MasterPNRTransections", objItem.BookingId.ToString(), true, En_DocumentName.Itinerary);
                    objItem.BookingDiv = newOne;

                }
            }

        }

        /// <summary>
        /// Replaces the Passengers entry with a fresh AutoMapper copy of TB_PassengerDetails; the
        /// earlier Passengers value read here is discarded, not merged. Fields are copied by
        /// AutoMapper's naming conventions, and a new mapper configuration is built on each call.
        /// The hotel, insurance and meet-and-greet Fill methods read Passengers, so they see this
        /// result when it runs before them.
        /// </summary>
        public static void FillFlightPassengerDetails()
        {
            TBPassengerDetailsRequest objTemp = SessionHelper.GetObjectFromJson<TBPassengerDetailsRequest>(En_Session.TB_PassengerDetails.ToString());
            var objPassengerDetails = SessionHelper.GetObjectFromJson<TalviNex.SabreWebservices.PassengerDetailsRequest>(En_Session.Passengers.ToString());
            try
            {
                objPassengerDetails = new MapperConfiguration(cfg => {
                    cfg.CreateMap<TBPassengerDetailsRequest, TalviNex.SabreWebservices.PassengerDetailsRequest>();
                }).CreateMapper().Map<TBPassengerDetailsRequest, TalviNex.SabreWebservices.PassengerDetailsRequest>(objTemp);
                SessionHelper.SetObjectAsJson(En_Session.Passengers.ToString(), objPassengerDetails);
            }
            catch (Exception ex)
            {
                Log.Error("Error in FillFlightPassengerDetails", ex);
                throw;
            }
        }

        /// <summary>
        /// Rebuilds the BookingPassengers entry from Passengers. AutoMapper copies the top-level
        /// fields, turning a null LPODate into DateTime.MinValue and UCCF into its string form. The
        /// map ignores the passenger list, which is rebuilt with one hotel passenger per flight
        /// passenger in the same order. Address, postal code, city, phone number and FF number are
        /// set to empty strings and PassengerRoomId to 0. An empty flight list gives an empty hotel
        /// list.
        /// </summary>
        public static void FillHotelPassengerDetails()
        {
            var objFltPassengerDetails = SessionHelper.GetObjectFromJson<TalviNex.SabreWebservices.PassengerDetailsRequest>(En_Session.Passengers.ToString());
            var objPassengerDetails = SessionHelper.GetObjectFromJson<TalviNex.Hotel.PassengerDetailsRequest>(En_Session.BookingPassengers.ToString());
            try
            {
                objPassengerDetails = new MapperConfiguration(cfg => {
                    cfg.CreateMap<TalviNex.SabreWebservices.PassengerDetailsRequest, TalviNex.Hotel.PassengerDetailsRequest>()
                    .ForMember(destination => destination.LPODate, opts => opts.MapFrom(source => source.LPODate ?? DateTime.MinValue))
                    .ForMember(destination => destination.UCCF, opts => opts.MapFrom(source => source.UCCF.ToString()))
                    .ForMember(destination => destination.PassengerDetails, opts => opts.Ignore());
                }).CreateMapper().Map<TalviNex.SabreWebservices.PassengerDetailsRequest, TalviNex.Hotel.PassengerDetailsRequest>(objFltPassengerDetails);


                objPassengerDetails.PassengerDetails = new List<TalviNex.Hotel.PassengerDetails>();

                for (int i = 0; i < objFltPassengerDetails.PassengerDetails.Count(); i++)
                {
                    var objPassenger = new TalviNex.Hotel.PassengerDetails();
                    objPassenger.FirstName = objFltPassengerDetails.PassengerDetails[i].FirstName;
                    objPassenger.SurName = objFltPassengerDetails.PassengerDetails[i].SurName;

                    // Title receives the code returned by CommonBL.FetchTitleCode. The TitleName
                    // copy made here is set to an empty string again a few lines below, so
                    // TitleName ends empty.
                    objPassenger.TitleName = objFltPassengerDetails.PassengerDetails[i].Title;
                    objPassenger.Title = CommonBL.FetchTitleCode(objFltPassengerDetails.PassengerDetails[i].Title);

                    objPassenger.Email = objFltPassengerDetails.PassengerDetails[i].Email;
                    objPassenger.Phone_CountryCode = objFltPassengerDetails.PassengerDetails[i].Phone_CountryCode;
                    objPassenger.ProfileId = objFltPassengerDetails.PassengerDetails[i].ProfileId;
                    objPassenger.TitleName = "";
                    objPassenger.Address = "";
                    objPassenger.PostalCode = "";
                    objPassenger.City = "";
                    objPassenger.PhoneNumber = "";
                    objPassenger.FFNumber = "";
                    objPassenger.PassengerRoomId = 0;
                    objPassengerDetails.PassengerDetails.Add(objPassenger);
                }

                SessionHelper.SetObjectAsJson(En_Session.BookingPassengers.ToString(), objPassengerDetails);
            }
            catch (Exception ex)
            {
                Log.Error("Error in FillHotelPassengerDetails", ex);
                throw;
            }
        }

        /// <summary>
        /// Builds the Ins_Book entry from Passengers with only the basic passenger fields: name,
        /// title, date of birth and nationality. Top-level fields are mapped as in
        /// FillHotelPassengerDetails. When IxdalinTakaful_IsActive is "1" and the mapped
        /// PaymentType is not OrderOnly, GenerateIxdalin_Policy replaces the request with its own
        /// result before it is saved.
        /// </summary>
        public static void FillInsurancePassengerDetails()
        {
            var objFltPassengerDetails = SessionHelper.GetObjectFromJson<TalviNex.SabreWebservices.PassengerDetailsRequest>(En_Session.Passengers.ToString());
            var objPassengerDetails = SessionHelper.GetObjectFromJson<TalviNex.Insurance.PassengerDetailsRequest>(En_Session.Ins_Book.ToString());

            var objPassengerDetailsRequest = ValidateTravellersDetailsForInsurance(ZentaVik.Utility.DeepClone<TalviNex.SabreWebservices.PassengerDetailsRequest>(objFltPassengerDetails));
            try
            {
                objPassengerDetails = new MapperConfiguration(cfg => {
                    cfg.CreateMap<TalviNex.SabreWebservices.PassengerDetailsRequest, TalviNex.Insurance.PassengerDetailsRequest>().ForMember(destination => destination.LPODate, opts => opts.MapFrom(source => source.LPODate ?? DateTime.MinValue))
                    .ForMember(destination => destination.UCCF, opts => opts.MapFrom(source => source.UCCF.ToString()))
                    .ForMember(destination => destination.PassengerDetails, opts => opts.Ignore());
                }).CreateMapper().Map<TalviNex.SabreWebservices.PassengerDetailsRequest, TalviNex.Insurance.PassengerDetailsRequest>(objFltPassengerDetails);


                objPassengerDetails.PassengerDetails = new List<TalviNex.Insurance.PassengerDetails>();

                for (int i = 0; i < objFltPassengerDetails.PassengerDetails.Count(); i++)
                {
                    var objPassenger = new TalviNex.Insurance.PassengerDetails();
                    objPassenger.FirstName = objFltPassengerDetails.PassengerDetails[i].FirstName;
                    objPassenger.SurName = objFltPassengerDetails.PassengerDetails[i].SurName;

                    objPassenger.Title = objFltPassengerDetails.PassengerDetails[i].Title;

                    objPassenger.DateOfBirth = objFltPassengerDetails.PassengerDetails[i].DateOfBirth;
                    objPassenger.DocumentNationalityCountry = objFltPassengerDetails.PassengerDetails[i].DocumentNationalityCountry;
                    objPassengerDetails.PassengerDetails.Add(objPassenger);
                }

                if (Convert.ToString(Shared.Value("IxdalinTakaful_IsActive")) == "1")
                {
                    if (objPassengerDetails.PaymentType != En_PaymentType.OrderOnly)
                    {
                        objPassengerDetails = Insurance.InsBookingBL.GenerateIxdalin_Policy(objPassengerDetails);
                    }
                }

                SessionHelper.SetObjectAsJson(En_Session.Ins_Book.ToString(), objPassengerDetails);
            }
            catch (Exception ex)
            {
                Log.Error("Error in FillInsurancePassengerDetails", ex);
                throw;
            }
        }

        /// <summary>
        /// Maps the given request into Ins_Book; ConfirmationProcessing passes a deep-cloned,
        /// age-retyped copy. Besides the basic fields it copies gender, passport number from
        /// _DocumentNumber, family relationship and a civil ID, and sets Address to "-". Policy
        /// generation follows the same IxdalinTakaful_IsActive and PaymentType rule as the
        /// parameterless overload.
        /// </summary>
        public static void FillInsurancePassengerDetails(TalviNex.SabreWebservices.PassengerDetailsRequest objPassengerDetails)
        {

            var objPassengerNightYacht = SessionHelper.GetObjectFromJson<TalviNex.Insurance.PassengerDetailsRequest>(En_Session.Ins_Book.ToString());
            try
            {
                objPassengerNightYacht = new MapperConfiguration(cfg => {
                    cfg.CreateMap<TalviNex.SabreWebservices.PassengerDetailsRequest, TalviNex.Insurance.PassengerDetailsRequest>().ForMember(destination => destination.LPODate, opts => opts.MapFrom(source => source.LPODate ?? DateTime.MinValue))
                    .ForMember(destination => destination.UCCF, opts => opts.MapFrom(source => source.UCCF.ToString()))
                    .ForMember(destination => destination.PassengerDetails, opts => opts.Ignore());
                }).CreateMapper().Map<TalviNex.SabreWebservices.PassengerDetailsRequest, TalviNex.Insurance.PassengerDetailsRequest>(objPassengerDetails);


                objPassengerNightYacht.PassengerDetails = new List<TalviNex.Insurance.PassengerDetails>();

                for (int i = 0; i < objPassengerDetails.PassengerDetails.Count(); i++)
                {
                    var objPassenger = new TalviNex.Insurance.PassengerDetails();
                    objPassenger.FirstName = objPassengerDetails.PassengerDetails[i].FirstName;
                    objPassenger.SurName = objPassengerDetails.PassengerDetails[i].SurName;

                    objPassenger.Title = objPassengerDetails.PassengerDetails[i].Title;

                    objPassenger.DateOfBirth = objPassengerDetails.PassengerDetails[i].DateOfBirth;
                    objPassenger.DocumentNationalityCountry = objPassengerDetails.PassengerDetails[i].DocumentNationalityCountry;
                    objPassenger.Gender = objPassengerDetails.PassengerDetails[i].Gender;
                    objPassenger.PassportNumber = objPassengerDetails.PassengerDetails[i]._DocumentNumber;


                    // The civil ID text is kept only if it parses as an int. "12345" gives 12345,
                    // while an empty, non-numeric or out-of-range value such as "A12" leaves
                    // Takaful_CivilID unassigned.
                    if (int.TryParse(objPassengerDetails.PassengerDetails[i].Takaful_CivilID, out int result))
                    {
                        objPassenger.Takaful_CivilID = result;
                    }


                    objPassenger.Family_RelationShip = objPassengerDetails.PassengerDetails[i].Family_RelationShip;
                    objPassenger.Address = "-";
                    objPassengerNightYacht.PassengerDetails.Add(objPassenger);
                }

                if (Convert.ToString(Shared.Value("IxdalinTakaful_IsActive")) == "1")
                {
                    if (objPassengerNightYacht.PaymentType != En_PaymentType.OrderOnly)
                    {


                        objPassengerNightYacht = Insurance.InsBookingBL.GenerateIxdalin_Policy(objPassengerNightYacht);
                    }
                }

                SessionHelper.SetObjectAsJson(En_Session.Ins_Book.ToString(), objPassengerNightYacht);
            }
            catch (Exception ex)
            {
                Log.Error("Error in FillInsurancePassengerDetails", ex);
                throw;
            }
        }
        /// <summary>
        /// Rebuilds the MeetGreet_PassengerDetailsRequest entry from Passengers and the
        /// MeetGreet_Search entry. The map ignores BookCurrency and BookCurrencyRate, which are set
        /// from the current currency instead. Passengers are added per type only up to the searched
        /// counts. Each selected product's code and service remark are then appended to the
        /// passengers' comma lists, and the trailing comma is trimmed.
        /// </summary>
        public static void FillMeetGreetPassengerDetails()
        {
            var objFltPassengerDetails = SessionHelper.GetObjectFromJson<TalviNex.SabreWebservices.PassengerDetailsRequest>(En_Session.Passengers.ToString());

            var objPassengerDetails = SessionHelper.GetObjectFromJson<TalviNex.MeetGreet.PassengerDetailsRequest>(En_Session.MeetGreet_PassengerDetailsRequest.ToString());
            var objSearchMeetGreet = SessionHelper.GetObjectFromJson<TalviNex.MeetGreet.MeetGreet_Search_RQ>(En_Session.MeetGreet_Search.ToString());

            try
            {
                objPassengerDetails = new MapperConfiguration(cfg => {
                    cfg.CreateMap<TalviNex.SabreWebservices.PassengerDetailsRequest, TalviNex.MeetGreet.PassengerDetailsRequest>().ForMember(destination => destination.LPODate, opts => opts.MapFrom(source => source.LPODate ?? DateTime.MinValue))
                    .ForMember(destination => destination.UCCF, opts => opts.MapFrom(source => source.UCCF.ToString()))
                    .ForMember(destination => destination.PassengerDetails, opts => opts.Ignore()).ForMember(destination => destination.BookCurrency, opts => opts.Ignore()).ForMember(destination => destination.BookCurrencyRate, opts => opts.Ignore());
                }).CreateMapper().Map<TalviNex.SabreWebservices.PassengerDetailsRequest, TalviNex.MeetGreet.PassengerDetailsRequest>(objFltPassengerDetails);
                objPassengerDetails.BookCurrency = CommonBL.CurrenctCurrencyName();
                objPassengerDetails.BookCurrencyRate = CommonBL.CurrenctCurrencyRate();
                objPassengerDetails.PassengerDetails = new List<TalviNex.MeetGreet.PassengerDetails>();

                for (int i = 0; i < objFltPassengerDetails.PassengerDetails.Count(); i++)
                {
                    var objPassenger = new TalviNex.MeetGreet.PassengerDetails();
                    objPassenger.FirstName = objFltPassengerDetails.PassengerDetails[i].FirstName;
                    objPassenger.SurName = objFltPassengerDetails.PassengerDetails[i].SurName;

                    objPassenger.Title = objFltPassengerDetails.PassengerDetails[i].Title;
                    objPassenger.Type = objFltPassengerDetails.PassengerDetails[i].Type;

                    objPassenger.Email = objFltPassengerDetails.PassengerDetails[i].Email;
                    objPassenger.Phone_PhoneNumber = objFltPassengerDetails.PassengerDetails[i].Phone_CountryCode;
                    objPassenger.ProfileId = objFltPassengerDetails.PassengerDetails[i].ProfileId;
                    objPassenger.Gender = objFltPassengerDetails.PassengerDetails[i].Gender;
                    objPassenger.Nationality = objFltPassengerDetails.PassengerDetails[i].DocumentNationalityCountry;

                    objPassenger.ServiceRemarks = "";


                    // Each type has its own cap, counted on the list being built. With
                    // NumberOfAdult 2 and three adults in Passengers, the first two are kept and
                    // the third is dropped. A passenger whose Type is not Adult, CHD or INF is
                    // never added.
                    if (objPassenger.Type == En_PaxType.Adult)
                    {
                        if (objPassengerDetails.PassengerDetails.Count(c => c.Type == En_PaxType.Adult) < objSearchMeetGreet.NumberOfAdult)
                        {
                            objPassengerDetails.PassengerDetails.Add(objPassenger);
                        }
                    }
                    if (objPassenger.Type == En_PaxType.CHD)
                    {
                        if (objPassengerDetails.PassengerDetails.Count(c => c.Type == En_PaxType.CHD) < objSearchMeetGreet.NumberOfChildren)
                        {
                            objPassengerDetails.PassengerDetails.Add(objPassenger);
                        }
                    }
                    if (objPassenger.Type == En_PaxType.INF)
                    {
                        if (objPassengerDetails.PassengerDetails.Count(c => c.Type == En_PaxType.INF) < objSearchMeetGreet.NumberOfInfant)
                        {
                            objPassengerDetails.PassengerDetails.Add(objPassenger);
                        }
                    }

                }

                // A product whose Remark contains "DXB_BMG" applies to every added passenger; any
                // other product applies to the first Qty passengers. With three passengers,
                // product A of Qty 2 and a DXB_BMG product B, the lists become "A,B", "A,B" and
                // "B" after trimming. A Qty above the passenger count indexes past the list and
                // throws, and the error is logged and rethrown.
                foreach (var objProduct in objSearchMeetGreet.SelectedProduct)
                {
                    var loopCount = 0;
                    if (objProduct.Remark.Contains("DXB_BMG"))
                    {
                        loopCount = objPassengerDetails.PassengerDetails.Count;
                    }
                    else
                    {
                        loopCount = objProduct.Qty;
                    }
                    for (int i = 0; i < loopCount; i++)
                    {
                        // ProductCode starts null, and string concatenation treats null as empty,
                        // so the first product gives "A,". ServiceRemarks starts as an empty
                        // string and grows the same way.
                        objPassengerDetails.PassengerDetails[i].ProductCode = objPassengerDetails.PassengerDetails[i].ProductCode + objProduct.ProductCode + ",";
                        objPassengerDetails.PassengerDetails[i].ServiceRemarks = objPassengerDetails.PassengerDetails[i].ServiceRemarks + objProduct.ServiceRemark + ",";
                    }
                }
                // Removes the single trailing comma from each list. A passenger that received no
                // product keeps a null ProductCode and an empty ServiceRemarks.
                for (int i = 0; i < objPassengerDetails.PassengerDetails.Count; i++)
                {
                    if (objPassengerDetails.PassengerDetails[i].ProductCode != null && objPassengerDetails.PassengerDetails[i].ProductCode.Length > 0)
                    {
                        objPassengerDetails.PassengerDetails[i].ProductCode = (objPassengerDetails.PassengerDetails[i].ProductCode).ToString().Substring(0, objPassengerDetails.PassengerDetails[i].ProductCode.Length - 1);
                    }

                    if (objPassengerDetails.PassengerDetails[i].ServiceRemarks != null && objPassengerDetails.PassengerDetails[i].ServiceRemarks.Length > 0)
                    {
                        objPassengerDetails.PassengerDetails[i].ServiceRemarks = (objPassengerDetails.PassengerDetails[i].ServiceRemarks).ToString().Substring(0, objPassengerDetails.PassengerDetails[i].ServiceRemarks.Length - 1);
                    }
                }




                SessionHelper.SetObjectAsJson(En_Session.MeetGreet_PassengerDetailsRequest.ToString(), objPassengerDetails);
            }
            catch (Exception ex)
            {
                Log.Error("Error in FillMeetGreetPassengerDetails", ex);
                throw;
            }
        }

        /// <summary>
        /// Builds a new hotel search from the air search and the posted form and replaces the
        /// hotelsearch entry. The destination comes from the text before the first comma of the
        /// first fare location's arrival, looked up with FetchDotwDestinationDetails. Any lookup,
        /// split or index that fails is logged and rethrown.
        /// </summary>
        public static void MapHotelSearchObject(Microsoft.AspNetCore.Http.IFormCollection fc)
        {
        
           var objPassengers = SessionHelper.GetObjectFromJson<TalviNex.SabreWebservices.PassengerDetailsRequest>(En_Session.Passengers.ToString());
            var objBookingPassengers = SessionHelper.GetObjectFromJson<TalviNex.Hotel.PassengerDetailsRequest>(En_Session.BookingPassengers.ToString());

            var objAirSearch = SessionHelper.GetObjectFromJson<TalviNex.SabreWebservices.AirSearch>(En_Session.AirSearchObject.ToString());
            var objAirResult = SessionHelper.GetObjectFromJson<TalviNex.SabreWebservices.AirResult>(En_Session.AirResultObject.ToString());
            var objHotelSearch = SessionHelper.GetObjectFromJson<Hotel_Search_RQ>(En_Session.hotelsearch.ToString());
            var objInsSearch = SessionHelper.GetObjectFromJson<Ins_Search_RQ>(En_Session.InsSearchRQ.ToString());
            try
            {



                // Lookup results are split on commas and hyphens, so a result with no comma makes
                // the [1] index throw.
                string CountryName = HotelCommonBL.FetchDotwDestinationDetails(objAirSearch.FareLocations[0].ArrivalLocation.Split(',')[0]);
                string CountryCode = HotelCommonBL.FetchDOTWCountryCode(HotelCommonBL.FetchDotwDestinationDetails(objAirSearch.FareLocations[0].DepartureLocation.Split(',')[0]).Split(',')[1].Split('-')[0]);
                string Nationaltycode = CountryCode;
                var objSearchRQ = new Hotel_Search_RQ();
                // A round-trip search books one night from the outbound departure date. Other
                // flight types run from the first leg's arrival to the second leg's departure, so
                // a result with only one leg throws on AirResultFromTo[1].
                if (objAirSearch.FlightType == En_FlightType.RoundTrip.ToString())
                {
                    objSearchRQ.CheckInDate = Convert.ToDateTime(objAirSearch.FareLocations[0].DepartureOn);
                    objSearchRQ.CheckOutDate = Convert.ToDateTime(objAirSearch.FareLocations[0].DepartureOn).AddDays(1);
                }
                else
                {
                    objSearchRQ.CheckInDate = Convert.ToDateTime(objAirResult.AirResultFromTo[0].ArrivalDateTime);
                    objSearchRQ.CheckOutDate = Convert.ToDateTime(objAirResult.AirResultFromTo[1].DepartureDateTime);
                }
                // Only Adult passenger types count toward the room's adults; children come from
                // the form instead.
                objSearchRQ.NumberOfAdult = Convert.ToInt16(objAirSearch.PaxType.Where(c => c.Type == En_PaxType.Adult).Sum(c => c.Qty));
                objSearchRQ.CountryOfResidence_DOTWCode = CountryCode;
                // Night is the whole days between the two DateTimes; an arrival at 14:00 with a
                // departure 43 hours later gives 1.
                objSearchRQ.Night = (objSearchRQ.CheckOutDate - objSearchRQ.CheckInDate).Days;
                // Destination keeps the part before '-' of each of the first two comma-separated
                // parts, so "P-x,Q-y" becomes "P,Q".
                objSearchRQ.Destination = CountryName.Split(',')[0].Split('-')[0] + "," + CountryName.Split(',')[1].Split('-')[0];
                objSearchRQ.Nationality_DOTWCode = Nationaltycode;

                List<string> keys = fc.Keys.ToList();
                // The form values replace the nationality and residence just derived from the
                // departure location.
                objSearchRQ.Nationality_DOTWCode = fc["HotelNationality"];
                objSearchRQ.CountryOfResidence_DOTWCode = fc["HotelCountryOfResidency"];
                // Children are counted from form keys that start with HotelChildAge_, one per key,
                // and an empty age field becomes age 0.
                objSearchRQ.NumberOfChildren = (short)(keys.Where(c => c.StartsWith("HotelChildAge_")).Count());
                // Rooms is fixed at 1, and that single room receives every adult and every child
                // age from the form.
                objSearchRQ.Rooms = (short)1;
                objSearchRQ.RoomDetail = new List<TalviNex.Hotel.Room>();

                List<TalviNex.Hotel.Child> objChilds = new List<TalviNex.Hotel.Child>();
                foreach (var childAgeKey in keys.Where(c => c.StartsWith("HotelChildAge_")))
                {
                    objChilds.Add(new TalviNex.Hotel.Child { Age = Convert.ToInt16(String.IsNullOrEmpty(fc[childAgeKey]) ? "0" : fc[childAgeKey].ToString()) });
                }
                objSearchRQ.RoomDetail.Add(new TalviNex.Hotel.Room { NumberOfAdult = objSearchRQ.NumberOfAdult, ChildList = objChilds, NumberOfChild = Convert.ToInt16(objChilds.Count) });

                SessionHelper.SetObjectAsJson(En_Session.hotelsearch.ToString(), objSearchRQ);



            }
            catch (Exception ex)
            {

                Log.Error("Error in MapHotelSearchObject", ex);
                throw;
            }
        }
        /// <summary>
        /// Builds a new insurance search and replaces the InsSearchRQ entry. Dates, destination and
        /// residence come from the air search when the basket (read into objItineraryCart) holds an
        /// air result. Otherwise they come from the hotel search when the basket has one; with
        /// neither, only the form values below are set. The form's residence and adult, child and
        /// senior counts always override what was derived.
        /// </summary>
        public static void MapInsuranceSearchObject(Microsoft.AspNetCore.Http.IFormCollection fc)
        {

             var objPassengers = SessionHelper.GetObjectFromJson<TalviNex.SabreWebservices.PassengerDetailsRequest>(En_Session.Passengers.ToString());
            var objBookingPassengers = SessionHelper.GetObjectFromJson<TalviNex.Hotel.PassengerDetailsRequest>(En_Session.BookingPassengers.ToString());


            var objItineraryCart = SessionHelper.GetObjectFromJson<TripBasket>(En_Session.TripBasket.ToString());
            var objAirSearch = SessionHelper.GetObjectFromJson<TalviNex.SabreWebservices.AirSearch>(En_Session.AirSearchObject.ToString());
            var objHotelSearch = SessionHelper.GetObjectFromJson<Hotel_Search_RQ>(En_Session.hotelsearch.ToString());
            var objInsSearch = new Ins_Search_RQ();
            try
            {
                if (objItineraryCart.TB_AirResult != null)
                {
                    string DestNationalitCountry = HotelCommonBL.FetchDotwDestinationDetails(objAirSearch.FareLocations[0].ArrivalLocation.Split(',')[0]);
                    string AirPortSabre = HotelCommonBL.FetchDotwDestinationDetails(objAirSearch.FareLocations[0].DepartureLocation.Split(',')[0]);
                    string CountryCode = HotelCommonBL.FetchDOTWCountryCode(AirPortSabre.Split(',')[1].Split('-')[0]);


                    objInsSearch.DepartureDate = Convert.ToDateTime(objAirSearch.FareLocations[0].DepartureOn);
                    objInsSearch.ReturnDate = Convert.ToDateTime(objAirSearch.FareLocations[0].DepartureOn).AddDays(1);
                    // Duration is departure minus return in whole days, so with the return one day
                    // after departure it is -1.
                    objInsSearch.Duration = (objInsSearch.DepartureDate - objInsSearch.ReturnDate).Days;
                    // Every passenger type counts here, but the form's InsuranceAdult value
                    // replaces this count below.
                    objInsSearch.NumberOfAdult = Convert.ToInt16(objAirSearch.PaxType.Sum(c => c.Qty));
                    // Destination and residence take the text after the first '-' in the second
                    // comma part of each lookup result.
                    objInsSearch.Destination = DestNationalitCountry.Split(',')[1].Split('-')[1];
                    objInsSearch.RecidenceCountry = AirPortSabre.Split(',')[1].Split('-')[1];
                    objInsSearch.Destination = DestNationalitCountry.Split(',')[1].Split('-')[1];
                }
                else if (objItineraryCart.TB_Hotel_Search_RQ != null)
                {
                    objInsSearch.DepartureDate = Convert.ToDateTime(objHotelSearch.CheckInDate);
                    objInsSearch.ReturnDate = Convert.ToDateTime(objHotelSearch.CheckOutDate);
                    objInsSearch.Duration = (objInsSearch.DepartureDate - objInsSearch.ReturnDate).Days;
                    // The second comma part of the hotel destination is converted with
                    // FetchCountryCode; Duration is computed the same way as above, so it is
                    // negative for a stay of one night or more.
                    objInsSearch.Destination = HotelCommonBL.FetchCountryCode(objHotelSearch.Destination.Split(',')[1]);
                }

                // InsuranceChild and InsuranceSenior have no derived value at all; they come only
                // from the form.
                objInsSearch.RecidenceCountry = fc["InsuranceCountryOfResidency"];
                objInsSearch.NumberOfAdult = Convert.ToInt16(fc["InsuranceAdult"]);
                objInsSearch.NumberOfChildren = Convert.ToInt16(fc["InsuranceChild"]);
                objInsSearch.NumberOfSenior = Convert.ToInt16(fc["InsuranceSenior"]);
                SessionHelper.SetObjectAsJson(En_Session.InsSearchRQ.ToString(), objInsSearch);
            }
            catch (Exception ex)
            {
                Log.Error("Error in MapInsuranceSearchObject", ex);
                throw;
            }
        }

        /// <summary>
        /// Builds a new meet-and-greet search from the first flight of the first leg and the
        /// searched passenger counts, then replaces the MeetGreet_Search entry. Airport, origin,
        /// service city and terminal are fixed literals rather than values from the flight, and the
        /// service is always Arrival. Both dates are the departure date of the first fare location.
        /// </summary>
        public static void MapMeetGreetSearchObject()
        {

             var objPassengers = SessionHelper.GetObjectFromJson<TalviNex.SabreWebservices.PassengerDetailsRequest>(En_Session.Passengers.ToString());
            var objBookingPassengers = SessionHelper.GetObjectFromJson<TalviNex.MeetGreet.PassengerDetailsRequest>(En_Session.MeetGreet_PassengerDetailsRequest.ToString());


            var objAirSearch = SessionHelper.GetObjectFromJson<TalviNex.SabreWebservices.AirSearch>(En_Session.AirSearchObject.ToString());
            var objAirResult = SessionHelper.GetObjectFromJson<TalviNex.SabreWebservices.AirResult>(En_Session.AirResultObject.ToString());
            try
            {
                string CountryName = HotelCommonBL.FetchDotwDestinationDetails(objAirSearch.FareLocations[0].ArrivalLocation.Split(',')[0]);
                string AirPortSabre = HotelCommonBL.FetchDotwDestinationDetails(objAirSearch.FareLocations[0].DepartureLocation.Split(',')[0]);
                string CountryCode = HotelCommonBL.FetchDOTWCountryCode(AirPortSabre.Split(',')[1].Split('-')[0]);
                string FlightNo = objAirResult.AirResultFromTo[0].FlightDetails[0].FlightNo;
                // ToShortTimeString follows the current culture. A 12-hour form such as "2:30 PM"
                // does not parse in TimeSpan.Parse and throws, and the error is logged and
                // rethrown.
                string ArrivalTime = objAirResult.AirResultFromTo[0].FlightDetails[0].ArrivalDateTime.ToShortTimeString();
                string DepartureTitme = objAirResult.AirResultFromTo[0].FlightDetails[0].DepartureDateTime.ToShortTimeString();
                string AirportName = objAirResult.AirResultFromTo[0].FlightDetails[0].ArrivalAirportName;

                var objMeetGreet = new TalviNex.MeetGreet.MeetGreet_Search_RQ();
                objMeetGreet.Airport = "DXB";
                objMeetGreet.FlightNumber = FlightNo;
                objMeetGreet.FlightTime = TimeSpan.Parse(ArrivalTime);
                // Each count sums Qty over the matching passenger type, so two Adult entries with
                // Qty 1 and 2 give 3.
                objMeetGreet.NumberOfAdult = Convert.ToInt16(objAirSearch.PaxType.Where(c => c.Type == En_PaxType.Adult).Sum(c => c.Qty));
                objMeetGreet.NumberOfChildren = Convert.ToInt16(objAirSearch.PaxType.Where(c => c.Type == En_PaxType.CHD).Sum(c => c.Qty));
                objMeetGreet.NumberOfInfant = Convert.ToInt16(objAirSearch.PaxType.Where(c => c.Type == En_PaxType.INF).Sum(c => c.Qty));
                objMeetGreet.Origin = "Mumbai, Chhatrapati Shivaji, IN (BOM)";
                objMeetGreet.Service = En_MeetGreetFlightType.Arrival.ToString();
                objMeetGreet.ServieCityName = "DUBAI";
                objMeetGreet.Terminal = "T1";
                objMeetGreet.TransferFlightDate = Convert.ToDateTime(objAirSearch.FareLocations[0].DepartureOn);
                objMeetGreet.TravelDate = Convert.ToDateTime(objAirSearch.FareLocations[0].DepartureOn);




                SessionHelper.SetObjectAsJson(En_Session.MeetGreet_Search.ToString(), objMeetGreet);
            }
            catch (Exception ex)
            {
                Log.Error("Error in MapMeetGreetSearchObject", ex);
                throw;
            }
        }

        /// <summary>
        /// Totals Price plus TaxFee over the flight and hotel services. A hotel counts only when
        /// the basket's hotel provider code equals the name of En_Provider.Sabre, and a flight only
        /// when TB_AirResult.Is_UCCF_Supported is set. A supported flight of 100 plus 20 tax and a
        /// hotel from another provider give 120. Without a basket, or when IsTripBasket is false,
        /// the result is 0.
        /// </summary>
        public static decimal UCCF_Amount()
        {
            decimal functionReturnValue = 0;
            var objTripBasket = SessionHelper.GetObjectFromJson<TripBasket>(En_Session.TripBasket.ToString());
            if (objTripBasket != null && objTripBasket.IsTripBasket)
            {
                foreach (TripBasketServiceList objServiceList in objTripBasket.ListTripBasketService.Where(c => c.ServiceType == En_BookingType.Flight.ToString() || c.ServiceType == En_BookingType.Hotel.ToString()))
                {
                    if (objServiceList.ServiceType == En_BookingType.Hotel.ToString())
                    {
                        if (objTripBasket.TB_Hotel_Search_RQ.CurrentServiceCode == En_Provider.Sabre.ToString())
                        {
                            functionReturnValue = functionReturnValue + objServiceList.Price + objServiceList.TaxFee;
                        }
                    }
                    if (objServiceList.ServiceType == En_BookingType.Flight.ToString() && objTripBasket.TB_AirResult.Is_UCCF_Supported)
                    {
                        functionReturnValue = functionReturnValue + objServiceList.Price + objServiceList.TaxFee;
                    }
                }
            }
            return functionReturnValue;
        }

        /// <summary>
        /// Reports whether the basket holds an En_Provider.Sabre service other than the one handled
        /// by the current module. A Sabre hotel counts unless the current module is Hotel, and a
        /// Sabre flight counts unless it is Flight. With the Flight module current, a Sabre flight
        /// and a hotel from another provider give false. The loop stops at the first match.
        /// </summary>
        public static bool IsSabreExist()
        {
            bool functionReturnValue = false;
            var objTripBasket = SessionHelper.GetObjectFromJson<TripBasket>(En_Session.TripBasket.ToString());
            En_STP_Module CurrentModule = CommonBL.GetCurrentModule(En_STP_Module.None);

            if (objTripBasket != null && objTripBasket.IsTripBasket)
            {
                foreach (TripBasketServiceList objServiceList in objTripBasket.ListTripBasketService.Where(c => c.ServiceType == En_BookingType.Flight.ToString() || c.ServiceType == En_BookingType.Hotel.ToString()))
                {
                    if (objServiceList.ServiceType == En_BookingType.Hotel.ToString())
                    {
                        if (objTripBasket.TB_Hotel_Search_RQ.CurrentServiceCode == En_Provider.Sabre.ToString())
                        {
                            if (CurrentModule.ToString() != En_STP_Module.Hotel.ToString())
                            {
                                functionReturnValue = true;
                                break;
                            }
                        }
                    }
                    if (objServiceList.ServiceType == En_BookingType.Flight.ToString())
                    {
                        if (objTripBasket.TB_AirResult.Supplier == En_Provider.Sabre.ToString())
                        {
                            if (CurrentModule.ToString() != En_STP_Module.Flight.ToString())
                            {
                                functionReturnValue = true;
                                break;
                            }
                        }
                    }
                }
            }
            return functionReturnValue;
        }


        /// <summary>
        /// Allows meet-and-greet when any segment of a basket flight arrives at or departs from the
        /// city that CommonBL.FetchCityByCitycode returns for "DXB" in the current language. It is
        /// also allowed when the basket already has a meet-and-greet search. City names are
        /// compared as exact strings, so a name in another language or spelling does not match.
        /// </summary>
        public static bool IsMnGAllowInTB()
        {
            bool functionReturnValue = false;
            var objTripBasket = SessionHelper.GetObjectFromJson<TripBasket>(En_Session.TripBasket.ToString());
            var CityName = "";
            var LangaugeId = CommonBL.GetLanguageId();
            // The city lookup runs before the basket check, so it happens even when there is no
            // basket.
            CityName = CommonBL.FetchCityByCitycode("DXB", LangaugeId, "").CityName;
            if (objTripBasket != null && objTripBasket.IsTripBasket)
            {

                foreach (TripBasketServiceList objServiceList in objTripBasket.ListTripBasketService.Where(c => c.ServiceType == En_BookingType.Flight.ToString()))
                {
                    if (objServiceList.ServiceType == En_BookingType.Flight.ToString())
                    {

                        var outSearch = SessionHelper.GetObjectFromJson<TalviNex.SabreWebservices.AirSearch>(En_Session.AirSearchObject.ToString());

                        // A segment matches on either its ArrivalCity or its DepartureCity, so a
                        // flight that only departs from that city also allows meet-and-greet.
                        if (objTripBasket.TB_AirResult.AirResultFromTo.Where(c => c.FlightDetails.Any(d => d.ArrivalCity == CityName || d.DepartureCity == CityName)).Any())
                        {
                            functionReturnValue = true;
                        }



                    }
                }
            }
            if (objTripBasket != null && objTripBasket.IsTripBasket && objTripBasket.TB_MeetGreet_Search_RQ != null)
            {
                functionReturnValue = true; ;
            }

            return functionReturnValue;
        }

        /// <summary>
        /// Retypes passengers by age for insurance, assuming the list holds adults first and then
        /// children. The first adultPaxCount positions are treated as adults and the next
        /// childPaxCount as children, whatever their stored type. Infants are counted but never
        /// changed. The object passed in is changed and returned; the shown callers pass a deep
        /// clone so that the session copy stays as it was.
        /// </summary>
        public static TalviNex.SabreWebservices.PassengerDetailsRequest ValidateTravellersDetailsForInsurance(TalviNex.SabreWebservices.PassengerDetailsRequest objPassengerDetailsRequest)
        {
            int adultPaxCount = 0, childPaxCount = 0, infantPaxCount = 0;

            // Counts are taken before any retyping, so changes made in the loops do not shift the
            // ranges.
            adultPaxCount = objPassengerDetailsRequest.PassengerDetails.Where(c => c.Type == En_PaxType.Adult).Count();
            childPaxCount = objPassengerDetailsRequest.PassengerDetails.Where(c => c.Type == En_PaxType.CHD).Count();
            infantPaxCount = objPassengerDetailsRequest.PassengerDetails.Where(c => c.Type == En_PaxType.INF).Count();

            for (int i = 0; i < adultPaxCount; i++)
            {
                var age = Utility.DateTimeUtil.YearsDifference(DateTime.Now, objPassengerDetailsRequest.PassengerDetails[i].DateOfBirth);
                // In adult positions, ages 16 to 63 stay Adult, 64 to 69 become SeniorAdult and 12
                // to 15 become CHD, while other ages keep their type. Ages 30, 66 and 14 become
                // Adult, SeniorAdult and CHD.
                if (16 <= age && age < 64)
                {
                    objPassengerDetailsRequest.PassengerDetails[i].Type = En_PaxType.Adult;
                }
                else if (64 <= age && age <= 69)
                {
                    objPassengerDetailsRequest.PassengerDetails[i].Type = En_PaxType.SeniorAdult;
                }
                else if (12 <= age && age < 16)
                {
                    objPassengerDetailsRequest.PassengerDetails[i].Type = En_PaxType.CHD;
                }
            }
            for (int i = adultPaxCount; i < (adultPaxCount + childPaxCount); i++)
            {
                var age = Utility.DateTimeUtil.YearsDifference(DateTime.Now, objPassengerDetailsRequest.PassengerDetails[i].DateOfBirth);
                // A passenger in a child position aged 16 or over is set to CHD, and younger ones
                // keep their type.
                if (16 <= age)
                {
                    objPassengerDetailsRequest.PassengerDetails[i].Type = En_PaxType.CHD;
                }
            }

            return objPassengerDetailsRequest;
        }
        /// <summary>
        /// Renders TakafulTemplate with the booking id as its model and saves it as HTML under
        /// ~/InsurancePDF when no PDF for that id exists yet. It then always asks HtmlToPdf_Dll to
        /// convert the HTML at the base URL plus /InsurancePDF/{id}.html. Returns true when these
        /// steps finish without an exception, and false after logging one.
        /// </summary>
        public static bool TBIxdalinGenratePolicy_Pdf(Controller controller, int bookid)
        {
            bool pdfstatus = false;
            try
            {

                string newBookingId = bookid.ToString();
                string html = viewtostring(controller, "~/Areas/Insurance/Views/Home/Confirmation/TakafulTemplate.cshtml", bookid);

                // This builds the physical path "wwwroot\InsurancePDF\{id}.pdf" under the content
                // root, with the system's separators (where SavePrintHtmlPdf writes it).
                var pdfurl = (ZentaVik.HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + ("~/InsurancePDF".ToString()).Replace("~", "").Replace("/", "\\") + "\\" + newBookingId + ".pdf").Replace('\\', System.IO.Path.DirectorySeparatorChar);
                // The base URL is the current request's scheme, "://" and host, unless
                // AWSS3_OptionalUrl is set, in which case that value replaces it.
                var pdfusRequestPath = $"{controller.Request.Scheme}{Uri.SchemeDelimiter}{controller.Request.Host.ToString()}";
                var htmlPath = "/InsurancePDF/" + newBookingId + ".html";
                // An empty setting becomes "", which keeps the request-based URL.
                var optionalUrl = String.IsNullOrEmpty(Shared.Value("AWSS3_OptionalUrl")) ? "" : Shared.Value("AWSS3_OptionalUrl");
                if (!String.IsNullOrEmpty(optionalUrl))
                {
                    pdfusRequestPath = optionalUrl;
                }

                // The HTML is written only when the PDF file is absent; when the file exists, the
                // conversion below still runs against whatever HTML that URL serves.
                if (!File.Exists(pdfurl))
                {
                    SavePrintHtmlPdf.SaveToHtml(html, "~/InsurancePDF".ToString(), newBookingId, false, En_DocumentName.Default);
                    pdfstatus = true;
                }

                SavePrintHtmlPdf.HtmlToPdf_Dll(pdfusRequestPath + htmlPath, "~/InsurancePDF", newBookingId, 0);
                pdfstatus = true;
            }
            catch (Exception ex)
            {
                Log.Error($"Error in TBIxdalinGenratePolicy_Pdf BookId {bookid}", ex);
                pdfstatus = false;

            }
            return pdfstatus;
        }

    }
}
