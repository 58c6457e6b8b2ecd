using System;
using System.IO;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using STPSessionHelper;
using TalviNex;
using TalviNex.Visa;
using VALDEDOR.Classes;
using VALDEDOR.Visa;
using ZentaVik;

namespace ZendeFen.Areas.Visa.Controllers;

public partial class HomeController
{
    /// <summary>The travellers page for the kept search (a row per traveller of its price lines); without one, the search page.</summary>
    [HttpGet]
    public ActionResult Travellers()
    {
        if (SessionHelper.GetObjectFromJson<Visa_Search_RQ>(En_Session.Visa_Search_RQ.ToString()) == null)
        {
            return RedirectToAction("Index", "Search");
        }
        return View("Travellers/Travellers", SessionHelper.GetObjectFromJson<PassengerDetailsRequest>(En_Session.PassengerDetailsRequest.ToString()));
    }

    /// <summary>
    /// The travellers page's post: the travellers are checked (ValidateTravellersDetails), written
    /// onto the search row (addTravellerSearchDetails) and kept for the booking step (the
    /// session's PassengerDetailsRequest, which ConfirmationProcessing and VisaServiceBL.InsertBooking
    /// read); the uploaded documents are saved under wwwroot/Uploads/Visa as {SearchId}_{file name}.
    /// A card payment of the search's NetPrice goes to the gateway (/PaymentGateway/Service), any
    /// other payment type to "SuccessReturnToConfirmationWaiting"; a refused check answers its message.
    /// </summary>
    [HttpPost]
    public ActionResult Travellers(PassengerDetailsRequest objPassengerDetailsRequest, IFormCollection fc, params IFormFile[] Documents)
    {
        try
        {
            Visa_Search_RQ objVisa_Search_RQ = SessionHelper.GetObjectFromJson<Visa_Search_RQ>(En_Session.Visa_Search_RQ.ToString());
            if (objVisa_Search_RQ == null || objPassengerDetailsRequest?.PassengerDetails == null || objPassengerDetailsRequest.PassengerDetails.Count == 0)
            {
                return Json("No visa search or travellers");
            }
            string Message = ValidateTravellersDetails(objPassengerDetailsRequest);
            if (Message != "Success")
            {
                return Json(Message);
            }
            addTravellerSearchDetails(objPassengerDetailsRequest);
            string folder = Path.Combine(ZentaVik.HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath, "wwwroot", "Uploads", "Visa");
            foreach (IFormFile document in Documents ?? Array.Empty<IFormFile>())
            {
                if (document != null && document.Length > 0)
                {
                    Directory.CreateDirectory(folder);
                    using FileStream stream = System.IO.File.Create(Path.Combine(folder, objVisa_Search_RQ.SearchId + "_" + Path.GetFileName(document.FileName)));
                    document.CopyTo(stream);
                }
            }
            SessionHelper.SetObjectAsJson(En_Session.PassengerDetailsRequest.ToString(), objPassengerDetailsRequest);
            SessionHelper.SetObjectAsJson(En_Session.Visa_PassengerDetails.ToString(), objPassengerDetailsRequest);
            if (objPassengerDetailsRequest.PaymentType != En_PaymentType.CreditCard)
            {
                return Json("SuccessReturnToConfirmationWaiting");
            }
            return StartCardPayment(fc, objVisa_Search_RQ.NetPrice, En_STP_Module.Visa, objPassengerDetailsRequest.Email, objVisa_Search_RQ.SearchId.ToString());
        }
        catch (Exception ex)
        {
            return Json(ErrorHandling.ErrorMessageRoleWise(ErrorHandling.CustomErrorMessage(En_ExceptionType.UserDefined, System.Reflection.MethodBase.GetCurrentMethod(), ex), true));
        }
    }

    /// <summary>
    /// Books the visa held in session (VisaServiceBL.InsertBooking) unless the payment is reported
    /// as failed; "Success", or the reason.
    /// </summary>
    public string ConfirmationProcessing(string PaymentSuccess, string paymentType = "CreditCard")
    {
        try
        {
            if (!string.IsNullOrEmpty(PaymentSuccess) && !Convert.ToBoolean(PaymentSuccess))
            {
                return TalviNex.Resources.GetResourceString("Common.Error.Payment");
            }
            PassengerDetailsRequest objPassengerDetailsRequest = SessionHelper.GetObjectFromJson<PassengerDetailsRequest>(En_Session.PassengerDetailsRequest.ToString());
            if (objPassengerDetailsRequest == null)
            {
                return "No travellers";
            }
            if (Enum.TryParse(paymentType, out En_PaymentType en_PaymentType))
            {
                objPassengerDetailsRequest.PaymentType = en_PaymentType;
                SessionHelper.SetObjectAsJson(En_Session.PassengerDetailsRequest.ToString(), objPassengerDetailsRequest);
            }
            VisaServiceBL.InsertBooking();
            return "Success";
        }
        catch (Exception ex)
        {
            return ex.Message;
        }
    }

    /// <summary>
    /// The confirmation page the waiting page goes to once ConfirmationProcessing booked the visa:
    /// the session travellers (Visa_PassengerDetails) on the page VMSController also renders.
    /// </summary>
    public ActionResult Confirmation()
    {
        return View("Confirmation/LORRADEX/Confirmation", SessionHelper.GetObjectFromJson<PassengerDetailsRequest>(En_Session.Visa_PassengerDetails.ToString()));
    }

    /// <summary>
    /// Keeps the confirmation page (pcontent1) as HTML and PDF under ~/PDF, named
    /// {SearchId}_{BookingId}; pcontent2 is the itinerary part, which visas do not add.
    /// </summary>
    public ActionResult ConfirmationToPdf(string pcontent1, string pcontent2)
    {
        Visa_Search_RQ objVisa_Search_RQ = SessionHelper.GetObjectFromJson<Visa_Search_RQ>(En_Session.Visa_Search_RQ.ToString());
        string fileName = objVisa_Search_RQ.SearchId + "_" + objVisa_Search_RQ.NewBookingId;
        SavePrintHtmlPdf.SaveToHtml(ZendeFen.Areas.Flight.Controllers.HomeController.RemoveActiveContent(pcontent1.Replace("responsive.css", "responsiveNotUse.css")), "~/PDF", fileName, true, En_DocumentName.VISA);
        SavePrintHtmlPdf.HtmlToPdf_Dll(Request.Scheme + Uri.SchemeDelimiter + Request.Host + "/PDF/" + fileName + ".html", "~/PDF", fileName);
        return Json("success");
    }
}
