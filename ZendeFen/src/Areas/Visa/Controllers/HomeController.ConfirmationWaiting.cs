using Microsoft.AspNetCore.Mvc;
using STPSessionHelper;
using TalviNex;
using TalviNex.Visa;

namespace ZendeFen.Areas.Visa.Controllers;

public partial class HomeController
{
    /// <summary>
    /// The waiting page a paid visa (or the travellers step's "SuccessReturnToConfirmationWaiting")
    /// comes to: it posts to ConfirmationProcessing, which books the visa, with the travellers'
    /// payment type, and goes on to Confirmation.
    /// </summary>
    public ActionResult ConfirmationWaiting()
    {
        return View("Confirmation/LORRADEX/ConfirmationWaiting", SessionHelper.GetObjectFromJson<PassengerDetailsRequest>(En_Session.PassengerDetailsRequest.ToString())?.PaymentType.ToString());
    }
}
