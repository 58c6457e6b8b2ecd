using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using ObbeMex;
using STPSessionHelper;
using TalviNex;
using TalviNex.MeetGreet;
using VALDEDOR.MeetGreet;
using ZendeFen.Classes;
using ZentaVik;

namespace ZendeFen.Areas.MeetGreet.Controllers
{
    public partial class HomeController : BaseController
    {
        /// <summary>
        /// The search form's lists: adults from 1, children and infants from 0, up to the
        /// MISC_MaxAdultAllow / MISC_MaxChildrenAllow settings (4 when empty), and the service
        /// types (arrival, departure, transit).
        /// </summary>
        private void FillDropdown()
        {
            short maxAdult = Convert.ToInt16(string.IsNullOrEmpty(Shared.Value("MISC_MaxAdultAllow")) ? "4" : Shared.Value("MISC_MaxAdultAllow"));
            short maxChildren = Convert.ToInt16(string.IsNullOrEmpty(Shared.Value("MISC_MaxChildrenAllow")) ? "4" : Shared.Value("MISC_MaxChildrenAllow"));
            ViewBag.Adult = STPFunctions.FetchInteger16List(1, maxAdult);
            ViewBag.Children = STPFunctions.FetchInteger16List(0, maxChildren);
            ViewBag.Infant = STPFunctions.FetchInteger16List(0, maxAdult);
            ViewBag.Service = Enum.GetNames(typeof(En_MeetGreetFlightType)).Select(s => new SelectListItem { Text = s, Value = s }).ToList();
        }

        /// <summary>
        /// The search page's request, stored (it gets its SearchId) and asked at the meet-and-greet
        /// supplier; MeetGreetSearchBL keeps the request and the priced offers in session.
        /// "Success", or the reason it failed.
        /// </summary>
        public string Search(MeetGreet_Search_RQ objMeetGreet_Search_RQ)
        {
            try
            {
                VALDEDOR.CommonSearchDetailsBL.InsertMeetGreetSearchDetails(objMeetGreet_Search_RQ);
                MeetGreetSearchBL.Search_MeetGreet(objMeetGreet_Search_RQ);
                return "Success";
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }

        /// <summary>
        /// The travellers page's post: the travellers are checked (ValidateTravellersDetails),
        /// written onto the search row (addTravellerSearchDetails) and kept with the search for
        /// the payment hand-off (MeetGreet_PassengerDetailsRequest) and MeetGreetBookingBL
        /// (PAX_INFO, ObjectMeetGreet_Search_RQ). A card payment goes to the gateway
        /// (/PaymentGateway/Service), any other to "SuccessReturnToConfirmationWaiting"; else why not.
        /// </summary>
        [HttpPost]
        public ActionResult Travellers(PassengerDetailsRequest objPassengerDetailsRequest, IFormCollection fc)
        {
            try
            {
                MeetGreet_Search_RQ objMeetGreet_Search_RQ = SessionHelper.GetObjectFromJson<MeetGreet_Search_RQ>(En_Session.MeetGreet_Search_RQ.ToString());
                if (objMeetGreet_Search_RQ == null || objPassengerDetailsRequest?.PassengerDetails == null || objPassengerDetailsRequest.PassengerDetails.Count == 0)
                {
                    return Json("No meet and greet search or travellers");
                }
                string Message = ValidateTravellersDetails(objPassengerDetailsRequest);
                if (Message != "Success")
                {
                    return Json(Message);
                }
                addTravellerSearchDetails(objPassengerDetailsRequest);
                SessionHelper.SetObjectAsJson(En_Session.MeetGreet_PassengerDetailsRequest.ToString(), objPassengerDetailsRequest);
                SessionHelper.SetObjectAsJson(En_Session.PAX_INFO.ToString(), objPassengerDetailsRequest);
                SessionHelper.SetObjectAsJson(En_Session.ObjectMeetGreet_Search_RQ.ToString(), objMeetGreet_Search_RQ);
                if (objPassengerDetailsRequest.PaymentType != En_PaymentType.CreditCard)
                {
                    return Json("SuccessReturnToConfirmationWaiting");
                }
                return StartCardPayment(fc, objMeetGreet_Search_RQ.Selected_NetTotal, En_STP_Module.MeetGreet, objPassengerDetailsRequest.Email, objMeetGreet_Search_RQ.SearchId.ToString(), En_Provider.MeetGreet.ToString());
            }
            catch (Exception ex)
            {
                return Json(ErrorHandling.ErrorMessageRoleWise(ErrorHandling.CustomErrorMessage(En_ExceptionType.UserDefined, System.Reflection.MethodBase.GetCurrentMethod(), ex), true));
            }
        }

        /// <summary>The offers the last search kept: the page the travellers step goes back to.</summary>
        public ActionResult Result()
        {
            return RenderView("Result", "Result", SessionHelper.GetObjectFromJson<List<MeetGreet_Search_Result>>(En_Session.MeetGreet_Search_Result.ToString()));
        }
    }
}
