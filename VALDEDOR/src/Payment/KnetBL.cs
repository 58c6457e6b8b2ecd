/*
 * Builds the Knet hosted-payment redirect URL and decodes the gateway's reply. Checkout_Request
 * assembles a query string of credentials, amount and track id. It logs that string with the
 * password masked, then passes it through EncryptUrlParams, which AES-encrypts it with the
 * terminal resource key and hex-encodes the cipher bytes as trandata. GetPaymentStatus reverses
 * that path: it turns the returned hex trandata into base64, decrypts it with the same key through
 * Decrypt_AES_BCB_128, merges the name=value pairs into the caller's dictionary and adds standard
 * ResponseType, Status and Paid entries. Both directions build their cipher through CreateAes, so
 * key, IV, mode and padding always match.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Linq;
using System.IO;
using System.Security.Cryptography;
using TalviNex;
using System.Net;

namespace VALDEDOR.Payment
{
	public class KnetBL
	{
        /// <summary>
        /// Reads the transport id, password and API URL from configuration and returns a one-entry
        /// dictionary whose Knet_PaymentUrl holds the full redirect URL; any exception is logged
        /// and rethrown, so callers never receive a partial dictionary.
        /// </summary>
        public static Dictionary<string, string> Checkout_Request(Dictionary<string, dynamic> PgParameters)
        {
            Dictionary<string, string> dctKnet = new Dictionary<string, string>();

            try
            {
                string id = ObbeMex.Shared.Value("Knet_TranportalId");
                string password = ObbeMex.Shared.Value("Knet_TranportalPwd");
                string knetPaymentApiUrl = ObbeMex.Shared.Value("Knet_PaymentApiUrl");

                string LangId = "USA";

                string responseURL = PgParameters["success_url"].ToString();
                string CartId = PgParameters["cartid"].ToString();
                // The upper bound of Next is exclusive, so the suffix runs from 0 to 9998 with no
                // zero padding; for example, cart 1005 can become 1005_42, and a retried cart
                // usually gets a new track id.
                string random = new Random().Next(0000, 9999).ToString();
                CartId = CartId + "_" + random;

                decimal amt = (decimal)PgParameters["pg_paidAmount"];
                string Format = ObbeMex.Shared.Value("Currency_DecimalDigit_Format").ToString();
                if (string.IsNullOrEmpty(Format))
                {
                    Format = "0.00";
                }
                // Rounds the amount to the configured digits by formatting it and parsing it back;
                // with the default 0.00, 12.3456 becomes 12.35, which the request below then
                // writes as 12.350 through the 0.000 pattern.
                amt = Convert.ToDecimal(amt.ToString(Format));

                // Action 1 and currency code 414 are fixed values, and the same success URL serves
                // as both responseURL and errorURL, so one handler receives every outcome; every
                // pair, including the last, ends with '&'.
                string paypageRequestClearText = (string.Format("id={0}&", id) +
                       string.Format("password={0}&", password) +
                       string.Format("action={0}&", "1") +
                       string.Format("langid={0}&", LangId) +
                       string.Format("currencycode={0}&", 414) +
                       string.Format("amt={0:0.000}&", amt) +
                       string.Format("responseURL={0}&", responseURL) +
                       string.Format("errorURL={0}&", responseURL) +
                       string.Format("trackid={0}&", CartId) +
                       string.Format("udf1={0}&", "") +
                       string.Format("udf2={0}&", "") +
                       string.Format("udf3={0}&", "") +
                       string.Format("udf4={0}&", "") +
                       string.Format("udf5={0}&", ""));

                // The password pair is replaced before logging, so this log entry shows *****
                // instead of the password.
                ErrorLogBL.MyLog("Checkout_Request", paypageRequestClearText.Replace(string.Format("password={0}&", password), "password=*****&"), "Knet", "Log");

                string Encryptedvalue = EncryptUrlParams(paypageRequestClearText);

                // The encrypted blob is followed by unencrypted tranportalId and URL pairs;
                // postUrl appends trandata with '&', so Knet_PaymentApiUrl must already contain a
                // query string.
                string clearText = string.Format("{0}&tranportalId={1}&responseURL={2}&errorURL={3}", Encryptedvalue, id, responseURL, responseURL);
                String postUrl = knetPaymentApiUrl + "&trandata=" + clearText;

                ErrorLogBL.MyLog("Checkout_Response", postUrl, "Knet", "Log");

                dctKnet.Add("Knet_PaymentUrl", postUrl);

            }
            catch (Exception ex)
            {
                ErrorLogBL.MyLog("Knet_Checkout_Request", "Exception-" + ex.Message, "Knet", "Log", ex);
                throw;
            }
            return dctKnet;
        }

        /// <summary>
        /// Mutates and returns the caller's dictionary: the decrypted pairs are merged in and the
        /// three standard keys are added. Without a trandata entry, the decrypt step runs on empty
        /// input; any exception is logged and rethrown.
        /// </summary>
        public static Dictionary<string, string> GetPaymentStatus(Dictionary<string, string> paymentResponse)
        {
            try
            {
                string terminalResourceKey = ObbeMex.Shared.Value("Knet_TerminalResourceKey");
                string encryptedRequest = string.Empty;

                if (paymentResponse.ContainsKey("trandata"))
                {
                    encryptedRequest = paymentResponse["trandata"];
                }

                // trandata arrives as hex text, mirroring the hex output of EncryptUrlParams; it
                // is converted to base64 because Decrypt_AES_BCB_128 takes base64 input, and
                // non-hex or odd-length text throws here.
                string test = Convert.ToBase64String(Convert.FromHexString(encryptedRequest));
                string paypageResponse = Decrypt_AES_BCB_128(test, terminalResourceKey);
                
                ErrorLogBL.MyLog("Knet_GetPaymentStatus", paypageResponse, "Knet", "Log");

                string[] pageResponse = paypageResponse.Split("&");

                // Values already in the dictionary win, and a key that is already present is only
                // filled in when its current value is empty. A token without '=' becomes a key
                // with an empty value. A token with more than one '=' keeps only its key, so
                // 'ref=a=b' stores ref with an empty value.
                foreach (string keyValue in pageResponse)
                {
                    string key = keyValue;
                    string value = "";
                    if (!keyValue.Contains("=") && !paymentResponse.ContainsKey(key))
                    {
                        paymentResponse.Add(key, value);
                    }
                    else
                    {
                        string[] str = keyValue.Split("=");
                        key = str[0];
                        if (str.Length == 2)
                        {
                            value = str[1];
                        }

                        if (!paymentResponse.ContainsKey(key))
                        {
                            paymentResponse.Add(key, value);
                        }
                        else
                        {
                            if (string.IsNullOrEmpty(paymentResponse[key].ToString()))
                            {
                                paymentResponse[key] = value;
                            }
                        }
                    }
                }

                // Mapping Knet response with standard response format values

                if (paymentResponse.ContainsKey("result"))
                {
                    // Only an exact, case-sensitive CAPTURED counts as success; any other result
                    // maps to error, while Status and Paid still carry the gateway's result text.
                    // Add throws if a standard key is already present, and the catch then logs and
                    // rethrows.
                    if (paymentResponse["result"] == "CAPTURED")
                    {
                        paymentResponse.Add(En_Payment_RS.ResponseType.ToString(), En_Payment_ResponseType.success.ToString());
                        paymentResponse.Add(En_Payment_RS.Status.ToString(), paymentResponse["result"].ToString());
                        paymentResponse.Add(En_Payment_RS.Paid.ToString(), paymentResponse["result"].ToString());
                    }
                    else
                    {
                        paymentResponse.Add(En_Payment_RS.ResponseType.ToString(), En_Payment_ResponseType.error.ToString());
                        paymentResponse.Add(En_Payment_RS.Status.ToString(), paymentResponse["result"].ToString());
                        paymentResponse.Add(En_Payment_RS.Paid.ToString(), paymentResponse["result"].ToString());
                    }
                }
                else
                {
                    // A reply with no result pair is reported as an error, with fixed Failed and
                    // Fail values.
                    paymentResponse.Add(En_Payment_RS.ResponseType.ToString(), En_Payment_ResponseType.error.ToString());
                    paymentResponse.Add(En_Payment_RS.Status.ToString(), "Failed");
                    paymentResponse.Add(En_Payment_RS.Paid.ToString(), "Fail");
                }

            }
            catch (Exception ex)
            {
                ErrorLogBL.MyLog("Knet_GetPaymentStatus", "Exception-" + ex.Message, "Knet", "Log", ex);
                throw;
            }
            return paymentResponse;
        }

        /// <summary>
        /// The UTF-8 bytes of the key serve as both key and IV, so the key string must encode to
        /// exactly 16 bytes, the AES block size the IV requires; this makes the cipher AES-128 in
        /// CBC mode with PKCS7 padding.
        /// </summary>
        private static AesManaged CreateAes(string key)
        {
            byte[] keyBytes = Encoding.UTF8.GetBytes(key);
            return new AesManaged
            {
                Key = keyBytes,
                IV = keyBytes,
                Mode = CipherMode.CBC,
                Padding = PaddingMode.PKCS7,
            };
        }
        /// <summary>
        /// Returns the cipher bytes as base64. The StreamWriter (UTF-8 without BOM) must be
        /// disposed before ToArray, because closing it closes the CryptoStream, which writes the
        /// final padded block; ToArray still works on the closed MemoryStream.
        /// </summary>
        private static string Encrypt_AES_BCB_128(string text, string key)
        {
            using (var aes = CreateAes(key))
            {
                ICryptoTransform cryptoTransform = aes.CreateEncryptor();
                using (MemoryStream data = new MemoryStream())
                {
                    using (CryptoStream cs = new CryptoStream(data, cryptoTransform, CryptoStreamMode.Write))
                    {
                        using (StreamWriter writer = new StreamWriter(cs))
                        {
                            writer.Write(text);
                        }
                        return Convert.ToBase64String(data.ToArray());
                    }
                }
            }
        }
        /// <summary>
        /// Expects base64 cipher text produced with the same key; the reader decodes the plaintext
        /// as UTF-8, and invalid padding raises a CryptographicException.
        /// </summary>
        public static string Decrypt_AES_BCB_128(string text, string key)
        {
            using (var aes = CreateAes(key))
            {
                ICryptoTransform cryptoTransform = aes.CreateDecryptor();
                using (MemoryStream data = new MemoryStream(Convert.FromBase64String(text)))
                {
                    using (CryptoStream cs = new CryptoStream(data, cryptoTransform, CryptoStreamMode.Read))
                    {
                        using (StreamReader reader = new StreamReader(cs))
                        {
                            return reader.ReadToEnd();
                        }
                    }
                }
            }
        }

        private static string EncryptUrlParams(string clearTextParams)
        {
            string terminalResourceKey = ObbeMex.Shared.Value("Knet_TerminalResourceKey");
            // The base64 from the encryptor is turned back into bytes and written as uppercase hex
            // without dashes, so bytes 0A FF give 0AFF; hex is already URL-safe, so UrlEncode
            // leaves it unchanged.
            string clearText = WebUtility.UrlEncode(BitConverter.ToString(Convert.FromBase64String(Encrypt_AES_BCB_128(clearTextParams, terminalResourceKey))).Replace("-", ""));
            return clearText;
        }
    }
}
