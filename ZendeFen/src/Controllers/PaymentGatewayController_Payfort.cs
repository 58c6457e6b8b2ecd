/*
 * Handles the customer's return from Payfort tokenization. It reads the gateway parameters and the
 * current gateway from session, resolves the module's routes and customer details through
 * GetStpModule, and passes the tokenization result from Token_Response to PayFortBL for a merchant
 * page 2.0 purchase. Depending on the purchase response code, it sends the customer to a 3-D
 * Secure URL, builds a success receipt and goes to the module's success action, or builds an error
 * receipt and falls through to the module's cancel action. TempData carries PaymentSuccess and
 * errormsg to the next request.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using VALDEDOR;
using VALDEDOR.Payment;
using MELTAFEN.Models;
using TalviNex;
using TalviNex.Classes;
using STPSessionHelper;
using ZendeFen.Classes;
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml.Serialization;

namespace ZendeFen.Controllers
{
    public partial class PaymentGatewayController : ZendeFen.Classes.BaseController
    {
        /// <summary>
        /// Needs the session keys "pg_parameters" and "currentpaymentgateway" to be set before this
        /// action is reached; without either one it logs the missing key and sends the user to
        /// Home/Index.
        /// </summary>
        public ActionResult TokenWaiting()
        {
            Dictionary<string, dynamic> _objResponseParameters = new Dictionary<string, dynamic>();
            if (SessionHelper.GetObjectFromJson<Dictionary<string, dynamic>>("pg_parameters") != null)
            {
                _objResponseParameters = SessionHelper.GetObjectFromJson<Dictionary<string, dynamic>>("pg_parameters");
            }
            else
            {
                // Without these parameters neither the module nor the amounts can be resolved, so
                // the request stops here instead of reaching the cast of en_stp_module below.
                ErrorLogBL.MyLog("Payfort_Token_Session_pg_parameters", "NULL", "Payfort", "_Error_", null);
                return RedirectToAction("Index", "Home");
            }
            PaymentGateway objcurrentpaymentgateway = new PaymentGateway();
            if (SessionHelper.GetObjectFromJson<PaymentGateway>("currentpaymentgateway") != null)
            {
                objcurrentpaymentgateway = SessionHelper.GetObjectFromJson<PaymentGateway>("currentpaymentgateway");
            }
            else
            {
                ErrorLogBL.MyLog("Payfort_Token_Session_currentpaymentgateway", "NULL", "Payfort", "_Error_", null);
                return RedirectToAction("Index", "Home");
            }
            int _SearchId = 0;
            string maction = ""; string mcancelaction = "";
            string mcontroller = ""; string marea = "";
            bool SendEmail = false;
            bool _ispaymentsuccess = false;

            // The entry is cast from a dynamic value; if "en_stp_module" is missing from the
            // parameters, the dictionary indexer throws KeyNotFoundException.
            En_STP_Module objenStpModule = (En_STP_Module)_objResponseParameters["en_stp_module"];
            // Supplies the search id, the success and cancel routes, the area passed as
            // ScreenMessage, and the Email and FirstName sent with the purchase request.
            Dictionary<string, dynamic> objstrModule_ActionController = GetStpModule(objenStpModule);

            _SearchId = objstrModule_ActionController["SearchId"];
            maction = objstrModule_ActionController["maction"];
            mcancelaction = objstrModule_ActionController["mcancelaction"];
            mcontroller = objstrModule_ActionController["mcontroller"];
            marea = objstrModule_ActionController["marea"];
            SendEmail = objstrModule_ActionController["SendMailForItinerary"];

            // The gateway name is lowercased here and in the check below, so "PayFort" and
            // "payfort" are treated the same.
            Dictionary<string, string> paymentresponse = Token_Response(objcurrentpaymentgateway.PaymentGatewayName.ToLower(),
                _SearchId);

            // If the gateway is not payfort or the response is empty, no branch runs and the
            // method reaches the cancel redirect at the end with PaymentSuccess false.
            if (paymentresponse.Count > 0 && objcurrentpaymentgateway.PaymentGatewayName.ToLower() == "payfort")
            {
                #region --payfort payment mode--
                string responsecode = "";
                if (paymentresponse.ContainsKey("response_code"))
                {
                    responsecode = paymentresponse["response_code"].ToString();
                    if (!string.IsNullOrEmpty(responsecode))
                    {
                        #region --merchant page 2.0 response--
                        // Only code 18000 goes on to the purchase call; any other non-empty code
                        // is handled as a payment error in the else branch.
                        if (responsecode == "18000")
                        {
                            string _UserIp_Address = HttpContextHelper.Current.Session.GetString(En_Session.UserIp_Address.ToString()).ToString();
                            PayFortBL objPayFortBL = new PayFortBL();
                            // The decimal casts on pg_paidAmount and servicefees need those
                            // dynamic entries to hold numeric values. The path given is the return
                            // address for the purchase step.
                            var objResponse = objPayFortBL.PaymentRequest_Merchant_2_0
                                                                (objcurrentpaymentgateway.PaymentGatewayName.ToLower(), paymentresponse,
                                                                (decimal)_objResponseParameters["pg_paidAmount"], _SearchId.ToString(), "/PaymentGateway/ConfirmationWaiting",
                                                                        (decimal)_objResponseParameters["servicefees"],
                                                                        objenStpModule,
                                                                        objstrModule_ActionController["Email"],
                                                                        objstrModule_ActionController["FirstName"],
                                                                        _UserIp_Address);
                            // An empty purchase response skips every branch and ends at the cancel
                            // redirect with PaymentSuccess false.
                            if (objResponse.Count > 0)
                            {
                                // If the response has no response_code, responsecode1 stays empty
                                // and the error branch handles it.
                                string responsecode1 = "";
                                if (objResponse.ContainsKey("response_code"))
                                {
                                    responsecode1 = objResponse["response_code"].ToString();
                                }
                                string _redirectionURL = "";
                                //authentication 3ds successful.    
                                if (responsecode1 == "20064")
                                {
                                    // The stored card is updated only when card info exists in
                                    // session; the 3-D Secure redirect below does not depend on
                                    // this step.
                                    if (SessionHelper.GetObjectFromJson<TalviNex.SabreWebservices.CreditCard>(En_Session.WebCheckout_CC_Info.ToString()) != null)
                                    {
                                        TalviNex.SabreWebservices.CreditCard _CC = SessionHelper.GetObjectFromJson<TalviNex.SabreWebservices.CreditCard>(En_Session.WebCheckout_CC_Info.ToString());
                                        #region--identify CC Type--
                                        string ccType = "";
                                        //Mada
                                        if (objResponse.ContainsKey("payment_option"))
                                        {
                                            ccType = objResponse["payment_option"];
                                            // Each payment_option is mapped to a vendor code, for
                                            // example MADA to "CA". Any other option leaves
                                            // Card_VenderCode as it was, but the card is still
                                            // saved again.
                                            if (ccType == En_CC_Type.MADA.ToString())
                                            {
                                                _CC.Card_VenderCode = "CA";
                                            }
                                            //Visa
                                            else if (ccType == En_CC_Type.VISA.ToString())
                                            {
                                                _CC.Card_VenderCode = "VI";
                                            }
                                            //Master
                                            else if (ccType == En_CC_Type.MASTER.ToString())
                                            {
                                                _CC.Card_VenderCode = "MD";
                                            }
                                            // Writes the edited card back to session so that the
                                            // vendor code is available on later requests.
                                            SessionHelper.SetObjectAsJson(En_Session.WebCheckout_CC_Info.ToString(), _CC);
                                        }
                                        #endregion
                                    }

                                    // url to redirect the customer.
                                    if (objResponse.ContainsKey("3ds_url"))
                                    {
                                        // If 3ds_url is absent, no redirect happens here and the
                                        // flow reaches the cancel redirect with PaymentSuccess
                                        // false.
                                        _redirectionURL = objResponse["3ds_url"];
                                        _ispaymentsuccess = true;
                                        return Redirect(_redirectionURL);
                                    }
                                }
                                else if (responsecode1 == "14000")
                                {
                                    _ispaymentsuccess = true;
                                    TempData["PaymentSuccess"] = _ispaymentsuccess;
                                    // Dictionary.Add throws ArgumentException if the response
                                    // already contains this key, which would stop the receipt
                                    // step.
                                    objResponse.Add(En_Payment_RS.ResponseType.ToString(), En_Payment_ResponseType.SUCCESS.ToString());
                                    if (objResponse.ContainsKey("response_message"))
                                    {
                                        objResponse.Add(En_Payment_RS.PG_response_message.ToString(), objResponse["response_message"]);
                                    }
                                    // The receipt is built from the response, with the success
                                    // marker added before the user is redirected.
                                    PG_Receipt objCBTReceipt = GenerateReceipt(objcurrentpaymentgateway.PaymentGatewayName.ToLower(), objResponse, objenStpModule);
                                    // Success goes to the module's main action; the area value
                                    // travels as the ScreenMessage route value.
                                    return RedirectToAction(maction, mcontroller, new { ScreenMessage = marea });
                                }
                                else
                                {
                                    //authentication 3ds failed occur a system error.
                                    TempData["errormsg"] = TalviNex.Resources.GetResourceString("Common.Error.Payment") + "(" + (objResponse.ContainsKey("response_message") ? objResponse["response_message"] : "") + ")";
                                    _ispaymentsuccess = false;
                                    objResponse.Add(En_Payment_RS.ResponseType.ToString(), En_Payment_ResponseType.ERROR.ToString());
                                    if (objResponse.ContainsKey("response_message"))
                                    {
                                        objResponse.Add(En_Payment_RS.PG_response_message.ToString(), objResponse["response_message"]);
                                    }
                                    PG_Receipt objCBTReceipt = GenerateReceipt(objcurrentpaymentgateway.PaymentGatewayName.ToLower(), objResponse, objenStpModule);
                                    // Keeps errormsg for one more request; control then continues
                                    // to the cancel redirect at the end of the method.
                                    TempData.Keep("errormsg");
                                }
                            }
                        }
                        else
                        {
                            // This indexer throws KeyNotFoundException if the tokenization
                            // response has a code but no response_message.
                            TempData["errormsg"] = TalviNex.Resources.GetResourceString("Common.Error.Payment") + "(" + paymentresponse["response_message"] + ")";
                            _ispaymentsuccess = false;
                            TempData.Keep("errormsg");
                        }
                        #endregion
                    }
                    else
                    {
                        // Reached when response_code is present but empty.
                        TempData["errormsg"] = TalviNex.Resources.GetResourceString("Common.Error.Payment") + "(" + paymentresponse["response_message"] + ")";
                        _ispaymentsuccess = false;
                        TempData.Keep("errormsg");
                    }
                }
                #endregion
            }
            // Every path that reaches this line is a failure, so PaymentSuccess is set to false,
            // including after the 14000 branch has been skipped.
            TempData["PaymentSuccess"] = _ispaymentsuccess;
            return RedirectToAction(mcancelaction, mcontroller, new { ScreenMessage = marea });
        }
    }
}
