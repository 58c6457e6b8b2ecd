/*
 * Starts a card payment through a gateway plugin and later judges the gateway's callback for the
 * same session. Payment_Request reads settings, picks the test or live resource folder, fills the
 * plugin's request fields, and runs PaymentInit. On success it returns the payment page URL and
 * saves the payment ID, return URL and order ID in the session key BenefitTrackId.
 * Payment_Response must run later in that same session: it reads and removes that key, checks it
 * against the callback's UDF1 and PaymentID, and returns a copy of the callback with a
 * ResponseType added.
 */
using System;
using System.Collections.Generic;
using Microsoft.AspNetCore.Http;
using STPSessionHelper;
using ZentaVik;

namespace VALDEDOR.Payment
{
    public class BenefitBL
    {
        /// <summary>
        /// This method used to Process for Payment request used in Benefit
        /// </summary>
        /// <param name="amount"></param>
        /// <param name="CartID"></param>
        /// <param name="returnURL"></param>
        /// <returns></returns>
        public string Payment_Request(decimal amount, string CartID, string returnURL, decimal servicefee = 0, TalviNex.En_STP_Module stp_module = TalviNex.En_STP_Module.IPDEntry)
        {
            decimal txtAmount = amount;
            string paymentID = "", paymentUrl = "";
            string Currency = ObbeMex.Shared.Value("DefaultCurrency");
            // An empty or missing Benefit_IsTest setting counts as 0, and any positive value is
            // clamped to 1, so only the test/live check on the resource path depends on it.
            int isTest = Convert.ToInt32(string.IsNullOrEmpty(ObbeMex.Shared.Value("Benefit_IsTest")) ? "0" : ObbeMex.Shared.Value("Benefit_IsTest"));
            if (isTest > 0)
            { isTest = 1; }
            Random RandomNumber = new Random();



            // Next(10000000) + 1 gives an ID from 1 to 10000000, which is used only when CartID is
            // not positive.
            string OrderID = (RandomNumber.Next(10000000) + 1).ToString();

            // CartID must parse as an Int32. This line runs outside the try block, so a parse
            // failure is not logged here.
            if (Convert.ToInt32(CartID) > 0)
            {
                OrderID = CartID;
            }
            // This second random number is sent as trackid. It is separate from the order ID,
            // which travels in udf1.
            string UDF2 = (RandomNumber.Next(10000000) + 1).ToString();

            string currencyCode = "048";
            string langid = "en_US";
            string itemcode = "101";
            string version = "1";



            string ResourcePath = "";
            if (isTest == 1)
            {
                // The leading "~" is stripped and "/" becomes "\\", so the path is ContentRootPath
                // + "wwwroot\\Uploads\\BenefitResource\\Test\\". No separator is added after
                // ContentRootPath.
                ResourcePath = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "~/Uploads/BenefitResource/Test/".Replace("~", "").Replace("/", "\\");
            }
            else
            {
                ResourcePath = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "~/Uploads/BenefitResource/Live/".Replace("~", "").Replace("/", "\\");
            }
            string TermAlias = ObbeMex.Shared.Value("Benefit_Alias");
            string DomainName = HttpContextHelper.Current.Request.Scheme + "://" + HttpContextHelper.Current.Request.Host.ToString();
            // A configured response URL wins. Otherwise the URL is built from the current
            // request's scheme and host.
            string ResponseUrl = ObbeMex.Shared.Value("Benefit_TestResponseUrl");// Response URL you want to bind (Main)
            if (string.IsNullOrEmpty(ResponseUrl))
            {
                ResponseUrl = DomainName + "/Uploads/BenefitResource/BenefitResponse.aspx";
            }
            string ErrorUrl = DomainName + "/Uploads/BenefitResource/BenefitError.aspx";

            string provider = ResourcePath;
            try
            {

                com.melvetec.commerce.gateway.plugins.UniversalPlugin Request_trans = null;
                Request_trans = new com.melvetec.commerce.gateway.plugins.UniversalPlugin();

                Request_trans.set("action", "1");
                Request_trans.set("currencycode", currencyCode);
                Request_trans.set("langid", langid);
                Request_trans.set("itemcode", itemcode);
                Request_trans.Version = version;
                Request_trans.TransactionType = "PaymentInit";// PaymentInit

                // Amounts are always sent with three decimals, for example 12.5 becomes "12.500".
                // udf2 repeats the same value.
                Request_trans.set("amt", txtAmount.ToString("0.000"));
                Request_trans.set("trackid", UDF2);
                Request_trans.set("udf1", OrderID.ToString());// Orderid
                Request_trans.set("udf2", txtAmount.ToString("0.000"));
                Request_trans.set("udf3", "90000000");// Customer ID
                Request_trans.set("udf4", "871234567");// Customer mobile

                Request_trans.set("udf5", stp_module.ToString());

                Request_trans.set("responseurl", ResponseUrl);
                Request_trans.set("errorurl", ErrorUrl);

                Request_trans.TerminalAlias = TermAlias;
                Request_trans.ResourcePath = provider;

                // Any failure is turned into an exception carrying the plugin's ErrorText. The
                // catch below logs it and rethrows, so nothing is returned.
                if (!Request_trans.performTransaction())
                {
                    string error_code_tag = Request_trans.get("error_code_tag");
                    string ErrorText = Request_trans.ErrorText;
                    throw new Exception(Request_trans.ErrorText);
                }
                else
                {
                    paymentID = Request_trans.get("PAYMENTID");
                    paymentUrl = Request_trans.get("PAYMENTPAGE");

                    // Payment_Response splits this value on '#' and reads parts 0 and 2, so the
                    // payment ID must stay first and the order ID third.
                    HttpContextHelper.Current.Session.SetString("BenefitTrackId", paymentID + "#" + returnURL + "#" + OrderID);
                }

            }
            catch (Exception Exec)
            {
                Log.Error("Error in Payment_Request amount " + amount + " cartID " + CartID, Exec);
                throw;
            }
            return paymentUrl;
        }


        public Dictionary<string, string> Payment_Response(Dictionary<string, string> PaymentGatway_Response, TalviNex.En_STP_Module Pg_en_stp_module = TalviNex.En_STP_Module.IPDEntry)
        {
            Dictionary<string, string> GatwayResponse = new Dictionary<string, string>();
            try
            {
                // This flag can mark an uncaptured payment as successful, but only when the
                // session check below passes.
                bool VerifyPaymentBypassUserId = CommonBL.VerifyPaymentByPassUserId();
                foreach (var itemG in PaymentGatway_Response)
                {
                    // The copy is taken before any checks, so the returned dictionary keeps the
                    // gateway's original Result even if it is overwritten below.
                    GatwayResponse.Add(itemG.Key, itemG.Value);
                }
                string CartID = "", PaymentID = "";
                // If the session entry is missing, CartID and PaymentID stay empty, and the match
                // below fails for any non-empty callback values.
                if (HttpContextHelper.Current.Session.GetString("BenefitTrackId") != null)
                {
                    string BenefitTrackId = Convert.ToString(HttpContextHelper.Current.Session.GetString("BenefitTrackId"));
                    PaymentID = BenefitTrackId.Split('#')[0];
                    CartID = BenefitTrackId.Split('#')[2];
                    // The entry is removed once read, so a second callback in the same session
                    // finds no match.
                    HttpContextHelper.Current.Session.Remove("BenefitTrackId");
                }
                // A missing UDF1, PaymentID or Result key throws KeyNotFoundException. The catch
                // then logs it, and the method returns null.
                if (PaymentGatway_Response["UDF1"].ToString() != CartID || PaymentGatway_Response["PaymentID"].ToString() != PaymentID)
                {
                    // This overwrites the caller's dictionary so the result can never read
                    // "captured". The bypass is also disabled.
                    PaymentGatway_Response["Result"] = "Dummy";
                    VerifyPaymentBypassUserId = false;
                }
                // The comparison ignores case, so "CAPTURED" and "Captured" both count as success.
                if (PaymentGatway_Response["Result"].ToString().ToLower() == "captured")
                {
                    GatwayResponse.Add("ResponseType", TalviNex.En_Payment_ResponseType.Success.ToString());
                }
                else
                {
                    if (VerifyPaymentBypassUserId)
                    {
                        GatwayResponse.Add("ResponseType", TalviNex.En_Payment_ResponseType.Success.ToString());
                    }
                    else
                    {
                        GatwayResponse.Add("ResponseType", TalviNex.En_Payment_ResponseType.Failed.ToString());
                        if (PaymentGatway_Response.ContainsKey("Result"))
                        { GatwayResponse.Add(TalviNex.En_Payment_RS.Status.ToString(), PaymentGatway_Response["Result"].ToString()); }
                        //transaction did not complete , so need to redirect back to fail page. 
                        string responsemessage = "Unsuccessful Transaction : " + PaymentGatway_Response["Result"].ToString() + ", Reference ID : " + PaymentGatway_Response["Ref"].ToString() + ", Payment ID :" + PaymentGatway_Response["PaymentID"].ToString() + ", Track ID : " + PaymentGatway_Response["TrackID"].ToString() + " , " + DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToShortTimeString();
                        // The message also needs the Ref and TrackID keys. If either is missing,
                        // the method ends in the catch and returns null.
                        GatwayResponse.Add("ResponseMessage", responsemessage);
                    }
                }
                return GatwayResponse;
            }
            catch (Exception Exec)
            {
                Log.Error("Error in Payment_Response", Exec);
                // Callers must handle null: any exception is logged here instead of being passed
                // on.
                return null;
            }
        }
    }
}
