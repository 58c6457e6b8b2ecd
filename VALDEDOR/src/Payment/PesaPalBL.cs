/*
 * Queries PesaPal for the status of an order and records each answer as a receipt row. Every
 * status query first gets a new bearer token from Token_Request, then sends a GET through Send and
 * maps the returned status_code to Success, Failure or Pending. The result is saved into a
 * PG_Receipt row matched by provider and tracking id. GetTransactionStatus_Request serves one
 * callback and copies the answer into the caller's dictionary. PaymentInquiry polls every stored
 * Pending receipt again. Both share TransactionStatus, ResponseType and SaveReceipt, so a receipt
 * moves from Pending to a final state only through these calls.
 */
using Newtonsoft.Json.Linq;
using MELTAFEN.Data;
using MELTAFEN.Models;
using TalviNex;
using ZentaVik;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;

namespace VALDEDOR.Payment
{
    /// <summary>
    /// PesaPal gateway (API 3.0): a bearer token from the consumer key and secret, then the status
    /// of an order by its tracking id. Each answer is kept in PG_Receipt (Provider "pesapal"); a
    /// payment PesaPal still reports as pending is asked again by PaymentInquiry.
    /// </summary>
    public class PesaPalBL
    {
        private const string Provider = "pesapal";

        public static string Token_Request()
        {
            // The key and secret are read on every call and sent as a JSON body. No token is kept
            // between calls, so each status query makes two HTTP round trips.
            string reqBody = new JObject { ["consumer_key"] = ObbeMex.Shared.Value("Pesapal_ConsumerKey"), ["consumer_secret"] = ObbeMex.Shared.Value("Pesapal_ConsumerSecret") }.ToString();
            ErrorLogBL.MyLog("Token_Request", "RequestToken", Provider, "Log", null);
            string storeOutput = Send(ObbeMex.Shared.Value("Pesapal_URL") + "/api/Auth/RequestToken", "POST", null, reqBody);
            ErrorLogBL.MyLog("Token_Response", storeOutput, Provider, "Log", null);
            JObject jObject = JObject.Parse(storeOutput);
            // A missing token and an explicit JSON null both count as a refusal. The response's
            // error field, if present, goes into the exception message so the caller can see it.
            if (jObject["token"] == null || jObject["token"].Type == JTokenType.Null)
            {
                throw new InvalidOperationException("Pesapal token refused: " + jObject["error"]);
            }
            return jObject["token"].ToString();
        }

        /// <summary>
        /// Asks PesaPal the status of the order the callback names (OrderTrackingId) and adds the
        /// answer to paymentResponse: ResponseType (Success, Failure, or Pending while PesaPal has no
        /// final state), ResponseMessage, Status, PG_Amount and the merchant reference.
        /// </summary>
        public static Dictionary<string, string> GetTransactionStatus_Request(Dictionary<string, string> paymentResponse)
        {
            // The tracking id comes from OrderTrackingId when that key exists, otherwise from
            // pesapal_transaction_tracking_id. If neither exists it is null, and TransactionStatus
            // then sends an empty orderTrackingId.
            string trackingId = paymentResponse.ContainsKey("OrderTrackingId") ? paymentResponse["OrderTrackingId"] : paymentResponse.GetValueOrDefault("pesapal_transaction_tracking_id");
            try
            {
                JObject status = TransactionStatus(trackingId);
                string responseType = ResponseType(status);
                paymentResponse[En_Payment_RS.ResponseType.ToString()] = responseType;
                // The message falls back from payment_status_description to message and then to
                // empty text, so the key is always set, even for an error response with neither
                // field.
                paymentResponse[En_Payment_RS.ResponseMessage.ToString()] = (string)status["payment_status_description"] ?? (string)status["message"] ?? "";
                paymentResponse[En_Payment_RS.Status.ToString()] = (string)status["status_code"] ?? "";
                paymentResponse["PG_Amount"] = (string)status["amount"] ?? "";
                paymentResponse["CustomerReference"] = (string)status["confirmation_code"] ?? "";
                // A merchant reference the callback already carries is kept, and the value PesaPal
                // returns is used only when none was given.
                if (!paymentResponse.ContainsKey("OrderMerchantReference"))
                {
                    paymentResponse["OrderMerchantReference"] = (string)status["merchant_reference"] ?? "";
                }
                // Saving the receipt is best effort here: a database failure is only logged and
                // the caller still gets the filled dictionary. A failure while fetching the status
                // is logged by the outer catch and rethrown.
                try
                {
                    SaveReceipt(trackingId, status, responseType);
                }
                catch (Exception ex)
                {
                    Log.Error("Error in PesaPalBL.SaveReceipt " + trackingId, ex);
                }
            }
            catch (Exception ex)
            {
                ErrorLogBL.MyLog("GetTransactionStatus_Error", "Exception-" + ex.Message, Provider, "Log", ex);
                throw;
            }
            return paymentResponse;
        }

        /// <summary>
        /// The job: asks PesaPal again about every receipt still pending and stores the answer.
        /// </summary>
        public static void PaymentInquiry()
        {
            List<PG_Receipt> pending;
            using (STPEntities db = new STPEntities())
            {
                string pendingStatus = En_Payment_ResponseType.Pending.ToString();
                // The pending list is materialised and this context is disposed before the loop,
                // so each SaveReceipt call opens its own context and no query stays open while
                // PesaPal is called.
                pending = db.PG_Receipt.Where(c => c.Provider == Provider && c.PaymentStatus == pendingStatus && c.PG_TrackID != null).ToList();
            }
            foreach (PG_Receipt receipt in pending)
            {
                // A failure for one receipt (network, parse or save) is logged with its tracking
                // id, and the loop goes on with the next receipt.
                try
                {
                    JObject status = TransactionStatus(receipt.PG_TrackID);
                    SaveReceipt(receipt.PG_TrackID, status, ResponseType(status));
                }
                catch (Exception ex)
                {
                    Log.Error("Error in PesaPalBL.PaymentInquiry " + receipt.PG_TrackID, ex);
                }
            }
        }

        private static JObject TransactionStatus(string trackingId)
        {
            // The tracking id is URL-escaped. A null id becomes an empty query value instead of an
            // exception here.
            string url = ObbeMex.Shared.Value("Pesapal_URL") + "/api/Transactions/GetTransactionStatus?orderTrackingId=" + Uri.EscapeDataString(trackingId ?? "");
            ErrorLogBL.MyLog("GetTransactionStatus_Request", url, Provider, "Log", null);
            // A new token is requested before every status call. If Token_Request throws, the
            // status request is never sent.
            string output = Send(url, "GET", Token_Request(), null);
            ErrorLogBL.MyLog("GetTransactionStatus_Response", output, Provider, "Log", null);
            return JObject.Parse(output);
        }

        // PesaPal's status_code: 1 completed, 2 failed, 3 reversed, 0 invalid; anything else has no
        // final state yet.
        private static string ResponseType(JObject status)
        {
            switch ((string)status["status_code"])
            {
                case "1":
                    return En_Payment_ResponseType.Success.ToString();
                case "0":
                case "2":
                case "3":
                    return En_Payment_ResponseType.Failure.ToString();
                default:
                    return En_Payment_ResponseType.Pending.ToString();
            }
        }

        private static void SaveReceipt(string trackingId, JObject status, string responseType)
        {
            using (STPEntities db = new STPEntities())
            {
                // Rows are matched by provider and tracking id, so repeated callbacks and polls
                // for one order update a single row. CreatedOn is set only when that row is first
                // added.
                PG_Receipt receipt = db.PG_Receipt.Where(c => c.Provider == Provider && c.PG_TrackID == trackingId).FirstOrDefault();
                if (receipt == null)
                {
                    receipt = new PG_Receipt { Provider = Provider, PG_TrackID = trackingId, CreatedOn = DateTime.Now };
                    db.PG_Receipt.Add(receipt);
                }
                string merchantReference = (string)status["merchant_reference"] ?? "";
                receipt.PG_ReceiptNo = merchantReference;
                receipt.PG_TransactionNo = (string)status["confirmation_code"] ?? "";
                // An absent or null amount is stored as 0. Any other value is converted to
                // decimal.
                receipt.PG_Amount = status["amount"] != null && status["amount"].Type != JTokenType.Null ? Convert.ToDecimal(status["amount"]) : 0;
                receipt.CurrencyCode = (string)status["currency"];
                receipt.CardType = (string)status["payment_method"];
                receipt.PG_Status = (string)status["payment_status_description"];
                receipt.PaymentStatus = responseType;
                int searchId;
                // SearchId takes the leading numeric part of the merchant reference, split on
                // underscore or hyphen. For example "1234_5" gives 1234 and "1234-A" also gives
                // 1234. If the head is not an integer, SearchId keeps its previous value.
                if (int.TryParse(merchantReference.Split('_', '-').FirstOrDefault(), out searchId))
                {
                    receipt.SearchId = searchId;
                }
                // CollectedOn is set again on every save, so it holds the time of the latest
                // answer and not the first one.
                receipt.CollectedOn = DateTime.Now;
                db.SaveChanges();
            }
        }

        private static string Send(string url, string method, string bearerToken, string body)
        {
            HttpWebRequest _WebRequest = (HttpWebRequest)WebRequest.Create(url);
            _WebRequest.Method = method;
            _WebRequest.Accept = "application/json";
            // The Authorization header is added only when a token is passed, which is how the
            // token request itself goes out without one.
            if (bearerToken != null)
            {
                _WebRequest.Headers["Authorization"] = "Bearer " + bearerToken;
            }
            // Only a non-null body turns the request into a JSON upload with an exact
            // ContentLength. Status GETs pass null and send no body.
            if (body != null)
            {
                _WebRequest.ContentType = "application/json";
                byte[] bytes = System.Text.Encoding.UTF8.GetBytes(body);
                _WebRequest.ContentLength = bytes.Length;
                using (Stream requestStream = _WebRequest.GetRequestStream())
                {
                    requestStream.Write(bytes, 0, bytes.Length);
                }
            }
            // GetResponse throws WebException for non-success HTTP statuses, so such replies never
            // reach JObject.Parse. The exception travels to the caller's catch instead.
            using (HttpWebResponse _WebResponse = (HttpWebResponse)_WebRequest.GetResponse())
            using (StreamReader reader = new StreamReader(_WebResponse.GetResponseStream()))
            {
                return reader.ReadToEnd();
            }
        }
    }
}
