/*
 * Voids a booking through a JSON REST call and turns the reply into one display string.
 * Credentials come from KplusUtility.Credentials. The call goes through SupplierHttp.Post, tagged
 * with the provider name, the action and the configured supplier id. Every failure inside the try
 * comes out as one exception carrying ErrorHandling's custom message.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using TalviNex;
using ZentaVik;

namespace ObbeMex.Air.Kplus
{
    public class KplusVoid
    {
        /// <summary>
        /// Voids the booking at Kplus and returns one "Success : &lt;Pnr&gt; is voided &lt;br/&gt;"
        /// line per voided passenger; a supplier error is raised.
        /// </summary>
        public static string Void(string Lastname, string SystemPnr, string Token)
        {
            string result = string.Empty;
            Dictionary<string, string> cred = KplusUtility.Credentials();
            try
            {
                // The body has the form {"request":{"Token":…,"Lastname":…,"SystemPnr":…}}. The
                // URL is the configured login base plus the void path.
                string response = SupplierHttp.Post(cred["Kplus_LoginURL"] + "/Air.svc/Rest/Json/Void", JsonConvert.SerializeObject(new { request = new { Token, Lastname, SystemPnr } }), "application/json", null, En_Provider.Kplus.ToString(), "Void", Convert.ToInt32(cred["Kplus_MultiSupplierId"]));
                JObject reply = JObject.Parse(response);
                // A reply counts as an error only when it carries both ErrorCode and ErrorMessage.
                // Its message is thrown here and then wrapped by the catch below.
                if (reply["ErrorCode"] != null && reply["ErrorMessage"] != null)
                {
                    throw new Exception(reply["ErrorMessage"].ToString());
                }
                foreach (JToken booking in reply.SelectTokens("Result.FlightBookingList[*]"))
                {
                    // A booking without a PaxList adds nothing. Each passenger with a non-zero
                    // StatusType adds one line, so a booking with two such passengers repeats its
                    // Pnr twice. A missing StatusType makes the cast throw, which the catch wraps.
                    foreach (JToken pax in booking["PaxList"] ?? new JArray())
                    {
                        if ((int)pax["StatusType"] != 0)
                        {
                            result += string.Format("Success : {0} is voided <br/>", booking["Pnr"]);
                        }
                    }
                }
                return result;
            }
            catch (Exception ex)
            {
                // Credentials() is called outside the try, so its exceptions escape unwrapped.
                // Everything else, the supplier's own error included, is rethrown as a new
                // Exception whose message comes from CustomErrorMessage.
                throw new Exception(ErrorHandling.CustomErrorMessage(En_ExceptionType.ExceptionLog, MethodBase.GetCurrentMethod(), ex, En_Provider.Kplus.ToString()));
            }
        }
    }
}
