using System;
using Microsoft.AspNetCore.Mvc;
using STPSessionHelper;
using TalviNex;
using TalviNex.Insurance;
using VALDEDOR;
using VALDEDOR.Insurance;

namespace ZendeFen.Areas.Insurance.Controllers
{
    public partial class HomeController
    {
        /// <summary>
        /// Where a paid insurance booking returns (a card booking without the gateway's paid
        /// answer, PaymentSuccess, goes back to the travellers page): the policy is issued and booked
        /// (InsBookingBL.IssuePolicy, with GIG's policy document when GIG_IsActive is "1"), as the
        /// trip basket does; when it fails the booking is kept as an order only (ConfirmOrdering).
        /// Then the confirmation page with the session search.
        /// </summary>
        public ActionResult ConfirmationWaiting()
        {
            if (!Convert.ToBoolean(TempData["PaymentSuccess"]) && (SessionHelper.GetObjectFromJson<PassengerDetailsRequest>(En_Session.PassengerDetailRequest.ToString())?.PaymentType ?? En_PaymentType.CreditCard) == En_PaymentType.CreditCard)
            {
                return RedirectToAction("Travellers");
            }
            try
            {
                string result = InsBookingBL.IssuePolicy();
                if (result == "Success" && ObbeMex.Shared.Value("GIG_IsActive") == "1")
                {
                    ObbeMex.Insurance.GIG.GIG_Document.GetPolicyDocument(SessionHelper.GetObjectFromJson<Ins_Search_RQ>(En_Session.InsSearchRQ.ToString()));
                }
                if (result != "Success")
                {
                    throw new Exception(result);
                }
            }
            catch (Exception ex)
            {
                ErrorLogBL.MyLog("Insurance_ConfirmationWaiting", ex.Message, En_STP_Module.Insurance.ToString(), "Log", ex);
                InsBookingBL.ConfirmOrdering();
            }
            return View("Confirmation/LORRADEX/Confirmation", SessionHelper.GetObjectFromJson<Ins_Search_RQ>(En_Session.InsSearchRQ.ToString()));
        }
    }
}
