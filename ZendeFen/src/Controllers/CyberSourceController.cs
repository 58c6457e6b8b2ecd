/*
 * Runs both halves of the CyberSource payment round trip. Payment takes the gateway chosen earlier
 * from session and gets the request fields another action left in TempData. Against a test
 * endpoint with nothing waiting, it builds a sample flight request instead. It then logs the
 * fields and hands them to its view. Receipt takes what the gateway posts back and records the
 * outcome in TempData. On failure it removes the gateway fee, then forwards to the waiting page of
 * the module that started the booking. The TempData keys CyberSourcePay, CyberSourceRec,
 * PaymentSuccess and CyberSourceRedirect link these actions to the others.
 */
using VALDEDOR;
using VALDEDOR.Payment;
using TalviNex;
using TalviNex.Classes;
using STPSessionHelper;
using ObbeMex;
using System;
using System.Collections.Generic;
using Microsoft.AspNetCore.Mvc;
using ZentaVik;
using System.Text;

namespace ZendeFen.Controllers
{
    public class CyberSourceController : Controller
    {
        public ActionResult Payment()
        {
            PaymentGateway objPaymentGateway = new PaymentGateway();
            // Without a gateway in session the empty PaymentGateway is kept, so its name is empty
            // and the user is sent home below.
            if (SessionHelper.GetObjectFromJson<PaymentGateway>(En_Session.currentpaymentgateway.ToString()) != null)
            {
                objPaymentGateway = SessionHelper.GetObjectFromJson<PaymentGateway>(En_Session.currentpaymentgateway.ToString());
                ViewBag.mcurrentGateway = objPaymentGateway;
            }

            if (string.IsNullOrEmpty(objPaymentGateway.PaymentGatewayName))
            {
                return RedirectToAction("Index", "Home");
            }
            IDictionary<string, string> values = new Dictionary<string, string>();
            if (Shared.Value("CyberSource_API").StartsWith("https://test") && TempData["CyberSourcePay"] == null)
            {
                decimal amount = new decimal(10);
                CyberSourceBL objCyberSource = new CyberSourceBL(amount, En_STP_Module.Flight);

                objCyberSource.MDD[34] = "10";
                objCyberSource.MDD[36] = "1";//Travel Leg 1, ...
                objCyberSource.MDD[37] = "Economy";//Economy, ...
                objCyberSource.MDD[38] = "One Way";//One Way, Return, Multi City
                objCyberSource.MDD[40] = "International"; //Domestic, International
                objCyberSource.MDD[41] = "Sam Traveller"; //passenger Name
                objCyberSource.MDD[44] = "DXB - LHR";
                objCyberSource.MDD[45] = DateTime.Today.ToString("dd-MM-yy");
                values = objCyberSource.Payment_Request();
            }
            else
            {
                // The stored dictionary is removed once read so a reload cannot reuse it. If
                // nothing was stored, values is null, the log entry is empty and the view gets
                // null.
                values = (Dictionary<string, string>)TempData["CyberSourcePay"];
                TempData.Remove("CyberSourcePay");
            }
            StringBuilder sbstring = new StringBuilder();
            if (values != null)
            {
                foreach (var kvp in values)
                {
                    // The key is left-aligned in a 30-character column, so "amount" is followed by
                    // 24 spaces, then ": " and the value.
                    sbstring.AppendFormat("{0,-30}: {1}", kvp.Key, kvp.Value).AppendLine();
                }
            }
            DBService.GenerateLog(sbstring.ToString(), En_ExecutionStatus.Success.ToString(), 0, En_ExecutionStatus.Success.ToString(),
                                      En_STP_Module.Site.ToString(), En_Provider.STP.ToString(), "Payment");

            sbstring.Clear(); sbstring = null;
            return View(values);
        }

        public ActionResult Receipt()
        {
            StringBuilder sbstring = new StringBuilder();
            Dictionary<string, string> values = new Dictionary<string, string>();
            // Every posted form field is copied both into the dictionary the next page reads and
            // into the log text.
            foreach (string key in Request.Form.Keys)
            {
                values.Add(key, Request.Form[key]);
                sbstring.AppendFormat("{0,-30}: {1}", key, Request.Form[key]).AppendLine();
            }
            TempData["CyberSourceRec"] = values;
            // Paid only on CyberSource's signed ACCEPT; else the gateway's fee comes back off the booking.
            bool paid = CyberSourceBL.Payment_Response(values);
            TempData["PaymentSuccess"] = paid;
            // The en_stp_module entry is cast to the module enum to choose whose fee is removed.
            // When pg_parameters is missing from session, a failed payment removes nothing.
            Dictionary<string, dynamic> pg_parameters = SessionHelper.GetObjectFromJson<Dictionary<string, dynamic>>("pg_parameters");
            if (!paid && pg_parameters != null)
            {
                PGPaymentCalculation.RemovePGServiceFee((En_STP_Module)pg_parameters["en_stp_module"]);
            }
            var URL = TempData["CyberSourceRedirect"] == null ? string.Empty : (string)TempData["CyberSourceRedirect"];
            sbstring.AppendFormat("Redirection:{0}", URL).AppendLine();
            ErrorLogBL.MyLog("Receipt", sbstring.ToString(), "CyberSource", "Log", null);
            sbstring.Clear(); sbstring = null;

            // Only these five exact paths redirect. They remove just the redirect key, so
            // CyberSourceRec and PaymentSuccess stay in TempData for the waiting page. Any other
            // or empty value falls through, clears both and shows the receipt view here.
            if (URL == "/Flight/Home/ReservationWaiting")
            {
                TempData.Remove("CyberSourceRedirect");
                return RedirectToAction("ReservationWaiting", "Home", new { area = "Flight" });
            }
            else if (URL == "/Flight/Home/Reservation_Redirect_UCCF") // UCCF Module
            {
                TempData.Remove("CyberSourceRedirect");
                return RedirectToAction("Reservation_Redirect_UCCF", "Home", new { area = "Flight" });
            }
            else if (URL == "/Hotel/Home/ConfirmationWaiting")
            {
                TempData.Remove("CyberSourceRedirect");
                return RedirectToAction("ConfirmationWaiting", "Home", new { area = "Hotel" });
            }
            else if (URL == "/Insurance/Home/ConfirmationWaiting")
            {
                TempData.Remove("CyberSourceRedirect");
                return RedirectToAction("ConfirmationWaiting", "Home", new { area = "Insurance" });
            }
            else if (URL == "/MeetGreet/Home/ConfirmationWaiting")
            {
                TempData.Remove("CyberSourceRedirect");
                return RedirectToAction("ConfirmationWaiting", "Home", new { area = "MeetGreet" });
            }

            TempData.Remove("CyberSourceRec");
            TempData.Remove("PaymentSuccess");
            return View();
        }
    }
}
