using System.Collections.Generic;
using Microsoft.AspNetCore.Mvc;
using STPSessionHelper;
using TalviNex;
using TalviNex.Hotel;
using VALDEDOR.Hotel;
using PassengerDetailsRequest = TalviNex.Hotel.PassengerDetailsRequest;

namespace ZendeFen.Areas.Hotel.Controllers
{
    /// <summary>
    /// The pages of a hotel booking that the other steps redirect to: the hotels found (Result),
    /// the chosen hotel's rooms (Details), the guests form (Guests) and the step after payment
    /// (ConfirmationWaiting).
    /// </summary>
    public partial class HomeController
    {
        /// <summary>The hotels SearchHotels kept in session, each asking GetHotelDetails for its rooms.</summary>
        public ActionResult Result()
        {
            return RenderView("Result", "Result", SessionHelper.GetObjectFromJson<List<Hotel_Search_Result>>(En_Session.Session_Hotel_Search_Result.ToString()));
        }

        /// <summary>The rooms of the chosen hotel that GetHotelDetails kept in session.</summary>
        public ActionResult Details()
        {
            return RenderView("Details", "Details", SessionHelper.GetObjectFromJson<Hotel_RoomDetail_Result>(En_Session.HotelRoomDetail.ToString()));
        }

        /// <summary>The guests form, with the guests the booking step kept in session (none at first).</summary>
        public ActionResult Guests()
        {
            return RenderView("Guests", "Guests", SessionHelper.GetObjectFromJson<PassengerDetailsRequest>(En_Session.guestBookingModel.ToString()));
        }

        /// <summary>
        /// The step after payment (or a booking without card payment): a card booking
        /// (CreditCard, PayFortCC) without the gateway's paid answer (PaymentSuccess) goes back to
        /// the guests page; else the search the guests step kept (hotelSearch) is booked at its
        /// supplier (HotelBookingBL.ConfirmBooking, which reads it as Hotel_Search_RQ); when that
        /// fails the booking is kept order-only (ConfirmOrdering) unless its first room's booking
        /// code was already saved (Is_Duplicate_Process); then the confirmation page.
        /// </summary>
        public ActionResult ConfirmationWaiting()
        {
            Hotel_Search_RQ objHotel_Search_RQ = SessionHelper.GetObjectFromJson<Hotel_Search_RQ>(En_Session.hotelSearch.ToString());
            if (objHotel_Search_RQ == null)
            {
                return RedirectToAction("Index", "Home", new { area = "" });
            }
            En_PaymentType paymentType = SessionHelper.GetObjectFromJson<PassengerDetailsRequest>(En_Session.guestBookingModel.ToString())?.PaymentType ?? En_PaymentType.CreditCard;
            if (!Convert.ToBoolean(TempData["PaymentSuccess"]) && (paymentType == En_PaymentType.CreditCard || paymentType == En_PaymentType.PayFortCC))
            {
                return RedirectToAction("Guests");
            }
            SessionHelper.SetObjectAsJson(En_Session.Hotel_Search_RQ.ToString(), objHotel_Search_RQ);
            if (HotelBookingBL.ConfirmBooking() != "true" && !HotelBookingBL.Is_Duplicate_Process())
            {
                HotelBookingBL.ConfirmOrdering();
            }
            return View("Confirmation/LORRADEX/Confirmation", SessionHelper.GetObjectFromJson<Hotel_Search_RQ>(En_Session.Hotel_Search_RQ.ToString()));
        }
    }
}
