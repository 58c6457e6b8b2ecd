using System;
using System.Collections.Generic;
using System.Reflection;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using ObbeMex;
using STPSessionHelper;
using TalviNex;
using TalviNex.SabreWebservices;
using VALDEDOR;
using VALDEDOR.Air;
using VALDEDOR.WebService;
using ZentaVik;

namespace ZendeFen.Areas.Flight.Controllers
{
    public partial class HomeController
    {
        #region Search

        /// <summary>
        /// Runs a flight search: checks the route against the search rules, records the search,
        /// asks the active suppliers, prices the results (currency, service fee) and keeps the
        /// search and its results in session. Replies "Success", "Error_RedirectToSearch" when the
        /// search has no legs, or the rule/error message.
        /// </summary>
        public string Search(AirSearch objAirSearch)
        {
            try
            {
                if (objAirSearch == null || objAirSearch.FareLocations == null || objAirSearch.FareLocations.Count == 0)
                {
                    return "Error_RedirectToSearch";
                }
                string rule = AirportBL.CheckSearchRules(objAirSearch, objAirSearch.FlightType);
                if (rule != "Success")
                {
                    return rule;
                }
                if (objAirSearch.SearchId == 0) // PolicyMessage may have stored it already
                {
                    CommonSearchDetailsBL.InsertAirSearchDetails(objAirSearch);
                }
                AirSearchBL.SearchAirFare(objAirSearch);
                return "Success";
            }
            catch (Exception ex)
            {
                return ErrorHandling.ErrorMessageRoleWise(ErrorHandling.CustomErrorMessage(En_ExceptionType.ExceptionWithLog, MethodBase.GetCurrentMethod(), ex, ""));
            }
        }

        #endregion Search

        #region Travellers / Reservation

        /// <summary>
        /// Takes the travellers of the chosen result (session completeDetails, else AirResult),
        /// re-prices it (Book_Itineraries) and keeps both in session for the reservation step.
        /// Replies (as content) where the payment type goes next: Success_RedirectToLPO,
        /// Success_RedirectToPrePaid or Success_RedirectToReview; a card payment of the re-priced
        /// fare's NetPrice is started for /PaymentGateway/Service (StartCardPayment). Issue "Issue"
        /// asks the reservation step to issue the tickets.
        /// </summary>
        public ActionResult TravellersBooking(PassengerDetailsRequest objPassengerDetailsRequest, IFormCollection fc, string Issue = null, IFormFile LPOAttachement = null)
        {
            try
            {
                AirResult objAirResult = SessionHelper.GetObjectFromJson<AirResult>(En_Session.completeDetails.ToString())
                    ?? SessionHelper.GetObjectFromJson<AirResult>(En_Session.AirResult.ToString());
                if (objAirResult == null || objPassengerDetailsRequest == null)
                {
                    return Content("Error_RedirectToSearch");
                }
                if (fc != null)
                {
                    if (!string.IsNullOrEmpty(fc["LPONumber"])) objPassengerDetailsRequest.LPONumber = fc["LPONumber"];
                    if (!string.IsNullOrEmpty(fc["Remarks"])) objPassengerDetailsRequest.Remarks = fc["Remarks"];
                    if (!string.IsNullOrEmpty(fc["LPOFileName"])) objPassengerDetailsRequest.LPOFileName = fc["LPOFileName"];
                    if (!string.IsNullOrEmpty(fc["ReasonTypeYourText"])) objPassengerDetailsRequest.ReasonRemark = fc["ReasonTypeYourText"];
                }
                if (LPOAttachement != null)
                {
                    objPassengerDetailsRequest.LPOFileName = LPOAttachement.FileName;
                }
                HttpContext.Session.SetString(En_Session.Issue_Auto.ToString(), Issue == "Issue" ? "1" : "0");
                SessionHelper.SetObjectAsJson(En_Session.AirResult.ToString(), objAirResult);
                AirBookingsBL.Book_Itineraries(objAirResult);
                objAirResult = SessionHelper.GetObjectFromJson<AirResult>(En_Session.AirResult.ToString());
                SessionHelper.SetObjectAsJson(En_Session.completeDetails.ToString(), objAirResult);
                SessionHelper.SetObjectAsJson(En_Session.PassengerDetailsRequest.ToString(), objPassengerDetailsRequest);
                SessionHelper.SetObjectAsJson(En_Session.passengerDetailsReq.ToString(), objPassengerDetailsRequest);

                if (objPassengerDetailsRequest.PaymentType == En_PaymentType.LPO)
                {
                    return Content("Success_RedirectToLPO");
                }
                if (objPassengerDetailsRequest.PaymentType == En_PaymentType.PrePaid)
                {
                    return Content("Success_RedirectToPrePaid");
                }
                if (objPassengerDetailsRequest.PaymentType == En_PaymentType.CreditCard)
                {
                    StartCardPayment(fc, objAirResult.NetPrice, En_STP_Module.Flight, objPassengerDetailsRequest.Email, SessionHelper.GetObjectFromJson<AirSearch>(En_Session.AirSearch.ToString()).SearchId.ToString());
                }
                return Content("Success_RedirectToReview");
            }
            catch (Exception ex)
            {
                return Content(ErrorHandling.ErrorMessageRoleWise(ErrorHandling.CustomErrorMessage(En_ExceptionType.ExceptionWithLog, MethodBase.GetCurrentMethod(), ex, "")));
            }
        }

        /// <summary>
        /// Books the PNR of the session travellers and saves the booking unpaid (LPO / prepaid are
        /// settled later); see BookAndSaveSessionBooking.
        /// </summary>
        public string ReservationProcessing_LPO_OR_PrePaid()
        {
            try
            {
                return BookAndSaveSessionBooking(false);
            }
            catch (Exception ex)
            {
                return ErrorHandling.ErrorMessageRoleWise(ErrorHandling.CustomErrorMessage(En_ExceptionType.ExceptionWithLog, MethodBase.GetCurrentMethod(), ex, ""));
            }
        }

        /// <summary>
        /// The page a card booking waits on after the gateway (the payment hand-off's and
        /// CyberSource's return): it posts the payment's outcome to ReservationProcessing.
        /// </summary>
        public ActionResult ReservationWaiting()
        {
            return View("Reservation/ReservationWaiting");
        }

        /// <summary>
        /// The waiting page's post: with the payment reported successful, the booking is made and
        /// saved as paid (BookAndSaveSessionBooking); "Success", or why not.
        /// </summary>
        [HttpPost]
        public string ReservationProcessing(string PaymentSuccess)
        {
            try
            {
                if (string.IsNullOrEmpty(PaymentSuccess) || !Convert.ToBoolean(PaymentSuccess))
                {
                    return TalviNex.Resources.GetResourceString("Common.Error.Payment");
                }
                return BookAndSaveSessionBooking(true);
            }
            catch (Exception ex)
            {
                return ErrorHandling.ErrorMessageRoleWise(ErrorHandling.CustomErrorMessage(En_ExceptionType.ExceptionWithLog, MethodBase.GetCurrentMethod(), ex, ""));
            }
        }

        /// <summary>
        /// Books the PNR of the session travellers (PostPassengerDetails) and saves the booking,
        /// paid or not, once: the new id goes on the session result (NewBookingId) and the request
        /// is marked IsInsertedInDB.
        /// </summary>
        private static string BookAndSaveSessionBooking(bool paid)
        {
            PassengerDetailsRequest objPassengerDetailsRequest = SessionHelper.GetObjectFromJson<PassengerDetailsRequest>(En_Session.PassengerDetailsRequest.ToString());
            if (objPassengerDetailsRequest == null || SessionHelper.GetObjectFromJson<AirResult>(En_Session.AirResult.ToString()) == null)
            {
                return "Error_RedirectToSearch";
            }
            if (!objPassengerDetailsRequest.IsInsertedInDB)
            {
                if (!AirBookingsBL.PostPassengerDetails(objPassengerDetailsRequest) || !AirBookingsBL.InsertAirBooking(paid, "", objPassengerDetailsRequest.PassengerDetails))
                {
                    return "Error";
                }
                objPassengerDetailsRequest.IsInsertedInDB = true;
                SessionHelper.SetObjectAsJson(En_Session.PassengerDetailsRequest.ToString(), objPassengerDetailsRequest);
                SessionHelper.SetObjectAsJson(En_Session.passengerDetailsReq.ToString(), objPassengerDetailsRequest);
            }
            SessionHelper.SetObjectAsJson(En_Session.completeDetails.ToString(), SessionHelper.GetObjectFromJson<AirResult>(En_Session.AirResult.ToString()));
            return "Success";
        }

        /// <summary>
        /// The reservation page of the saved booking. When the booking step was asked to issue
        /// and ticketing is not blocked, the tickets are issued first (BookTicket) and the
        /// booking updated as paid.
        /// </summary>
        public ActionResult Reservation()
        {
            AirResult objAirResult = SessionHelper.GetObjectFromJson<AirResult>(En_Session.AirResult.ToString());
            if (objAirResult == null)
            {
                return RedirectToAction("Index");
            }
            try
            {
                if (HttpContext.Session.GetString(En_Session.Issue_Auto.ToString()) == "1" && objAirResult.NewBookingId > 0
                    && !CommonBL.RntBlockTicketing(objAirResult.Supplier) && AirServiceWS.BookTicket())
                {
                    AirBookingsBL.UpdateAirBooking(true);
                    objAirResult = SessionHelper.GetObjectFromJson<AirResult>(En_Session.AirResult.ToString());
                }
            }
            catch (Exception ex)
            {
                ViewBag.ErrorMessage = ErrorHandling.ErrorMessageRoleWise(ErrorHandling.CustomErrorMessage(En_ExceptionType.ExceptionWithLog, MethodBase.GetCurrentMethod(), ex, ""));
            }
            SessionHelper.SetObjectAsJson(En_Session.completeDetails.ToString(), objAirResult);
            return RenderView("Reservation", "ReservationNew", objAirResult);
        }

        #endregion Travellers / Reservation
    }
}
