using System;
using System.IO;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using STPSessionHelper;
using TalviNex;
using TalviNex.Visa;
using VALDEDOR.Classes;
using VALDEDOR.Visa;

namespace ZendeFen.Areas.Visa.Controllers;

public partial class HomeController
{
    /// <summary>
    /// Keeps the travellers for the booking step (the session's PassengerDetailsRequest, which
    /// VisaServiceBL.InsertBooking reads) and saves the uploaded documents under
    /// wwwroot/Uploads/Visa as {SearchId}_{file name}; "SuccessReturnToConfirmationWaiting", or why
    /// the travellers were refused.
    /// </summary>
    public ActionResult Travellers(PassengerDetailsRequest objPassengerDetailsRequest, IFormCollection fc, params IFormFile[] Documents)
    {
        Visa_Search_RQ objVisa_Search_RQ = SessionHelper.GetObjectFromJson<Visa_Search_RQ>(En_Session.Visa_Search_RQ.ToString());
        if (objVisa_Search_RQ == null || objPassengerDetailsRequest?.PassengerDetails == null || objPassengerDetailsRequest.PassengerDetails.Count == 0)
        {
            return Json("No visa search or travellers");
        }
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
        return Json("SuccessReturnToConfirmationWaiting");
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
        SavePrintHtmlPdf.SaveToHtml(pcontent1.Replace("responsive.css", "responsiveNotUse.css"), "~/PDF", fileName, true, En_DocumentName.VISA);
        SavePrintHtmlPdf.HtmlToPdf_Dll(Request.Scheme + Uri.SchemeDelimiter + Request.Host + "/PDF/" + fileName + ".html", "~/PDF", fileName);
        return Json("success");
    }
}
