using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using TalviNex;

namespace ObbeMex.Air.Kplus
{
    /// <summary>Kplus sign-in.</summary>
    public class KplusSession
    {
        /// <summary>
        /// Signs in with the channel code and password in session (KplusUtility) at the login URL
        /// and returns the reply's Token; empty when the reply has none.
        /// </summary>
        public static string GetToken(int MultiSupplierId)
        {
            Dictionary<string, string> cred = KplusUtility.Credentials();
            string request = JsonConvert.SerializeObject(new { request = new { ChannelCode = cred["Kplus_ChannelCode"], ChannelPassword = cred["Kplus_ChannelPassword"] } });
            string response = SupplierHttp.Post(cred["Kplus_LoginURL"] + "/Authentication.svc/Rest/Json/Login", request, "application/json", null, En_Provider.Kplus.ToString(), "Login", MultiSupplierId);
            JObject reply = JObject.Parse(response);
            return (string)(reply.SelectToken("Result.Token") ?? reply.SelectToken("Token")) ?? "";
        }
    }
}
