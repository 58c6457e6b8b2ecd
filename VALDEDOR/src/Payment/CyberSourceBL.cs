using TalviNex;
using ObbeMex;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace VALDEDOR.Payment
{
    /// <summary>
    /// CyberSource hosted checkout (Secure Acceptance): the signed form the Payment view posts to
    /// CyberSource_API. Fields named in signed_field_names are signed with HMAC-SHA256 under
    /// CyberSource_SecretKey; CyberSource_ProfileId, CyberSource_AccessKey and CyberSource_Currency
    /// name the merchant. MDD[n] goes as merchant_defined_data{n} when set.
    /// </summary>
    public class CyberSourceBL
    {
        decimal _amount;
        public string[] MDD = new string[101];

        public CyberSourceBL(decimal amount, En_STP_Module currentModule)
        {
            _amount = amount;
        }

        /// <summary>
        /// The signed request; CyberSource posts its answer back to CyberSource/Receipt. On failure
        /// it returns the fields gathered so far.
        /// </summary>
        public IDictionary<string, string> Payment_Request(decimal servicefees = 0, En_STP_Module en_stpmodule = En_STP_Module.Default)
        {
            Dictionary<string, string> paymentRequest = new Dictionary<string, string>();
            _amount = PGPaymentCalculation.GetPGCalculatedAmt(En_PaymentGateWay.CYBERSOURCE.ToString(), _amount, servicefees, en_stpmodule);
            try
            {
                var request = STPSessionHelper.HttpContextHelper.Current.Request;
                paymentRequest = new Dictionary<string, string>
                {
                    { "access_key", Shared.Value("CyberSource_AccessKey") },
                    { "profile_id", Shared.Value("CyberSource_ProfileId") },
                    { "transaction_uuid", Guid.NewGuid().ToString() },
                    { "signed_date_time", DateTime.UtcNow.ToString("yyyy-MM-dd'T'HH:mm:ss'Z'", CultureInfo.InvariantCulture) },
                    { "locale", "en" },
                    { "transaction_type", "sale" },
                    { "reference_number", DateTime.Now.Ticks.ToString() },
                    { "amount", _amount.ToString("0.00", CultureInfo.InvariantCulture) },
                    { "currency", Shared.Value("CyberSource_Currency") },
                    { "override_custom_receipt_page", request.Scheme + "://" + request.Host + "/CyberSource/Receipt" }
                };
                for (int i = 1; i < MDD.Length; i++)
                {
                    if (!string.IsNullOrEmpty(MDD[i]))
                    {
                        paymentRequest.Add("merchant_defined_data" + i, MDD[i]);
                    }
                }
                paymentRequest.Add("unsigned_field_names", "");
                paymentRequest.Add("signed_field_names", string.Join(",", paymentRequest.Keys.Append("signed_field_names")));
                paymentRequest.Add("signature", Sign(paymentRequest));
                return paymentRequest;
            }
            catch (Exception ex)
            {
                ErrorLogBL.MyLog("CyberSource_Payment_Request", "Exception:" + ex.Message, "CyberSource", "Log", ex);
                return paymentRequest;
            }
        }

        /// <summary>
        /// CyberSource's answer posted to CyberSource/Receipt: paid when its decision is ACCEPT and
        /// its signature is that of the fields it names in signed_field_names, signed as the
        /// request is (Sign); else, or when it can't be read, not paid.
        /// </summary>
        public static bool Payment_Response(IDictionary<string, string> fields)
        {
            try
            {
                return fields.TryGetValue("decision", out string decision) && decision == "ACCEPT" && fields.TryGetValue("signature", out string signature) && signature == Sign(fields);
            }
            catch (Exception ex)
            {
                ErrorLogBL.MyLog("CyberSource_Payment_Response", "Exception:" + ex.Message, "CyberSource", "Log", ex);
                return false;
            }
        }

        private static string Sign(IDictionary<string, string> fields)
        {
            string data = string.Join(",", fields["signed_field_names"].Split(',').Select(name => name + "=" + fields[name]));
            using HMACSHA256 hmac = new HMACSHA256(Encoding.UTF8.GetBytes(Shared.Value("CyberSource_SecretKey")));
            return Convert.ToBase64String(hmac.ComputeHash(Encoding.UTF8.GetBytes(data)));
        }
    }
}
