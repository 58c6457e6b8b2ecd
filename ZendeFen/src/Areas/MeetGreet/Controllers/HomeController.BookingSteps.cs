using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Mvc;
using STPSessionHelper;
using TalviNex;
using TalviNex.MeetGreet;
using VALDEDOR;
using VALDEDOR.MeetGreet;

namespace ZendeFen.Areas.MeetGreet.Controllers
{
    public partial class HomeController
    {
        /// <summary>
        /// The results page's choice: the offer (by ProductCode, from MeetGreet_Search_Result) is kept
        /// on the search (MeetGreet_Search_RQ) as its one MeetGreet_Selected_Product at the offer's
        /// price, with the Selected_ totals the payment and MeetGreetBookingBL read; a TC user's
        /// agency fee or manual discount goes on it as SubAgentFeeBL applies them. Then the
        /// travellers page; an unknown offer goes back to the results.
        /// </summary>
        [HttpPost]
        public ActionResult SelectProduct(string ProductCode)
        {
            MeetGreet_Search_RQ objMeetGreet_Search_RQ = SessionHelper.GetObjectFromJson<MeetGreet_Search_RQ>(En_Session.MeetGreet_Search_RQ.ToString());
            MeetGreet_Search_Result offer = SessionHelper.GetObjectFromJson<List<MeetGreet_Search_Result>>(En_Session.MeetGreet_Search_Result.ToString())?.FirstOrDefault(c => c.ProductCode == ProductCode);
            if (objMeetGreet_Search_RQ == null || offer == null)
            {
                return RedirectToAction("Result");
            }
            MeetGreet_Selected_Product product = new MeetGreet_Selected_Product
            {
                ProductCode = offer.ProductCode,
                ProductName = offer.ProductName,
                Remark = offer.Remark,
                Qty = 1,
                OriginalPrice = offer.OriginalTotalBasePrise,
                Price = offer.TotalBasePrice,
                NetPrice = offer.TotalBasePrice,
                ServiceFee = offer.ServiceFee,
                GrossServiceFee = offer.GrossServiceFee,
                MarkupFee = offer.MarkupFee,
                AutoDiscount = offer.AutoDiscount,
                SubAgentFee = offer.SubAgentFee,
                VATRate = offer.VATRate,
                VATAmount = offer.VATAmount,
                VATCode = offer.VATCode,
                InputVAT = offer.InputVAT
            };
            if (CommonBL.Is_TCUser())
            {
                SubAgentFeeBL.Assign_SubAgency_ManualDiscount_SelectedProduct(product, offer.ManualDiscount > 0 ? offer.ManualDiscount : offer.AgencyFee, offer.ManualDiscount > 0 ? "-" : "+");
            }
            objMeetGreet_Search_RQ.SelectedProduct = new List<MeetGreet_Selected_Product> { product };
            objMeetGreet_Search_RQ.Selected_NetTotal = product.NetPrice;
            objMeetGreet_Search_RQ.Selected_ServiceFee = product.ServiceFee;
            objMeetGreet_Search_RQ.Selected_GrossServiceFee = product.GrossServiceFee;
            objMeetGreet_Search_RQ.Selected_MarkupFee = product.MarkupFee;
            objMeetGreet_Search_RQ.Selected_AutoDiscount = product.AutoDiscount;
            objMeetGreet_Search_RQ.Selected_AgencyFee = product.AgencyFee;
            objMeetGreet_Search_RQ.Selected_ManualDiscount = product.ManualDiscount;
            objMeetGreet_Search_RQ.Selected_SubAgentFee = product.SubAgentFee;
            SessionHelper.SetObjectAsJson(En_Session.MeetGreet_Search_RQ.ToString(), objMeetGreet_Search_RQ);
            return RedirectToAction("Travellers");
        }

        /// <summary>The travellers page for the chosen offer, with the travellers already entered.</summary>
        [HttpGet]
        public ActionResult Travellers()
        {
            FillTravelViewBagData();
            return View("Travellers/Travellers", SessionHelper.GetObjectFromJson<PassengerDetailsRequest>(En_Session.MeetGreet_PassengerDetailsRequest.ToString()));
        }

        /// <summary>The travellers page's payment part, as the Insurance area's.</summary>
        public ActionResult Payment()
        {
            FillTravelViewBagData();
            return RenderPartialView("Travellers", "_Payment");
        }

        /// <summary>The payment part again, reloaded by the travellers page after a coupon.</summary>
        public ActionResult TravellerPaymentDetails()
        {
            return Payment();
        }

        /// <summary>The portal's meet-and-greet terms (MNG_Terms).</summary>
        public string Terms()
        {
            return PortalSettingsBL.PortalSettings_User("").MNG_Terms;
        }

        /// <summary>
        /// Where the travellers page sends a booking not paid by card (a card booking without the
        /// gateway's paid answer, PaymentSuccess, goes back to the travellers page): the offer is
        /// confirmed at the supplier and booked (MeetGreetBookingBL.ConfirmBooking), or kept as an
        /// order only (ConfirmOrdering) when that fails; then the confirmation page.
        /// </summary>
        public ActionResult TransferToConfirmationWaiting()
        {
            if (!Convert.ToBoolean(TempData["PaymentSuccess"]) && (SessionHelper.GetObjectFromJson<PassengerDetailsRequest>(En_Session.MeetGreet_PassengerDetailsRequest.ToString())?.PaymentType ?? En_PaymentType.CreditCard) == En_PaymentType.CreditCard)
            {
                return RedirectToAction("Travellers");
            }
            if (MeetGreetBookingBL.ConfirmBooking() != "Success")
            {
                MeetGreetBookingBL.ConfirmOrdering();
            }
            return View("Confirmation/LORRADEX/Confirmation", SessionHelper.GetObjectFromJson<MeetGreet_Search_RQ>(En_Session.ObjectMeetGreet_Search_RQ.ToString()));
        }

        /// <summary>Where a card payment returns once paid: booked as TransferToConfirmationWaiting books.</summary>
        public ActionResult ConfirmationWaiting()
        {
            return TransferToConfirmationWaiting();
        }
    }
}
