using System;
using System.Collections.Generic;
using System.Text;
using Microsoft.AspNetCore.Http;
using STPSessionHelper;
using TalviNex;

namespace ObbeMex.Air.SabreNDC
{
    public partial class SabreNDC_Common
    {
        /// <summary>
        /// The REST address of a request: the setting SabreNDC_URL_{requestName} when present, else
        /// SabreNDC_URL followed by the request name.
        /// </summary>
        public static string GetURL(string requestName)
        {
            string url = Shared.Value("SabreNDC_URL_" + requestName);
            return !string.IsNullOrEmpty(url) ? url : (Shared.Value("SabreNDC_URL") ?? "").TrimEnd('/') + "/" + requestName;
        }

        /// <summary>
        /// A new access token from the token address (GetURL("Token")): a client-credentials grant
        /// with SabreNDC_UserName and SabreNDC_Password; the reply text (JSON with access_token).
        /// </summary>
        public static string GetAccessToken()
        {
            string credentials = Convert.ToBase64String(Encoding.UTF8.GetBytes(Shared.Value("SabreNDC_UserName") + ":" + Shared.Value("SabreNDC_Password")));
            var headers = new Dictionary<string, string> { { "Authorization", "Basic " + credentials } };
            return SupplierHttp.Post(GetURL("Token"), "grant_type=client_credentials", "application/x-www-form-urlencoded", headers, En_Provider.SabreNDC.ToString(), "Token");
        }

        /// <summary>Closes the supplier session whose token the session holds (SessionCloseRQ to SabreNDC_Session_URL) and forgets the token.</summary>
        public static void CloseSabreSession()
        {
            string token = HttpContextHelper.Current.Session.GetString(En_Session.ConnectionId.ToString());
            if (string.IsNullOrEmpty(token))
            {
                return;
            }
            string envelope = "<soap-env:Envelope xmlns:soap-env=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap-env:Header><wsse:Security xmlns:wsse=\"http://schemas.xmlsoap.org/ws/2002/12/secext\"><wsse:BinarySecurityToken>"
                + System.Security.SecurityElement.Escape(token)
                + "</wsse:BinarySecurityToken></wsse:Security></soap-env:Header><soap-env:Body><SessionCloseRQ/></soap-env:Body></soap-env:Envelope>";
            PostMethodGetResponse("SessionClose", envelope);
            HttpContextHelper.Current.Session.Remove(En_Session.ConnectionId.ToString());
        }
    }
}
