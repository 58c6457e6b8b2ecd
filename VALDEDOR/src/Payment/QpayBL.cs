/*
 * Builds and checks signed messages for a payment gateway whose settings come from Shared.Value
 * keys prefixed Qpay_. Payment_Request assembles the signed field set for the browser redirect and
 * stores PUN#TrackId in the session. Payment_Response must then run in the same session: it checks
 * the returned hash and those two ids, and it consumes the session entry. PaymentInquiry and
 * Refund_Payment each sign a request, POST it with all fields in the query string, and parse the
 * key=value&... reply. Every method returns a flat string dictionary of gateway field names plus
 * outcome keys named after En_Payment_RS members.
 */
using TalviNex;
using STPSessionHelper;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Security.Cryptography;
using Microsoft.AspNetCore.Http;
using ObbeMex;

namespace VALDEDOR.Payment
{
    /// <summary>
    /// Inherits GenrateSecureHash, so every request built and every callback checked here uses the
    /// same secret-key hash over ordinal-sorted values.
    /// </summary>
    public class QpayBL : SecureHash
    {
        /// <summary>
        /// Returns the fields the caller posts to the gateway. The dictionary uses ordinal
        /// ordering, so keys iterate and hash in byte order: for example, PUN comes before
        /// PaymentDescription because 'U' sorts before 'a'.
        /// </summary>
        public SortedDictionary<string, string> Payment_Request(decimal amount, string CartID, string returnURL, decimal servicefee = 0, En_STP_Module stp_module = default)
        {
            //Required Parameter for Payment Request
            decimal amountInput = amount * 100;
            string RedictUrl = "";
            var DefaultCurrency = Shared.Value("DefaultCurrency");
            Random PayU_random = new Random();
            var randompun = new Random();
            // Next(1000000000) yields 0..999999999, so PUN and the fallback TrackId are each
            // 1..1000000000 as text, taken from two draws of the same Random.
            string PUN = (randompun.Next(1000000000) + 1).ToString();
            string TrackId = (randompun.Next(1000000000) + 1).ToString();
            // Convert.ToInt32 returns 0 for a null CartID and throws for non-numeric text. With a
            // positive cart id, TrackId becomes the cart id and PUN gets it appended: a draw of
            // 52817 and cart 42 give PUN "5281742".
            if (Convert.ToInt32(CartID) > 0)
            {
                TrackId = CartID;
                PUN = PUN + CartID;
            }
            RedictUrl = Shared.Value("Qpay_RedirectUrl").ToString().Trim();
            string BankId = Shared.Value("Qpay_BankID").ToString().Trim();
            string MerchantId = Shared.Value("Qpay_MerchantID").ToString().Trim();
            // ddMMyyyyHHmmss gives 14 digits, day first, taken from local server time;
            // Refund_Payment uses the same format.
            string CurrentRequestTime = DateTime.Now.ToString("ddMMyyyyHHmmss");
            string DomainName = HttpContextHelper.Current.Request.Scheme + "://" + HttpContextHelper.Current.Request.Host.ToString();
            string strResponseUrl = Shared.Value("Qpay_TestResponseUrl").ToString().Trim();
            // A non-empty Qpay_TestResponseUrl setting overrides the response page; otherwise the
            // page path is joined to the current request's scheme and host.
            if (string.IsNullOrEmpty(strResponseUrl))
            {
                strResponseUrl = DomainName + "/Uploads/Qpay/QpayResponse.aspx";
            }
            SortedDictionary<string, string> sortedResponse = new SortedDictionary<string, string>(StringComparer.Ordinal);
            SortedDictionary<string, string> SortedRequest = new SortedDictionary<string, string>(StringComparer.Ordinal);
            SortedRequest.Add("Action", "0");
            // Amount is sent in hundredths with no decimal point: 12.34 becomes 1234.00 and is
            // formatted as "1234".
            SortedRequest.Add("Amount", amountInput.ToString("0"));
            SortedRequest.Add("BankID", BankId);
            SortedRequest.Add("CurrencyCode", "634");
            SortedRequest.Add("ExtraFields_f14", strResponseUrl.ToString().Trim());
            SortedRequest.Add("Lang", "En");
            SortedRequest.Add("MerchantID", MerchantId);
            SortedRequest.Add("MerchantModuleSessionID", TrackId);
            SortedRequest.Add("NationalID", "UAE");
            SortedRequest.Add("PUN", PUN);
            // The description is URL-encoded before hashing, so the encoded text is what gets
            // signed.
            SortedRequest.Add("PaymentDescription", System.Net.WebUtility.UrlEncode("Test"));
            SortedRequest.Add("Quantity", "1");
            SortedRequest.Add("TransactionRequestDate", CurrentRequestTime);
            // The hash is computed before SecureHash itself is added, so it covers only the
            // thirteen fields above. PG_REDIRECT_URL is added afterwards and is not one of the
            // signed values.
            SortedRequest.Add("SecureHash", GenrateSecureHash(SortedRequest));
            SortedRequest.Add("PG_REDIRECT_URL", RedictUrl);
            // Stored as PUN#TrackId. Payment_Response splits this on '#' and removes the entry, so
            // a request can be verified only once, and only within this session.
            HttpContextHelper.Current.Session.SetString("QpayTrackId", PUN + "#" + TrackId);
            return SortedRequest;
        }


        /// <summary>
        /// Checks a gateway callback and returns its fields plus outcome keys. The caller's
        /// dictionary must contain SecureHash, MerchantModuleSessionID and PUN, and also Status
        /// when both checks pass; otherwise the indexer throws KeyNotFoundException. A failed check
        /// writes Result = "Dummy" into the caller's dictionary only, because the returned copy is
        /// built before that point.
        /// </summary>
        public Dictionary<string, string> Payment_Response(Dictionary<string, string> PaymentGatway_Response, En_STP_Module Pg_en_stp_module = default)
        {
            Dictionary<string, string> _dictKeyPair = new Dictionary<string, string>();
            SortedDictionary<string, string> sortedResponse = new SortedDictionary<string, string>(StringComparer.Ordinal);
            // A user flagged by CommonBL.VerifyPaymentByPassUserId is reported as successful even
            // with a non-success status, but any failed hash or id check clears this flag.
            bool isPaymentByPass = CommonBL.VerifyPaymentByPassUserId();
            foreach (var entry in PaymentGatway_Response)
            {
                // The hash is recomputed over every callback field except SecureHash and values
                // that are the literal text "null". StatusMessage enters both the hash and the
                // result in URL-encoded form.
                if (entry.Key != "SecureHash" && entry.Value != "null")
                {
                    if (entry.Key == "StatusMessage")
                    {
                        sortedResponse.Add(entry.Key, System.Net.WebUtility.UrlEncode(entry.Value));
                    }
                    else
                    {
                        sortedResponse.Add(entry.Key, entry.Value);
                    }
                }
            }
            //Session will return you values after payment
            string SessionMerchantModuleSessionID = "", SessionPUN = "";
            // With no session entry both expected ids stay empty, so the id check below fails
            // unless the callback's ids are also empty.
            if (HttpContextHelper.Current.Session.GetString("QpayTrackId") != null)
            {
                string PUN_MerchantModuleSessionID = Convert.ToString(HttpContextHelper.Current.Session.GetString("QpayTrackId"));
                SessionPUN = PUN_MerchantModuleSessionID.Split('#')[0];
                SessionMerchantModuleSessionID = PUN_MerchantModuleSessionID.Split('#')[1];
                HttpContextHelper.Current.Session.Remove("QpayTrackId");
            }
            //Verify SecureHash
            bool isResponseVerified = true;
            var GensHash = GenrateSecureHash(sortedResponse);
            // The comparison is exact and case-sensitive, so the callback hash must match the
            // lowercase hex that GenrateSecureHash produces.
            if (!PaymentGatway_Response["SecureHash"].ToString().Equals(GensHash))
            {
                PaymentGatway_Response["Result"] = "Dummy";
                isPaymentByPass = false;
                isResponseVerified = false;
            }
            if (PaymentGatway_Response["MerchantModuleSessionID"].ToString() != SessionMerchantModuleSessionID || PaymentGatway_Response["PUN"].ToString() != SessionPUN)
            {
                PaymentGatway_Response["Result"] = "Dummy";
                isPaymentByPass = false;
                isResponseVerified = false;
            }
            // Success requires both checks to pass and Status to be "0000". The && stops Status
            // from being read when a check has already failed.
            if (isResponseVerified && PaymentGatway_Response["Status"].ToString().ToLower() == "0000")
            {
                // Add throws ArgumentException if the callback itself carried an Is_Success or
                // Result field, because all callback fields were copied into sortedResponse first.
                sortedResponse.Add(En_Payment_RS.Is_Success.ToString(), En_Payment_ResponseType.Success.ToString());
                sortedResponse.Add(En_Payment_RS.Result.ToString(), En_Payment_ResponseType.Success.ToString());
            }
            else
            {
                // The bypass branch sets only ResponseType; it adds neither Is_Success nor Result.
                if (isPaymentByPass)
                {
                    sortedResponse.Add("ResponseType", En_Payment_ResponseType.Success.ToString());
                }
                else
                {
                    sortedResponse.Add("ResponseType", En_Payment_ResponseType.UnSuccessFull.ToString());
                    if (PaymentGatway_Response.ContainsKey("Status"))
                    {
                        sortedResponse.Add(En_Payment_RS.Is_Success.ToString(), PaymentGatway_Response["Status"].ToString());
                        sortedResponse.Add(En_Payment_RS.Result.ToString(), PaymentGatway_Response["Status"].ToString());
                    }
                    // StatusMessage and ConfirmationID come through GetValueOrDefault, so a
                    // missing one prints as empty text. PUN and MerchantModuleSessionID are read
                    // directly, and local date and time are appended.
                    var UnSuccessMessage = ("Unsuccessful Transaction : " + PaymentGatway_Response.GetValueOrDefault("StatusMessage") + ", Reference ID : " + PaymentGatway_Response.GetValueOrDefault("ConfirmationID") + ", Payment ID :" + PaymentGatway_Response["PUN"].ToString() + ", Track ID : " + PaymentGatway_Response["MerchantModuleSessionID"].ToString() + " , " + DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToShortTimeString());
                    sortedResponse.Add("ResponseMessage", UnSuccessMessage);
                }
            }
            return new Dictionary<string, string>(sortedResponse);
        }

        /// <summary>
        /// Asks the gateway for the status of an earlier payment by its PUN. Returns the parsed
        /// reply plus outcome keys, or an empty dictionary when the call fails or the body is
        /// empty. PUN must not be null because it is trimmed.
        /// </summary>
        public Dictionary<string, string> PaymentInquiry(string PUN)
        {
            SortedDictionary<string, string> sortedResponseUnique = new SortedDictionary<string, string>(StringComparer.Ordinal);
            SortedDictionary<string, string> sortedResponse = new SortedDictionary<string, string>(StringComparer.Ordinal);
            string BankId = Shared.Value("Qpay_BankID").ToString().Trim();
            string MerchantId = Shared.Value("Qpay_MerchantID").ToString().Trim();
            string PaymentRefundURL = Shared.Value("Qpay_Refund&InquiryUrl").ToString().Trim();
            SortedDictionary<string, string> SortedRequest = new SortedDictionary<string, string>(StringComparer.Ordinal);
            SortedRequest.Add("Action", "14");
            SortedRequest.Add("MerchantID", MerchantId);
            SortedRequest.Add("BankID", BankId);
            SortedRequest.Add("OriginalPUN", PUN.Trim());
            SortedRequest.Add("Lang", "En");
            var GensHash = GenrateSecureHash(SortedRequest);
            string Output = string.Empty;
            string RequestURL = string.Empty;
            // Values are joined without URL encoding, in the same ordinal order the hash used, and
            // SecureHash is appended last:
            // Action=14&BankID=…&Lang=En&MerchantID=…&OriginalPUN=…&SecureHash=….
            foreach (KeyValuePair<string, string> values in SortedRequest)
            {
                RequestURL = RequestURL + values.Key + "=" + values.Value + "&";
            }
            RequestURL = RequestURL + "SecureHash=" + GensHash.ToString();
            ErrorLogBL.MyLog("QPay_PaymentInquiry_Request", RequestURL, "Qpay", "Log", null);
            HttpWebResponse Httpinfo = null;
            // All parameters travel in the query string of a POST that has no body.
            HttpWebRequest _HttpRequest = (HttpWebRequest)(WebRequest.Create(PaymentRefundURL + "?" + RequestURL.ToString()));
            _HttpRequest.Method = "POST";
            try
            {
                Httpinfo = (HttpWebResponse)_HttpRequest.GetResponse();
            }
            catch (Exception ex)
            {
                ErrorLogBL.MyLog("QPay_PaymentInquiry_Request", "Exception:" + ex.Message, "Qpay", "Log", ex);
            }
            if (Httpinfo != null)
            {
                using (StreamReader streamReader = new StreamReader(Httpinfo.GetResponseStream()))
                {
                    Output = streamReader.ReadToEnd();
                }
            }
            if (!string.IsNullOrEmpty(Output))
            {
                ErrorLogBL.MyLog("QPay_PaymentInquiry_Response", Output, "Qpay", "Log", null);
                // Each pair keeps only the text between the first and second '=', so "a=b=c"
                // stores "b". Pairs without '=' are skipped, and a repeated key makes Add throw.
                foreach (string values in Output.Split('&'))
                {
                    string[] Keyvalue = values.Split('=');
                    if (Keyvalue.Length > 1)
                    {
                        string Key = Keyvalue[0];
                        string Value = Keyvalue[1];
                        sortedResponse.Add(Key, Value);
                    }
                }
                // There are three outcomes. OriginalStatus "0000" sets Is_Success and ResponseType
                // to Success. A missing OriginalStatus sets Is_Success and Result to Failed. Any
                // other status sets both to UnSuccessFull.
                if (sortedResponse.ContainsKey("Response.OriginalStatus") && sortedResponse["Response.OriginalStatus"].ToString().ToLower() == "0000")
                {
                    sortedResponse.Add(En_Payment_RS.Is_Success.ToString(), En_Payment_ResponseType.Success.ToString());
                    sortedResponse.Add("ResponseType", En_Payment_ResponseType.Success.ToString());
                }
                else if (!sortedResponse.ContainsKey("Response.OriginalStatus"))
                {
                    sortedResponse.Add(En_Payment_RS.Is_Success.ToString(), En_Payment_ResponseType.Failed.ToString());
                    sortedResponse.Add(En_Payment_RS.Result.ToString(), En_Payment_ResponseType.Failed.ToString());
                }
                else
                {
                    sortedResponse.Add(En_Payment_RS.Is_Success.ToString(), En_Payment_ResponseType.UnSuccessFull.ToString());
                    sortedResponse.Add(En_Payment_RS.Result.ToString(), En_Payment_ResponseType.UnSuccessFull.ToString());
                }
            }
            return new Dictionary<string, string>(sortedResponse);
        }


        //Refund
        public Dictionary<string, string> Refund_Payment(string PUN, decimal amount)
        {
            //Required Parameter for Payment Request
            SortedDictionary<string, string> sortedResponse = new SortedDictionary<string, string>(StringComparer.Ordinal);
            // The refund amount is converted to hundredths, as in Payment_Request.
            decimal amountInput = amount * 100;
            string BankId = Shared.Value("Qpay_BankID").ToString().Trim();
            string MerchantId = Shared.Value("Qpay_MerchantID").ToString().Trim();
            string PaymentRefundURL = Shared.Value("Qpay_Refund&InquiryUrl").ToString().Trim();
            string CurrentRequestTime = DateTime.Now.ToString("ddMMyyyyHHmmss");
            Random rando = new Random();
            // The refund gets its own random PUN_1 in 1..1000000000, and the payment being
            // refunded is named by OriginalTransactionPaymentUniqueNumber_1.
            string PUN_ = (rando.Next(1000000000) + 1).ToString();
            SortedDictionary<string, string> SortedRequest = new SortedDictionary<string, string>(StringComparer.Ordinal);
            SortedRequest.Add("Action", "6");
            SortedRequest.Add("MerchantID", MerchantId);
            SortedRequest.Add("BankID", BankId);
            SortedRequest.Add("Amount_1", amountInput.ToString("0"));
            SortedRequest.Add("CurrencyCode", "634");
            SortedRequest.Add("PUN_1", PUN_);
            SortedRequest.Add("OriginalTransactionPaymentUniqueNumber_1", PUN.Trim());
            SortedRequest.Add("Lang", "En");
            SortedRequest.Add("TransactionRequestDate", CurrentRequestTime);
            // The hash covers the nine fields above in ordinal key order. The query string is then
            // built, sent and parsed exactly as in PaymentInquiry.
            var GensHash = GenrateSecureHash(SortedRequest);
            string Output = string.Empty;
            string RequestURL = string.Empty;
            foreach (KeyValuePair<string, string> values in SortedRequest)
            {
                RequestURL = RequestURL + values.Key + "=" + values.Value + "&";
            }
            RequestURL = RequestURL + "SecureHash=" + GensHash.ToString();
            ErrorLogBL.MyLog("QPay_RefundPayment_Request", RequestURL, "Qpay", "Log", null);
            HttpWebResponse Httpinfo = null;
            HttpWebRequest _HttpRequest = (HttpWebRequest)(WebRequest.Create(PaymentRefundURL + "?" + RequestURL.ToString()));
            _HttpRequest.Method = "POST";
            // Transport failures are logged and swallowed; an empty reply yields an empty
            // dictionary.
            try
            {
                Httpinfo = (HttpWebResponse)_HttpRequest.GetResponse();
            }
            catch (Exception ex)
            {
                ErrorLogBL.MyLog("QPay_RefundPayment_Request", "Exception:" + ex.Message, "Qpay", "Log", ex);
            }
            string ResponseUrl = string.Empty;
            if (Httpinfo != null)
            {
                using (StreamReader streamReader = new StreamReader(Httpinfo.GetResponseStream()))
                {
                    ResponseUrl = streamReader.ReadToEnd();
                }
            }
            if (!string.IsNullOrEmpty(ResponseUrl))
            {
                ErrorLogBL.MyLog("QPay_RefundPayment_Response", ResponseUrl, "Qpay", "Log", null);
                foreach (string values in ResponseUrl.Split('&'))
                {
                    string[] Keyvalue = values.Split('=');
                    if (Keyvalue.Length > 1)
                    {
                        string Key = Keyvalue[0];
                        string Value = Keyvalue[1];
                        sortedResponse.Add(Key, Value);
                    }
                }
                if (sortedResponse.ContainsKey("Response.Status_1"))
                {
                    // A Status_1 of "0000" or "5002" counts as success, and any other value as
                    // UnSuccessFull. Both branches copy Response.StatusMessage_1 into
                    // StatusMessage, and the indexer throws if that field is absent.
                    if (sortedResponse["Response.Status_1"] == "0000" || sortedResponse["Response.Status_1"] == "5002")
                    {
                        sortedResponse.Add(En_Payment_RS.Is_Success.ToString(), En_Payment_ResponseType.Success.ToString());
                        sortedResponse.Add("StatusMessage", sortedResponse["Response.StatusMessage_1"].ToString());
                    }
                    else
                    {
                        sortedResponse.Add(En_Payment_RS.Is_Success.ToString(), En_Payment_ResponseType.UnSuccessFull.ToString());
                        sortedResponse.Add("StatusMessage", sortedResponse["Response.StatusMessage_1"].ToString());
                    }
                }
                else
                {
                    // Without Response.Status_1, the unsuffixed Response.StatusMessage is copied
                    // instead, and it must also be present.
                    sortedResponse.Add(En_Payment_RS.Is_Success.ToString(), En_Payment_ResponseType.UnSuccessFull.ToString());
                    sortedResponse.Add("StatusMessage", sortedResponse["Response.StatusMessage"].ToString());
                }
            }
            return new Dictionary<string, string>(sortedResponse);
        }
    }
}
