/*
 * Builds the trip-planner view model and handles service removal for order approval, as part of a
 * controller class. TripPlannerEmailTemplate resolves a TR id, falling back to the TRSUBMIT
 * session cart. It loads the bookings, passengers and approval history for that id, groups them by
 * booking type into a TripPlanner, rebuilds the session cart with one item per booking, and
 * renders a partial view. RemoveServiceFromTripPlanner first checks that the booking belongs to
 * the session's sub-agency or corporate. For Sabre or TMC bookings it then cancels with the
 * supplier and, for a cancelled hotel, writes voiding records. Finally it removes the service from
 * the planner unless the call is part of a rejection.
 */
using VALDEDOR;
using VALDEDOR.TripType;
using VALDEDOR.ApproveOrder;
using VALDEDOR.Users;
using TalviNex;
using MELTAFEN.Models;
using ZendeFen.Classes;
using ZendeFen.Controllers;
using ZentaVik;
using System;
using Microsoft.Extensions.Configuration;
using System.Collections.Generic;
using System.IO.Compression;
using System.Linq;
using System.Threading;
using System.Collections.Concurrent;
using System.Web;
using Hangfire;
using SignalR;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Html;
using Microsoft.AspNetCore.Routing;
using Newtonsoft.Json;
using Quartz;
using MELTAFEN.Data;
using TalviNex.TripPlanner;
using STPSessionHelper;
using ObbeMex.Air;
using Microsoft.AspNetCore.Mvc.Razor;
using System.Dynamic;
using System.Net.Mail;

namespace ZendeFen.Areas.OrderApprove.Controllers
{
    #region OrderApprovecontroller
    public partial class OrderApproveController : BaseController
    {
       /// <summary>
       /// Static, so one event is shared by every controller instance and request; it starts
       /// unsignaled, so a first WaitOne blocks until some caller invokes Set.
       /// </summary>
       public static AutoResetEvent s_reset = new AutoResetEvent(false);

        #region CODE-BEHIND FUNCTION

        /// <summary>
        /// A TRId of 0 means "take the order number from the session cart"; an explicit non-zero
        /// TRId is always used as given.
        /// </summary>
        public ActionResult TripPlannerEmailTemplate(long TRId = 0)
        {
            #region
            // The cart stored under the TRSUBMIT key may be absent, in which case TRId stays as
            // passed in.
            TRRequestCart objTRRequestCart = SessionHelper.GetObjectFromJson<TRRequestCart>(En_Session.TRSUBMIT.ToString());
            if (objTRRequestCart != null)
            {
                // Example: called with TRId 0 while the cart holds OrderNo 1234, the lookups below
                // run for 1234; called with TRId 99, the cart is ignored.
                if (TRId == 0 && objTRRequestCart.OrderNo > 0)
                {
                    TRId = objTRRequestCart.OrderNo;
                }
            }
            // All three lookups are by TRId; the passenger and history lists are later split per
            // booking by matching BookingId.
            List<BookMaster> lstBooking = OrderApproveBL.FetchListBookingByTRId(TRId);
            List<TripPlanner_paxDetail> ltPaxDetail = BookingBL.FetchTripPaxByTRId(TRId);
            List<vw_OrderApproveHistory> alLstOrderHistory = OrderApproveBL.GetOrderApproveHistoryByTRId(TRId);

            TripPlanner objTripPlanner = new TripPlanner();
            // With no bookings, the model goes to the view empty and the existing session cart is
            // left untouched.
            if (lstBooking.Count > 0)
            {
                objTripPlanner.paxDetail = BookingBL.FetchTripPaxByTRId(TRId);
                // The old cart is dropped and a fresh one built, so items from an earlier order
                // never mix with this one; the new cart is stored again after the loop.
                this.HttpContext.Session.Remove(En_Session.TRSUBMIT.ToString());
                objTRRequestCart = new TRRequestCart();

                #region temp
                // These lists gather the per-type details during the loop and replace the model's
                // per-type lists once the loop ends.
                List<TripPlanner_FlightDetail> lstFlight = new List<TripPlanner_FlightDetail>();
                List<TripPlanner_HotelDetail> lstHotel = new List<TripPlanner_HotelDetail>();
                List<TripPlanner_InsuranceDetail> lstInsurance = new List<TripPlanner_InsuranceDetail>();
                List<TripPlanner_MeetGreetDetail> lstMeetGreet = new List<TripPlanner_MeetGreetDetail>();

                objTripPlanner.lstOrderApprove = new List<MELTAFEN.Models.OrderApprove>();
                for (int i = 0; i < lstBooking.Count; i++)
                {
                    objTripPlanner.lstOrderApprove.Add(new MELTAFEN.Models.OrderApprove
                    {
                        BookingMasterID = lstBooking[i].BookingId
                    });

                    // Header fields come from the first booking only. The stored TripType is
                    // converted to an int for the rule lookup, and that lookup's result is
                    // dereferenced directly.
                    if (i == 0)
                    {
                        objTRRequestCart.OrderNo = lstBooking[i].OrderNo.GetValueOrDefault();
                        objTripPlanner.TRRequestNo = lstBooking[i].OrderNo.GetValueOrDefault();
                        objTripPlanner.SuperPNRNo = lstBooking[i].MasterPNRNo.GetValueOrDefault();
                        objTripPlanner.Requester = lstBooking[i].CreatedBy;
                        objTripPlanner.TripType = TripTypeServiceRuleBL.FetchById(Convert.ToInt32(lstBooking[i].TripType)).TripType;
                        objTripPlanner.Department = UsersBL.FetchUserDepartmentNameByUserId(lstBooking[i].UserId.GetValueOrDefault());
                    }

                    TRRequestItem objTRRequestItem = new TRRequestItem();
                    objTRRequestItem.BookingId = lstBooking[i].BookingId;
                    objTRRequestItem.BookingType = lstBooking[i].BookingType.ToString();


                    // The booking type is matched on the enum's name. A type outside these four
                    // still yields a cart item, carrying only its BookingId and BookingType.
                    if (objTRRequestItem.BookingType.ToString() == En_BookingType.FLIGHT.ToString())
                    {
                        if (objTripPlanner.FlightBooking == null)
                        {
                            objTripPlanner.FlightBooking = new List<TripPlanner_FlightDetail>();
                        }

                        TripPlanner_FlightDetail flightDetail = new TripPlanner_FlightDetail();
                        flightDetail.bookMaster = lstBooking[i];
                        // Each service gets only the passengers and history rows whose booking id
                        // equals this booking's id.
                        flightDetail.paxDetail = ltPaxDetail.Where(p => p.BookingId == lstBooking[i].BookingId).ToList();
                        flightDetail.TRHistory = alLstOrderHistory.Where(h => h.BookingMasterID == lstBooking[i].BookingId).ToList();
                        lstFlight.Add(flightDetail);

                        // Needs TravelDate set, since .Value on a null value throws; "dd MMM"
                        // gives text such as "05 Mar".
                        objTRRequestItem.Date = lstBooking[i].TravelDate.Value.ToString("dd MMM");
                        objTRRequestItem.Segment = lstBooking[i].AirDepartureCode + " - " + lstBooking[i].AirArrivalCode;
                        objTRRequestItem.Name = lstBooking[i].Airline;
                        objTRRequestItem.TicketNo = lstBooking[i].IssuedTicketNo;
                        objTRRequestItem.PNRNo = lstBooking[i].PNRNo;
                        objTRRequestItem.Supplier = lstBooking[i].Supplier;
                    }
                    else if (objTRRequestItem.BookingType.ToString() == En_BookingType.HOTEL.ToString())
                    {
                        if (objTripPlanner.HotelBooking == null)
                        {
                            objTripPlanner.HotelBooking = new List<TripPlanner_HotelDetail>();
                        }

                        TripPlanner_HotelDetail hotel = new TripPlanner_HotelDetail();
                        hotel.bookMaster = lstBooking[i];
                        hotel.paxDetail = ltPaxDetail.Where(p => p.BookingId == lstBooking[i].BookingId).ToList();
                        hotel.TRHistory = alLstOrderHistory.Where(h => h.BookingMasterID == lstBooking[i].BookingId).ToList();
                        lstHotel.Add(hotel);


                        // A hotel shows a date range, for example "05 Mar - 08 Mar", so both
                        // TravelDate and Hotel_Checkout must have values.
                        objTRRequestItem.Date = lstBooking[i].TravelDate.Value.ToString("dd MMM") + " - " + lstBooking[i].Hotel_Checkout.Value.ToString("dd MMM");
                        objTRRequestItem.Segment = lstBooking[i].ServiceCityName;
                        objTRRequestItem.Name = lstBooking[i].HotelName;
                        objTRRequestItem.TicketNo = lstBooking[i].IssuedTicketNo;
                        objTRRequestItem.PNRNo = lstBooking[i].PNRNo;
                        objTRRequestItem.Supplier = lstBooking[i].Supplier;
                    }
                    else if (objTRRequestItem.BookingType.ToString() == En_BookingType.INSURANCE.ToString())
                    {
                        if (objTripPlanner.InsuranceBooking == null)
                        {
                            objTripPlanner.InsuranceBooking = new List<TripPlanner_InsuranceDetail>();
                        }

                        TripPlanner_InsuranceDetail insurance = new TripPlanner_InsuranceDetail();
                        insurance.bookMaster = lstBooking[i];
                        insurance.paxDetail = ltPaxDetail.Where(p => p.BookingId == lstBooking[i].BookingId).ToList();
                        insurance.TRHistory = alLstOrderHistory.Where(h => h.BookingMasterID == lstBooking[i].BookingId).ToList();
                        lstInsurance.Add(insurance);

                        // Insurance shows a length instead of a date; an Ins_Duration of 7 gives
                        // "7 Day".
                        objTRRequestItem.Date = lstBooking[i].Ins_Duration + " Day";
                        objTRRequestItem.Segment = lstBooking[i].Ins_Destination;
                        objTRRequestItem.Name = lstBooking[i].Ins_Product;
                        objTRRequestItem.TicketNo = lstBooking[i].IssuedTicketNo;
                        objTRRequestItem.PNRNo = lstBooking[i].PNRNo;
                        objTRRequestItem.Supplier = lstBooking[i].Supplier;
                    }
                    else if (objTRRequestItem.BookingType.ToString() == En_BookingType.MEETGREET.ToString())
                    {
                        if (objTripPlanner.MeetGreetBooking == null)
                        {
                            objTripPlanner.MeetGreetBooking = new List<TripPlanner_MeetGreetDetail>();
                        }

                        TripPlanner_MeetGreetDetail meetGreet = new TripPlanner_MeetGreetDetail();
                        meetGreet.bookMaster = lstBooking[i];
                        meetGreet.paxDetail = ltPaxDetail.Where(p => p.BookingId == lstBooking[i].BookingId).ToList();
                        meetGreet.TRHistory = alLstOrderHistory.Where(h => h.BookingMasterID == lstBooking[i].BookingId).ToList();
                        lstMeetGreet.Add(meetGreet);

                        objTRRequestItem.Date = lstBooking[i].TravelDate.Value.ToString("dd MMM");
                        objTRRequestItem.Segment = lstBooking[i].ServiceCityName;
                        // Meet-and-greet items are named by their service type, where hotels use
                        // the hotel name and flights the airline.
                        objTRRequestItem.Name = lstBooking[i].ServiceTypeName;
                        objTRRequestItem.TicketNo = lstBooking[i].IssuedTicketNo;
                        objTRRequestItem.PNRNo = lstBooking[i].PNRNo;
                        objTRRequestItem.Supplier = lstBooking[i].Supplier;
                    }

                    // The item list is created on the first booking, so after the loop it has
                    // exactly one entry per booking, in lstBooking order.
                    if (objTRRequestCart.TrRequestItem == null)
                    {
                        objTRRequestCart.TrRequestItem = new List<TRRequestItem>();
                    }
                    objTRRequestCart.TrRequestItem.Add(objTRRequestItem);
                }
                // Saved before the type lists are assigned; later requests read this cart under
                // the same key.
                SessionHelper.SetObjectAsJson(En_Session.TRSUBMIT.ToString(), objTRRequestCart);

                objTripPlanner.FlightBooking = lstFlight;
                objTripPlanner.HotelBooking = lstHotel;
                objTripPlanner.InsuranceBooking = lstInsurance;
                objTripPlanner.MeetGreetBooking = lstMeetGreet;

                #endregion
            }
            #endregion

            // Renders even when no bookings were found, with an otherwise empty model.
            return PartialView("Home/LORRADEX/TripPlannerEmailTemplate", objTripPlanner);
           
        }

        /// <summary>
        /// Reports success or failure as JSON with IsSucceeded; any exception, including the access
        /// check, becomes IsSucceeded false with the exception message. With IsTPReject true, only
        /// the supplier-side steps run.
        /// </summary>
        public JsonResult RemoveServiceFromTripPlanner(int BookingId, bool IsTPReject = false)
        {
            try
            {

                BookMaster objB = BookingBL.
                       FethBy_bookingId(BookingId);

                // TryParse leaves 0 when the session value is missing or not numeric, and 0
                // disables that id's ownership check.
                int.TryParse(HttpContext.Session.GetString(En_Session.UserSubAgencyIdSession.ToString()), out int subAgencyId);
                int.TryParse(HttpContext.Session.GetString(En_Session.UserCorporateIdSession.ToString()), out int corporateId);
                // The sub-agency id takes precedence: if it is set, the booking must match it;
                // otherwise a set corporate id must match. Example: session sub-agency 5 and
                // booking sub-agency 7 throws. With both ids 0, only IsCorporateOrSubAgencyExist
                // decides.
                if (!CommonBL.IsCorporateOrSubAgencyExist() || (subAgencyId > 0 ? objB.SubAgencyId != subAgencyId : corporateId > 0 && objB.CorporateId != corporateId))
                {
                    throw new Exception("Such booking doesn't exists or Not accessible for logged in user");
                }

                // Only Sabre bookings (exact name or any supplier name containing "Sabre") and TMC
                // bookings are cancelled with a supplier; all others go straight to the planner
                // removal.
                if (objB.Supplier == En_Provider.Sabre.ToString() || objB.Supplier.Contains("Sabre") || objB.Supplier == En_Provider.TMC.ToString())
                {
                    string cancelResult = string.Empty;
                    if (objB.Supplier == En_Provider.Sabre.ToString() || objB.Supplier.Contains("Sabre"))
                    {
                        // Because the inner test repeats this condition, the third argument here
                        // is always "Flight".
                        if (objB.BookingType == En_BookingType.FLIGHT.ToString())
                        {
                            cancelResult = ObbeMex.Hotel.Hotel_ConfirmBookingWS.SABRE_CancellationForFlight(objB.PNRNo, objB.HotelCode, objB.BookingType == En_BookingType.FLIGHT.ToString() ? "Flight" : string.Empty);
                        }
                        else
                        {
                            string hotelId = string.Empty;
                            // For non-flight Sabre bookings, the PNR itinerary is read to find the
                            // hotel id. The loop keeps the id from the last reservation item that
                            // has one, and leaves it empty if none does.
                            ObbeMex.Sabre.Air.TravelItineraryReadRQ.TravelItineraryReadRS itinerary = ObbeMex.Air.TravelItineraryWS.Read_TravelItinerary(objB.PNRNo, false, false, En_STP_Module.Hotel.ToString());
                            if (itinerary.TravelItinerary.ItineraryInfo != null && itinerary.TravelItinerary.ItineraryInfo.ReservationItems.Count() > 0)
                            {
                                for (int i = 0; i < itinerary.TravelItinerary.ItineraryInfo.ReservationItems.Count(); i++)
                                {
                                    if (itinerary.TravelItinerary.ItineraryInfo.ReservationItems[i].Hotel != null && itinerary.TravelItinerary.ItineraryInfo.ReservationItems[i].Hotel.Id != null)
                                    {
                                        hotelId = itinerary.TravelItinerary.ItineraryInfo.ReservationItems[i].Hotel.Id;
                                    }
                                }
                            }
                            cancelResult = ObbeMex.Hotel.Hotel_ConfirmBookingWS.SABRE_Cancellation(objB.PNRNo, objB.HotelCode, hotelId);
                        }
                    }

                    if (objB.Supplier == En_Provider.TMC.ToString())
                    {
                        // The TMC booking code and reference come from the first passenger row, so
                        // at least one passenger row must exist.
                        List<BookPaxDetails> lstPax = BookingBL.FetchBooking_PaxDetails(BookingId);
                        string bookingRefNo = lstPax.FirstOrDefault().Hotel_BookingRefNo;
                        string bookingCode = lstPax.FirstOrDefault().Hotel_BookingCode;
                        cancelResult = ObbeMex.Hotel.Hotel_ConfirmBookingWS.Booking_CancelBooking(bookingCode, bookingRefNo);
                    }

                    // Any result other than exactly "success" counts as a failure. A failed hotel
                    // cancellation is logged and throws, which stops the removal. A failed
                    // non-hotel cancellation falls through, and the removal still runs.
                    if (cancelResult != "success")
                    {
                        if (objB.BookingType == En_BookingType.HOTEL.ToString())
                        {
                            ErrorLogBL.LogError(En_STP_Module.Booking, En_ErrorType.System, "Error in Voiding Hotel booking code. : " + objB.PNRNo.ToString(), true, null);
                            throw new Exception("Service can not be deleted");
                        }
                    }
                    else if (objB.BookingType == En_BookingType.HOTEL.ToString())
                    {
                        // Reached only for a successfully cancelled hotel: a voiding passenger row
                        // and booking record are written.
                        int userId = 0;
                        vw_Users user = null;
                        // The user comes from the USER session entry; reading user.UserId needs
                        // that entry to be present.
                        if (SessionHelper.GetObjectFromJson<vw_Users>(En_Session.USER.ToString()) != null)
                        {
                            user = SessionHelper.GetObjectFromJson<vw_Users>(En_Session.USER.ToString());
                        }
                        userId = user.UserId;

                        using (var Atmcontext = new STPEntities())
                        {
                            // Needs a view row whose TransNo equals BookingId. Since the booking
                            // fetched next is looked up by that same TransNo, it has the id that
                            // was passed in.
                            var objRailDetail = Atmcontext.vw_LPODetailBookings.Where(b => b.TransNo
                                                        == BookingId).FirstOrDefault();

                            // SaveChanges and Commit happen inside the transaction; the raw UPDATE
                            // below runs after the commit and so outside it.
                            using (var transaction = Atmcontext.Database.BeginTransaction())
                            {
                                BookMaster objFather = new BookMaster();
                                objFather = BookingBL.Fetch_By_BookingId(objRailDetail.TransNo);
                                List<BookPaxDetails> lstPaxofFather = BookingBL.FetchBooking_PaxDetails(objFather.BookingId);
                                decimal paxPriceofFather = 0;
                                BookPaxDetails objBookPaxDetailsUcc = lstPaxofFather.Where(c => c.BookingId == objB.BookingId).FirstOrDefault();
                                // With paxPriceofFather at 0 this becomes UCCF_Payment minus the
                                // old fare. Example: BaseFare 200 and UCCF_Payment 50 give -150,
                                // which Total then copies.
                                objBookPaxDetailsUcc.BaseFare = paxPriceofFather - objBookPaxDetailsUcc.BaseFare + objFather.UCCF_Payment;
                                objBookPaxDetailsUcc.Total = objBookPaxDetailsUcc.BaseFare;
                                objBookPaxDetailsUcc.VoidedBy = userId;
                                // Add marks the passenger entity as Added, so SaveChanges inserts
                                // it instead of updating the loaded row.
                                Atmcontext.BookPaxDetails.Add(objBookPaxDetailsUcc);

                                // The new booking record is detached from the order, its fees and
                                // discounts are zeroed, and its totals are set to the computed
                                // fare; InvoiceAmount is assigned twice, and the later value (the
                                // fare) is the one kept.
                                objFather.OrderNo = null;
                                objFather.ServiceFee = 0;
                                objFather.Remaining = 0;
                                objFather.InvoiceAmount = 0;
                                objFather.GrossServiceFee = 0;
                                objFather.MarkupFee = 0;
                                objFather.AgencyFee = 0;
                                objFather.AutoDiscount = 0;
                                objFather.ManualDiscount = 0;
                                objFather.TotalAmount = Convert.ToDecimal(objBookPaxDetailsUcc.BaseFare);
                                objFather.NetAmount = Convert.ToDecimal(objBookPaxDetailsUcc.BaseFare);
                                objFather.InvoiceAmount = Convert.ToDecimal(objBookPaxDetailsUcc.BaseFare);
                                objFather.IssueDate = DateTime.Today.Date;
                                Atmcontext.BookMaster.Add(objFather);

                                // The UPDATE below reads objFather.BookingId after this save.
                                Atmcontext.SaveChanges();

                                transaction.Commit();
                                // Points the original booking's passenger rows at the new booking
                                // through VoidedRefNo.
                                Atmcontext.ExecuteStoreCommand("UPDATE BookPaxDetails SET VoidedRefNo=" + objFather.BookingId.ToString() + " WHERE bookingId=" + BookingId.ToString());
                            }
                        }
                    }
                }

                // On a rejection path the service stays in the planner data; only the supplier
                // cancellation and voiding steps above have run.
                if (!IsTPReject)
                {
                    OrderApproveBL.RemoveServiceFromTripPlanner(BookingId);
                }

                return Json(new { IsSucceeded = true });
            }
            catch (Exception ex)
            {
                return Json(new { IsSucceeded = false, Message = ex.Message });
            }

        }

        /// <summary>
        /// Returns whatever the authorization lookup yields as TrNo with an empty Error; if the
        /// lookup throws, TrNo is empty and Error holds a fixed message.
        /// </summary>
        public ActionResult IssureTrip(int BookingId)
        {
            string res = "";
            try
            {
                res = BookingBL.Is_LoggedInUser_Authorized_ForBookingId(BookingId);
                return Json(new
                {
                    TrNo = res,
                    Error = ""

                });
            }
            catch (Exception)
            {
                res = "";
                return Json(new
                {
                    TrNo = res,
                    Error = "Such TR No doesn't exists Or Some problem occurred while retrieve TR No."
                });
            }

        }
        #endregion STRATs

        #region PRIVATE CLASS
        /// <summary>
        /// Holds per-instance state: GetOrderApproveCount loads _data, and GetOrderApprovePage only
        /// slices that stored list, so the count call has to come first on the same instance.
        /// </summary>
        private class OrderApproveModelService
        {
            private List<Usp_ApprovedOrderList_Result> _data = new List<Usp_ApprovedOrderList_Result>();
            #region [Code Behind functions]
            /// <summary>
            /// Returns the query exactly as given, whatever the search text and dates are.
            /// </summary>
            public static IQueryable<Usp_ApprovedOrderList_Result> filterVisa(string searchText, DateTime FromApplyDate, DateTime ToApplyDate, IQueryable<Usp_ApprovedOrderList_Result> query)
            {
                return query;
            }
            public int GetOrderApproveCount(OrderApprovePageViewModel objOrderApprovePageViewModel)
            {
                // Replaces _data on every call, so the count and later pages reflect the most
                // recent fetch.
                _data = OrderApproveSearchRequestBL.FetchOrderApproveDetails2(objOrderApprovePageViewModel
                    );
                return _data.Count();
            }
            #endregion
            /// <summary>
            /// Pages by skipping (page - 1) * size rows. Example: page 3 with 10 per page skips 20
            /// rows and returns rows 21 to 30, or fewer at the end of the list.
            /// </summary>
            public IEnumerable<Usp_ApprovedOrderList_Result> GetOrderApprovePage(int currentPage, int visaPerPage,
           string sortColumn, string sortDir, DateTime? FromApplyDate,
           DateTime? ToApplyDate, int RowsPerPage)
            {

                DateTime FromDate = FromApplyDate ?? DateTime.MinValue;
                DateTime ToDate = ToApplyDate ?? DateTime.MinValue;

                string[] sortcolumns = new[]
                    {
                      "Order_No"
                    };
                if (!sortcolumns.Contains(sortColumn.ToLower()))
                {
                    sortColumn = "Order_No";
                }
                // Pages below 1 are treated as the first page, so the skip count is never
                // negative.
                if (currentPage < 1) currentPage = 1;
                // A non-positive page size falls back to RowsPerPage.
                if (visaPerPage < 1) visaPerPage = RowsPerPage;

                return _data.Skip((currentPage - 1) * visaPerPage).Take(visaPerPage).ToList();
            }
        }

        /// <summary>
        /// Pairs a PNR number and a date with an HTML fragment, as a plain data holder.
        /// </summary>
        public class HtmlDivClass
        {
            public string keyPNRNo { get; set; }
            public DateTime keyDate { get; set; }
            public string HtmlString { get; set; }
        }
        #endregion

        /// <summary>
        /// Reloads the planner by its TR request number rather than using the passed model's
        /// contents, renders it to an HTML string, and mails it to a fixed recipient list.
        /// </summary>
        public void sendMail(TripPlanner objTripPlanner)
        {
            TripPlanner tpMail = GetTripPlanner(objTripPlanner.TRRequestNo, true, false);
            // Uses the same view that TripPlannerEmailTemplate renders, addressed by its full
            // path.
            string messageBody =  Classes.Helper.viewtostring(this, "~/Areas/OrderApprove/Views/OrderApprove/Home/LORRADEX/TripPlannerEmailTemplate.cshtml", tpMail);
            var sTo = new List<string>();
            sTo.Add("tester.one@mail.example");
            sTo.Add("tester.two@mail.example");
            sTo.Add("tester.three@mail.example");
            // Distinct drops repeated addresses before the array is built, so each recipient
            // appears once.
            Utility.SendMail( messageBody, sTo.Distinct().ToArray(), "This is a sample test for image of tripplanner in place of tripplanner email template by jordan");
        }
    }
    #endregion
}
