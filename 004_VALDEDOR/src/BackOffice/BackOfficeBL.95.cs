using System;
using System.Net.Http;
using ObbeMex;
using ZentaVik;

namespace VALDEDOR.BackOffice
{
    public static partial class BackOfficeBL
    {
        /// <summary>
        /// Asks the back office at RedirectUrl, signed with AccessKey, whether the user of Input
        /// ("EmailID=..&amp;IsVerified=true") may sign in; the reply is its EmailGuidResponse XML
        /// (IsValid, XmlGuid), or "" when the call fails.
        /// </summary>
        public static string CheckUser(string Input, string AccessKey, string RedirectUrl)
        {
            if (string.IsNullOrEmpty(RedirectUrl))
                return "";
            try
            {
                using var httpClient = new HttpClient();
                var response = httpClient.Send(new HttpRequestMessage(HttpMethod.Get, RedirectUrl + "/EmailGuid?" + Input + "&AccessKey=" + Uri.EscapeDataString(AccessKey ?? "")));
                string reply = response.Content.ReadAsStringAsync().Result;
                return response.IsSuccessStatusCode ? reply.Trim() : "";
            }
            catch (Exception ex)
            {
                Log.Error("Error in BackOfficeBL.CheckUser", ex);
                return "";
            }
        }
    }
}
