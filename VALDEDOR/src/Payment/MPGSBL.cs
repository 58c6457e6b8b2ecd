/*
 * Opens a hosted-checkout session with the MPGS payment gateway, whose base URL, merchant id and
 * password come from ObbeMex.Shared settings. Each method builds an INITIATE_CHECKOUT request from
 * the caller's parameter dictionary, posts it with Basic authentication on a new HttpClient, logs
 * request and reply through DBService.GenerateLog and returns the reply parsed into a dictionary.
 * Checkout asks for a PURCHASE and INITIATECHECKOUTforVERIFY for a VERIFY. An empty parameter set
 * or any exception yields a dictionary holding only IsSuccess false.
 */
using Newtonsoft.Json;
using TalviNex;
using ZentaVik;
using ObbeMex;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Security.Cryptography;
using System.Text;
using STPSessionHelper;
using Microsoft.AspNetCore.Http;
using System.Net.Http.Json;

namespace VALDEDOR.Payment
{
    public class MPGSBL
    {
        /// <summary>
        /// Expects the keys redirecturl, pg_paidAmount, cartid and en_stp_module; a missing one
        /// throws KeyNotFoundException, which the catch turns into the IsSuccess false result.
        /// </summary>
        public static Dictionary<string, object> Checkout(Dictionary<string, object> PgParameters)
        {
            // Nothing sets this to true: a call that reaches the gateway returns the gateway's
            // reply instead, and every other path returns IsSuccess false.
            bool success = false;
            Dictionary<string, object> output = new();

            // Used only for the merchant name in the request.
            var portalSetting = PortalSettingsBL.PortalSettings_User("");

            // A missing or empty setting becomes "", so the URL and the credentials below are
            // built even when the settings are absent.
            string _MPGS_MerchantId = string.IsNullOrEmpty(ObbeMex.Shared.Value("MPGS_MerchantId")) ? "" : ObbeMex.Shared.Value("MPGS_MerchantId");
            string _MPGS_Password = string.IsNullOrEmpty(ObbeMex.Shared.Value("MPGS_Password")) ? "" : ObbeMex.Shared.Value("MPGS_Password");
            string _MPGS_URL = string.IsNullOrEmpty(ObbeMex.Shared.Value("MPGS_URL")) ? "" : ObbeMex.Shared.Value("MPGS_URL");
            var results = string.Empty;
            // Gives <MPGS_URL>/api/rest/version/100/merchant/<MPGS_MerchantId>/session, with API
            // version 100 fixed in the path.
            string url = _MPGS_URL + "/api/rest/version/100/merchant/" + _MPGS_MerchantId + "/session";

            string[] APIURL = url.Split("/");
            // The last path segment, always "session" here, is passed to every log entry this
            // method writes.
            string APIEND = APIURL.Last();
            try
            {
                if (PgParameters != null && PgParameters.Keys.Count > 0)
                {
                    // The return address is the current request's scheme and host plus the
                    // redirecturl path, for example "https" + "://" + host + "/pay/done", so it
                    // follows whatever host the user called.
                    string ReturnURL = HttpContextHelper.Current.Request.Scheme + "://" + HttpContextHelper.Current.Request.Host.ToString() + PgParameters["redirecturl"];

                    HttpClient client = new HttpClient();
                    // Falls back to OBVATOStaticData.Currency_Default when the setting is missing
                    // or empty.
                    string CurrencyCode = !string.IsNullOrEmpty(ObbeMex.Shared.Value("Currency_Default")) ? ObbeMex.Shared.Value("Currency_Default") : OBVATOStaticData.Currency_Default;

                    // HTTP Basic credentials of the form "merchant.<id>:<password>",
                    // base64-encoded from ASCII bytes, so any non-ASCII character in either value
                    // is sent as '?'.
                    var authenticationString = Convert.ToBase64String(Encoding.ASCII.GetBytes("merchant." + _MPGS_MerchantId + ":" + _MPGS_Password));
                    client.DefaultRequestHeaders.Add("Authorization", "Basic " + authenticationString);

                    // Json.NET serializes this anonymous object with its property names exactly as
                    // written, so their case and nesting form the request body the gateway reads.
                    var instance = new
                    {
                        apiOperation = "INITIATE_CHECKOUT",
                        checkoutMode = "WEBSITE",
                        interaction = new
                        {
                            operation = "PURCHASE",
                            merchant = new
                            {
                                name = portalSetting.CompanyName,
                                url = ReturnURL
                            },
                            returnUrl = ReturnURL
                        },
                        order = new
                        {
                            currency = CurrencyCode,
                            amount = PgParameters["pg_paidAmount"],
                            id = PgParameters["cartid"],
                            description = PgParameters["en_stp_module"]
                        }
                    };
                    // From here on results holds the request body, so a failure after this line
                    // logs the request, while an earlier failure logs an empty string.
                    results = JsonConvert.SerializeObject(instance);
                    var requestContent = new StringContent(results, System.Text.Encoding.UTF8, "application/json");

                    // Blocks on the async calls. PostAsync doesn't throw on an HTTP error status,
                    // so an error reply is logged with Success status and handed back like any
                    // other reply.
                    HttpResponseMessage response = client.PostAsync(url, requestContent).Result;
                    string responseString = response.Content.ReadAsStringAsync().Result;
                    DBService.GenerateLog(results, responseString, 0, En_ExecutionStatus.Success.ToString(), En_STP_Module.PG_OPERATION.ToString(), En_Provider.MPGS.ToString(), APIEND);

                    // The reply must be a JSON object; anything else makes DeserializeObject
                    // throw, which lands in the catch below.
                    return JsonConvert.DeserializeObject<Dictionary<string, object>>(responseString.ToString());

                }
            }
            catch (Exception ex)
            {
                // Logs only the exception message, together with the request body if it was built.
                DBService.GenerateLog(results, ex.Message, 0, En_ExecutionStatus.Failure.ToString(), En_STP_Module.PG_OPERATION.ToString(), En_Provider.MPGS.ToString(), APIEND);
                success = false;
            }
            output.Add("IsSuccess", success);
            return output;

        }

        /// <summary>
        /// Same flow as Checkout, needing the same four parameter keys; only interaction.operation
        /// differs, VERIFY instead of PURCHASE.
        /// </summary>
        public static Dictionary<string, object> INITIATECHECKOUTforVERIFY(Dictionary<string,object> PgParameters)
        {
            bool success = false;
            Dictionary<string, object> output = new Dictionary<string, object>();

            var _vw_PortalSettings = PortalSettingsBL.PortalSettings_User("");
            string _MPGS_MerchantId = string.IsNullOrEmpty(ObbeMex.Shared.Value("MPGS_MerchantId")) ? "" : ObbeMex.Shared.Value("MPGS_MerchantId");
            string _MPGS_Password = string.IsNullOrEmpty(ObbeMex.Shared.Value("MPGS_Password")) ? "" : ObbeMex.Shared.Value("MPGS_Password");
            string _MPGS_URL = string.IsNullOrEmpty(ObbeMex.Shared.Value("MPGS_URL")) ? "" : ObbeMex.Shared.Value("MPGS_URL");
            var results = string.Empty;
            string url = _MPGS_URL + "/api/rest/version/100/merchant/" + _MPGS_MerchantId + "/session";

            string[] APIURL = url.Split("/");
            string APIEND = APIURL.Last();
            try
            {
                if (PgParameters != null && PgParameters.Keys.Count > 0)
                {
                    string ReturnURL = HttpContextHelper.Current.Request.Scheme + "://" + HttpContextHelper.Current.Request.Host.ToString() + PgParameters["redirecturl"];

                    HttpClient client = new HttpClient();
                    string CurrencyCode = !string.IsNullOrEmpty(ObbeMex.Shared.Value("Currency_Default")) ? ObbeMex.Shared.Value("Currency_Default") : OBVATOStaticData.Currency_Default;

                    var authenticationString = Convert.ToBase64String(Encoding.ASCII.GetBytes("merchant." + _MPGS_MerchantId + ":" + _MPGS_Password));
                    client.DefaultRequestHeaders.Add("Authorization", "Basic " + authenticationString);

                    var instance = new
                    {
                        apiOperation = "INITIATE_CHECKOUT",
                        checkoutMode = "WEBSITE",
                        interaction = new
                        {
                            operation = "VERIFY",
                            merchant = new
                            {
                                name = _vw_PortalSettings.CompanyName,
                                url = ReturnURL
                            },
                            returnUrl = ReturnURL
                        },
                        order = new
                        {
                            currency = CurrencyCode,
                            amount = PgParameters["pg_paidAmount"],
                            id = PgParameters["cartid"],
                            description = PgParameters["en_stp_module"]
                        }
                    };
                    results = JsonConvert.SerializeObject(instance);
                    var requestContent = new StringContent(results, System.Text.Encoding.UTF8, "application/json");

                    HttpResponseMessage response = client.PostAsync(url, requestContent).Result;
                    string responseString = response.Content.ReadAsStringAsync().Result;
                    DBService.GenerateLog(results, responseString, 0, En_ExecutionStatus.Success.ToString(), En_STP_Module.PG_OPERATION.ToString(), En_Provider.MPGS.ToString(), APIEND);

                    return JsonConvert.DeserializeObject<Dictionary<string, object>>(responseString.ToString());

                }
            }
            catch (Exception ex)
            {
                // Failures are logged as in Checkout, and the method then returns IsSuccess false.
                DBService.GenerateLog(results, ex.Message, 0, En_ExecutionStatus.Failure.ToString(), En_STP_Module.PG_OPERATION.ToString(), En_Provider.MPGS.ToString(), APIEND);
                success = false;
            }
            output.Add("IsSuccess", success);
            return output;

        }
    }
}
