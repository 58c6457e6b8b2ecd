/*
 * Builds signed redirect URLs for a hosted card-payment gateway and checks the signed response
 * that comes back. Payment_Request stores the merchant reference in the request session, collects
 * the vpc_ fields in ordinal key order, and appends an uppercase HMAC-SHA256 of the
 * "key=value&..." string. Payment_Response rebuilds that string from the returned fields,
 * recomputes the HMAC with the same configured secret, and checks that the returned reference
 * matches the one saved in the session. It then returns the fields plus ResponseType, PG_Status
 * and sometimes ResponseMessage. A response is checked against whichever reference the session
 * saved last, so Payment_Request must run first in the same session.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using TalviNex;
using ZentaVik;
using ObbeMex;
using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Security.Cryptography;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using Microsoft.AspNetCore.Http.Features;
using Microsoft.VisualBasic;
using STPSessionHelper;
using Microsoft.AspNetCore.Http;
using System.Net.Http.Json;
using System.Runtime.CompilerServices;
using Microsoft.CSharp.RuntimeBinder;

namespace VALDEDOR.Payment
{
    /// <summary>
    /// Holds no fields; every call reads its configuration through ObbeMex.Shared.Value and shares
    /// state only through the session key "sess_MerchantRef".
    /// </summary>
    public class MIGS_PG_Service
    {
        /// <summary>
        /// Maps a vpc_TxnResponseCode to readable text. An empty code gives "Unknown", and any code
        /// not listed gives "Unable to be determined". A null argument throws on Length, which
        /// Payment_Response's catch turns into a null result.
        /// </summary>
        string getResponseDescription(string vResponseCode)
        {
            string result = "Unknown";
            if (vResponseCode.Length > 0) {
                switch (vResponseCode) {
                    case "0":
                        result = "Transaction Successful";
                        break;
                    case "1":
                        result = "Transaction Declined";
                        break;
                    case "2":
                        result = "Bank Declined Transaction";
                        break;
                    case "3":
                        result = "No Reply from Bank";
                        break;
                    case "4":
                        result = "Expired Card";
                        break;
                    case "5":
                        result = "Insufficient Funds";
                        break;
                    case "6":
                        result = "Error Communicating with Bank";
                        break;
                    case "7":
                        result = "Payment Server detected an error";
                        break;
                    case "8":
                        result = "Transaction Type Not Supported";
                        break;
                    case "9":
                        result = "Bank declined transaction (Do not contact Bank)";
                        break;
                    case "A":
                        result = "Transaction Aborted";
                        break;
                    case "B":
                        result = "Transaction Declined - Contact the Bank";
                        break;
                    case "C":
                        result = "Transaction Cancelled";
                        break;
                    case "D":
                        result = "Deferred transaction has been received and is awaiting processing";
                        break;
                    case "F":
                        result = "3-D Secure Authentication failed";
                        break;
                    case "I":
                        result = "Card Security Code verification failed";
                        break;
                    case "L":
                        result = "Shopping Transaction Locked (Please try the transaction again later)";
                        break;
                    case "N":
                        result = "Cardholder is not enrolled in Authentication scheme";
                        break;
                    case "P":
                        result = "Transaction has been received by the Payment Adaptor and is being processed";
                        break;
                    case "R":
                        result = "Transaction was not processed - Reached limit of retry attempts allowed";
                        break;
                    case "S":
                        result = "Duplicate SessionID";
                        break;
                    case "T":
                        result = "Address Verification Failed";
                        break;
                    case "U":
                        result = "Card Security Code Failed";
                        break;
                    case "V":
                        result = "Address Verification and Card Security Code Failed";
                        break;
                    default:
                        result = "Unable to be determined";
                        break;
                }
            }
            return result;
        }

        /// <summary>
        /// Despite its name, computes an HMAC-SHA256, not MD5. The key is the configured secret
        /// read as hex, and the input is the ASCII bytes of RawData. Any character outside ASCII is
        /// encoded as '?', so both sides must sign ASCII text.
        /// </summary>
        private string CreateMD5Signature(string RawData)
        {
            string hexHashString = ObbeMex.Shared.Value("Migs_SecureSecret");
            byte[] hexHashStringInBytes = new byte[hexHashString.Length / 2];
            string result = "";
            // Reads two hex characters per key byte, so a secret of 2n characters gives an n-byte
            // key. An odd trailing character is ignored, and a non-hex pair throws
            // FormatException.
            for (int i = 0; i < hexHashString.Length / 2; i++)
                hexHashStringInBytes[i] = (byte)int.Parse(hexHashString.Substring(i * 2, 2), System.Globalization.NumberStyles.HexNumber);
            HMACSHA256 hasher = new HMACSHA256(hexHashStringInBytes);
            byte[] rawHashResult = hasher.ComputeHash(ASCIIEncoding.ASCII.GetBytes(RawData));
            result = "";
            // Each of the 32 hash bytes becomes two lowercase hex digits, 64 characters in all,
            // which are then uppercased.
            foreach (byte b in rawHashResult)
                result += b.ToString("x2");
            // Payment_Response compares against this value with a case-sensitive Equals, so the
            // gateway's hash must also be uppercase hex.
            return result.ToUpper();
        }
        /// <summary>
        /// Returns the full redirect URL, or "" if building it throws. The parameters
        /// is_Migs_SF_Apply, ServiceFee and en_stp_module are accepted but not read here.
        /// </summary>
        public string Payment_Request(decimal mAmount, string TransactionReference, string orderInfo, string returnURL, bool is_Migs_SF_Apply = true, decimal ServiceFee = 0, En_STP_Module en_stp_module = En_STP_Module.PG_Unknown)
        {
            // Payment_Response compares the returned vpc_MerchTxnRef with this value. Starting a
            // second payment in the same session replaces it.
            STPSessionHelper.HttpContextHelper.Current.Session.SetString("sess_MerchantRef", TransactionReference);
  
            string AmountMultiplyBy = ObbeMex.Shared.Value("Migs_AmountMultiplyBy");
            int AmountMultiplyByNum = 1;
            if (string.IsNullOrEmpty(AmountMultiplyBy)){
                AmountMultiplyBy = "100";
            }
            // Runs outside the try, so a non-numeric Migs_AmountMultiplyBy value throws to the
            // caller instead of returning "".
            AmountMultiplyByNum = Convert.ToInt32(AmountMultiplyBy);
            // The amount is sent in minor units. With the default multiplier 100, 12.50 becomes
            // 1250, and ToString("0") below writes it with no decimal places.
            decimal PaymentAmount = mAmount * AmountMultiplyByNum;
            string secureSecret = ObbeMex.Shared.Value("Migs_SecureSecret");
            string migs_API = ObbeMex.Shared.Value("Migs_API");
            string migs_AccessCode = ObbeMex.Shared.Value("Migs_AccessCode");
            string migsMerchant = ObbeMex.Shared.Value("Migs_Merchant");
            // VPCStringComparer keeps the keys in ordinal order. Capitals sort before lowercase
            // and "vpc_AccessCode" comes before "vpc_Amount" because 'c' is less than 'm'. Add
            // throws if a key is repeated.
            SortedList parameters = new SortedList(new VPCStringComparer());
            parameters.Add("vpc_Version", "1");
            parameters.Add("vpc_Command", "pay");
            parameters.Add("vpc_AccessCode", migs_AccessCode);
            parameters.Add("vpc_MerchTxnRef", TransactionReference);
            parameters.Add("vpc_Merchant", migsMerchant);
            parameters.Add("vpc_OrderInfo", orderInfo);
            parameters.Add("vpc_Amount", PaymentAmount.ToString("0"));

            // The return address is absolute, built from the current request's scheme and host, so
            // returnURL must be a path starting with "/".
            string p_returnURL = STPSessionHelper.HttpContextHelper.Current.Request.Scheme + "://" + STPSessionHelper.HttpContextHelper.Current.Request.Host.ToString() + returnURL;
            parameters.Add("vpc_ReturnURL", p_returnURL);
            parameters.Add("vpc_Locale", "en");

            try
            {
                string redirectUrl = migs_API;
                string rawHashData = secureSecret;
                string delimiter = "?";
                foreach (DictionaryEntry item in parameters)
                {
                    // Keys and values are URL-encoded only in the URL. The signed string below
                    // uses the raw values.
                    redirectUrl = redirectUrl + delimiter + WebUtility.UrlEncode(item.Key.ToString()) + "=" + WebUtility.UrlEncode(item.Value.ToString());
                    delimiter = "&";
                    if (secureSecret.Length > 0)
                    {
                        rawHashData += item.Value.ToString();
                    }
                }

                // The fields are copied into a Dictionary and sorted again with
                // StringComparer.Ordinal. This gives the same order that Payment_Response uses
                // when it rebuilds the string.
                Dictionary<string, string> ssorted = new Dictionary<string, string>();
                foreach (DictionaryEntry pair in parameters)
                {
                    ssorted.Add(pair.Key.ToString(), pair.Value.ToString());
                }
                var normalSort = ssorted.OrderBy(x => x.Key, StringComparer.Ordinal);
                rawHashData = "";
                // Produces "vpc_AccessCode=...&vpc_Amount=1250&...". TrimStart drops the one
                // leading "&" left by the first item.
                normalSort.ToList().ForEach(x => rawHashData += "&" + x.Key.ToString() + "=" + x.Value.ToString());
                rawHashData = rawHashData.TrimStart('&');
                string r = "";
                // With an empty secret, the URL is returned unsigned, with no vpc_SecureHash or
                // vpc_SecureHashType.
                if (secureSecret.Length > 0)
                {
                    r = CreateMD5Signature(rawHashData);
                    redirectUrl = redirectUrl + delimiter + "vpc_SecureHash" + "=" + r;
                    redirectUrl = redirectUrl + delimiter + "vpc_SecureHashType" + "=SHA256";
                }

                return redirectUrl;
            }
            catch (Exception ex)
            {
                ZentaVik.Log.Error($"Error in Payment_Request amount {mAmount} Transaction Reference {TransactionReference} returnURL {returnURL}", ex);
                return "";
            }
        }
        /// <summary>
        /// Returns the response fields (minus vpc_SecureHash and vpc_SecureHashType) with status
        /// keys added, or null if anything throws. A missing vpc_SecureHash, vpc_MerchTxnRef or
        /// vpc_TxnResponseCode key, or an empty secret, ends up as a KeyNotFoundException and so
        /// null.
        /// </summary>
        public Dictionary<string, string> Payment_Response(Dictionary<string, string> PaymentGatway_Response, En_STP_Module Pg_en_stp_module = En_STP_Module.PG_Unknown)
        {
            // A session with no stored reference yields "", which cannot match a non-empty
            // returned reference.
            string sess_MerchantRef = (STPSessionHelper.HttpContextHelper.Current.Session.GetString("sess_MerchantRef") != null) ?
                    STPSessionHelper.HttpContextHelper.Current.Session.GetString("sess_MerchantRef") : "";
            Dictionary<string, string> success = new Dictionary<string, string>();
            string secureSecret = ObbeMex.Shared.Value("Migs_SecureSecret");
            string rawHashData = secureSecret; ;
            try
            {
                // When this flag is true, a declined code or a hash mismatch is still reported as
                // Success.
                bool is_VerifyPaymentByPassUserId = CommonBL.VerifyPaymentByPassUserId();
           
                Dictionary<string, string> normalSort = new Dictionary<string, string>();
                // Fields are copied only when the gateway sent a non-empty hash and the secret is
                // set. Otherwise success stays empty and the vpc_MerchTxnRef lookup below throws.
                if (PaymentGatway_Response["vpc_SecureHash"].Length > 0)
                {
                    foreach (var s in PaymentGatway_Response)
                    {
                        if (secureSecret.Length > 0 && s.Key != "vpc_SecureHash" && s.Key != "vpc_SecureHashType")
                        {
                          
                            rawHashData += s.Value;
                            success.Add(s.Key, s.Value);
                            normalSort.Add(s.Key, s.Value);
                        }
                    }
                }

                // Rebuilds the signed string exactly as Payment_Request did: ordinal key order,
                // raw values, joined with "&".
                var ssorted = normalSort.OrderBy(x => x.Key, StringComparer.Ordinal);
                rawHashData = "";
                ssorted.ToList().ForEach(x => rawHashData += "&" + x.Key.ToString() + "=" + x.Value.ToString());
                rawHashData = rawHashData.TrimStart('&'); 

                // The reference check comes before the hash check. On a mismatch, no HMAC is
                // computed and the result is Failure with a "Mismatch MerchTxnRef:" message.
                if (sess_MerchantRef == success["vpc_MerchTxnRef"])
                {
                    string normalSortMd5 = "";
                    if (secureSecret.Length > 0)
                    {
                        normalSortMd5 = CreateMD5Signature(rawHashData);
                        if(!string.IsNullOrEmpty(normalSortMd5) && !string.IsNullOrEmpty(sess_MerchantRef))
                        {
                            normalSortMd5 = CreateMD5Signature(rawHashData);
                        }

                        // Exact, case-sensitive comparison of the received hash with the
                        // recomputed uppercase HMAC.
                        if (PaymentGatway_Response["vpc_SecureHash"].Equals(normalSortMd5))
                        {
                            success.Add("PG_Status", getResponseDescription(success["vpc_TxnResponseCode"].ToString()));
                            // Only response code "0" counts as approved. Any other code is Success
                            // only through the bypass flag, and otherwise Failure, with the code's
                            // text as ResponseMessage.
                            if (success["vpc_TxnResponseCode"].ToString()=="0")
                            {
                                success.Add("ResponseType", En_Payment_ResponseType.Success.ToString());
                            }
                            else if (is_VerifyPaymentByPassUserId)
                            { 
                                success.Add("ResponseType", En_Payment_ResponseType.Success.ToString());
                            }
                            else
                            {
                                success.Add("ResponseType", En_Payment_ResponseType.Failure.ToString());
                                success.Add("ResponseMessage", getResponseDescription(success["vpc_TxnResponseCode"].ToString()));
                            }
                        
                        }
                        else
                        {
                            // Hash mismatch: PG_Status still reports the gateway's code, but
                            // without the bypass flag the result is Failure with a "Secure Hash
                            // does not match." message.
                            success.Add("PG_Status", getResponseDescription(success["vpc_TxnResponseCode"].ToString()));
                          
                            if (is_VerifyPaymentByPassUserId)
                            {
                                success.Add("ResponseType", En_Payment_ResponseType.Success.ToString());
                            }
                            else
                            {
                                success.Add("ResponseType", En_Payment_ResponseType.Failure.ToString());
                                success.Add("ResponseMessage", "Secure Hash does not match. " + getResponseDescription(success["vpc_TxnResponseCode"].ToString()));
                            }
                        }
                    }
                }
                else
                {
                    success.Add("ResponseType", En_Payment_ResponseType.Failure.ToString());
                    success.Add("ResponseMessage", "Mismatch MerchTxnRef:" + getResponseDescription(success["vpc_TxnResponseCode"].ToString()));
                    success.Add("PG_Status", getResponseDescription(success["vpc_TxnResponseCode"].ToString()));
                }
                return success;
            }
            catch (Exception ex)
            {
                ZentaVik.Log.Error("Error in Payment_Response", ex);
                // Callers get null, not an empty dictionary, on any exception, including missing
                // response keys.
                return null;
            }
        }
        
        /// <summary>
        /// Always multiplies by a fixed 100 (12.50 gives 1250). It does not read the
        /// Migs_AmountMultiplyBy setting that Payment_Request uses.
        /// </summary>
        public decimal Migs_Amount(decimal amount)
        {
            return amount * 100;
        }
    }
    /// <summary>
    /// Non-generic comparer for the SortedList of vpc_ parameter names.
    /// </summary>
    public class VPCStringComparer : IComparer
    {
        public int Compare(Object a, Object b)
        {
            // The same reference, or two nulls, compare equal. Otherwise a null sorts before any
            // value.
            if (a == b)
            {
                return 0;
            }
            if (a == null)
            {
                return -1;
            }
            if (b == null)
            {
                return 1;
            }

            string sa = a as string;
            string sb = b as string;

            // With CompareOptions.Ordinal, the result depends only on character codes, so the
            // "en-US" culture does not change the order.
            CompareInfo myComparator = CompareInfo.GetCompareInfo("en-US");
            if (sa != null && sb != null)
            {
                return myComparator.Compare(sa, sb, CompareOptions.Ordinal);
            }
            else
            {
                // Keys that are not strings cannot be ordered, so adding one to the SortedList
                // throws here.
                throw new ArgumentException("a and b should be strings.");
            }
        }
    }

}
