/*
 * Starts and verifies payments with an external mobile-wallet gateway by sending HS256-signed JWTs
 * as form posts. InitTransaction builds a signed payload from the cart parameters and configured
 * merchant settings, posts it to the init endpoint through Response, and adds a customer redirect
 * address when the reply carries an id. When the customer returns, PaymentResponse decodes the
 * returned token with the same shared secret. It then has GetTransaction fetch that transaction by
 * id and maps its status into the caller's dictionary. Response is the single HTTP path and writes
 * a database log entry for each call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO.Compression;
using ObbeMex;
using TalviNex;
using Newtonsoft.Json;
using System.Net.Http;
using Jose;

namespace VALDEDOR.Payment
{
    public class ZainCashBL
    {
        /// <summary>
        /// Returns the gateway's own JSON fields plus redirect_url, IsSuccess and Message.
        /// IsSuccess stays false when the parameters are null or empty, when the reply is empty, or
        /// when its id is null. Response reports HTTP errors as an empty string, so they end as
        /// IsSuccess false, while other exceptions are logged and rethrown.
        /// </summary>
        public static Dictionary<string, dynamic> InitTransaction(Dictionary<string, dynamic> PgParameters)
        {
            Dictionary<string, dynamic> dictResponse = new Dictionary<string, dynamic>();
            bool IsSuccess = false;
            string Message = "";
            try
            {
                // An empty or missing time zone setting falls back to the name "UTC".
                string TimeZone = ((!string.IsNullOrEmpty(Shared.Value("ZainCash_TimeZoneId")))
                                        ? Shared.Value("ZainCash_TimeZoneId")
                                        : "UTC");

                DateTime date1 = DateTime.UtcNow;

                if (TimeZone.ToLower() == "UTC")
                {
                    date1 = DateTime.UtcNow;
                }
                else
                {
                    TimeZoneInfo tzi = TimeZoneInfo.FindSystemTimeZoneById(TimeZone);
                    // date1 becomes wall-clock time in the configured zone, and the epoch seconds
                    // below are taken from it as if it were UTC. In a zone at UTC+3, iat therefore
                    // lands 10800 seconds after true Unix time.
                    date1 = TimeZoneInfo.ConvertTimeFromUtc(DateTime.UtcNow, tzi);
                }

                string MerchantId = Shared.Value("ZainCash_MerchantId");
                string Secret = Shared.Value("ZainCash_Secret");
                double MSISDN = Convert.ToDouble(Shared.Value("ZainCash_MSISDN"));
                string Lang = "en";
                string BaseURL = Shared.Value("ZainCash_URL");
                // This is the customer-facing pay page used only to build redirect_url; the
                // request itself goes to BaseURL + "/init".
                string apiURL = BaseURL + "/pay";

                if (PgParameters != null && PgParameters.Keys.Count > 0)
                {
                    // All four keys must be present; a missing one throws KeyNotFoundException.
                    string orderId = PgParameters["cartid"].ToString();
                    string redirectUrl = PgParameters["success_url"].ToString();
                    string serviceType = Convert.ToString((En_STP_Module)PgParameters["en_stp_module"]);
                    // This is an unboxing cast, so the value must be a boxed decimal; a boxed
                    // double or int throws InvalidCastException.
                    decimal Amount = (decimal)PgParameters["pg_paidAmountInIQD"];

                    string Currency_DecimalDigit_Format = Shared.Value("Currency_DecimalDigit_Format").ToString();
                    if (string.IsNullOrEmpty(Currency_DecimalDigit_Format))
                        Currency_DecimalDigit_Format = "0.00";

                    // Rounds via a string round-trip: 1234.567 with "0.00" becomes "1234.57", then
                    // 1234.57; a format of "0" would give 1235.
                    Amount = Convert.ToDecimal(Amount.ToString(Currency_DecimalDigit_Format));
                    int ToDay = (int)(date1 - new DateTime(1970, 1, 1)).TotalSeconds;
                    // The token expires 14400 seconds (four hours) after iat.
                    int ToDayEnd = (int)(date1 - new DateTime(1970, 1, 1)).TotalSeconds + 14400;

                    Dictionary<string, object> payload = new Dictionary<string, object>();
                    payload.Add("amount", Amount);
                    payload.Add("serviceType", serviceType);
                    payload.Add("msisdn", MSISDN);
                    payload.Add("orderId", orderId);
                    payload.Add("redirectUrl", redirectUrl);
                    payload.Add("iat", ToDay);
                    payload.Add("exp", ToDayEnd);
                    // The secret is turned into bytes as ASCII, and PaymentResponse must decode
                    // with the same bytes or signature checks fail.
                    var token = JWT.Encode(payload, Encoding.ASCII.GetBytes(Secret), JwsAlgorithm.HS256);

                    List<KeyValuePair<string, string>> paymentRequest = new List<KeyValuePair<string, string>>();
                    paymentRequest.Add(new KeyValuePair<string, string>("token", token));
                    paymentRequest.Add(new KeyValuePair<string, string>("merchantId", MerchantId));
                    paymentRequest.Add(new KeyValuePair<string, string>("lang", Lang));

                    var response = Response(BaseURL, "init", paymentRequest, "POST");
                    if (!string.IsNullOrEmpty(response))
                    {
                        dictResponse = JsonConvert.DeserializeObject<Dictionary<string, object>>(response);
                        if (dictResponse.Keys.Count() > 0)
                        {
                            // A reply without an "id" key throws KeyNotFoundException here, which
                            // is logged and rethrown; only a null id leaves IsSuccess false.
                            if (dictResponse["id"] != null)
                            {
                                string id = dictResponse["id"].ToString();
                                // For id "abc" the redirect becomes BaseURL + "/pay?id=abc".
                                dictResponse.Add("redirect_url", apiURL + "?id=" + id);
                                IsSuccess = true;
                                Message = "Success";
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorLogBL.MyLog("ZainCash_InitTransaction_Error", "Exception-" + ex.Message, "ZainCash", "Log", ex);
                throw;
            }
            // These adds sit outside the try, so a reply whose JSON already holds IsSuccess or
            // Message throws here without the error being logged.
            dictResponse.Add("IsSuccess", IsSuccess);
            dictResponse.Add("Message", Message);
            return dictResponse;
        }

        /// <summary>
        /// Fills the caller's dictionary in place and returns the same instance. Without a token,
        /// or when the decoded claims lack an id, it comes back unchanged with no status keys, so
        /// callers must check whether ResponseStatus is present. Any key the caller already holds
        /// makes Add throw.
        /// </summary>
        public static Dictionary<string, string> PaymentResponse(Dictionary<string, string> paymentResponse)
        {
            Dictionary<string, dynamic> response = new Dictionary<string, dynamic>();
            try
            {
                if (paymentResponse.ContainsKey("token"))
                {
                    string Secret = Shared.Value("ZainCash_Secret");
                    // Decode checks the signature against the shared secret and throws on a
                    // mismatch, which reaches the catch below.
                    string decode = Jose.JWT.Decode(paymentResponse["token"].ToString(), Encoding.ASCII.GetBytes(Secret));

                    ErrorLogBL.MyLog("ZainCash_ConfirmationWaiting_Decoded_Response", decode, "ZainCash", "Log", null);

                    // The decoded claims are read only for the id; the status is not taken from
                    // them.
                    response = JsonConvert.DeserializeObject<Dictionary<string, object>>(decode);
                    if (response.ContainsKey("id"))
                    {
                        // The final status comes from a fresh get call by id, so it reflects the
                        // gateway's current record rather than the returned token.
                        dynamic data = GetTransaction(response["id"].ToString());
                        if (data != null && data.Count > 0)
                        {
                            // Only the exact string "completed" counts as success. Any other
                            // status, such as "failed" or "pending", yields Failed with that raw
                            // status as the message. Each field lookup throws if the reply lacks
                            // that key.
                            if (data["status"].ToString() == "completed")
                            {
                                paymentResponse.Add(En_Payment_RS.ResponseStatus.ToString(), En_Payment_ResponseType.Success.ToString());
                                paymentResponse.Add(En_Payment_RS.PaymentOption.ToString(), data["status"].ToString());
                                paymentResponse.Add(En_Payment_RS.ResponseMessage.ToString(), "Success");
                                paymentResponse.Add("PaymentId", data["id"].ToString());
                                paymentResponse.Add("PG_Amount", data["amount"].ToString());
                                paymentResponse.Add("OrderId", data["orderId"].ToString());
                                paymentResponse.Add("OperationId", data["operationId"].ToString());
                                paymentResponse.Add("Reference", data["referenceNumber"].ToString());
                            }
                            else
                            {
                                paymentResponse.Add(En_Payment_RS.ResponseStatus.ToString(), En_Payment_ResponseType.Failed.ToString());
                                paymentResponse.Add(En_Payment_RS.PaymentOption.ToString(), data["status"].ToString());
                                paymentResponse.Add(En_Payment_RS.ResponseMessage.ToString(), data["status"].ToString());
                                paymentResponse.Add("PaymentId", data["id"].ToString());
                                paymentResponse.Add("PG_Amount", data["amount"].ToString());
                                paymentResponse.Add("OrderId", data["orderId"].ToString());
                                paymentResponse.Add("OperationId", data["operationId"].ToString());
                                paymentResponse.Add("Reference", data["referenceNumber"].ToString());
                            }
                        }
                        else
                        {
                            // Reached when GetTransaction returns an empty dictionary, for example
                            // after Response failed and returned an empty string.
                            paymentResponse.Add(En_Payment_RS.ResponseStatus.ToString(), En_Payment_ResponseType.Failed.ToString());
                            paymentResponse.Add(En_Payment_RS.PaymentOption.ToString(), "Failed");
                            paymentResponse.Add(En_Payment_RS.ResponseMessage.ToString(), "Fail");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorLogBL.MyLog("ZainCash_PaymentResponse_Error", "Exception-" + ex.Message, "ZainCash", "Log", ex);
                throw;
            }
            return paymentResponse;
        }

        /// <summary>
        /// Returns the parsed JSON reply, or an empty dictionary when the call failed or returned
        /// nothing. It signs its token the same way as InitTransaction, with the same four-hour
        /// expiry and the same time zone handling.
        /// </summary>
        public static Dictionary<string, dynamic> GetTransaction(string paymentId)
        {
            Dictionary<string, dynamic> dictResponse = new Dictionary<string, dynamic>();
            try
            {
                string TimeZone = ((!string.IsNullOrEmpty(Shared.Value("ZainCash_TimeZoneId")))
                                     ? Shared.Value("ZainCash_TimeZoneId")
                                     : "UTC");

                DateTime date1 = DateTime.UtcNow;

                if (TimeZone.ToLower() == "UTC")
                {
                    date1 = DateTime.UtcNow;
                }
                else
                {
                    TimeZoneInfo tzi = TimeZoneInfo.FindSystemTimeZoneById(TimeZone);
                    date1 = TimeZoneInfo.ConvertTimeFromUtc(DateTime.UtcNow, tzi);
                }

                string MerchantId = Shared.Value("ZainCash_MerchantId");
                string Secret = Shared.Value("ZainCash_Secret");
                double MSISDN = Convert.ToDouble(Shared.Value("ZainCash_MSISDN"));
                string BaseURL = Shared.Value("ZainCash_URL");

                int ToDay = (int)(date1 - new DateTime(1970, 1, 1)).TotalSeconds;
                int ToDayEnd = (int)(date1 - new DateTime(1970, 1, 1)).TotalSeconds + 14400;

                Dictionary<string, object> payload = new Dictionary<string, object>();
                // The payload names the transaction by id and carries no amount, order or redirect
                // fields.
                payload.Add("id", paymentId);
                payload.Add("msisdn", MSISDN);
                payload.Add("iat", ToDay);
                payload.Add("exp", ToDayEnd);
                var token = JWT.Encode(payload, Encoding.ASCII.GetBytes(Secret), JwsAlgorithm.HS256);

                List<KeyValuePair<string, string>> paymentRequest = new List<KeyValuePair<string, string>>();
                paymentRequest.Add(new KeyValuePair<string, string>("token", token));
                paymentRequest.Add(new KeyValuePair<string, string>("merchantId", MerchantId));

                // The "get" endpoint is also called with POST and form-encoded fields.
                var response = Response(BaseURL, "get", paymentRequest, "POST");

                if (!string.IsNullOrEmpty(response))
                {
                    dictResponse = JsonConvert.DeserializeObject<Dictionary<string, object>>(response);
                    if (dictResponse.Keys.Count() > 0)
                    {
                        if (dictResponse["id"] != null)
                        {
                            paymentId = dictResponse["id"].ToString();
                        }
                    }
                }
            }
            catch(Exception ex)
            {
                ErrorLogBL.MyLog("ZainCash_GetTransaction_Error", "Exception-" + ex.Message, "ZainCash", "Log", ex);
                throw;
            }
            return dictResponse;
        }

        /// <summary>
        /// Posts the pairs form-urlencoded to BaseURL/apiURL and returns the body text whatever the
        /// HTTP status code. Any exception is logged and swallowed, so callers receive an empty
        /// string instead of an error.
        /// </summary>
        public static string Response(string BaseURL, string apiURL, List<KeyValuePair<string, string>> request, string MethodType = "POST")
        {
            string json = "";
            StringBuilder PaymentLog = new StringBuilder();
            // Gives the log label: "init" stays "init", and "v1/get" becomes "get".
            string PaymentURLName = apiURL.Split("/", StringSplitOptions.None).Last();
            try
            {
                var client = new HttpClient();
                client.BaseAddress = new Uri(BaseURL);

                client.BaseAddress = new Uri(BaseURL);
                var encodedContent = new FormUrlEncodedContent(request);

                if(MethodType == "POST")
                {
                    // .Result blocks the calling thread until the reply body has been read.
                    json = client.PostAsync(BaseURL + "/" + apiURL, encodedContent).Result.Content.ReadAsStringAsync().Result;
                }
                else
                {
                    json = client.GetAsync(BaseURL + "/" + apiURL + "/" + request).Result.Content.ReadAsStringAsync().Result;
                }

                // The request log is built only after the call succeeds, and each key is padded to
                // 30 characters with the token included. If the call throws, these lines were
                // never added, so the failure entry carries only the exception message.
                foreach (var cred in request)
                {
                    PaymentLog.AppendFormat("{0,-30}: {1}", cred.Key, cred.Value).AppendLine();
                }
                DBService.GenerateLog(PaymentLog.ToString(), json, 0, En_ExecutionStatus.Success.ToString(), En_STP_Module.Payment.ToString(), En_Provider.ZainCash.ToString(), PaymentURLName, "", 0, 0);
            }
            catch (Exception Ex)
            {
                // Failures are logged under the ErrorLog provider rather than the gateway provider
                // used for successful calls.
                DBService.GenerateLog(PaymentLog.ToString(), Ex.Message.ToString(), 0, En_ExecutionStatus.Failed.ToString(), En_STP_Module.Payment.ToString(), En_Provider.ErrorLog.ToString(), PaymentURLName, "", 0, 0);
            }
            return json;
        }

    }
}
