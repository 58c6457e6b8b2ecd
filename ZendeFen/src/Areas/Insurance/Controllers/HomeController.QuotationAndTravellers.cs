using System;
using System.Collections.Generic;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using STPSessionHelper;
using TalviNex;
using TalviNex.Insurance;
using ZentaVik;

namespace ZendeFen.Areas.Insurance.Controllers
{
    public partial class HomeController
    {
        /// <summary>
        /// The quotes the search kept (SearchResult); the page chooses one through GetPrice, which
        /// prices it and keeps it on the search, and goes on to the travellers step.
        /// </summary>
        public ActionResult Quotation()
        {
            return View("Quotation/Quotation", SessionHelper.GetObjectFromJson<List<Ins_Product_Quotation>>(En_Session.SearchResult.ToString()));
        }

        /// <summary>The travellers page for the chosen quote (a row per insured traveller of the search); without one, the quotes.</summary>
        [HttpGet]
        public ActionResult Travellers()
        {
            if (SessionHelper.GetObjectFromJson<Ins_Search_RQ>(En_Session.InsSearchRQ.ToString())?.SelectedProduct == null)
            {
                return RedirectToAction("Quotation");
            }
            return View("Travellers/Travellers", SessionHelper.GetObjectFromJson<PassengerDetailsRequest>(En_Session.PassengerDetailRequest.ToString()));
        }

        /// <summary>
        /// The travellers page's post: the travellers are checked (ValidateTravellersDetails),
        /// written onto the search row (addTravellerSearchDetails) and kept as PassengerDetailRequest,
        /// where the policy's issue and the payment read them. A card payment of the chosen
        /// product's NetPrice goes to the gateway (/PaymentGateway/Service), any other payment type
        /// to "SuccessReturnToConfirmationWaiting"; a refused check answers its message.
        /// </summary>
        [HttpPost]
        public ActionResult Travellers(PassengerDetailsRequest objPassengerDetailsRequest, IFormCollection fc)
        {
            try
            {
                Ins_Search_RQ objIns_Search_RQ = SessionHelper.GetObjectFromJson<Ins_Search_RQ>(En_Session.InsSearchRQ.ToString());
                if (objIns_Search_RQ?.SelectedProduct == null || objPassengerDetailsRequest?.PassengerDetails == null || objPassengerDetailsRequest.PassengerDetails.Count == 0)
                {
                    return Json("No insurance quotation or travellers");
                }
                string Message = ValidateTravellersDetails(objPassengerDetailsRequest);
                if (Message != "Success")
                {
                    return Json(Message);
                }
                addTravellerSearchDetails(objPassengerDetailsRequest);
                SessionHelper.SetObjectAsJson(En_Session.PassengerDetailRequest.ToString(), objPassengerDetailsRequest);
                if (objPassengerDetailsRequest.PaymentType != En_PaymentType.CreditCard)
                {
                    return Json("SuccessReturnToConfirmationWaiting");
                }
                return StartCardPayment(fc, objIns_Search_RQ.SelectedProduct.NetPrice, En_STP_Module.Insurance, objPassengerDetailsRequest.Email, objIns_Search_RQ.SearchId.ToString());
            }
            catch (Exception ex)
            {
                return Json(ErrorHandling.ErrorMessageRoleWise(ErrorHandling.CustomErrorMessage(En_ExceptionType.UserDefined, System.Reflection.MethodBase.GetCurrentMethod(), ex), true));
            }
        }
    }
}
