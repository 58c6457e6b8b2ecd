/*
 * Hands a booking over to a payment gateway and back again. Service reads the payment that a
 * booking module left in session and writes the charged amount and an absolute return URL back
 * into pg_parameters. It then sends the customer to the chosen gateway, either by redirect or by
 * rendering a form or widget view. ConfirmationWaiting reads the same session entries when the
 * customer returns, asks the gateway's BL for its verdict, turns it into a single SUCCESS or
 * ERROR, records a receipt and routes to the module's next or cancel action. Service must run
 * first, because the return step relies on values it stores, such as MPGS_successIndicator and
 * Ngenius_orderReference.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using MELTAFEN.Models;
using Newtonsoft.Json.Linq;
using STPSessionHelper;
using TalviNex;
using TalviNex.Classes;
using VALDEDOR;
using VALDEDOR.Payment;

namespace ZendeFen.Controllers
{
    public partial class PaymentGatewayController
    {
        /// <summary>
        /// Where every booking area sends the payment (pg_parameters and currentpaymentgateway in
        /// session): the amount to charge, with the gateway's fee put once on the module's booking,
        /// goes into pg_parameters (pg_paidAmount, success_url), the gateway the name picks is asked
        /// through its BL's request method (Telr and CyberSource, which would add a fee themselves,
        /// with that amount and no fee), and the customer
        /// goes to the gateway's page; a gateway that fails or is not handled here sends the
        /// customer back to the module's cancel action.
        /// </summary>
        public ActionResult Service()
        {
            // Without both session entries there is nothing to charge, so the customer is sent
            // home instead of to a gateway.
            if (!PaymentInSession("Service", out Dictionary<string, dynamic> pg_parameters, out PaymentGateway objcurrentpaymentgateway, out En_STP_Module module, out Dictionary<string, dynamic> objstrModule_ActionController))
            {
                return Redirect("/Home");
            }
            // The name is lower-cased so the comparisons below ignore how it is stored; for
            // example "HyperPay_Mada" becomes "hyperpay_mada" and matches Contains("hyperpay").
            string provider = objcurrentpaymentgateway.PaymentGatewayName.ToLower();
            // These keys are read with the dictionary indexer, which throws if GetStpModule left
            // one out, and this happens before the try block.
            string maction = objstrModule_ActionController["maction"], mcancelaction = objstrModule_ActionController["mcancelaction"];
            string mcontroller = objstrModule_ActionController["mcontroller"], marea = objstrModule_ActionController["marea"];
            string redirecturl = pg_parameters["redirecturl"];
            string cartid = Convert.ToString(pg_parameters["cartid"]);
            decimal servicefees = Convert.ToDecimal(pg_parameters["servicefees"]);
            decimal nettotal = Convert.ToDecimal(pg_parameters["nettotal"]);
            // Every BL below gets this amount. Telr and CyberSource are passed 0 as their own fee
            // argument so the fee is not added a second time.
            decimal amount = PGPaymentCalculation.GetPGCalculatedAmt(objcurrentpaymentgateway.PaymentGatewayName, nettotal, servicefees, module);
            pg_parameters["pg_paidAmount"] = amount;
            pg_parameters["success_url"] = Request.Scheme + "://" + Request.Host.ToString() + redirecturl;
            // The module is also stored under this second key; PaymentInSession reads it from
            // en_stp_module.
            pg_parameters["en_obvato_module"] = module;
            SessionHelper.SetObjectAsJson("pg_parameters", pg_parameters);

            // The generic message is replaced by the exception message if a gateway call throws.
            // It is shown only when url stays empty.
            string url = "", error = "No payment page from " + provider;
            try
            {
                if (provider == "benefit")
                {
                    url = new BenefitBL().Payment_Request(amount, cartid, redirecturl, servicefees, module);
                }
                else if (provider == "knet")
                {
                    url = KnetBL.Checkout_Request(pg_parameters)["Knet_PaymentUrl"];
                }
                else if (provider == "telr")
                {
                    // Telr's answer is split on '|'. The first part is the order reference, kept
                    // in session as OrderRef, and the second is the payment page. An answer
                    // without '|' throws, and the catch below then leads to the cancel action.
                    string[] order = new TelrBL().Payment_Request(amount, cartid, redirecturl, 0, module).Split('|');
                    HttpContext.Session.SetString("OrderRef", order[0]);
                    url = order[1];
                }
                else if (provider == "tabby")
                {
                    // Tabby is given a currency: the Currency_Default setting when it is not
                    // empty, otherwise the static default.
                    pg_parameters["currency"] = !string.IsNullOrEmpty(ObbeMex.Shared.Value("Currency_Default")) ? ObbeMex.Shared.Value("Currency_Default") : OBVATOStaticData.Currency_Default;
                    Dictionary<string, object> checkout = TabbyBL.Checkout(pg_parameters, 1);
                    // A checkout without redirect_url leaves url empty, which sends the customer
                    // to the cancel action below.
                    url = checkout.ContainsKey("redirect_url") ? Convert.ToString(checkout["redirect_url"]) : "";
                }
                else if (provider == "ngenius")
                {
                    // The BL takes object values, so the session dictionary is copied into that
                    // type.
                    Dictionary<string, string> order = NGeniusBL.OrderCreate_Request(pg_parameters.ToDictionary(p => p.Key, p => (object)p.Value));
                    pg_parameters["Ngenius_orderReference"] = order["Ngenius_orderReference"];
                    // Session is saved a second time because the order reference is added after
                    // the first save.
                    SessionHelper.SetObjectAsJson("pg_parameters", pg_parameters);
                    url = order["PaymentRedirct_URL"];
                }
                else if (provider == "tabadul")
                {
                    url = TabadulBL.Register_Request(pg_parameters, provider);
                }
                else if (provider == "zaincash")
                {
                    // ZainCash reads the same amount under its own key; no conversion is made
                    // here.
                    pg_parameters["pg_paidAmountInIQD"] = amount;
                    url = Convert.ToString(ZainCashBL.InitTransaction(pg_parameters)["redirect_url"]);
                }
                else if (provider == "ottu")
                {
                    // Ottu is given the site's base URL together with pg_parameters, and answers
                    // with JSON whose checkout_url is the payment page.
                    JObject session = JObject.Parse(OttuBL.Payment_Request(Request.Scheme + "://" + Request.Host.ToString(), true, pg_parameters));
                    url = (string)session["checkout_url"];
                }
                else if (provider == "qpay")
                {
                    SortedDictionary<string, string> fields = new QpayBL().Payment_Request(amount, cartid, redirecturl, servicefees, module);
                    // The Post view submits the remaining fields to PG_REDIRECT_URL. The URL is
                    // taken out so it is not also sent as a form field.
                    ViewBag.Action = fields["PG_REDIRECT_URL"];
                    fields.Remove("PG_REDIRECT_URL");
                    return View("Post", fields);
                }
                else if (provider == "payfort" || provider == "payfort_installments" || provider == "sadad")
                {
                    // All three PayFort-style providers post to the configured PayFort URL, with
                    // email and first name taken from the module's map.
                    ViewBag.Action = ObbeMex.Shared.Value(Const_PayFort.Payfort_Url);
                    return View("Post", new PayFortBL().Payment_RequestV9_4(provider, amount, cartid, redirecturl, servicefees, module, (string)objstrModule_ActionController["Email"], (string)objstrModule_ActionController["FirstName"]));
                }
                else if (provider.Contains("hyperpay"))
                {
                    // HyperPay reads the amount under pg_ConvertedpaidAmount.
                    pg_parameters["pg_ConvertedpaidAmount"] = amount;
                    Dictionary<string, string> checkout = HyperPayBL.HyperpayCheckout(pg_parameters, provider);
                    // Only a Success status renders the widget. Any other status leaves url empty
                    // and ends at the cancel action.
                    if (checkout["PaymentStatus"] == "Success")
                    {
                        // The script path is resolved against Hyperpay_URL, so a base ending in
                        // "/v1/" gives ".../v1/paymentWidgets.js?checkoutId=..."; a base without
                        // the trailing slash would lose its last segment. The checkout id is
                        // escaped.
                        ViewBag.WidgetUrl = new Uri(new Uri(ObbeMex.Shared.Value("Hyperpay_URL")), "paymentWidgets.js?checkoutId=" + Uri.EscapeDataString(checkout["id"])).ToString();
                        ViewBag.Action = pg_parameters["success_url"];
                        // Provider names containing "mada" show the MADA brand; all others show
                        // VISA MASTER.
                        ViewBag.Brands = provider.Contains("mada") ? "MADA" : "VISA MASTER";
                        return View("HyperPay");
                    }
                }
                else if (provider == "mpgs")
                {
                    Dictionary<string, object> checkout = MPGSBL.Checkout(pg_parameters.ToDictionary(p => p.Key, p => (object)p.Value));
                    // A checkout without a session object falls through to the cancel action.
                    if (checkout.ContainsKey("session"))
                    {
                        // The success indicator is kept so ConfirmationWaiting can compare it with
                        // the resultIndicator MPGS returns.
                        pg_parameters["MPGS_successIndicator"] = Convert.ToString(checkout["successIndicator"]);
                        SessionHelper.SetObjectAsJson("pg_parameters", pg_parameters);
                        ViewBag.CheckoutJsUrl = ObbeMex.Shared.Value("MPGS_URL") + "/static/checkout/checkout.min.js";
                        ViewBag.SessionId = (string)((JObject)checkout["session"])["id"];
                        ViewBag.ReturnUrl = pg_parameters["success_url"];
                        return View("MPGS");
                    }
                }
                else if (provider.Contains("cybersource"))
                {
                    CyberSourceBL objCyberSource = new CyberSourceBL(amount, module);
                    // MDD entries 1 to 51 are filled from the keys cybersource1 to cybersource51.
                    // A missing key throws, and the catch then leads to the cancel action.
                    for (int i = 1; i <= 51; i++)
                    {
                        objCyberSource.MDD[i] = Convert.ToString(pg_parameters["cybersource" + i.ToString()]);
                    }
                    TempData["CyberSourcePay"] = objCyberSource.Payment_Request(0, module);
                    // When the return URL is this controller's ConfirmationWaiting, CyberSource is
                    // sent instead to /area/controller/action of the module.
                    TempData["CyberSourceRedirect"] = redirecturl == "/PaymentGateway/ConfirmationWaiting"
                        ? "/" + marea + "/" + mcontroller + "/" + maction : redirecturl;
                    return RedirectToAction("Payment", "CyberSource");
                }
                else if (provider == "credimax")
                {
                    // Credimax is handed to the HostedCheckout action of the Credimax controller
                    // without any URL from here.
                    return RedirectToAction("HostedCheckout", "Credimax");
                }
            }
            catch (Exception ex)
            {
                // Failures are logged under the cart id so they can be matched to the booking.
                ErrorLogBL.MyLog("Service_" + cartid, "Exception-" + ex.Message, provider, "Log", ex);
                error = ex.Message;
            }
            // This is reached by the gateways that produce a URL, and also by any branch that
            // failed, rendered nothing, or matched no provider.
            if (string.IsNullOrEmpty(url))
            {
                TempData["errormsg"] = error;
                return RedirectToAction(mcancelaction, mcontroller, new { area = marea });
            }
            return Redirect(url);
        }

        /// <summary>
        /// Where the gateways return: the answer is read with PG_Response, checked with the
        /// gateway's BL and recorded as a receipt; a paid booking goes on to the module's next
        /// step (the caller's redirecturl when it is another page, else the module's action),
        /// anything else back to the module's cancel action with the error, the gateway's fee
        /// taken back off the module's booking.
        /// </summary>
        public ActionResult ConfirmationWaiting()
        {
            if (!PaymentInSession("ConfirmationWaiting", out Dictionary<string, dynamic> pg_parameters, out PaymentGateway objcurrentpaymentgateway, out En_STP_Module module, out Dictionary<string, dynamic> objstrModule_ActionController))
            {
                return Redirect("/Home");
            }
            string provider = objcurrentpaymentgateway.PaymentGatewayName.ToLower();
            string maction = objstrModule_ActionController["maction"], mcancelaction = objstrModule_ActionController["mcancelaction"];
            string mcontroller = objstrModule_ActionController["mcontroller"], marea = objstrModule_ActionController["marea"];
            // PG_Response reads the gateway's raw answer. Each branch below replaces it with the
            // BL's verdict. MPGS, Ottu and any unlisted provider keep the raw answer, gaining only
            // a success marker when their check passes.
            Dictionary<string, string> paymentresponse = PG_Response(provider, module, (int)objstrModule_ActionController["SearchId"]);
            try
            {
                if (provider == "benefit")
                    paymentresponse = new BenefitBL().Payment_Response(paymentresponse, module);
                else if (provider == "knet")
                    paymentresponse = KnetBL.GetPaymentStatus(paymentresponse);
                else if (provider == "telr")
                    paymentresponse = new TelrBL().Payment_Response(paymentresponse, module);
                else if (provider == "tabby")
                    paymentresponse = TabbyBL.CapturePayment(TabbyBL.GetPayment(paymentresponse));
                else if (provider == "ngenius")
                    paymentresponse = NGeniusBL.OrderStatus_Request(paymentresponse);
                else if (provider == "tabadul")
                    paymentresponse = TabadulBL.GetPaymentStatus(paymentresponse);
                else if (provider == "zaincash")
                    paymentresponse = ZainCashBL.PaymentResponse(paymentresponse);
                else if (provider == "qpay")
                    paymentresponse = new QpayBL().Payment_Response(paymentresponse, module);
                else if (provider == "payfort" || provider == "payfort_installments" || provider == "sadad")
                {
                    paymentresponse = new PayFortBL().Payment_Response(paymentresponse, module);
                    // PayFort's verdict arrives under Value and is copied into ResponseType so the
                    // check below finds it.
                    paymentresponse[En_Payment_RS.ResponseType.ToString()] = paymentresponse[En_Payment_RS.Value.ToString()];
                }
                else if (provider.Contains("hyperpay"))
                    paymentresponse = HyperPayBL.GetPaymentStatus(paymentresponse, provider);
                else if (provider == "mpgs" && paymentresponse.ContainsKey("resultIndicator") && paymentresponse["resultIndicator"] == Convert.ToString(pg_parameters["MPGS_successIndicator"]))
                    paymentresponse[En_Payment_RS.ResponseType.ToString()] = En_Payment_ResponseType.Success.ToString();
                else if (provider == "ottu" && paymentresponse.ContainsKey("result") && paymentresponse["result"] == "success")
                    paymentresponse[En_Payment_RS.ResponseType.ToString()] = En_Payment_ResponseType.Success.ToString();
            }
            catch (Exception ex)
            {
                // If a BL throws, paymentresponse keeps its previous value, and the verdict is
                // taken from that.
                ErrorLogBL.MyLog("ConfirmationWaiting_" + provider, "Exception-" + ex.Message, provider, "Log", ex);
            }
            // Any of three keys can mark success: a value equal to "Success" in any case, or
            // exactly "P". For example {Status: "success"} is paid, while {ResponseType: "ERROR"}
            // or a null response is not.
            bool _ispaymentsuccess = paymentresponse != null && new[] { En_Payment_RS.ResponseType.ToString(), En_Payment_RS.Status.ToString(), En_Payment_RS.ResponseStatus.ToString() }
                .Any(key => paymentresponse.TryGetValue(key, out string value) && (string.Equals(value, En_Payment_ResponseType.Success.ToString(), StringComparison.OrdinalIgnoreCase) || value == En_Payment_ResponseType.P.ToString()));
            if (paymentresponse != null)
            {
                // ResponseType is overwritten with one verdict, so the receipt sees SUCCESS or
                // ERROR whatever key the gateway used.
                paymentresponse[En_Payment_RS.ResponseType.ToString()] = (_ispaymentsuccess ? En_Payment_ResponseType.SUCCESS : En_Payment_ResponseType.ERROR).ToString();
                try
                {
                    // A failed receipt is only logged and does not change where the customer goes.
                    GenerateReceipt(provider, paymentresponse, module);
                }
                catch (Exception ex)
                {
                    ErrorLogBL.MyLog("ConfirmationWaiting_Receipt_" + provider, "Exception-" + ex.Message, provider, "Log", ex);
                }
            }
            // The verdict is carried to the next page through TempData.
            TempData["PaymentSuccess"] = _ispaymentsuccess;
            if (_ispaymentsuccess)
            {
                string redirecturl = pg_parameters["redirecturl"];
                // A redirecturl pointing back to this action would loop, so the module's own
                // action is used instead.
                if (!string.IsNullOrEmpty(redirecturl) && redirecturl != "/PaymentGateway/ConfirmationWaiting")
                {
                    return Redirect(redirecturl);
                }
                return RedirectToAction(maction, mcontroller, new { area = marea });
            }
            PGPaymentCalculation.RemovePGServiceFee(module);
            // The gateway's ResponseMessage is shown when present; otherwise a generic message
            // naming the provider.
            TempData["errormsg"] = paymentresponse != null && paymentresponse.ContainsKey("ResponseMessage") ? paymentresponse["ResponseMessage"] : "Payment failed (" + provider + ")";
            return RedirectToAction(mcancelaction, mcontroller, new { area = marea });
        }

        /// <summary>
        /// The payment a step of the hand-off works on: pg_parameters and currentpaymentgateway in
        /// session, the module and its pages (GetStpModule); false, logged under the step's name,
        /// when either session entry is missing.
        /// </summary>
        private bool PaymentInSession(string step, out Dictionary<string, dynamic> pg_parameters, out PaymentGateway objcurrentpaymentgateway, out En_STP_Module module, out Dictionary<string, dynamic> objstrModule_ActionController)
        {
            pg_parameters = SessionHelper.GetObjectFromJson<Dictionary<string, dynamic>>("pg_parameters");
            objcurrentpaymentgateway = SessionHelper.GetObjectFromJson<PaymentGateway>("currentpaymentgateway");
            // C# requires every out parameter to be set on each path. Callers return at once when
            // the result is false and never use Default or null.
            module = En_STP_Module.Default;
            objstrModule_ActionController = null;
            if (pg_parameters == null || objcurrentpaymentgateway == null)
            {
                ErrorLogBL.MyLog(step + "_Session_pg_parameters", "NULL", "PaymentGateway", "_Error_", null);
                return false;
            }
            // The module and its routes are read only after both session entries are known to
            // exist.
            module = (En_STP_Module)pg_parameters["en_stp_module"];
            objstrModule_ActionController = GetStpModule(module);
            return true;
        }

        /// <summary>Ottu's disclosure call: its JSON answer is recorded as a receipt (Feedback_Response).</summary>
        public ActionResult Ottu_FeedbackWaiting()
        {
            // Ottu always gets a plain "OK" answer, whatever Feedback_Response records.
            Feedback_Response("ottu");
            return Content("OK");
        }
    }
}
