/*
 * Starts and checks card payments with an external payment gateway through form-encoded HTTP
 * POSTs. Register_Request converts the paid amount to IQD where needed, scales it to thousandths
 * and registers the order, returning the gateway's payment form URL. GetPaymentStatus later asks
 * the gateway for that order's state and writes the outcome into the caller's dictionary. Both
 * methods read the URL and credentials from shared settings and send through Response, which logs
 * every call with the password masked. Failures are logged and then rethrown.
 */
using MELTAFEN;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using STPSessionHelper;
using AutoMapper;
using System.Text.RegularExpressions;
using TalviNex;
using TalviNex.SabreWebservices;
using Newtonsoft.Json;
using ObbeMex;

using System.Net.Http.Headers;
using System.Net.Http;
using MELTAFEN.Models;
using System.Text;

namespace VALDEDOR.Payment
{
    /// <summary>
    /// Holds no state: every member is static, and each call reads its settings afresh.
    /// </summary>
    public class TabadulBL
    {
        /// <summary>
        /// Registers the order with the Tabadul payment server and returns the payment form URL
        /// </summary>
        /// <param name="PgParameters"></param>
        /// <param name="provider"></param>
        /// <returns></returns>
        public static string Register_Request(Dictionary<string, dynamic> PgParameters, string provider)
        {
            string Params = "";
            // Stays empty unless the gateway answers errorCode 0 with a formUrl, so a rejected
            // registration returns an empty string rather than throwing.
            string response = "";
            try
            {
                Stopwatch stopWatch = new Stopwatch();
                string tabadul_url = ObbeMex.Shared.Value("Tabadul_URL");
                string tabadul_UserName = ObbeMex.Shared.Value("Tabadul_UserName");
                string tabadul_Password = ObbeMex.Shared.Value("Tabadul_Password");
                string tabadul_Currency = ObbeMex.Shared.Value("Tabadul_Currency");
                // A missing setting becomes an empty string. Otherwise it is a comma-separated
                // list of suppliers whose B2C amounts are sent without conversion.
                string b2c_IQDSupplier = string.IsNullOrEmpty(ObbeMex.Shared.Value("BackOffice_IQD_Supplier")) ? "" : ObbeMex.Shared.Value("BackOffice_IQD_Supplier");
                // Stays 1 when the default currency is already IQD, so the amount passes through
                // unchanged.
                decimal tabadul_Rate = 1;

                string sCurrency = !string.IsNullOrEmpty(ObbeMex.Shared.Value("Currency_Default")) ? ObbeMex.Shared.Value("Currency_Default") : TalviNex.OBVATOStaticData.Currency_Default;

                decimal paymentAmt = (decimal)PgParameters["pg_paidAmount"];

                if (sCurrency != "IQD")
                {
                    CurrencyMaster currency = CurrencyMasterBL.GetCurrency(sCurrency, "IQD");
                    if (currency != null)
                    {
                        // A stored rate of zero falls back to 1, so the amount can never be
                        // multiplied down to zero.
                        tabadul_Rate = Convert.ToDecimal(currency.Rate) == 0 ? 1 : (Convert.ToDecimal(currency.Rate));
                    }
                    else
                    {
                        // With no conversion row, registration stops here; the outer catch logs
                        // the message and rethrows it.
                        throw new Exception(TalviNex.Resources.GetResourceString("Common.Error.PaymentGatewayCurrencyConversionAlertMessage", true, "B2C"));
                    }
                }

                // For B2C, the flight result held in session decides whether to convert; every
                // other module always converts.
                if (Convert.ToString((En_STP_Module)PgParameters["en_stp_module"]) == En_STP_Module.B2C.ToString())
                {
                    AirResult air = SessionHelper.GetObjectFromJson<AirResult>(En_Session.FlightResult.ToString());

                    // A supplier in the configured list keeps the original amount. For example,
                    // supplier "X" with list "X,Y" sends 100 as 100.
                    if (b2c_IQDSupplier.Split(",").Contains(air.Supplier))
                    {
                        paymentAmt = (decimal)PgParameters["pg_paidAmount"];
                    }
                    else
                    {
                        // Any other supplier is converted: 100 at a rate of 1310 becomes 131000.
                        paymentAmt = PgParameters["pg_paidAmount"] * Convert.ToDecimal(tabadul_Rate);
                    }
                }
                else
                {
                    paymentAmt = Convert.ToDecimal(PgParameters["pg_paidAmount"]) * Convert.ToDecimal(tabadul_Rate);
                }

                if (PgParameters != null && PgParameters.Keys.Count > 0)
                {
                    string OrderId = PgParameters["success_url"].ToString();
                    string cart_id = PgParameters["cartid"];
                    // Random.Next's upper bound is exclusive, so the suffix runs from 0 to 9998.
                    // For example, cart "C100" becomes "C100_4721".
                    string reqnumber = new Random().Next(0, 9999).ToString();
                    cart_id = cart_id + "_" + reqnumber;
                    // Rounds to three decimals, then scales to whole thousandths. For example,
                    // 12.3456 becomes "12.346", then 12346, which is sent as "12346".
                    paymentAmt = Convert.ToDecimal(paymentAmt.ToString("0.000"));
                    paymentAmt = paymentAmt * 1000;
                    // The value read from success_url is what the gateway receives as returnUrl.
                    Params = "userName=" + tabadul_UserName + "&password=" + tabadul_Password + "&orderNumber=" + cart_id + "&amount=" + paymentAmt.ToString("0") + "&currency=" + tabadul_Currency + "&returnUrl=" + OrderId;
                    var payfortresult = JsonConvert.DeserializeObject<Dictionary<string, dynamic>>(Response(tabadul_url, "/register.do", Params));

                    if (payfortresult != null)
                    {
                        // Register answers use lowercase keys, and errorCode is compared with the
                        // number 0.
                        if (payfortresult["errorCode"] != null && payfortresult["errorCode"] == 0)
                        {
                            if (payfortresult["formUrl"] != null)
                            {
                                response = payfortresult["formUrl"].ToString();
                            }

                        }

                    }
                }

            }
            catch (Exception ex)
            {
                ErrorLogBL.MyLog("Tabadul_Checkout_Error", "Exception-" + ex.Message, "Tabadul", "Log", ex);
                throw;
            }

            return response;
        }


        /// <summary>
        /// The caller's dictionary must contain "orderId" and must not already hold any key added
        /// below, because Dictionary.Add throws ArgumentException on a duplicate key.
        /// </summary>
        public static Dictionary<String, string> GetPaymentStatus(Dictionary<string, string> paymentResponse)
        {
            String Params = "";

            try
            {
                string orderId = "";
                string tabadul_url = ObbeMex.Shared.Value("Tabadul_URL");
                string tabadul_UserName = ObbeMex.Shared.Value("Tabadul_UserName");
                string tabadul_Password = ObbeMex.Shared.Value("Tabadul_Password");
                // An empty orderId is sent as "orderId=" and the gateway's answer is processed as
                // usual.
                if (!string.IsNullOrEmpty(paymentResponse["orderId"].ToString()))
                {
                    orderId = paymentResponse["orderId"].ToString();
                }

                Params = "userName=" + tabadul_UserName + "&password=" + tabadul_Password + "&orderId=" + orderId + "&language=en";
                Dictionary<string, dynamic> gatewayresult = JsonConvert.DeserializeObject<Dictionary<string, dynamic>>(Response(tabadul_url, "/getOrderStatus.do", Params));
                if (gatewayresult != null)
                {
                    // Status answers are read with capitalised keys. If ErrorCode is absent or
                    // null, nothing is added and the dictionary comes back unchanged.
                    if (gatewayresult["ErrorCode"] != null)
                    {
                        // Only OrderStatus 2 together with ErrorCode "0" counts as paid (type P).
                        // Any other combination is recorded as failed (type F).
                        if (gatewayresult["OrderStatus"] == 2 && gatewayresult["ErrorCode"] == "0")
                        {
                            paymentResponse.Add(En_Payment_RS.ResponseType.ToString(), En_Payment_ResponseType.P.ToString());
                            if (gatewayresult.ContainsKey("ErrorMessage") && gatewayresult["ErrorMessage"] != null)
                            {
                                paymentResponse.Add(En_Payment_RS.Message.ToString(), gatewayresult["ErrorMessage"].ToString());
                                paymentResponse.Add(En_Payment_RS.Response.ToString(), gatewayresult["ErrorMessage"].ToString());
                            }
                            else
                            {
                                paymentResponse.Add(En_Payment_RS.Message.ToString(), "Success");
                                paymentResponse.Add(En_Payment_RS.Response.ToString(), "Success");
                            }

                            // PaymentId is added only on success. Missing optional fields are
                            // stored as empty strings rather than left out.
                            paymentResponse.Add("PaymentId", gatewayresult.ContainsKey("authorizationResponseId") && gatewayresult["authorizationResponseId"] != null ? gatewayresult["authorizationResponseId"].ToString() : "");
                            paymentResponse.Add("Expiration", gatewayresult.ContainsKey("expiration") && gatewayresult["expiration"] != null ? gatewayresult["expiration"].ToString() : "");
                            paymentResponse.Add("OrderNumber", gatewayresult.ContainsKey("OrderNumber") && gatewayresult["OrderNumber"] != null ? gatewayresult["OrderNumber"].ToString() : "");

                        }
                        else
                        {
                            paymentResponse.Add(En_Payment_RS.ResponseType.ToString(), En_Payment_ResponseType.F.ToString());
                            if (gatewayresult.ContainsKey("ErrorMessage") && gatewayresult["ErrorMessage"] != null)
                            {
                                paymentResponse.Add(En_Payment_RS.Message.ToString(), gatewayresult["ErrorMessage"].ToString());
                                paymentResponse.Add(En_Payment_RS.Response.ToString(), gatewayresult["ErrorMessage"].ToString());
                            }
                            else
                            {
                                paymentResponse.Add(En_Payment_RS.Message.ToString(), "Failed");
                                // The default Message and Response texts differ here ("Failed" and
                                // "Fail"), unlike the matching "Success" pair above.
                                paymentResponse.Add(En_Payment_RS.Response.ToString(), "Fail");
                            }

                            paymentResponse.Add("Expiration", gatewayresult.ContainsKey("expiration") && gatewayresult["expiration"] != null ? gatewayresult["expiration"].ToString() : "");
                            paymentResponse.Add("OrderNumber", gatewayresult.ContainsKey("OrderNumber") && gatewayresult["OrderNumber"] != null ? gatewayresult["OrderNumber"].ToString() : "");

                        }
                    }

                }

            }
            catch (Exception ex)
            {
                ErrorLogBL.MyLog("Tabadul_PaymentStatus_Error", "Exception-" + ex.Message, "Tabadul", "Log", ex);
                throw;
            }

            // Returns the same dictionary instance that was passed in, now extended with the
            // result keys.
            return paymentResponse;
        }


        /// <summary>
        /// Posts the form-encoded body to BaseURL + apiURL and returns the raw response text for
        /// the caller to deserialise.
        /// </summary>
        public static string Response(string BaseURL, string apiURL, string request)
        {

            HttpClientHandler clientHandler = new HttpClientHandler();
            string res = "";
            // The last path segment becomes the log reference; for example, "/register.do" gives
            // "register.do".
            string ReferenceNO = apiURL.Split("/").Last();
            // Masks the password value before logging. For example,
            // "userName=a&password=xyz&orderId=1" is logged as
            // "userName=a&password=****&orderId=1".
            string logRequest = string.IsNullOrEmpty(request) ? request : Regex.Replace(request, "password=[^&]*", "password=****");

            try
            {

                HttpClient client = new HttpClient();
                client.BaseAddress = new Uri(BaseURL);

                client.BaseAddress = new Uri(BaseURL);

                StringContent oStringContent = new StringContent(request.ToString(), Encoding.UTF8, "application/x-www-form-urlencoded");
                // Blocks on the asynchronous calls. The body is returned and logged with status S
                // whatever HTTP status code comes back.
                res = client.PostAsync(BaseURL + apiURL, oStringContent).Result.Content.ReadAsStringAsync().Result;
                DBService.GenerateLog(logRequest, res, 0, En_ExecutionStatus.S.ToString(), En_STP_Module.PaymentGateWay.ToString(), En_Provider.Tabadul.ToString(), ReferenceNO, "", 0, 0, "");

            }
            catch (Exception ex)
            {
                // Logs the exception message with status F and rethrows, so each caller's own
                // catch also logs the failure.
                DBService.GenerateLog(logRequest, ex.Message.ToString(), 0, En_ExecutionStatus.F.ToString(), En_STP_Module.PaymentGateWay.ToString(), En_Provider.Tabadul.ToString(), ReferenceNO, "", 0, 0, "");
                throw;
            }
            return res;
        }
    }
}
