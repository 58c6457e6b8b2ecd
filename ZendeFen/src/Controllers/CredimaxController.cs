/*
 * Runs a hosted card checkout for a flight booking. HostedCheckout reads the chosen gateway and
 * the booking parameters from session, asks the gateway to create a checkout session under a new
 * order id, and fills ViewBag with the script url, merchant details, amount and the Receipt,
 * Cancel and Error return urls that the checkout view uses. The gateway then sends the browser
 * back to one of those actions. Receipt retrieves the order by id and treats it as paid only when
 * the retrieved order's result is SUCCESS. Cancel and Error put a message in TempData and redirect
 * to the travellers page.
 */
using System;
using System.Collections.Generic;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using TalviNex.Classes;
using MELTAFEN;
using VALDEDOR;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Net.Mail;
using TalviNex;
using ZendeFen.Models;
using VALDEDOR.Payment;
using STPSessionHelper;

namespace ZendeFen.Controllers
{
    public class CredimaxController : Controller
    {
        /// <summary>
        /// Created once per controller instance and handed to every client and request, so merchant
        /// id, currency, gateway url and version all come from this one object.
        /// </summary>
        protected readonly GatewayApiConfig GatewayApiConfig = new GatewayApiConfig();
        public CredimaxController()
        {
        }

        #region Hosted Checkout
        public ActionResult HostedCheckout()
        {
            PaymentGateway mcurrentGateway = new PaymentGateway();
            if (SessionHelper.GetObjectFromJson<PaymentGateway>("currentpaymentgateway") != null)
            {
                mcurrentGateway = SessionHelper.GetObjectFromJson<PaymentGateway>("currentpaymentgateway");
                ViewBag.mcurrentGateway = mcurrentGateway;
            }
            // When no gateway is stored in session, mcurrentGateway is still the empty object made
            // above, its name is null or empty, and the user goes back Home.
            if (string.IsNullOrEmpty(mcurrentGateway.PaymentGatewayName))
            {
                return RedirectToAction("Index", "Home");
            }

            Dictionary<String, object> pg_parameters = new Dictionary<string, object>();
            // Without the booking parameters there is no amount to charge, so the checkout cannot
            // start.
            if (SessionHelper.GetObjectFromJson<Dictionary<String, object>>("pg_parameters") != null)
            {
                pg_parameters = SessionHelper.GetObjectFromJson<Dictionary<String, object>>("pg_parameters");
            }
            else
            {
                return RedirectToAction("Index", "Home");
            }

            MELTAFEN.Models.vw_PortalSettings portalSettings = PortalSettingsBL.PortalSettings_User("1");
            string CompanyName = portalSettings.CompanyName;
            string Address1 = portalSettings.Address1;
            string Address2 = portalSettings.Address2;

            String BaseDirectoryImageUpload = "/Uploads/CompanyLogo/Medium";
            // Gives a site-relative path; a LogoPath of "a.png" becomes
            // "/Uploads/CompanyLogo/Medium/a.png".
            String LogoUrl = BaseDirectoryImageUpload + "/" + portalSettings.LogoPath;

            GatewayApiClient client = new GatewayApiClient(GatewayApiConfig);
            GatewayApiRequest request = new GatewayApiRequest(GatewayApiConfig);
            request.ApiOperation = "CREATE_CHECKOUT_SESSION";
            // The order id takes the GUID's hex digits with the dashes removed and keeps the first
            // 10; "3f2504e0-4f89-..." gives "3f2504e04f".
            request.OrderId = System.Guid.NewGuid().ToString().Replace("-", string.Empty).Substring(0, 10);
            request.OrderCurrency = GatewayApiConfig.Currency;
            request.buildSessionRequestUrl();
            request.buildPayload();
            request.ApiMethod = "POST";

            try
            {
                // A failed send, a response that fails to parse, or a missing "nettotal" key all
                // land in the catch below, which logs the error and shows the Error view.
                var variable = client.SendTransaction(request);
                var checkoutsession = CheckoutSessionModel.toCheckoutSessionModel(variable);
                ViewBag.CheckoutJsUrl = $"{ GatewayApiConfig.GatewayUrl}/checkout/version/{GatewayApiConfig.Version}/checkout.js";
                ViewBag.MerchantId = GatewayApiConfig.MerchantId;
                ViewBag.OrderId= request.OrderId;
                ViewBag.CheckoutSession = checkoutsession;
                ViewBag.Currency= GatewayApiConfig.Currency;
                ViewBag.Amount = pg_parameters["nettotal"];
                ViewBag.Description = "Flight Booking";
                ViewBag.MerchantName = CompanyName;
                ViewBag.MerchantAddressLine1 = Address1;
                ViewBag.MerchantAddressLine2= Address2;
                ViewBag.LogoUrl = LogoUrl;
                // The return urls are built from the incoming request's scheme and host, so the
                // gateway sends the browser back to the same site.
                var baseurl = this.Request.Scheme + "://" + this.Request.Host.ToString();
                ViewBag.CalcelUrl = baseurl + "/Credimax/Cancel";
                ViewBag.CallBackUrl = baseurl + "/Credimax/Receipt";
                ViewBag.ErrorUrl = baseurl + "/Credimax/Error";
            }
            catch (Exception Ex)
            {
                ErrorLogBL.MyLog("HostedCheckout", Ex.Message, "Flight", "Log", Ex);
                TempData["errormsg"] = Resources.GetResourceString("Common.Error.Payment");
                return View("Error");
            }

            return View("HostedCheckout");
        }
        #endregion

        /// <summary>
        /// Called by the gateway's redirect. Result is compared after ToUpper, so "success" also
        /// matches, while the empty default goes to the failure branch.
        /// </summary>
        public ActionResult Receipt(string orderId, string result = "", string sessionId = "")
        {
            var mresult = "";
            var myLog = "Flight";
            var mstatus = false;
            if (result.ToUpper() == "SUCCESS")
            {
                GatewayApiRequest request = new GatewayApiRequest(GatewayApiConfig)
                {
                    ApiOperation = "RETRIEVE_ORDER",
                    OrderId = orderId,
                    ApiMethod = "GET"
                };
                request.buildOrderUrl();
                GatewayApiClient client = new GatewayApiClient(GatewayApiConfig);

                // The raw gateway response is logged before parsing, so it is kept even when
                // parsing fails.
                mresult = client.SendTransaction(request);

                ErrorLogBL.MyLog("Receipt", mresult, myLog, "Log");

                TransactionResponseModel transactionresponse = new TransactionResponseModel();

                // If parsing throws, the fresh model created above stays in place, and the check
                // below decides on its Result.
                try
                {
                    transactionresponse = TransactionResponseModel.toTransactionResponseModel(mresult);
                }
                catch (Exception Ex)
                {
                    mresult = Ex.Message.ToString() + "," + mresult;
                    ErrorLogBL.MyLog("Receipt", mresult, myLog, "Log", Ex);
                }

                // Paid is what the gateway's order says, not the result the return names.
                if (transactionresponse.Result != "SUCCESS")
                {
                    TempData["errormsg"] = Resources.GetResourceString("Common.Error.Payment") + "(" + transactionresponse.Result + ")";
                    return View("Error");
                }
                mstatus = true;
                TempData["successmsg"] = Resources.GetResourceString("Common.PaymentSuccess");

                MELTAFEN.Models.PG_Receipt paymentreceipt = new MELTAFEN.Models.PG_Receipt();
                // An empty amount is stored as 0; otherwise it is parsed with the current culture,
                // so "125.500" gives 125.500.
                paymentreceipt.PG_Amount = Decimal.Parse(!string.IsNullOrEmpty(transactionresponse.OrderAmount) ? transactionresponse.OrderAmount : "0");
                paymentreceipt.PG_ReceiptNo = transactionresponse.ReceiptNo;
                paymentreceipt.PG_TransactionNo = transactionresponse.TransactionNo;

                return View("Receipt");
            }
            else
            {
                // The gateway's result text is appended in parentheses, e.g. "(FAILURE)". In this
                // branch mresult is still empty, so the log entry carries no response.
                TempData["errormsg"] = Resources.GetResourceString("Common.Error.Payment") + "(" + result + ")";
                mstatus = false;

                ErrorLogBL.MyLog("Receipt", mresult, myLog, "Log");
                return View("Error");
            }
        }
        public ActionResult Cancel()
        {
            // TempData outlives the redirect, so the travellers page can show this message on the
            // next request.
            TempData["errormsg"] = "Transaction Cancled By User";
            return Redirect("/Flight/Home/Travellers");
        }
        /// <summary>
        /// The error text comes from the gateway's redirect query and is shown as given.
        /// </summary>
        public ActionResult Error(string error = "")
        {
            TempData["errormsg"] = error;
            return Redirect("/Flight/Home/Travellers");
        }
    }
}
