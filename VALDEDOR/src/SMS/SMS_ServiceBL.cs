using System;
using System.Collections.Generic;
using System.Net.Http;
using ObbeMex;
using ZentaVik;

namespace VALDEDOR.SMS
{
    /// <summary>
    /// Sends text messages through the SMS gateway at SMS_URL (form post of the account
    /// SMS_UserName / SMS_Password, sender SMS_SenderId, the number and the text).
    /// </summary>
    public static class SMS_ServiceBL
    {
        /// <summary>
        /// Sends Message to MobileNo; Purpose and Reference name the message in the log. The
        /// gateway's reply, or "" when SMS_URL is not set or the call fails.
        /// </summary>
        public static string SMSSend(string MobileNo, string Message, string Purpose, string Reference)
        {
            string url = Shared.Value("SMS_URL");
            if (string.IsNullOrEmpty(url) || string.IsNullOrEmpty(MobileNo))
                return "";
            try
            {
                using var httpClient = new HttpClient();
                var form = new FormUrlEncodedContent(new Dictionary<string, string>
                {
                    { "username", Shared.Value("SMS_UserName") },
                    { "password", Shared.Value("SMS_Password") },
                    { "sender", Shared.Value("SMS_SenderId") },
                    { "mobile", MobileNo },
                    { "message", Message }
                });
                var response = httpClient.PostAsync(url, form).Result;
                string reply = response.Content.ReadAsStringAsync().Result;
                Log.Info("SMS_ServiceBL." + Purpose + " " + Reference + " " + MobileNo + ": " + (int)response.StatusCode + " " + reply);
                return reply;
            }
            catch (Exception ex)
            {
                Log.Error("Error in SMS_ServiceBL.SMSSend " + Purpose, ex);
                return "";
            }
        }
    }
}
